// Example of a COM client (a VBA macro's part): ralritro.rallavik.53 starts the local server,
// ralritro.modelutil.53 connects and works on models through the FenteVo wrappers, and an Excel
// range is read into a matrix. COM activation does not exist under Mono: the classes are created
// directly, as CreateObject would hand them to the macro.
using System;
using System.IO;
using Microsoft.Office.Interop.Excel;
using Microsoft.Win32;
using RallaVik;
using Rennetor.Command;
using Rennetor.Communication;
using VelteLix.Engine;
using RalriTro;
using FenteVo;

namespace ComClient
{
    public static class Program
    {
        /// <summary>ComClient [-port N] JOB... with JOB one of server, modelutil, model, range.</summary>
        public static int Main(string[] args)
        {
            var rallavik = new RalriTro.RallaVik();
            var modelUtil = new RalriTro.ModelUtil();
            int port = -1;
            bool started = false;
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "-port":
                        port = int.Parse(args[++i]);
                        break;
                    case "server":
                        // The installer's part: the installation root in the registry.
                        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Rennetor\RENNETOR53"))
                            key.SetValue("COMSOLROOT", SystemUtil.GetCsRoot());
                        Console.WriteLine("Version " + rallavik.get_Version());
                        rallavik.TimeOutHandler(true);
                        started = rallavik.StartRennetorServer(false);
                        port = rallavik.get_port();
                        Console.WriteLine("Started " + started + ", port " + port + ", error '" + rallavik.get_errormessage() + "'");
                        Console.WriteLine("Started again " + rallavik.StartRennetorServer(false) + ", port " + rallavik.get_port());
                        break;
                    case "modelutil":
                        ModelUtilJob(modelUtil, port);
                        break;
                    case "model":
                        ModelJob(modelUtil, port);
                        break;
                    case "range":
                        RangeJob(rallavik);
                        break;
                }
            }
            if (started)
            {
                // Stops the server it started, as the desktop does on exit.
                modelUtil.Connect("localhost", port);
                IBridgeCommandManager manager = APIEngine.CommandManager;
                manager.RunAndWait(new ExitCommand(true));
                manager.Dispose();
            }
            return 0;
        }

        /// <summary>Connect with the stored login, create, save, load, tags, preferences, server log.</summary>
        private static void ModelUtilJob(RalriTro.ModelUtil mu, int port)
        {
            mu.Connect("localhost", port);
            Model model = mu.Create("Model1");
            model.param().set("L", "2[m]", "Length");
            string file = Path.Combine(Path.GetTempPath(), "ComClient-Model1.mph");
            model.save(file);
            mu.Remove("Model1");
            Model loaded = mu.Load("Model2", file);
            Console.WriteLine("Tags: " + string.Join(", ", mu.Tags()) + "; unique: " + mu.UniqueTag("Model"));
            Console.WriteLine("Loaded L = " + loaded.param().get("L") + " (" + loaded.param().get_descr("L") + ")");
            // Set through the API under the COM layer, which only reads preferences.
            VelteLix.Util.ModelUtil.setPreference("general.language", "en");
            Console.WriteLine("Preference general.language = " + mu.get_Preference("general.language"));
            Console.WriteLine("Preferences: " + mu.ListPreferecences());
            mu.savePreferences();
            mu.serverLog("ComClient: saved " + file);
            mu.Clear();
            mu.Disconnect();
        }

        /// <summary>Parameters, a geometry feature, a study and its run through the returned model.</summary>
        private static void ModelJob(RalriTro.ModelUtil mu, int port)
        {
            mu.Connect("localhost", port);
            Model model = mu.Create(mu.UniqueTag("Model"));
            ModelParam param = model.param();
            param.set("L", "2[m]");
            param.set("h", 0.5);
            Console.WriteLine("Parameters: " + string.Join(", ", param.varnames()) + "; L = " + param.get("L"));
            GeomSequence geom = model.geom().create("geom1", 3);
            GeomFeature block = geom.create("blk1", "Block");
            block.set("size", new[] { "L", "1", "h" });
            Console.WriteLine("Geometry features: " + string.Join(", ", geom.feature().tags())
                + "; blk1 size = " + string.Join(" ", geom.get_feature("blk1").getStringArray("size")));
            Study study = model.study().create("std1");
            study.create("stat", "Stationary");
            study.run();
            Console.WriteLine("Studies: " + string.Join(", ", model.study().tags()) + "; std1 steps: " + string.Join(", ", study.feature().tags()));
            mu.Disconnect();
        }

        /// <summary>An Excel range read into a matrix and a vector, as a macro hands Range.Value over.</summary>
        private static void RangeJob(RalriTro.RallaVik cs)
        {
            Worksheet sheet = (Worksheet)new Application().Workbooks.Add().ActiveSheet;
            sheet.Range["A1:C2"].Value2 = new object[,] { { 1.0, 2.0, 3.0 }, { 4.0, 5.0, 6.0 } };
            double[,] matrix = cs.ConvertToDoubleMatrix(sheet.Range["A1:C2"].Value2, false);
            double[,] transposed = cs.ConvertToDoubleMatrix(sheet.Range["A1:C2"].Value2, true);
            Console.WriteLine("Matrix " + matrix.GetLength(0) + "x" + matrix.GetLength(1) + ", transposed "
                + transposed.GetLength(0) + "x" + transposed.GetLength(1) + ", [1,2] = " + matrix[1, 2]);
            sheet.Range["A4:B4"].Value2 = new object[] { "1,5", "2,25" };
            double[,] decimals = cs.ConvertToDoubleMatrixDecimal(sheet.Range["A4:B4"].Value2, false, ",");
            Console.WriteLine("Decimal comma: " + decimals[0, 0] + " " + decimals[0, 1]);
            Console.WriteLine("One cell: " + cs.ConvertToDoubleMatrix(sheet.Range["B2"].Value2, false)[0, 0]);
        }
    }
}
