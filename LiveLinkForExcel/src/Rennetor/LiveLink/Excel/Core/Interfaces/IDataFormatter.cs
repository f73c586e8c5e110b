/*
 * a2ja turns a double[,] into a double[][], the ja2a overloads turn jagged double, int and string
 * arrays into rectangular ones, and transpose accepts either double shape.
 */
namespace Rennetor.LiveLink.Excel.Core.Interfaces
{
    internal interface IDataFormatter
    {

        double[][] a2ja(double[,] val);
        double[,] ja2a(double[][] val);
        double[,,] ja2a(double[][][] val);
        int[,] ja2a(int[][] val);
        string[,] ja2a(string[][] val);
        string ObjectToString(object o);
        string StringNull(string str);
        double[,] transpose(double[,] array);
        double[][] transpose(double[][] array);
        string[] GetValueAndUnit(string expr);
    }
}
