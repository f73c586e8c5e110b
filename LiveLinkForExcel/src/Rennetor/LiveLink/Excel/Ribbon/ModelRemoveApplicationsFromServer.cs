/*
 * Ribbon command that lets the user pick several applications on the server and remove them.
 * `Execute` fills the base class's label-to-tag map. If the server has no tags it shows an
 * information message and stops. Otherwise it wires `OnOk` to `RemoveSelectedApplications` and
 * shows the selection form under a controller. After removing, the tags are read again, and one
 * error is reported if any removed tag is still listed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Rennetor.LiveLink.Excel.Core.Interfaces;

namespace Rennetor.LiveLink.Excel.Ribbon
{
  public class ModelRemoveApplicationsFromServer : ModelApplicationFromServerBase, ICommand
  {
    public override string TitleLabel
    {
      get
      {
        if (_localisation == null)
          return string.Empty;

        return _localisation.LocalizeAndCapitalize("Remove_applications_from_server");
      }
      set
      {
        _TitleLabel = value;
      }
    }

    public override string ModelListLabel
    {
      get
      {
        if (_localisation == null)
          return string.Empty;

        // The localized prompt is given a trailing colon.
        return _localisation.Localize("Select_applications_to_remove") + ":";
      }
      set
      {
        _ModelListLabel = value;
      }
    }

    public ModelRemoveApplicationsFromServer(IRibbonServiceBuilder builder, ILiveLinkRibbon ribbon, IExcelAddinGlobals globals, IExcelAddinSettings settings)
      : base(builder, ribbon, globals, settings)
    {
      this.IsMultiSelect = true;
    }

    public void Execute()
    {
      try
      {
        string[] tags;
        try
        {
          tags = PopulateAvailableModels();
    
          if (!tags.Any())
          {
            Debug.WriteLine("No models in server");
            _dialog.ShowMessageBox(_localisation.Localize("There_are_no_applications_which_can_be_removed_Only_applications_not_in_use_by_any_other_client_can_be_removed"), _localisation.LocalizeAndCapitalize("Remove_applications_from_server"));
            return;
          }

          ApplicationsOnServerForm removeApplicationsDialog = new ApplicationsOnServerForm(this);
          // `OnOk` must be set before the form is shown. The lambda captures this form instance so
          // the handler can read its selection and close it.
          OnOk = new System.Action(() =>
            {
              RemoveSelectedApplications(removeApplicationsDialog);
            });
          new ModelApplicationsFromServerController(removeApplicationsDialog, this);
          removeApplicationsDialog.ShowDialog();
        }
        catch (Exception e)
        {
          _dialog.ShowErrorDialog(e);
        }
      }
      finally
      {
        // Disposal happens after `ShowDialog` returns, so `_dialog` is still usable when the OK
        // handler reports errors while the form is open.
        if (this._dialog != null)
        {
          this._dialog.Dispose();
          this._dialog = null;
        }
      }
    }

    private void RemoveSelectedApplications(ApplicationsOnServerForm removeApplicationsDialog)
    {
      try
      {
        string[] modelNames = removeApplicationsDialog.GetSelectedApplications();
        // With nothing selected, nothing is removed and the form stays open.
        if (modelNames.Any())
        {
          List<string> removedTags = new List<string>();
          foreach (string modelName in modelNames)
          {
            // The selected strings are the display labels built by `PopulateAvailableModels`, so
            // the lookup recovers the tag, for example "Plant {T1}" gives "T1". A label missing
            // from the map throws `KeyNotFoundException`, which the catch below reports.
            string tag = _modelsOnServer[modelName];
            _modelUtil.Remove(tag);
            removedTags.Add(tag);
          }
          // Success is verified by reading the server's tags again. If any removed tag is still
          // present, one error covers the whole batch, and the form closes either way.
          string[] tags = _modelUtil.Tags();
          if (removedTags.Any(tag => tags.Contains(tag)))
          {
            string msgError = _localisation.LocalizeError("Failed_to_remove_applications");
            _dialog.ShowErrorDialog(msgError);
          }
          removeApplicationsDialog.Close();
        }
      }
      catch (Exception e)
      {
        _dialog.ShowErrorDialog(e);
        removeApplicationsDialog.Close();
      }
    }
  }
}
