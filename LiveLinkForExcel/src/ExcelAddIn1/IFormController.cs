/*
 * Declares the single Bind step that the dialog controller interfaces below all extend.
 */
namespace ExcelAddIn1
{
    public interface IFormController
    {
        void Bind();
    }
}
