/*
 * Saves a model, with an overload that takes an explicit filename.
 */
namespace Rennetor.LiveLink.Excel.Ribbon
{
    public interface IModel
    {
        void Save();
        void Save(string filename);
    }
}
