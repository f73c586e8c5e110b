/*
 * The header text of one table column, given by its index.
 */
namespace Rennetor.NData
{
    public class NTableHeader{
        public int Column{get;set;}
        public string Header{get;set;}
    }
}
