// Does Excel's part for the LiveLink for Excel add-in (046) on the Excel stand-in: creates the
// application with an empty workbook, loads the add-in as Excel loads it (ThisAddIn, its ribbon's
// XML, Ribbon_Load, Startup), then for each argument calls the ribbon back as Excel does when the
// user clicks that control:
//   ribbon                 print the ribbon XML, and each control's label, enabled and visible state
//   <control id>           RibbonClickCallback, e.g. model_connect, model_open, model_status
//   <menu id>:<tag>        DynamicMenuItemSelected for an item of a dynamic menu, e.g. dynamicmenu_study:std1
//   cell=<A1>              select that cell; input=<text>: what the user types in the next range prompt
//   <A1>=<text>            type the text into that cell (Excel raises SheetChange)
//   file=<path>, text=<box>=<text>, select=<text>, button=<text>
//                          what the user does in the next dialogs, in this order: picks the file in a file
//                          dialog, types in the text box of that name, selects the list, combo box, tree or
//                          grid item starting with the text, presses the button (ticks the box) of that text
//   content=<menu id>      print the items of a dynamic menu
//   saveas=<file>          save the active workbook as that .xlsx file
//   newmodel=<file>        build a model through the add-in's model utility and save it (see ModelBuilder.cs)
//   sheet                  print the active sheet's cells, comments, names and pictures
// A modal dialog the add-in opens is printed and answered with its default (OK) button, as a user
// who accepts what it shows; "cancel" before a command answers the next dialogs with Cancel.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using Rennetor.LiveLink.Excel.Ribbon;
using Application = Microsoft.Office.Interop.Excel.Application;

namespace ExcelHost
{
    internal class Control : IRibbonControl
    {
        public string Id { get; set; }

        public string Tag { get; set; }
    }

    internal class HostRibbonUI : IRibbonUI
    {
        public void Invalidate()
        {
        }

        public void InvalidateControl(string ControlID)
        {
        }
    }

    internal static class Program
    {
        private static bool _Cancel;
        private static readonly System.Collections.Generic.Queue<System.Collections.Generic.KeyValuePair<string, string>> _Actions =
            new System.Collections.Generic.Queue<System.Collections.Generic.KeyValuePair<string, string>>();

        [STAThread]
        private static int Main(string[] args)
        {
            // The Windows profile folder the add-in keeps its material libraries under.
            if (Environment.GetEnvironmentVariable("USERPROFILE") == null)
            {
                Environment.SetEnvironmentVariable("USERPROFILE", Environment.GetFolderPath(Environment.SpecialFolder.UserProfile));
            }

            var app = new ApplicationClass();
            app.Workbooks.Add();
            var addIn = new ThisAddIn(app);
            var ribbon = (Ribbon)addIn.CreateRibbonExtensibilityObject();
            string xml = ribbon.GetCustomUI("Microsoft.Excel.Workbook");
            ribbon.Ribbon_Load(new HostRibbonUI());
            addIn.Startup();

            var answer = new Timer { Interval = 300 };
            answer.Tick += (s, e) => AnswerDialog();
            answer.Start();

            foreach (var arg in args)
            {
                Console.WriteLine("> " + arg);
                try
                {
                    Run(arg, app, ribbon, xml);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("  error: " + ex.GetType().Name + ": " + ex.Message);
                }
            }

            addIn.Shutdown();
            if (addIn.RennetorProcess != null && !addIn.RennetorProcess.HasExited)
            {
                addIn.RennetorProcess.Kill();
            }

            return 0;
        }

        private static void Run(string arg, ApplicationClass app, Ribbon ribbon, string xml)
        {
            if (arg == "ribbon")
            {
                Console.WriteLine(xml);
                foreach (Match m in Regex.Matches(xml, "<(button|dynamicMenu) id=\"(\\w+)\"[^>]*>"))
                {
                    var c = new Control { Id = m.Groups[2].Value };
                    Console.WriteLine("  {0}: label '{1}', enabled {2}{3}", c.Id, ribbon.GetLabel(c), ribbon.GetEnableState(c),
                        m.Value.Contains("getVisible") ? ", visible " + ribbon.GetVisibilityState(c) : "");
                }
            }
            else if (arg == "cancel")
            {
                _Cancel = true;
            }
            else if (arg == "sheet")
            {
                PrintSheet((Worksheet)app.ActiveSheet);
            }
            else if (arg.StartsWith("cell="))
            {
                ((Worksheet)app.ActiveSheet).Range[arg.Substring(5)].Select();
            }
            else if (arg.StartsWith("input="))
            {
                app.InputAnswers.Enqueue(arg.Substring(6));
            }
            else if (Regex.IsMatch(arg, "^(file|text|select|button)="))
            {
                var parts = arg.Split(new[] { '=' }, 2);
                _Actions.Enqueue(new System.Collections.Generic.KeyValuePair<string, string>(parts[0], parts[1]));
            }
            else if (arg.StartsWith("content="))
            {
                Console.WriteLine(ribbon.GetContent(new Control { Id = arg.Substring(8) }));
            }
            else if (arg.StartsWith("saveas="))
            {
                app.ActiveWorkbook.SaveAs(arg.Substring(7));
            }
            else if (arg.StartsWith("newmodel="))
            {
                ModelBuilder.Build(ribbon, arg.Substring(9));
            }
            else if (Regex.IsMatch(arg, "^[A-Z]+[0-9]+="))
            {
                var parts = arg.Split(new[] { '=' }, 2);
                ((Worksheet)app.ActiveSheet).Range[parts[0]].Value2 = parts[1];
            }
            else if (arg.Contains(":"))
            {
                var parts = arg.Split(new[] { ':' }, 2);
                ribbon.DynamicMenuItemSelected(new Control { Id = parts[0] + "_" + parts[1], Tag = parts[1] });
            }
            else
            {
                ribbon.RibbonClickCallback(new Control { Id = arg });
            }
        }

