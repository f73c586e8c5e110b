using System;
using System.IO;
using RallaVik;
using Rennetor.NativeCommunication;
using Xunit;

namespace Rennetor.Tests.NativeCommunication
{
    /// <summary>
    /// The file services' Excel sheets (001's FileManager → ExcelUtil → 017's ExcelComm). Excel is
    /// started by COM activation, which Mono refuses: what runs here is what comes before it.
    /// </summary>
    public class ExcelUtilTests
    {
        private static CsException Failure(Action action)
        {
            CsException e = Assert.IsType<CsException>(Record.Exception(action));
            Assert.Equal("Filename", e.ParameterPairs[0][0].Item1);
            return e;
        }

        [Fact]
        public void BadFilesFailBeforeExcelWithTheirReason()
        {
            string data = Path.GetTempFileName();
            string missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xlsx");
            var excel = new ExcelUtil();

            Assert.Equal(FlLocale.getString("Illegal_filename"), Failure(() => excel.WriteExcelSheet(data, " ", "Sheet1", "A1", true)).Message);
            CsException e = Failure(() => excel.ReadExcelSheet(data, missing, "Sheet1", "A1"));
            Assert.Equal(FlLocale.getString("Unable_to_open_file_for_reading"), e.Message);
            Assert.Equal(missing, e.ParameterPairs[0][0].Item2);
            Assert.False(excel.HasExcel());
            File.Delete(data);
        }
    }
}
