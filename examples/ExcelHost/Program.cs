// Does Excel's part for the LiveLink for Excel add-in (046) on the Excel stand-in: creates the
// application with an empty workbook, loads the add-in as Excel loads it (ThisAddIn, its ribbon's
// XML, Ribbon_Load, Startup), then for each argument calls the ribbon back as Excel does when the
// user clicks that control:
//   ribbon                 print the ribbon XML, and each control's label, enabled and visible state
//   <control id>           RibbonClickCallback, e.g. model_connect, model_open, model_status
//   <menu id>:<tag>        DynamicMenuItemSelected for an item of a dynamic menu, e.g. dynamicmenu_study:std1
//   content=<menu id>      print the items of a dynamic menu
//   cell=<A1>              select that cell; input=<text>: what the user types in the next range prompt
//   <A1>=<text>            type the text into that cell (Excel raises SheetChange)
//   sheet                  print the active sheet's cells, comments, names and pictures
//   saveas=<file>          save the active workbook as that .xlsx file
//   newmodel=<file>        build a model through the add-in's model utility and save it (see ModelBuilder.cs)
//   com                    what a macro does with the add-in's COM classes: the version, the current model's service,
//                          and the break-link service on the selection
// What the user does in the next dialogs, in the order given (see DialogUser):
//   set=<name>=<value>     enters the value in the control of that name (text, item, or true/false);
//                          set=<button name>= presses that button; text=<box>=<text> is the same
//   file=<path>            picks the file in a file dialog
//   select=<text>          selects the list, combo box, tree or grid item starting with the text
//   button=<text>          presses the button (ticks the box) of that text
// A modal dialog the add-in opens is printed and answered by the DialogUser; "cancel" before a
// command answers the next dialogs with Cancel.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using Rennetor.LiveLink.Excel.Core.Services;
using Rennetor.LiveLink.Excel.Ribbon;
using Application = Microsoft.Office.Interop.Excel.Application;

namespace ExcelHost
{
    internal class RibbonControl : IRibbonControl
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
        private static readonly DialogUser _User = new DialogUser();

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

            _User.Shown += dialog => Console.WriteLine("  dialog " + dialog);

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
                    var c = new RibbonControl { Id = m.Groups[2].Value };
                    Console.WriteLine("  {0}: label '{1}', enabled {2}{3}", c.Id, ribbon.GetLabel(c), ribbon.GetEnableState(c),
                        m.Value.Contains("getVisible") ? ", visible " + ribbon.GetVisibilityState(c) : "");
                }
            }
            else if (arg == "cancel")
            {
                _User.Cancel = true;
            }
            else if (arg == "sheet")
            {
                PrintSheet((Worksheet)app.ActiveSheet);
            }
            else if (arg == "com")
            {
                // COM creates the classes by their public constructors.
                Console.WriteLine("  version " + new RennetorHandler().getversion());
                var services = new ComServiceBuilder();
                var models = Globals.ThisAddIn.RennetorModels;
                if (models.GetCurrentModel() != null)
                {
                    var model = services.CreateRennetorModelService(models.GetCurrentModel().Model);
                    Console.WriteLine("  model {0}: solution data {1}, sweep {2}", model.Model.tag(), model.AnySolutionData(false), model.HasSweep());
                }

                var breakLink = services.CreateBreakLinkService();
                breakLink.ClearComment((Range)app.Selection);
                breakLink.ClearNamedRange((Range)app.Selection);
            }
            else if (arg.StartsWith("cell="))
            {
                ((Worksheet)app.ActiveSheet).Range[arg.Substring(5)].Select();
            }
            else if (Regex.IsMatch(arg, "^(set|text|file)="))
            {
                var entry = arg.StartsWith("file=") ? new[] { null, arg.Substring(5) } : arg.Substring(arg.IndexOf('=') + 1).Split(new[] { '=' }, 2);
                _User.Enter(entry[0], entry[1]);
            }
            else if (arg.StartsWith("select="))
            {
                _User.Select(arg.Substring(7));
            }
            else if (arg.StartsWith("button="))
            {
                _User.Press(arg.Substring(7));
            }
            else if (arg.StartsWith("content="))
            {
                Console.WriteLine(ribbon.GetContent(new RibbonControl { Id = arg.Substring(8) }));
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
            else if (arg.StartsWith("input="))
            {
                app.InputAnswers.Enqueue(arg.Substring(6));
            }
            else if (arg.Contains(":"))
            {
                var parts = arg.Split(new[] { ':' }, 2);
                ribbon.DynamicMenuItemSelected(new RibbonControl { Id = parts[0] + "_" + parts[1], Tag = parts[1] });
            }
            else
            {
                ribbon.RibbonClickCallback(new RibbonControl { Id = arg });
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
