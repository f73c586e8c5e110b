/*
 * Describes a card panel widget: its cards, their tags, the tags left out of sizing, the current
 * card tag and a pack style. All three lists start empty, while CurrentCardTag stays null until
 * set.
 */
using System.Collections.Generic;

namespace Rennetor.NData {
    public class NCardPanel : NWidget {
        public List<NWidget> Cards { get; set; }
        public List<string> CardTags { get; set; }
        public List<string> CardTagsIgnoredInSizing { get; set; }
        public string CurrentCardTag {get;set;}
        public bool ForceSetCurrent { get; set; }
        public int PackStyle { get; set; }

        public NCardPanel()
        {
            Cards = new List<NWidget>();
            CardTags = new List<string>();
            CardTagsIgnoredInSizing = new List<string>();
        }
    }
}
