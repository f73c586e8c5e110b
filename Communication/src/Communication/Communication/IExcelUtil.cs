/*
 * Declares sheet write and read calls over a data path, workbook path, sheet and range; writes
 * also take an overwrite flag.
 */
namespace Communication.Communication {
    public interface IExcelUtil {
        void WriteExcelSheet(string dataPath, string excelPath, string sheet, string range,
            bool overwrite);
        void ReadExcelSheet(string dataPath, string excelPath, string sheet, string range);
        bool HasExcel();
    }
}
