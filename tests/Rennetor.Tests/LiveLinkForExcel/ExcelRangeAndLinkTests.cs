/*
 * Checks how the add-in writes its tables and links them, using the add-in from
 * ExcelAddInTests.Start. ExcelRangeUtilCore, ExcelUtil, PropertiesUtil and comment typing are
 * exercised, each test on its own cells of the active sheet (J20, M30, T50, R40). A table's link
 * is a comment plus a named range over the table's cells. The comment's first line gives name and
 * kind, and its other lines are key=value pairs. The tests build both and read the block back
 * through either.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using Microsoft.Office.Interop.Excel;
using Rennetor.LiveLink.Excel.Core;
using Rennetor.LiveLink.Excel.Core.Interfaces;
using Xunit;

namespace Rennetor.Tests.ExcelAddIn
{
    /// <summary>How the add-in writes its tables and links them (comments, named ranges), on the add-in started as Excel starts it.</summary>
    public class ExcelRangeAndLinkTests
    {
        [Fact]
        public void ABlocksCommentRecordsItsCellsAndItsName()
        {
            var ribbon = ExcelAddInTests.Start();
            var sheet = (Worksheet)ExcelAddInTests._App.ActiveSheet;
            var util = new ExcelRangeUtilCore(ribbon.Builder);
            string name = util.CreateNameForRange(ExcelAddInTests._App.ActiveWorkbook, "LLfEx_");
            // Names J20:K22 under the new name, given the first cell and then the address of the
            // last.
            util.UpdateNamedRange(sheet, name, sheet.Range["J20"], "$K$22");
            string comment = "RENNETOR Tables\ntag=\"tbl1\"\nnamedrange=\"" + name + "\"\nstartrange=\"$J$20\"\nendrange=\"$K$22\"";
            // The comment gives the same block twice: once by its start and end cells, once by the
            // named range.
            Assert.True(util.IsEqualRange(sheet.Range["J20:K22"], util.GetRangeFromComment(comment)));
            Assert.True(util.IsEqualRange(sheet.Range["J20:K22"], util.GetNamedRangeFromComment(comment)));
            Assert.Equal("J20", util.Range2String(util.GetStartRangeFromComment(comment)));
            // Without startrange and endrange no range is read. A name not in the workbook gives
            // null too.
            Assert.Null(util.GetRangeFromComment("RENNETOR Tables\ntag=\"tbl1\""));
            Assert.Null(util.GetNamedRangeFromComment("RENNETOR Tables\nnamedrange=\"LLfEx_0999\""));
            // Resized under the same name, as a table rewritten from its first cell.
            util.UpdateNamedRange(sheet, name, sheet.Range["J20"], "$K$21");
            // The same name now covers J20:K21.
            Assert.True(util.IsEqualRange(sheet.Range["J20:K21"], util.GetNamedRange(name)));
            // K21 lies in the named block, so its LiveLink name is removed.
            util.ClearLiveLinkNamedRanges(sheet.Range["K21"]);
            Assert.False(util.HasNamedRange(name));
        }

        [Fact]
        public void EndsAndExpressionCellsOfABlockAreFoundFromItsFirstCell()
        {
            var ribbon = ExcelAddInTests.Start();
            var sheet = (Worksheet)ExcelAddInTests._App.ActiveSheet;
            var util = ribbon.Builder.CreateExcelRangeUtil();
            var first = sheet.Range["M30"];
            // A 3 by 3 array from M30 spans M to O. With the flag true one more row is counted,
            // ending at row 33; without it, at row 32.
            Assert.Equal("$O$33", util.GetEndRange(new string[3, 3], first, true));
            Assert.Equal("$O$32", util.GetEndRange(new string[3, 3], first, false));
            // A 2 by 2 jagged array from M30 ends at N31.
            Assert.Equal("$N$31", util.GetEndRange(new[] { new[] { 1.0, 2.0 }, new[] { 3.0, 4.0 } }, first, false));

            sheet.Range["M30"].Value2 = "L";
            sheet.Range["N30"].Value2 = "2[m]";
            sheet.Range["M31"].Value2 = "W";
            sheet.Range["N31"].Value2 = "L/";
            // An expression the server refuses is marked on the value cell of its row, by name or value.
            Assert.Equal("N31", util.Range2String(util.GetExpressionRange(first, "L/", 2)));
            Assert.Equal("N31", util.Range2String(util.GetExpressionRange(first, "W", 2)));
            Assert.Null(util.GetExpressionRange(first, "H", 2));
            // M30:N31 holds values; the 2 by 2 area from M33 holds none.
            Assert.False(util.IsEmpty(first, 2, 2));
            Assert.True(util.IsEmpty(sheet.Range["M33"], 2, 2));
        }

        [Fact]
        public void APictureTakesTheHeightAndWidthAskedFor()
        {
            var ribbon = ExcelAddInTests.Start();
            // A random name in the temporary directory for an 8 by 8 PNG.
            string file = Path.Combine(Path.GetTempPath(), "excel-test-" + Path.GetRandomFileName() + ".png");
            using (var bitmap = new Bitmap(8, 8))
            {
                bitmap.Save(file);
            }

            // MsoTriState is the add-in's embedded interop type, which another assembly cannot name.
            var util = ribbon.Builder.CreateExcelUtil();
            // The method is found by reflection. Its second parameter's type builds the value 0,
            // msoFalse, used for both flags.
            var addPicture = util.GetType().GetMethod("AddPicture");
            var msoFalse = Enum.ToObject(addPicture.GetParameters()[1].ParameterType, 0);
            // Position 3, 3, then the height 240 and width 200 asserted below.
            var shape = (ShapeClass)addPicture.Invoke(util, new[] { file, msoFalse, msoFalse, 3, 3, 240, 200 });
            Assert.Equal(240f, shape.Height);
            Assert.Equal(200f, shape.Width);
        }

        [Fact]
        public void AFrameIsDrawnAroundTheBlock()
        {
            var ribbon = ExcelAddInTests.Start();
            var sheet = (Worksheet)ExcelAddInTests._App.ActiveSheet;
            // A 2 by 2 frame from T50 covers T50:U51, so U51 is its far corner.
            ribbon.Builder.CreateExcelUtil().SetFrame(sheet.Range["T50"], 2, 2);
            // The corner cell's single border is a continuous line.
            Assert.Equal(XlLineStyle.xlContinuous, sheet.Range["U51"].Borders.Cast<Border>().Single().LineStyle);
        }

        [Fact]
        public void LinkCommentsNameTheirKindValuesAndDefinitionType()
        {
            var ribbon = ExcelAddInTests.Start();
            var sheet = (Worksheet)ExcelAddInTests._App.ActiveSheet;
            // The first line splits into the name RENNETOR and the kind Parameters. Later lines
            // are key=value pairs, read with their quotes removed and the backslashes and space of
            // the path kept.
            var link = new PropertiesUtil("RENNETOR Parameters\ntype=extern\nsplit=off\nfilename=\"C:\\models\\a b.mph\"\nnamedrange=\"LLfEx_0007\"");
            Assert.Equal("RENNETOR", link.GetName());
            Assert.Equal("Parameters", link.GetKind());
            Assert.Equal("C:\\models\\a b.mph", link.Get("filename"));
            // Keys match regardless of case.
            Assert.Equal("LLfEx_0007", link.Get("NamedRange"));
            // A key not in the comment gives null.
            Assert.Null(link.Get("startrange"));

            var util = ribbon.Builder.CreateExcelRangeUtil();
            sheet.Range["R40"].AddComment("RENNETOR Parameters\ntype=extern\nsplit=off");
            sheet.Range["R41"].AddComment("RENNETOR Variable\nscope=global\ntag=var1");
            sheet.Range["R42"].AddComment("RENNETOR Function\ntag=\"int1\"");
            // The kind on a comment's first line picks the definition type: Parameters, Variable
            // or Function.
            Assert.Equal(DefinitionTypes.Parameters, util.GetCommentType(sheet.Range["R40"].Comment));
            // type=extern marks the parameters as extern.
            Assert.True(util.IsExternType(sheet.Range["R40"].Comment));
            Assert.Equal(DefinitionTypes.Variables, util.GetCommentType(sheet.Range["R41"].Comment));
            Assert.Equal(DefinitionTypes.Functions, util.GetCommentType(sheet.Range["R42"].Comment));
            Assert.Contains(util.GetDefinitionTypeRanges(DefinitionTypes.AnyVariablesOrFunctions), r => r.Address[false, false] == "R42");
            // The comments of a block's other cells are the ones a rewrite removes; its first cell keeps its own.
            var comments = util.GetIntersectingComments(sheet.Range["R40:R42"]).Select(c => ((Range)c.Parent).Address[false, false]).ToArray();
            // R40, the block's first cell, is left out.
            Assert.Equal(new[] { "R41", "R42" }, comments);
        }
    }
}
