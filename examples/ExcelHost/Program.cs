// Does Excel's part for the LiveLink for Excel add-in (046) on the Excel stand-in: creates the
// application with an empty workbook, loads the add-in as Excel loads it (ThisAddIn, its ribbon's
// XML, Ribbon_Load, Startup), then for each argument calls the ribbon back as Excel does when the
// user clicks that control:
//   ribbon                 print the ribbon XML, and each control's label, enabled and visible state
//   <control id>           RibbonClickCallback, e.g. model_connect, model_open, model_status
//   <menu id>:<tag>        DynamicMenuItemSelected for an item of a dynamic menu, e.g. dynamicmenu_study:std1
//   cell=<A1>              select that cell; input=<text>: what the user types in the next range prompt
//   sheet                  print the active sheet's cells, comments, names and pictures
//   set=<name>=<value>     what the user enters in the next dialog's control of that name (text, item, or true/false)
//   file=<path>            the file the user picks in the next file dialog
// A modal dialog the add-in opens (a message box too) is printed and answered with its default (OK)
// button, as a user who accepts what it shows; a dialog that stays open after that is cancelled;
// "cancel" before a command answers the next dialogs with Cancel.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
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

        private static readonly List<string[]> _Entries = new List<string[]>();

        private static readonly HashSet<Form> _Answered = new HashSet<Form>();

        [STAThread]
        private static int Main(string[] args)
        {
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
            else if (arg.StartsWith("set=") || arg.StartsWith("file="))
            {
                _Entries.Add(arg.StartsWith("file=") ? new[] { null, arg.Substring(5) } : arg.Substring(4).Split(new[] { '=' }, 2));
            }
            else if (arg.StartsWith("input="))
            {
                app.InputAnswers.Enqueue(arg.Substring(6));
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

        /// <summary>
        /// Prints the open modal dialog, enters what the command line gave for it and closes it with its default or its
        /// cancel button. The click is posted, so that a dialog it opens is answered in turn.
        /// </summary>
        private static void AnswerDialog()
        {
            var form = System.Windows.Forms.Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
            if (form == null || form.Disposing || form.IsDisposed)
            {
                return;
            }

            var text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            Console.WriteLine("  dialog '{0}': {1}", form.Text, text != null ? text.GetValue(form) :
                string.Join(" | ", Descendants(form).Where(c => !string.IsNullOrEmpty(c.Text)).Select(c => c.Text)));
            foreach (var entry in _Entries.ToArray())
            {
                // A file dialog's name box is its editable combo box.
                var control = entry[0] == null
                    ? Descendants(form).OfType<ComboBox>().FirstOrDefault(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown)
                    : Descendants(form).FirstOrDefault(c => c.Name == entry[0]);
                if (control == null)
                {
                    continue;
                }

                _Entries.Remove(entry);
                if (control is ButtonBase)
                {
                    var check = control as CheckBox;
                    if (check != null) check.Checked = bool.Parse(entry[1]);
                    else ((RadioButton)control).Checked = bool.Parse(entry[1]);
                }
                else if (control is ComboBox && ((ComboBox)control).DropDownStyle == ComboBoxStyle.DropDownList)
                {
                    ((ComboBox)control).SelectedItem = entry[1];
                }
                else
                {
                    control.Text = entry[1];
                }
            }

            var button = _Cancel || !_Answered.Add(form) ? form.CancelButton : form.AcceptButton ?? form.CancelButton;
            form.BeginInvoke(new Action(() =>
            {
                if (button != null)
                {
                    button.PerformClick();
                }
                else
                {
                    form.Close();
                }
            }));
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
            var cells = (RangeClass)sheet.Range["A1", "H30"];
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
