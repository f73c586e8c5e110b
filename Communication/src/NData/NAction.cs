/*
 * Holds the data for one menu or toolbar action: its labels and tooltips, accelerator, icon, state
 * flags, and the widget and view it is tied to. The constructor fills in defaults. The string
 * fields Type and Context become enums only when GetActionType or GetContextType is called, and
 * GetCopy makes a shallow clone.
 */
using System;


namespace Rennetor.NData {
    public class NAction : NMenuItem {

        public enum ActionType {
            ARROW,
            PUSH,
            TOGGLE,
            RADIO
        }

        public enum ActionContextType {
            DEFAULT,
            SECTION,
            FORM,
            WIDGET,
            WINDOW
        }

        /// <summary>
        /// The three values are distinct bits (1, 2, 4), so they can be OR-ed into one int and
        /// tested with &amp;.
        /// </summary>
        public const int SELECTED_TABLE_COLUMN = 1;
        public const int CURRENT_VIEW_TAG = 2;
        public const int SELECTED_TABLE_ROW = 4;

        public String Text { get; set; }
        public String ToolTip { get; set; }
        /// <summary>
        /// A null ToolTip gives null even when an accelerator is set. A null AcceleratorDescription
        /// gives ToolTip unchanged. An empty ToolTip falls back to Text, so ToolTip "", Text "Open"
        /// and AcceleratorDescription "Ctrl+O" give "Open (Ctrl+O)".
        /// </summary>
        public String AcceleratedTooltip { get {
                if (ToolTip == null) {
                    return null;
                }
                if (AcceleratorDescription == null) {
                    return ToolTip;
                }
                String ret = ToolTip;
                if (ret.Length == 0) {
                    ret = Text;
                }
                return ret + " ("+ AcceleratorDescription +")";
            }
        }
        public String EnhancedToolTip { get; set; }
        // Forces false for all Enhanced Tooltips, the option in the Preferences
        // Never overrides this
        public bool ForceUseNormalTooltip { get; set; }
        public String AcceleratorDescription { get; set; }
        public int Accelerator { get; set; }
        public NIcon Icon { get; set; }
        public String PreferredSize { get; set; }
        public int RequestedArguments { get; set; }
        public bool IsEnabled { get; set; }
        public bool IsSelected { get; set; }
        public bool IsVisible { get; set; }
        public bool IsFocusable { get; set; }
        public bool IsBlocking { get; set; }
        public bool IsCancelProgress { get; set; }
        public bool AllowEnabledWhileParentDisabled { get; set; }
        public String Context { get; set; }
        public String WidgetTag { get; set; }
        public String WidgetPathTag { get; set; }
        public String Type { get; set; }
        public String ViewTag { get; set; }
        public String WidgetBlockingMethodStr { get; set; }

        public NAction() {
            IsEnabled = true;
            IsVisible = true;
            IsFocusable = true;
            IsBlocking = true;
            IsCancelProgress = false;
            AllowEnabledWhileParentDisabled = false;
            // Context gets a default, so GetContextType can parse it without setup. Type gets
            // none, so GetActionType throws until Type is set.
            Context = ActionContextType.DEFAULT.ToString();
            PreferredSize = "LARGE";
            RequestedArguments = 0;
            ForceUseNormalTooltip = false;

            WidgetBlockingMethodStr = "BLOCKED";
        }

        public ActionType GetActionType() {
            return (ActionType)Enum.Parse(typeof(ActionType), Type, true);
        }

        public ActionContextType GetContextType() {
            return (ActionContextType)Enum.Parse(typeof(ActionContextType), Context, true);
        }

        /// <summary>
        /// MemberwiseClone copies field by field, so the copy and the original share one Icon
        /// object.
        /// </summary>
        public NAction GetCopy() {
            return (NAction)MemberwiseClone();
        }
    }
}
