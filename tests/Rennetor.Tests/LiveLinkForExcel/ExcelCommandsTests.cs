/*
 * Runs ExcelHost.exe with the Script as arguments and checks what it printed. The run happens
 * once, lazily, on the first test that reads a part. The host prints a "> " line before each step
 * and then what the step showed, and RunHost splits the output into (step, text) parts in run
 * order. Part picks the n-th part of a step, and since steps repeat, each test depends on where
 * its step falls in the Script. Every test only reads the shared output, so adding or moving
 * Script entries shifts the indexes the tests use.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using RallaVik;
using Rennetor.CommunicationUtil;
using RennetorServer;
using Xunit;

namespace Rennetor.Tests.ExcelAddIn
{
    /// <summary>
    /// The ribbon's model commands run from the Excel host example as a user runs them: Excel with
    /// the add-in, the server the add-in starts, a model built through the add-in and opened. One
    /// run of the host for all; each test reads its job in the run's output (the dialogs shown and
    /// the sheet printed).
    /// </summary>
    public class ExcelCommandsTests
    {
        /// <summary>
        /// A folder unique to this run holds the models, the workbooks, the batch folder and the
        /// host's HOME.
        /// </summary>
        private static readonly string Folder = Path.Combine(Path.GetTempPath(), "rennetor-excel-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Lazy with a factory runs RunHost only once, even when tests read it from several
        /// threads, and every test shares the parsed parts.
        /// </summary>
        private static readonly Lazy<List<KeyValuePair<string, string>>> Run = new Lazy<List<KeyValuePair<string, string>>>(RunHost);

        /// <summary>
        /// Each entry becomes one argument, with {0} replaced by Folder. The entries run in order
        /// and later steps use what earlier ones built. The seven "sheet" entries give the sheet
        /// indexes the tests read: 0 after the function, 1 after the results, 2 and 3 during the
        /// updates, 4 after the study, 5 after the plots and 6 after the materials.
        /// </summary>
        private static readonly string[] Script =
        {
            "newmodel={0}/model.mph", "file={0}/model.mph", "model_open", "file={0}/copy.mph", "model_saveas",
            // 1, 2: definitions
            "cell=D1", "parameters_all", "cell=D8", "parameters_extern",
            "cell=D12", "variables_all", "cell=D16", "variables_extern", "cell=D20", "select=var1", "variables_select",
            "cell=D26", "select=Load", "function", "sheet",
            // 6: results
            "cell=I1", "results_derived", "cell=I8", "text=text_expression=x+externH", "select=1", "select=2", "results_pointdata",
            "J20=0", "K20=0", "L20=0", "J21=1", "K21=0.5", "L21=0.25", "cell=N20", "text=text_range=J20:L21", "text=text_expr=x*W", "results_interp",
            "cell=I30", "results_tables", "results_particle", "sheet",
            // 3: updates
            "E3=1[m]", "cell=D1", "update_definitions", "sheet", "E3=2*(W", "cell=D1", "update_definitions",
            "button=Automatic update", "open_preferences", "E3=1.5[m]", "sheet", "button=Automatic update", "open_preferences",
            "update_definitions_all", "update_definitions_selected", "D5=W", "E5=1[m]", "cell=D1", "update_definitions",
            // 5: study
            "study_compute", "cell=P1", "button=Export", "study_sweep", "R2=2", "cell=P1", "study_sweep", "study_compute",
            "results_update", "sheet",
            // 4: plots
            "content=dynamicmenu_geom", "content=dynamicmenu_mesh", "plot_geom", "plot_mesh", "dynamicmenu_geom:geom1", "dynamicmenu_mesh:mesh1", "dynamicmenu_study:std1",
            "dynamicmenu_plotgroups:pg1", "plotgroups_plotsettings", "cell=X1", "insert_graphics", "sheet",
            // 7: materials
            "A40=Material", "B40=Density", "C40=Young's modulus", "A41=Steel", "B41=7850", "C41=200e9", "A42=Copper", "B42=8960", "C42=110e9",
            "text=text_names=A41:A42", "text=text_properties=B40:C40", "select=Density", "button=Assign",
            "select=Young's modulus", "select=Young's modulus (E)", "button=Assign", "material_settings", "sheet",
            "file={0}/mat.mph", "material_new", "file={0}/mat.mph", "material_append",
            "saveas={0}/batch/a.xlsx", "B41=7800", "saveas={0}/batch/b.xlsx", "text=text_directory={0}/batch", "button=Run", "file={0}/batch.mph", "material_batch",
        };

        private static List<KeyValuePair<string, string>> RunHost()
        {
            // The batch subfolder must exist before the host saves a.xlsx and b.xlsx into it.
            Directory.CreateDirectory(Path.Combine(Folder, "batch"));
            string bin = Path.Combine(SystemUtil.GetCsRoot(), "bin", SystemUtil.GetArch());
            // Each entry is wrapped in double quotes, so a Folder path containing spaces stays one
            // argument.
            var start = new ProcessStartInfo(Path.Combine(bin, "ExcelHost.exe"), string.Join(" ", Script.Select(a => "\"" + string.Format(a, Folder) + "\"")))
            {
                // Redirecting output requires UseShellExecute to be false.
                UseShellExecute = false,
                RedirectStandardOutput = true,
                WorkingDirectory = bin,
            };
            // A user of its own: the add-in's settings and the server's logins stay in the test folder.
            start.EnvironmentVariables["HOME"] = Folder;
            using (var process = Process.Start(start))
            {
                // The output is read to its end before WaitForExit, so the host cannot block on a
                // full pipe while the test waits for it to exit.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                // A "> " line starts a new part keyed by the rest of the line, trimmed. Other
                // lines are appended, each with its "\n", to the last part. Lines before the first
                // marker are dropped.
                return output.Split('\n').Aggregate(new List<KeyValuePair<string, string>>(), (parts, line) =>
                {
                    if (line.StartsWith("> "))
                        parts.Add(new KeyValuePair<string, string>(line.Substring(2).Trim(), ""));
                    else if (parts.Count > 0)
                        parts[parts.Count - 1] = new KeyValuePair<string, string>(parts.Last().Key, parts.Last().Value + line + "\n");
                    return parts;
                });
            }
        }

        /// <summary>What the host printed for the n-th run of the command (dialogs, or the sheet).</summary>
        private static string Part(string command, int n = 0)
        {
            // n counts the runs of the same step in Script order. ElementAt throws when the step
            // ran fewer times than n + 1.
            return Run.Value.Where(p => p.Key == command).Select(p => p.Value).ElementAt(n);
        }

        private static void NoError(params string[] commands)
        {
            // Error dialogs print with the title "RENNETOR:", as the expression error in a later
            // test shows.
            foreach (string command in commands)
                Assert.DoesNotContain("dialog RENNETOR:", Part(command));
        }

        [Fact]
        public void ParameterTablesAreWrittenWithTheirLinkAndName()
        {
            // Part 0 of "sheet" comes after the parameter, variable and function steps of the
            // first section.
            string sheet = Part("sheet");
            Assert.Contains("  D1 = Parameter  [comment: RENNETOR Parameters; type=all; split=off;", sheet);
            // The all-parameters table at D1 covers D1:G4 and is kept as the workbook name
            // LLfEx_0001.
            Assert.Contains("namedrange=\"LLfEx_0001\"; startrange=\"$D$1\"; endrange=\"$G$4\"", sheet);
            Assert.Contains("  E2 = 3[m]", sheet);
            Assert.Contains("  G4 = 0.75[m]", sheet); // externH = L/4, evaluated by the server
            Assert.Contains("  D9 = externH", sheet);
            // The extern table at D8 has a header and a single row, externH at D9, so D10 stays
            // empty.
            Assert.DoesNotContain("  D10 =", sheet);
            Assert.Contains("  name LLfEx_0001 = $D$1:$G$4", sheet);
        }

        [Fact]
        public void VariablesAndAFunctionAreWrittenFromTheModel()
        {
            string sheet = Part("sheet");
            Assert.Contains("  D13 = A  [comment: RENNETOR Variable; scope=global; tag=var1; type=variable;", sheet);
            Assert.Contains("  E14 = A*externH", sheet);
            Assert.Contains("  D17 = externV", sheet);
            Assert.Contains("  D21 = A", sheet);
            // Selecting var1 shows the Variables dialog, and the selected variable lands at D21.
            Assert.Contains("dialog Variables:", Part("variables_select"));
            Assert.Contains("  D26 = t  [comment: RENNETOR Function; tag=\"int1\"; type=\"Interpolation\";", sheet);
            Assert.Contains("  E28 = 3", sheet);
        }

        [Fact]
        public void EditedParametersGoToTheModelAndAreReadBack()
        {
            // Sheet 2 follows the update that sent E3=1[m], and G3 shows the value the server
            // returned.
            Assert.Contains("  G3 = 1[m]", Part("sheet", 2));
            // Typed while the automatic update is on: sent on the sheet change.
            Assert.Contains("  G3 = 1.5[m]", Part("sheet", 3));
            Assert.Contains("dialog Update Multiple:", Part("update_definitions_selected"));
            NoError("update_definitions_all", "update_definitions_selected");
        }

        [Fact]
        public void AnUpdateReportsAnExpressionTheServerRefusesAndDuplicatedNames()
        {
            // Run 1 of update_definitions follows E3=2*(W with its unclosed parenthesis. Run 2
            // follows D5=W, which names W a second time.
            Assert.Contains("dialog RENNETOR: Error in expression\n - 2*(W", Part("update_definitions", 1));
            Assert.Contains("The following parameter names are duplicated.: W", Part("update_definitions", 2));
        }

        [Fact]
        public void PlotsMenusAndGraphicsRunOnTheModel()
        {
            // Open and Save As show the first plot group, whose title the model never set.
            NoError("model_open", "model_saveas", "plot_geom", "plot_mesh", "dynamicmenu_geom:geom1", "dynamicmenu_mesh:mesh1", "dynamicmenu_study:std1", "dynamicmenu_plotgroups:pg1", "insert_graphics");
            // Two geometries and meshes: a menu of them each, from the model.
            Assert.Contains("<button id=\"dynamicmenu_geom_geom2\" label=\"Geometry 2 (global.geom2)\" onAction=\"DynamicMenuItemSelected\" tag=\"geom2\" />",
                Part("content=dynamicmenu_geom"));
            Assert.Contains("tag=\"mesh1\"", Part("content=dynamicmenu_mesh"));
            Assert.Contains("3D Plot Group 1 (pg1) | Plot group:", Part("plotgroups_plotsettings"));
            Assert.Contains("| 0.5 |", Part("plotgroups_plotsettings"));
            // Sheet 5 follows insert_graphics.
            Assert.Contains("  pictures: 2", Part("sheet", 5)); // the model's image and the plot
        }

        [Fact]
        public void TheStudyIsComputedAndItsSweepWrittenAndEdited()
        {
            NoError("study_compute");
            // Sheet 4 comes after the sweep edit (R2=2) and the second compute. The sweep
            // therefore holds W = 0.5, 2 and 1.5 in Q2:S2.
            string sheet = Part("sheet", 4);
            Assert.Contains("  P1 = Name  [comment: RENNETOR Sweep; study=\"std1\";", sheet);
            Assert.Contains("  P2 = W  [comment: RENNETOR Sweep Parameter; study=\"std1\"; feature=\"param\"; type=\"parameter\";", sheet);
            Assert.Contains("  Q2 = 0.5", sheet);
            Assert.Contains("  S2 = 1.5", sheet);
            // The edited sweep (W = 0.5, 2, 1.5), computed again, in the derived values updated.
            Assert.Contains("  I3 = 2\n  J3 = 4.5\n", sheet);
        }

        [Fact]
        public void ResultsAreEvaluatedFromTheModelIntoTheSheet()
        {
            // Sheet 1 comes after the results steps.
            string sheet = Part("sheet", 1);
            Assert.Contains("  I1 = W  [comment: RENNETOR DerivedValues; tag=\"gev1\";", sheet);
            Assert.Contains("  J1 = externV (m^3)\n", sheet);
            Assert.Contains("  I2 = 0.5\n  J2 = 1.125\n", sheet);
            // Vertex 2 of the block (x = L = 3) at W = 0.5: x + externH.
            Assert.Contains("  I8 = W  [comment: RENNETOR EvalPoint; dataset=\"dset1\"; expr=\"x+externH\"; idx=\"1,2\";", sheet);
            // J10..L10 hold the vertex coordinates (3, 0, 0), and M10 holds x + externH = 3 + 0.75
            // = 3.75.
            Assert.Contains("  J10 = 3\n  K10 = 0\n  L10 = 0\n  M10 = 3.75\n", sheet);
            // The interpolation range J20:L21 has its second point at x = 1 (J21), so x*W gives 1
            // * 0.5 at N21.
            Assert.Contains("  N21 = 0.5\n", sheet); // x*W at x = 1, W = 0.5
            Assert.Contains("  I30 = W  [comment: RENNETOR Tables; tag=\"tbl1\";", sheet);
            Assert.Contains("  J31 = 1.125\n", sheet);
            // The model has no particle data set, so only the dialog text can be checked.
            Assert.Contains("No particle data set available.", Part("results_particle"));
        }

        [Fact]
        public void MaterialsAreMarkedOnTheSheetAndExportedToModels()
        {
            // Sheet 6 follows material_settings, after the two Assign steps marked the names and
            // properties.
            string sheet = Part("sheet", 6);
            Assert.Contains("  A41 = Steel  [comment: RENNETOR Name; comment=\"Steel\"; name=\"\"]", sheet);
            Assert.Contains("  B40 = Density  [comment: RENNETOR Property; comment=\"Density\"; apiname=\"density\"; propertygroup=\"def\"; unit=\"kg/m^3\"; constant=\"0\"]", sheet);
            Assert.Contains("apiname=\"E\"; propertygroup=\"Enu\"; unit=\"Pa\"", sheet);

            // Property values in the model file are Base64 text of serialized values, so they are
            // decoded and deserialized before comparing.
            Func<XElement, string, object> property = (node, name) => DataTypeSerializer.Deserialize(Convert.FromBase64String(
                node.Elements("property").First(p => (string)p.Attribute("name") == name).Value));
            // Materials are the member nodes whose tag starts with "mat".
            Func<string, List<XElement>> materialsIn = file => ModelFile.Read(file).Descendants("member").Select(m => m.Element("node"))
                .Where(n => ((string)n.Attribute("tag")).StartsWith("mat")).ToList();
            var materials = materialsIn(Path.Combine(Folder, "mat.mph"));
            Assert.Equal(new object[] { "Steel", "Copper" }, materials.Select(m => property(m, "@name")).ToArray());
            // Finds a material's property group node by tag, such as def for density or Enu for
            // Young's modulus.
            Func<XElement, string, XElement> group = (material, tag) => material.Descendants("node").First(n => (string)n.Attribute("tag") == tag);
            Assert.Equal("7850[kg/m^3]", property(group(materials[0], "def"), "density"));
            // The cell value 200e9 is written out in full, with the unit chosen at Assign.
            Assert.Equal("200000000000[Pa]", property(group(materials[0], "Enu"), "E"));
            // mat.mph already holds Steel and Copper from material_new, so appending the same
            // names is refused with this message.
            Assert.Contains("A material with the same name already exists", Part("material_append"));

            // The batch: one model from the workbooks of the folder, their materials named by the comments saved with them;
            // the materials of the workbook read last, in the folder's order, replace those of the same names (the user says Yes).
            var batch = materialsIn(Path.Combine(Folder, "batch.mph"));
            Assert.Equal(new object[] { "Steel", "Copper" }, batch.Select(m => property(m, "@name")).ToArray());
            // The order of Directory.GetFiles is not fixed. a.xlsx was saved with 7850 and b.xlsx
            // with 7800, so the expected density depends on which workbook is read last.
            bool aLast = Directory.GetFiles(Path.Combine(Folder, "batch"), "*.xls*").Last().EndsWith("a.xlsx");
            Assert.Equal(aLast ? "7850[kg/m^3]" : "7800[kg/m^3]", property(group(batch[0], "def"), "density"));
        }
    }
}
