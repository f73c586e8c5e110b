/*
 * Reports a card panel that was added to a view, along with its view tags.
 */
namespace Rennetor.NData
{
    public class NWidgetAdded {
        public NCardPanel Card {get;set;}
        public string ViewTag{get;set;}
        public string ViewContainer{get;set;}
    }
}
