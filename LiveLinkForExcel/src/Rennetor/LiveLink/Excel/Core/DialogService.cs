using System;
using Rennetor.LiveLink.Excel.Core.Interfaces;
using Rennetor.LiveLink.Excel.Core.Util;
using Control = System.Windows.Forms.Control;
using DialogResult = System.Windows.Forms.DialogResult;
using FolderBrowserDialog = System.Windows.Forms.FolderBrowserDialog;
using MessageBox = System.Windows.Forms.MessageBox;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;
using SaveFileDialog = System.Windows.Forms.SaveFileDialog;

namespace Rennetor.LiveLink.Excel.Core
{
  public sealed class DialogService : IDialogService, IDisposable
  {

    private SaveFileDialog _SaveFileDialog;
    public SaveFileDialog SaveFileDialog { get { return _SaveFileDialog; } }

    private OpenFileDialog _OpenFileDialog;
    public OpenFileDialog OpenFileDialog { get { return _OpenFileDialog; } }

    private FolderBrowserDialog _FolderBrowserDialog;
    public FolderBrowserDialog FolderBrowserDialog { get { return _FolderBrowserDialog; } }

    public ILocalisationResolver Localisation { get; set; }

    public DialogService()
    {
    }

    public DialogService(ILocalisationResolver localisationResolver)
    {
      if (localisationResolver == null)
      {
        throw new ArgumentNullException("localisationResolver");
      }

      Localisation = localisationResolver;
    }

    public void Dispose()
    {
      if (_SaveFileDialog != null)
      {
        _SaveFileDialog.Dispose();
        _SaveFileDialog = null;
      }

      if (_OpenFileDialog != null)
      {
        _OpenFileDialog.Dispose();
        _OpenFileDialog = null;
      }

      if (_FolderBrowserDialog != null)
      {
        _FolderBrowserDialog.Dispose();
        _FolderBrowserDialog = null;
      }
    }

    public DialogResult MessageBoxDialogResult
    {
      get;
      private set;
    }

    #region IDialogService implementation

    public void ShowMessageBox(string message, string caption)
    {
      MessageBoxDialogResult = MessageBox.Show(message, caption, MessageBoxButtons.OK);
    }

    public void ShowMessageBox(string message, string caption, MessageBoxButtons buttons)
    {
      MessageBoxDialogResult = MessageBox.Show(message, caption, buttons);
    }

    public void ShowMessageBox(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
    {
      MessageBoxDialogResult = MessageBox.Show(message, caption, buttons, icon);
    }

    public void ShowSaveFileDialog(string title, string filter)
    {
      _SaveFileDialog = new SaveFileDialog
      {
        Filter = filter,
        Title = title
      };
    }

    public DialogResult ShowSaveFileDialog()
    {
      return _SaveFileDialog.ShowDialog();
    }

    public void ShowOpenFileDialog(string title, string filter, string filename)
    {
      _OpenFileDialog = new OpenFileDialog
      {
        Title = title,
        Filter = filter,
        FileName = filename
      };
    }

    public void ShowOpenFileDialog(string title, string filter)
    {
      _OpenFileDialog = new OpenFileDialog
      {
        Title = title,
        Filter = filter
      };
    }

    public string FileName { get { return _SaveFileDialog.FileName; } }

    public void ShowErrorDialog(Exception ex, string messageprefix)
    {
      if (ex == null)
      {
        string ObjNulltxt = Localisation.LocalizeError("Unknown_error");
        MessageBox.Show(ObjNulltxt, "RENNETOR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return;
      }

#if DEBUG
      System.Diagnostics.Debug.WriteLine(ex.ToString());
#endif

      string str = messageprefix.Length > 0
        ? string.Format("{0}\n{1}", messageprefix, ex.Message)
        : ex.Message;

      MessageBox.Show(str, "RENNETOR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
    }

    public void ShowErrorDialog(Exception ex)
    {
#if DEBUG
      System.Diagnostics.Debug.WriteLine(ex.ToString());
#endif

      string str = ex.Message;

      MessageBox.Show(str, "RENNETOR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
    }

    public void ShowErrorDialog(string message)
    {
#if DEBUG
      System.Diagnostics.Debug.WriteLine(string.Format("Error: {0}", message));
#endif

      MessageBox.Show(message, "RENNETOR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
    }

    public void ShowWarningDialog(string message)
    {
      string txt = Localisation.LocalizeError(message);

      MessageBox.Show(txt, "RENNETOR", MessageBoxButtons.OK, MessageBoxIcon.Warning);
    }

    public bool ShowOverWriteDialog(string title = "RENNETOR")
    {
      string txt = Localisation.Localize("Do_you_wish_to_replace_the_contents_of_the_destination_cells");
      DialogResult result = MessageBox.Show(txt, title, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
      if (result == DialogResult.OK)
      {
        return true;
      }

      return false;
    }

    public void ShowFolderBrowserDialog()
    {
      _FolderBrowserDialog = new FolderBrowserDialog();
    }

    #endregion
  }

}
