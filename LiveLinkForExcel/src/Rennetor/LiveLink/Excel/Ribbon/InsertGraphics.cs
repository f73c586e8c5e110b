/*
 * Ribbon command that inserts the model's current plot into the active worksheet as a picture.
 * Execute first checks that a plot group tag exists and that the server can produce graphics. It
 * then writes a PNG to the temp folder, through ExportGraphicsFeature when the InsertGraphics
 * setting is on, or from a bitmap taken by GraphicsExtractor otherwise. Finally, InsertBitmap
 * places that file at the active cell. Each failure ends in an error dialog or a silent return,
 * and nothing is inserted.
 */
using Rennetor.LiveLink.Excel.Core;
using Rennetor.LiveLink.Excel.Core.Interfaces;
using Rennetor.LiveLink.Excel.Core.Util;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    public class InsertGraphics : ICommand
    {
        private readonly IConstants _Constants;

        private readonly IExcelAddinSettings _Settings;

        private readonly IRibbonServiceBuilder _Builder;

        private readonly ILocalisationResolver _Localisation;

        private readonly ILiveLinkRibbon _Ribbon;
        private readonly IExcelActive _Active;

        private IRennetorConnectionService _ConnectionService;

        private readonly string _PlotGroupTag;

        private IDialogService _DialogService;

        private readonly Core.Interfaces.IRennetorModelService _RennetorModelService;

        public InsertGraphics(IRibbonServiceBuilder ribbonServiceBuilder, Core.Interfaces.IRennetorModelService rennetorModelService, ILiveLinkRibbon ribbon, string plotGroupTag, IExcelAddinSettings settings)
        {
            if (ribbonServiceBuilder == null) throw new ArgumentNullException("ribbonServiceBuilder");
            if (rennetorModelService == null) throw new ArgumentNullException("rennetorModelService");
            if (ribbon == null) throw new ArgumentNullException("ribbon");
            if (settings == null) throw new ArgumentNullException("settings");

            _Builder = ribbonServiceBuilder;
            _RennetorModelService = rennetorModelService;
            _Ribbon = ribbon;
            _Settings = settings;
            _Localisation = _Builder.CreateLocalisationResolver();
            // The tag is read once, at construction, so later changes to the ribbon's tag do not
            // reach this instance.
            _PlotGroupTag = _Ribbon.PlotGroupTag;
            _Constants = _Builder.CreateConstants();
            _Active = _Builder.CreateExcelActive();
            _ConnectionService = _Builder.CreateRennetorConnectionService();
            _DialogService = _Builder.CreateDialogService();
        }

        public void Execute()
        {

            if (string.IsNullOrEmpty(_PlotGroupTag))
            {
                _DialogService.ShowErrorDialog(_Localisation.LocalizeError(("No_graphics_available")));
                return;
            }

            // When the server cannot provide graphics, the command returns here without showing
            // any dialog.
            if (!_ConnectionService.IsGraphicsServer())
            {
                return;
            }

            var gext = new GraphicsExtractor(_RennetorModelService, _PlotGroupTag);

            var temppath = Path.GetTempPath();
            // GetTempPath ends with a directory separator, so this gives a path such as
            // "...\Temp\image.png"; every run overwrites the same fixed file.
            var imfilename = String.Format("{0}image.png", temppath);

            // Default size for the export branch, where the picture size is not known; the bitmap
            // branch replaces it with the image's own pixel size.
            int swidth = _Constants.BitmapDefaultWidth;
            int sheight = _Constants.BitmapDefaultHeight;
 
            if (_Settings.InsertGraphics)
            {
                ICommand export = new ExportGraphicsFeature(_RennetorModelService, imfilename, _PlotGroupTag);
                try
                {
                    export.Execute();
                }
                catch (Exception ex)
                {
                    Debug.WriteLine(String.Format("Graphics export: {0}", ex));
                    _DialogService.ShowErrorDialog(_Localisation.LocalizeError(("No_graphics_available")));
                    return;
                }
            }
            else
            {
                try
                {
                    Bitmap image = gext.GetGraphics();
                    if (image == null)
                    {
                        return; // No image -> return
                    }

                    //only set width and height in case of success
                    image.Save(imfilename, ImageFormat.Png);
                    swidth = image.Width;
                    sheight = image.Height;
                }
                catch (Exception ex)
                {
                    // Failures are traced and reported; nothing is inserted, so a file left over
                    // from an earlier run is not used.
                    Debug.WriteLine(String.Format("Snapshot export files: {0}", ex));
                    _DialogService.ShowErrorDialog(_Localisation.LocalizeError(("No_graphics_available")));
                    return;
                }
            }

            // Insertion is skipped when neither branch produced the file.
            if (File.Exists(imfilename))
            {
                InsertBitmap(imfilename, swidth, sheight);
            }

        }

        private void InsertBitmap(string imfilename, int defaultWidth, int defaultHeight)
        {
            Worksheet sheet = _Active.GetOrAddActiveSheet();

            Range cell = _Active.GetActiveCell();
            float xpos = (float)cell.Left;
            float ypos = (float)cell.Top;

            // LinkToFile false and SaveWithDocument true embed the image in the workbook, so a
            // later run can overwrite the temp file without changing this picture. The picture's
            // top-left corner sits at the active cell's Left and Top, in points.
            Shape shape = sheet.Shapes.AddPicture(imfilename, MsoTriState.msoFalse, MsoTriState.msoTrue, xpos, ypos, defaultWidth, defaultHeight);

            // Scaling applies only on the export branch, and the bitmap branch uses 1.0. Both
            // scale calls are relative to the picture's original size (msoTrue), so the result is
            // original size times scale, not the size passed to AddPicture; for example, 0.5
            // halves both sides of the image's native size.
            float scale = _Settings.InsertGraphics  ? _Settings.Scaling : 1.0f;
            shape.ScaleHeight(scale, MsoTriState.msoTrue, Missing.Value);
            shape.ScaleWidth(scale, MsoTriState.msoTrue, Missing.Value);
            shape.AlternativeText = _Localisation.LocalizeAndCapitalize(("Generated_by_RENNETOR_Multiphysics"));
            // Every inserted picture gets this same fixed name.
            shape.Name = "COMSOLfigure";
        }
    }
}
