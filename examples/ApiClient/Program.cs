// Example of a client of the API (VelteLix): connect, build a small model, save it, load it back.
using System;
using System.IO;
using VelteLix;
using VelteLix.Util;

namespace ApiClient
{
    public static class Program
    {
        /// <summary>ApiClient HOST PORT [USER PASSWORD]; without a user, the stored login is used.</summary>
        public static int Main(string[] args)
        {
            // Host and port are required. Fewer than two arguments throws, and a port that is not
            // a number fails in int.Parse.
            string host = args[0];
            int port = int.Parse(args[1]);
            // A user is passed only when both user and password are given, so a third argument on
            // its own is ignored.
            if (args.Length >= 4)
                ModelUtil.connect(host, port, args[2], args[3]);
            else
                ModelUtil.connect(host, port);
            // The finally block disconnects even when building, solving or reloading throws. In
            // that case the exception propagates and 0 is not returned.
            try
            {
                Model model = ModelUtil.create(ModelUtil.uniquetag("Model"));
                model.param().set("L", "2[m]");
                GeomSequence geom = model.geom().create("geom1", 3);
                // The block's first size is the expression L, so it follows the parameter set to
                // 2[m] above.
                geom.create("blk1", "Block").set("size", new[] { "L", "1", "1" });
                Study study = model.study().create("std1");
                study.create("stat", "Stationary");
                study.run();
                Console.WriteLine("Models: " + string.Join(", ", ModelUtil.tags()));
                Console.WriteLine("Geometry features: " + string.Join(", ", geom.feature().tags()));

                string file = Path.Combine(Path.GetTempPath(), model.tag() + ".mph");
                model.save(file);
                // The model is removed before it is reloaded, so the values printed below come
                // from the saved file.
                ModelUtil.remove(model.tag());
                Model loaded = ModelUtil.load("Loaded", file);
                Console.WriteLine("L = " + loaded.param().get("L"));
                Console.WriteLine("Block size = " + string.Join(" ", loaded.geom("geom1").feature("blk1").getStringArray("size")));
                return 0;
            }
            finally
            {
                ModelUtil.disconnect();
            }
        }
    }
}
