/*
 * Base for widget containers that holds child widgets plus background-image settings. The image
 * alignment is stored as enum names and parsed back when asked for.
 */
using System.Collections.Generic;

namespace Rennetor.NData {

    public class NAbstractContainer : NWidget {

        public string BgImage { get; set; }
        public string BgImageHorMode { get; set; }
        public string BgImageVerMode { get; set; }

        public List<NWidget> Children { get; set; }

        public bool IsSharedSizeScope { get; set; }

        public NAbstractContainer() {
            Children = new List<NWidget>();
            BgImage = null;
            // Both modes start as the CENTER name, so the parse methods succeed before anything
            // else is assigned.
            BgImageHorMode = BgImageHorizontalMode.CENTER.ToString();
            BgImageVerMode = BgImageVerticalMode.CENTER.ToString();
        }

        public BgImageHorizontalMode GetBgImgHorizontalMode() {
            return GetBgImgHorizontalMode(BgImageHorMode);
        }

        /// <summary>
        /// Parsing ignores case, so "center" and "CENTER" both give CENTER; an unknown name makes
        /// Enum.Parse throw ArgumentException, and null throws ArgumentNullException.
        /// </summary>
        public static BgImageHorizontalMode GetBgImgHorizontalMode(string horMode) {
            return (BgImageHorizontalMode)System.Enum.Parse(typeof(BgImageHorizontalMode), horMode, true);
        }

        public BgImageVerticalMode GetBgImgVerticalMode() {
            return GetBgImgVerticalMode(BgImageVerMode);
        }

        public static BgImageVerticalMode GetBgImgVerticalMode(string verMode) {
            return (BgImageVerticalMode)System.Enum.Parse( typeof(BgImageVerticalMode), verMode, true);
        }
    }
}
