/*
 * Drives RalriTro.ModelUtil and RalriTro.RallaVik the way a VBA macro would: arguments as Excel
 * and VBA hand them over, such as short integers, Value2 arrays and one-based arrays. Every test
 * shares the StandInServer of the "Server" collection. The constructor connects a fresh ModelUtil
 * and clears the server's models, so each test starts with no tags. Dispose disconnects it again.
 * The tests cover model create, save, remove and load, preferences, login handling on Connect, the
 * parameter, geometry and study wrappers, and the conversions of Excel values into double and int
 * arrays.
 */
using System;
using System.IO;
using FenteVo;
using Microsoft.Office.Interop.Excel;
using Rennetor.Tests.CommunicationTests;
using Xunit;

namespace Rennetor.Tests.FenteVoTests
{
    /// <summary>
    /// ralritro.modelutil.53 and the model it returns, called as a VBA macro calls them (omitted
    /// optional arguments arrive as Missing), against the stand-in server.
    /// </summary>
    [Collection("Server")]
    public class ComModelTests : IDisposable
    {
        private readonly StandInServer server;
        /// <summary>
        /// One ModelUtil per test instance; xUnit builds a new instance for each test, so
        /// connections are not shared.
        /// </summary>
        private readonly RalriTro.ModelUtil mu = new RalriTro.ModelUtil();

        public ComModelTests(StandInServer server)
        {
            this.server = server;
            // The port is passed as a short, the form a VBA Integer arrives in, together with the
            // server's user name and a password.
            mu.Connect("localhost", (short)server.Port, StandInServer.User, "secret");
            // Models left on the server by an earlier test would otherwise show up in Tags and
            // break the exact tag lists asserted below.
            mu.Clear();
        }

        public void Dispose()
        {
            mu.Disconnect();
        }

        [Fact]
        public void ModelUtilCreatesSavesLoadsAndReadsPreferences()
        {
            Model model = mu.Create("m1");
            model.param().set("L", "2[m]", "Length");
            // A GUID in the file name keeps concurrent runs from writing the same file.
            string file = Path.Combine(Path.GetTempPath(), "fentevo-test-" + Guid.NewGuid().ToString("N") + ".mph");
            model.save(file);
            // Removing m1 before the load is what leaves "back" as the only tag asserted below.
            mu.Remove("m1");
            Model loaded = mu.Load("back", file);
            File.Delete(file);
            Assert.Equal("2[m]", loaded.param().get("L"));
            Assert.Equal("Length", loaded.param().get_descr("L"));
            Assert.Equal(new[] { "back" }, mu.Tags());
            Assert.Equal("2[m]", mu.Model("back").param().get("L"));

            // The preference is set on the library side and read back through the COM wrapper, so
            // both sides must see the same store.
            VelteLix.Util.ModelUtil.setPreference("general.language", "en");
            Assert.Equal("en", mu.get_Preference("general.language"));
            Assert.Contains("general.language=en", mu.ListPreferecences());
            mu.serverLog("logged by the COM layer test");
        }

        [Fact]
        public void ConnectTakesTheStoredLoginAndRefusesOtherArguments()
        {
            // Connect with only host and port works after a disconnect because it reuses the login
            // given to the first Connect.
            mu.Disconnect();
            mu.Connect("localhost", server.Port);
            Assert.Empty(mu.Tags());
            // A port given as a string matches none of the accepted argument forms, and the call
            // fails with this exact message.
            Assert.Equal("Invalid arguments: Connect", Assert.Throws<Exception>(() => mu.Connect("localhost", server.Port.ToString())).Message);
            Assert.Throws<Exception>(() => mu.Connect(server.Port));
        }

