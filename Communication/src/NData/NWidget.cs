/*
 * Base widget data holding tags, state flags, colors, font, layout, input events, target GUI type
 * and binary data. The constructor makes every widget enabled and visible, and the other bool
 * flags start false.
 */
namespace Rennetor.NData {
    public class NWidget {

        /// <summary>
        /// BOLD_FONT, ITALIC_FONT and MONOSPACE_FONT are distinct powers of two, so they can be
        /// ORed together; for example, BOLD_FONT | ITALIC_FONT gives 3, and NORMAL_FONT is 0.
        /// </summary>
        public static readonly int NORMAL_FONT = 0;
        public static readonly int BOLD_FONT   = 1;
        public static readonly int ITALIC_FONT = 2;
        public static readonly int MONOSPACE_FONT   = 4;

        public string Tag { get;  set; }
        public string PathTag { get; set; }
        public string StyleTag { get; set; }

        public bool IsEnabled { get; set; }
        public bool IsVisible { get; set; }
        public bool IsCollapsed { get; set; }
        public string ToolTip { get; set; }

        public NColor Foreground { get; set; }
        public NColor Background { get; set; }

        public NFont Font { get; set; }

        public NLayoutInfo LayoutInfo { get; set; }
        public NFixedLayoutInfo FixedLayoutInfo { get; set; }

        public bool HasContextMenu { get; set; }

        public int[] Keys { get; set; }
        public int[] ConsumedKeys { get; set; }
        public string[] MouseEvents { get; set; }
        public bool HasFocusListeners { get; set; }

        public string TargetGuiTypeStr { get; set; }
        public string BlockingMethodStr { get; set; }

        // Used by NWidgetFactory.setParameters to indicate if it should interpret a badly sized button as a checkbox,
        // regardless of widget's NClassStr.
        public int ShowCheckSelect { get; set; }

        public bool TryForceExactSizing { get; set; }
        public NWidgetBinaryData WidgetBinaryData { get; set; }

        public NWidget() {
            IsEnabled = true;
            IsVisible = true;
        }

        /// <summary>
        /// Passes TargetGuiTypeStr to TargetGuiType.IsTargetGuiType and returns its answer.
        /// </summary>
        public bool IsTargetGUI() {
            return global::Communication.NData.TargetGuiType.IsTargetGuiType(TargetGuiTypeStr);
        }

        /// <summary>
        /// Virtual, so subclasses can override how this value is stored or read.
        /// </summary>
        public virtual object SourceWidgetBinaryData { get; set; }
    }
}
