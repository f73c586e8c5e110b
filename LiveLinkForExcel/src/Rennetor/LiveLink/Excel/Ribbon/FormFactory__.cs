/*
 * Pairs a controller contract that has only Bind with a factory that creates forms of any Form
 * subtype T.
 */
using System.Windows.Forms;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    public interface IFormController
    {
        void Bind();
    }
    public interface IFormFactory<T> 
        where T : Form
    {
        T Create();
    }
}
