/*
 * Decides whether a model file may be saved at a path. Files whose folder begins with the
 * installed root, compared case-insensitively, need the user's Yes to an overwrite warning; all
 * other files pass.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using LLutil;

namespace ExcelAddIn1
{
    public class PathResolver : IPathResolver
    {
		private IDialogService _Dialog;
    	private readonly ILocalisationResolver _Localisation;
    	private readonly IConstants _Constants = new Constants();
    	
    	public PathResolver(IDialogService dialogService, ILocalisationResolver localisationResolver)
    	{
			if (dialogService == null)
				throw new ArgumentNullException("dialogService");
			if (localisationResolver == null)
				throw new ArgumentNullException("localisationResolver");
    		
    		_Dialog = dialogService;
    		_Localisation = localisationResolver;
    	}
    	
    	public bool CheckModelLibPath(string filename)
    	{
			try
			{
				string topLevelRennetorDir = _Constants.RennetorInstalledRoot;
				if(topLevelRennetorDir.EndsWith("\\")) {
					// Remove the trailing '\' from the root if needed
					// since this interferes with the Compare routine below.
					topLevelRennetorDir = topLevelRennetorDir.Remove(topLevelRennetorDir.Length - 1);
				}
				Debug.WriteLine(topLevelRennetorDir);
				
				string FileDir = System.IO.Path.GetDirectoryName(filename);
				Debug.WriteLine(FileDir);
				
				// Only as many characters of FileDir as the root has are compared, so a root of
				// C:\R matches the folder c:\r\models and the prompt is shown.
				int result = String.Compare(FileDir, 0, topLevelRennetorDir, 0, topLevelRennetorDir.Length, true);
				if (result == 0) {
					string overwrite = _Localisation.Localize("Overwrite_Model_Library_model");
					_Dialog.ShowMessageBox(overwrite, "RENNETOR", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
					if(_Dialog.MessageBoxDialogResult == DialogResult.No) {
						return false;
					}
				}
				return true;
			}
			finally
			{
				// The dialog service is disposed when the check finishes, on every return path and
				// on exceptions alike.
				if (_Dialog != null)
				{
					_Dialog.Dispose();
				}
			}
    	}
    }
}
