namespace Rennetor.NData
{
    public class NWidgetText
    {
        /// <summary>
         /// A text. Any object can change this, inparticular, this is NLabel text.
         /// </summary>
        public string Text { get; set; }
    }
}
