// The model the example's commands work on, built through the add-in's model utility as a user's
// macro would build it, solved and saved to a file that model_open then opens.
using System;
using Rennetor.LiveLink.Excel.Ribbon;
using VelteLix;

namespace ExcelHost
{
    internal static class ModelBuilder
    {
        /// <summary>
        /// Blocks L x W x externH and W x W x W with variables, an interpolation and an analytic function, a study with a
        /// sweep of W, a global evaluation into a table, a cut-point-free solution data set and a plot group.
        /// </summary>
        public static void Build(Ribbon ribbon, string file)
        {
            var builder = ribbon.Builder;
            if (!builder.Globals.IsConnected)
            {
                using (var server = builder.CreateRennetorServerService())
                {
                    if (!server.StartRennetorServer())
                    {
                        throw new InvalidOperationException("The add-in could not start the server");
                    }
                }
            }

            var util = builder.CreateModelUtility();
            Model model = util.Create("Built").Model;
            model.param().set("L", "3[m]", "Length");
            model.param().set("W", "0.5[m]", "Width");
            model.param().set("externH", "L/4", "Height");
            model.variable().create("var1");
            model.variable("var1").set("A", "L*W", "Area");
            model.variable("var1").set("externV", "A*externH", "Volume");
            FunctionFeature interp = model.func().create("int1", "Interpolation");
            interp.name("Load curve");
            interp.set("source", "table");
            interp.set("table", new[] { new[] { "0", "1" }, new[] { "1", "3" } });
            model.func().create("an1", "Analytic").name("Ramp");
            model.func("an1").set("expr", "2*x+1");
            model.geom().create("geom1", 3).name("Geometry 1");
            model.geom("geom1").feature().create("blk1", "Block").set("size", new[] { "L", "W", "externH" });
            model.geom("geom1").feature().create("fin", "Union");
            model.geom().create("geom2", 3).name("Geometry 2");
            model.geom("geom2").feature().create("blk2", "Block").set("size", new[] { "W", "W", "W" });
            model.geom("geom2").feature().create("fin", "Union");
            model.mesh().create("mesh1", "geom1").name("Mesh 1");
            model.mesh().create("mesh2", "geom2").name("Mesh 2");
            model.study().create("std1").name("Study 1");
            model.study("std1").feature().create("stat", "Stationary");
            StudyFeature sweep = model.study("std1").feature().create("param", "Parametric");
            sweep.set("pname", new[] { "W" });
            sweep.set("plistarr", new[] { "0.5 1 1.5" });
            model.sol().create("sol1", "std1");
            DatasetFeature data = model.result().dataset().create("dset1", "Solution");
            data.name("Study 1/Solution 1");
            data.set("solution", "sol1");
            data.set("geom", "geom1");
            model.result().table().create("tbl1", "Table").name("Table 1");
            NumericalFeature global = model.result().numerical().create("gev1", "EvalGlobal");
            global.name("Global Evaluation 1");
            global.set("data", "dset1");
            global.set("expr", "externV");
            global.set("table", "tbl1");
            ResultFeature plot = model.result().create("pg1", 3);
            plot.name("3D Plot Group 1");
            plot.set("data", "dset1");
            plot.set("solnum", 1);
            plot.set("outersolnum", 1);
            model.study("std1").run();
            global.setResult();
            model.save(file);
            util.Remove("Built");
            Console.WriteLine("  built and saved " + file);
        }
    }
}
