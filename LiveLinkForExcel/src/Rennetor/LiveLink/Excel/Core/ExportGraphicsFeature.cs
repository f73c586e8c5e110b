/*
 * Exports one result plot group of the model to a PNG file through a temporary export feature
 * named "llexcel_img". Execute removes any feature of that name, picks the image type from the
 * plot group's space dimension, applies fixed image options and the file name, then runs the
 * export. A finally block removes the feature again. The constructor rejects a null service and a
 * null or empty file name or tag, so Execute never receives them empty.
 */
using System;
using System.Runtime.InteropServices;

using Rennetor.LiveLink.Excel.Core.Interfaces;
using RallaVik;

namespace Rennetor.LiveLink.Excel.Core
{
  /// <summary>
  /// A command defining a Export Graphics.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  [Guid("B4231E10-2B16-4489-A388-618A36D73881")]
  [ComVisible(true)]
  public class ExportGraphicsFeature : ICommand
  {
    /// <summary>
    /// Supplies the model whose result exports are created, run and removed on each Execute.
    /// </summary>
    private readonly IRennetorModelService _RennetorModelService;
    /// <summary>
    /// Target path passed to the export's "pngfilename" setting.
    /// </summary>
    private readonly string _Filename;
    /// <summary>
    /// Tag of the plot group to export; its space dimension is also read from it.
    /// </summary>
    private readonly string _PlotgroupTag;

    public ExportGraphicsFeature(IRennetorModelService rennetorModelService, string filename, string tag)
    {
      if (rennetorModelService == null)
      {
        throw new ArgumentNullException("rennetorModelService");
      }

      // Empty strings are rejected too, with ArgumentNullException rather than ArgumentException.
      if (string.IsNullOrEmpty(filename))
      {
        throw new ArgumentNullException("filename");
      }

      if (string.IsNullOrEmpty(tag))
      {
        throw new ArgumentNullException("tag");
      }

      _RennetorModelService = rennetorModelService;
      _Filename = filename;
      _PlotgroupTag = tag;
    }

    /// <summary>
    /// Prepares and exports plotgroup(tag) to file _filename(*.png).
    /// </summary>
    public void Execute()
    {
      // Exceptions from the export steps are written to debug output and rethrown, so the
      // caller learns that no image was written.
      try
      {
        //  Make sure nothing's there previously
        _RennetorModelService.Model.result().export().remove("llexcel_img");

        // The space dimension selects the export type: 1 gives Image1D, 2 gives Image2D and 3
        // gives Image3D; the switch creates nothing for any other value.
        int sDim = _RennetorModelService.Model.result(_PlotgroupTag).getSDim();

        switch (sDim)
        {
          case 1:
            _RennetorModelService.Model.result().export().create("llexcel_img", _PlotgroupTag, "Image1D");
            break;
          case 2:
            _RennetorModelService.Model.result().export().create("llexcel_img", _PlotgroupTag, "Image2D");
            break;
          case 3:
            _RennetorModelService.Model.result().export().create("llexcel_img", _PlotgroupTag, "Image3D");
            break;
        }

        // Fixed output settings: 800 by 600 pixels at resolution 96, with ratio locking off.
        _RennetorModelService.Model.result().export("llexcel_img").set("unit", "px");
        _RennetorModelService.Model.result().export("llexcel_img").set("height", "600");
        _RennetorModelService.Model.result().export("llexcel_img").set("width", "800");
        _RennetorModelService.Model.result().export("llexcel_img").set("lockratio", "off");
        _RennetorModelService.Model.result().export("llexcel_img").set("resolution", "96");
        _RennetorModelService.Model.result().export("llexcel_img").set("antialias", "on");
        _RennetorModelService.Model.result().export("llexcel_img").set("title", "on");
        _RennetorModelService.Model.result().export("llexcel_img").set("legend", "on");
        _RennetorModelService.Model.result().export("llexcel_img").set("logo", "on");
        _RennetorModelService.Model.result().export("llexcel_img").set("options", "on");
        _RennetorModelService.Model.result().export("llexcel_img").set("fontsize", "9");
        // All three components are 1.0; the setting is used together with the background "color"
        // option set next.
        _RennetorModelService.Model.result().export("llexcel_img").set("customcolor", new double[] { 1.0, 1.0, 1.0 });
        _RennetorModelService.Model.result().export("llexcel_img").set("background", "color");
        _RennetorModelService.Model.result().export("llexcel_img").set("qualitylevel", "92");
        _RennetorModelService.Model.result().export("llexcel_img").set("qualityactive", "off");
        _RennetorModelService.Model.result().export("llexcel_img").set("imagetype", "png");
        _RennetorModelService.Model.result().export("llexcel_img").set("axisorientation", "on");
        _RennetorModelService.Model.result().export("llexcel_img").set("grid", "on");
        _RennetorModelService.Model.result().export("llexcel_img").set("pngfilename", _Filename);

        // Only 2D and 3D plot groups get the "view1" view; Image1D exports get no view setting.
        if (sDim > 1)
        {
          _RennetorModelService.Model.result().export("llexcel_img").set("view", "view1");
        }

        _RennetorModelService.Model.result().export("llexcel_img").run();
      }
      catch (CsServerException cse)
      {
        // Logs the server's message resource key with the message, then rethrows the exception
        // unchanged.
        System.Diagnostics.Debug.WriteLine(string.Format("ExportGraphicsFeature.Execute threw a CsServerException: {0} : {1}", cse.MessageResource, cse.Message));
        throw;
      }
      catch (Exception e)
      {
        System.Diagnostics.Debug.WriteLine(e.StackTrace);
        throw;
      }
      finally
      {
        // Runs on success and on failure alike, so the temporary export is not left in the model.
        _RennetorModelService.Model.result().export().remove("llexcel_img");
      }
    }
  }
}
