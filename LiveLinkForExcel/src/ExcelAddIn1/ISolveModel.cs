/*
 * Declares one Solve call that takes a tag and an isStudy flag.
 */
namespace ExcelAddIn1
{
    public interface ISolveModel
    {
        void Solve(string tag, bool isStudy);
    }
}
