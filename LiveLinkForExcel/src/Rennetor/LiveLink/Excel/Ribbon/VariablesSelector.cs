/*
 * Shows a SelectBox built from this object, which reads its title, multi-select mode and names.
 * The indices the user picks in NamesList are recorded.
 */
namespace Rennetor.LiveLink.Excel.Ribbon
{
	using System;
	using System.Windows.Forms;
	using Rennetor.LiveLink.Excel.Core.Interfaces;

	public class VariablesSelector: IVariablesSelector, ICommand
	{
		public string Title
		{
			get { return "Variables"; }
		}

		public SelectionMode NamesListSelectionMode
		{
			get { return SelectionMode.MultiExtended; }
		}

		public string[] NamesList { get; private set; }

		public int[] SelectedNames { get; private set; }

		public bool IsSelected { get; private set; }

		public VariablesSelector(string[] namesList)
		{
			if (namesList == null) throw new ArgumentNullException("nameslist");
			NamesList = namesList;
		}

		public void Execute()
		{
			// The using block disposes the form after the dialog closes.
			using (var f = new SelectBox(this))
			{
				DialogResult res = f.ShowDialog();
				if (res == DialogResult.OK)
				{
					SelectedNames = f.NamesListSelectedMulti;
					// IsSelected is set only on OK with at least one pick. On cancel,
					// SelectedNames stays null and IsSelected stays false.
					IsSelected = SelectedNames.Length > 0;
				}
			}
		}
	}
}
