/*
 * Backs the ribbon commands that list applications held on the server. The constructor takes its
 * collaborators from the builder, and `CheckIfWorkbookIsActive` guards against running with no
 * open workbook. `PopulateAvailableModels` fills a map from a display label to a server tag.
 * Derived commands show the labels from `AvailableModels` and use the map to turn the user's
 * selection back into tags. Labels and button texts are localized each time they are read.
 */
using Rennetor.LiveLink.Excel.Core.Interfaces;
using Rennetor.LiveLink.Excel.Core.Util;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace Rennetor.LiveLink.Excel.Ribbon
{
  public class ModelApplicationFromServerBase
  {
    protected string[] _AvailableModels;

    protected string _CancelText;
    /// <summary>
    /// The getter returns the localized "Cancel" text, or an empty string when there is no
    /// resolver. A value assigned through the setter is stored in `_CancelText` and is not returned
    /// here.
    /// </summary>
    internal string CancelText
    {
      get
      {
        if (_localisation == null)
          return string.Empty;

        return _localisation.Localize("Cancel");
      }
      set
      {
        _CancelText = value;
      }
    }

    protected string _OkText;
    /// <summary>
    /// Like `CancelText`, the getter localizes "Ok" on every read, and the setter only writes
    /// `_OkText`.
    /// </summary>
    internal string OkText
    {
      get
      {
        if (_localisation == null)
          return string.Empty;

        return _localisation.Localize("Ok");
      }
      set
      {
        _OkText = value;
      }
    }

    public virtual string TitleLabel { get; set; }

    public virtual string ModelListLabel { get; set; }

    public bool IsMultiSelect { get; set; }

    protected string _ModelListLabel;
    protected string _TitleLabel;
    /// <summary>
    /// Maps display labels of the form "name {tag}" to the tag. For example, model name "Plant"
    /// with tag "T1" gives the key "Plant {T1}" and the value "T1".
    /// </summary>
    protected Dictionary<string, string> _modelsOnServer = new Dictionary<string, string>();
    protected readonly ILocalisationResolver _localisation;
    protected readonly IExcelActive _active;
    protected readonly IRibbonServiceBuilder _builder;
    protected IDialogService _dialog;
    protected readonly IModelUtil _modelUtil;
    protected readonly ILiveLinkRibbon _ribbon;
    protected readonly IExcelAddinGlobals _globals;
    protected readonly IExcelAddinSettings _settings;
    
    public string[] AvailableModels
    {
      get { return _AvailableModels; }
    }

    public ModelApplicationFromServerBase(IRibbonServiceBuilder builder, ILiveLinkRibbon ribbon, IExcelAddinGlobals globals, IExcelAddinSettings settings)
    {
      _ribbon = ribbon;
      _globals = globals;
      _settings = settings;
      _builder = builder;
      _active = _builder.CreateExcelActive();
      _dialog = _builder.CreateDialogService();
      _localisation = builder.CreateLocalisationResolver();
      _modelUtil = _builder.CreateModelUtility();
    }


    public virtual System.Action OnOk { get; set; }
    

    /// <summary>
    /// Returns false after showing a localized error dialog when Excel has no active workbook.
    /// Otherwise it returns true.
    /// </summary>
    protected bool CheckIfWorkbookIsActive()
    {
      Microsoft.Office.Interop.Excel.Workbook wb = _active.GetActiveWorkbook();
      if (wb == null)
      {
        Debug.WriteLine("No workbook is open");
        string msg = _localisation.LocalizeError("A_Workbook_must_be_open_before_opening_a_RENNETOR_model");
        _dialog.ShowErrorDialog(msg);
        return false;
      }
      return true;
    }

    /// <summary>
    /// Returns the raw tags, while `AvailableModels` receives the display labels. An empty tag list
    /// leaves both empty.
    /// </summary>
    protected string[] PopulateAvailableModels()
    {
      string[] tags = _modelUtil.Tags();
      foreach (string tag in tags)
      {
        string modelname = _modelUtil.ModelName(tag);
        // The doubled braces in the format string produce literal braces around the tag.
        // `Dictionary.Add` throws `ArgumentException` if the same label is added twice, as happens
        // on a second call on the same instance.
        _modelsOnServer.Add(string.Format("{0} {{{1}}}", modelname, tag), tag);
      }

      _AvailableModels = _modelsOnServer.Keys.Cast<string>().ToArray();
      return tags;
    }
  }
}
