/*
 * Declares a factory that creates instances of T, where T must be a Windows Forms Form.
 */
using System.Windows.Forms;
namespace ExcelAddIn1
{
    public interface IFormFactory<T> where T : Form
    {
        T Create();
    }

}
