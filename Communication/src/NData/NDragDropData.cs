/*
 * Wraps one NModelData value under the Data property.
 */
namespace Rennetor.NData
{
    public class NDragDropData
    {
        public NModelData Data { get; set; }
    }
}