        /// <summary>Prints the open modal dialog and closes it with its default or its cancel button.</summary>
        private static void AnswerDialog()
        {
            var form = System.Windows.Forms.Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
            if (form == null)
            {
                return;
            }

            // Mono's message box draws its text itself (kept in its msgbox_text field).
            var message = form.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            Console.WriteLine("  dialog '{0}': {1}{2}", form.Text, message == null ? "" : message.GetValue(form) + " | ",
                string.Join(" | ", Descendants(form).Where(c => !string.IsNullOrEmpty(c.Text)).Select(c => c.Text)));
            // What the user does in it, in the order given, up to a button pressed (the dialog may
            // stay open: the next actions are done at the next look).
            while (_Actions.Count > 0 && !_Cancel)
            {
                var action = _Actions.Dequeue();
                if (Act(form, action.Key, action.Value))
                {
                    return;
                }
            }

            var button = _Cancel ? form.CancelButton : form.AcceptButton ?? form.CancelButton;
            if (button != null)
            {
                // Pressed from the message loop, so that a dialog the press opens is answered too.
                form.BeginInvoke(new Action(button.PerformClick));
            }
            else
            {
                form.Close();
            }
        }

        /// <summary>Does one user action in the dialog; true when a button was pressed.</summary>
        private static bool Act(Form form, string kind, string value)
        {
            var controls = Descendants(form).ToList();
            if (kind == "file")
            {
                // A file dialog's editable file name box.
                var fileName = controls.OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                if (fileName != null)
                {
                    fileName.Text = value;
                }
            }
            else if (kind == "text")
            {
                var parts = value.Split(new[] { '=' }, 2);
                var box = controls.OfType<TextBoxBase>().FirstOrDefault(c => c.Name == parts[0]);
                if (box != null)
                {
                    box.Text = parts[1];
                }
            }
            else if (kind == "select")
            {
                // An item of a grid, tree, list or combo box whose text starts with the value.
                foreach (var grid in controls.OfType<DataGridView>())
                {
                    var row = grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => Convert.ToString(r.Cells[0].Value).StartsWith(value));
                    if (row != null)
                    {
                        grid.CurrentCell = row.Cells[0];
                    }
                }

                foreach (var tree in controls.OfType<TreeView>())
                {
                    var node = Nodes(tree.Nodes).FirstOrDefault(n => n.Text.StartsWith(value));
                    if (node != null)
                    {
                        tree.SelectedNode = node;
                    }
                }

                foreach (var list in controls.OfType<ListBox>().Where(l => l.FindString(value) >= 0))
                {
                    list.SetSelected(list.FindString(value), true);
                }

                foreach (var combo in controls.OfType<ComboBox>().Where(c => c.FindString(value) >= 0))
                {
                    combo.SelectedIndex = combo.FindString(value);
                }
            }
            else
            {
                // The button, or the check box ticked or radio button chosen, of that text.
                var named = controls.OfType<ButtonBase>().FirstOrDefault(b => b.Text == value);
                if (named is CheckBox)
                {
                    ((CheckBox)named).Checked = !((CheckBox)named).Checked;
                }
                else if (named is RadioButton)
                {
                    ((RadioButton)named).Checked = true;
                }
                else if (named is Button)
                {
                    form.BeginInvoke(new Action(((Button)named).PerformClick));
                    return true;
                }
            }

            return false;
        }

        private static System.Collections.Generic.IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (var child in Nodes(node.Nodes))
                {
                    yield return child;
                }
            }
        }

        private static System.Collections.Generic.IEnumerable<System.Windows.Forms.Control> Descendants(System.Windows.Forms.Control parent)
        {
            foreach (System.Windows.Forms.Control c in parent.Controls)
            {
                yield return c;
                foreach (var d in Descendants(c))
                {
                    yield return d;
                }
            }
        }

        private static void PrintSheet(Worksheet sheet)
        {
            var cells = (RangeClass)sheet.Range["A1", "Z60"];
            foreach (Range cell in cells)
            {
                if (cell.Value2 != null || cell.Comment != null)
                {
                    Console.WriteLine("  {0} = {1}{2}", cell.Address[false, false], cell.Value2,
                        cell.Comment == null ? "" : "  [comment: " + cell.Comment.Text().Replace("\n", "; ") + "]");
                }
            }

            foreach (Name name in ((Workbook)sheet.Parent).Names)
            {
                Console.WriteLine("  name {0} = {1}", name.Name, name.RefersToRange.Address[true, true]);
            }

            Console.WriteLine("  pictures: {0}", sheet.Shapes.Count);
        }
    }
}