        [Fact]
        public void ParametersGeometryAndStudyRunThroughTheWrappers()
        {
            Model model = mu.Create(mu.UniqueTag("Model"));
            model.param().set("L", "2[m]");
            // Strings and doubles are accepted forms of set, so L and h both end up in varnames in
            // that order.
            model.param().set("h", 0.5);
            Assert.Equal(new[] { "L", "h" }, model.param().varnames());
            // A VBA Integer is not one of the set forms.
            Assert.Throws<ArgumentException>(() => model.param().set("n", (short)3));

            // The space dimension comes as a short here and as an int later on; both forms are
            // accepted.
            GeomSequence geom = model.geom().create("geom1", (short)3);
            geom.create("blk1", "Block").set("size", new[] { "L", "1", "h" });
            Assert.Equal(new[] { "blk1" }, geom.feature().tags());
            Assert.Equal(new[] { "L", "1", "h" }, model.get_geom("geom1").get_feature("blk1").getStringArray("size"));
            // A dimension without a tag is not an accepted form.
            Assert.Throws<ArgumentException>(() => model.geom().create(3));

            Study study = model.study().create("std1");
            study.create("stat", "Stationary");
            study.run();
            Assert.Equal(new[] { "std1" }, model.study().tags());
            Assert.Equal(new[] { "stat" }, study.feature().tags());
        }

        [Fact]
        public void ExcelRangeBecomesAMatrixThatAFeatureKeeps()
        {
            var cs = new RalriTro.RallaVik();
            // Value2 of a multi-cell range is a two-dimensional object array, and that is the
            // input the conversions are written for.
            Worksheet sheet = (Worksheet)new Application().Workbooks.Add().ActiveSheet;
            sheet.Range["A1:C2"].Value2 = new object[,] { { 1.0, 2.0, 3.0 }, { 4.0, 5.0, 6.0 } };
            object values = sheet.Range["A1:C2"].Value2;

            // With false the rows of the range stay rows: A1:C2 becomes 2x3, and with true it is
            // transposed to 3x2.
            double[,] matrix = cs.ConvertToDoubleMatrix(values, false);
            Assert.Equal(new double[,] { { 1, 2, 3 }, { 4, 5, 6 } }, matrix);
            Assert.Equal(new double[,] { { 1, 4 }, { 2, 5 }, { 3, 6 } }, cs.ConvertToDoubleMatrix(values, true));
            // A single cell's Value2 is a scalar, not an array, and still converts to a 1x1
            // matrix.
            Assert.Equal(new double[,] { { 5 } }, cs.ConvertToDoubleMatrix((object)sheet.Range["B2"].Value2, false));

            Model model = mu.Create("m1");
            GeomFeature block = model.geom().create("geom1", 3).create("blk1", "Block");
            block.set("table", matrix);
            Assert.Equal(matrix, block.getDoubleMatrix("table"));
        }

        [Fact]
        public void ConversionsSignalInputTheyCannotRead()
        {
            var cs = new RalriTro.RallaVik();
            Worksheet sheet = (Worksheet)new Application().Workbooks.Add().ActiveSheet;
            sheet.Range["A1:B1"].Value2 = new object[] { "1,5", "2,25" };
            // The Decimal variant parses text cells with the given separator, so "1,5" reads as
            // 1.5.
            Assert.Equal(new double[,] { { 1.5, 2.25 } }, cs.ConvertToDoubleMatrixDecimal((object)sheet.Range["A1:B1"].Value2, false, ","));
            // Input that cannot be read yields an empty 1x0 matrix instead of an exception.
            Assert.Equal(new double[1, 0], cs.ConvertToDoubleMatrix("text", false));
            Assert.Equal(new double[] { 1, 2 }, cs.ConvertToDoubleVector(new object[] { 1.0, (short)2 }));
            // A two-dimensional array is not read as a vector and yields an empty result.
            Assert.Empty(cs.ConvertToDoubleVector(new double[,] { { 1 } }));
            Assert.Equal(new[] { 7 }, mu.ConvertToIntArray(7));
            // An int converts to a one-element array, while a double of the same value yields an
            // empty one.
            Assert.Empty(mu.ConvertToIntArray(7.0));

            // Arrays from VBA may start at index 1. a2ja maps element [2,1] of this one-based 2x1
            // array to [1][0] of a zero-based jagged array.
            var oneBased = (double[,])Array.CreateInstance(typeof(double), new[] { 2, 1 }, new[] { 1, 1 });
            oneBased[2, 1] = 9;
            Assert.Equal(9, ConvertUtils.a2ja(oneBased)[1][0]);
        }
    }
}
