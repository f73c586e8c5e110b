using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Rennetor.NData {
    /// <summary>
    /// Class to contain information about a single widget change event
    /// </summary>
    public class NWidgetChange {

        /// <summary>
        /// Enum listing the possible ChangeTypes
        /// </summary>
        public enum ChangeType {
            ACTIVATE,
            ACTIVATE_NOFOCUS,
            ADD_COLUMNS,
            ADD_ROW,
            APPEND,
            BACK,
            BACKGROUND,
            BACKGROUND_IMAGE,
            BORDER_TEXT,
            CARD,
            CLOSE_TEMPORARY_VIEWS,
            COMPILE_ERRORS,
            COOKIE,
            CYCLE_TO_NEXT,
            CYCLE_TO_PREVIOUS,
            DESKTOP_DIRTY,
            DESKTOP_ICON,
            DESKTOP_TITLE,
            DESKTOP_VISIBLE,
            EDITABLE,
            ENABLE,
            ENTER_SPECIAL_STATE,
            EXIT_SPECIAL_STATE,
            FACTORY_SETTINGS,
            FOCUS,
            FONT,
            FOREGROUND,
            FORMEDITOR,
            FORWARD,
            GET_EDITOR_CENTER,
            GET_OPEN_EDITORS,
            GET_SCREEN_SIZE,
            HIDE,
            HIDE_CONTAINER,
            ICON,
            INSERT,
            INSERT_ALWAYS,
            IS_RECORDING_CODE,
            KILL,
            LEAVE_TABLE_GRID_MODE,
            LINE_WRAP,
            LISTBOX_DELTA,
            LISTITEMS,
            METHODEDITOR,
            METHODEDITORCOMMAND,
            MAX_CHARS,
            MENU,
            MOVE_TO_VIEW,
            PERSPECTIVE,
            PRECISION_FORMAT,
            REFRESH,
            REMOVE_ROW,
            REMOVE_VIEW,
            RESET_DESKTOP,
            SCROLL_TO_END,
            SCROLL_TO_ROW,
            SELECT,
            SEND_SHOW_COMMAND,
            SETLOCATION,
            SETURLSTRING,
            SETPAGE,
            SET_ROW,
            SET_VIEW_FOCUS,
            SLIDER_MAX,
            SLIDER_MIN,
            SORTING,
            STACK,
            TAB,
            TABLE_DELTA,
            TEXT,
            TEXT_ALIGNMENT,
            TEXT_ENCLOSE,
            TILE_HORIZONTALLY,
            TILE_VERTICALLY,
            TITLE,
            TOOLBAR,
            TOOLITEMS,
            TOOLTIP,
            TREE_DELTA,
            VALUE,
            VISIBLE,
            VISIBLE_HIDE,
            VISIBLE_COLLAPSE,
            URL,
            // Named by the desktop (014) with no counterpart above.
            ADD,
            CLOSE_ALL_BUT,
            CLOSE_DIALOG,
            SHOW_HELP_FOR_WIDGET
        }

        /// <summary>
        /// Enum listing the possible WidgetTypes.
        /// </summary>
        public enum WidgetType {
            ACTION,
            ANY,
            BROWSER,
            CARDPANEL,
            CARDREMOVED,
            CARDDISPOSED,
            CHECKBORDERPANEL,
            CHECKBOX,
            CODEAREA,
            COLOR,
            COMBOBOX,
            CURSOR,
            DESKTOP,
            DISPLAYTABLE,
            EQUATIONLABEL,
            FORM,
            FORMEDITOR,
            HYPERLINK,
            LABEL,
            LISTBOX,
            METHODEDITOR,
            PAINTPANEL,
            PUSH_BUTTON,
            RADIO,
            SECTION,
            SLIDER,
            TABBEDPANE,
            TABLE,
            TEXTAREA,
            TEXTFIELD,
            TOGGLE_BUTTON,
            TOOLBAR,
            TREE,
            VIEW,
            // Named by the desktop (014) with no counterpart above.
            CANVAS3D,
            IMAGEBUTTON,
            OUTLINE,
            PROPERTY,
            PROPERTY_TABLE,
            QUALITYHISTOGRAM,
            TAB

        }

        /// <summary>
        /// Type, Change, ViewContainer and the other string members carry enum names as text so the
        /// message serialises as plain strings; the Get* methods below turn them back into enums.
        /// </summary>
        public String ViewContainer { get; set; }
        public String ViewTag { get; set; }
        public String Tag { get; set; }
        public String PathTag { get; set; }
        public String FormPathTag { get; set; }
        public String Type { get; set; }
        public String Change { get; set; }
        /// <summary>
        /// Value can be set from outside but only read inside this class or a subclass, so callers
        /// must use GetValue, which substitutes ValueArray[0] for ACTION widgets.
        /// </summary>
        public String Value { protected get; set; }
        public int ValueInt { get; set; }
        public List<String> ValueArray { get; set; }
        public List<String> DescriptionArray { get; set; }
        public List<string[]> ValueMatrix { get; set; }
        public int[] ValueIntArray { get; set; }
        public NColor ValueColor { get; set; }
        public NFont ValueFont { get; set; }
        public NIcon ValueIcon { get; set; }
        public NListBoxDelta ListBoxChange { get; set; }
        public NTreeDelta TreeChange { get; set; }
        public List<NTableDelta> TableDeltas { get; set; }
        public NMenu Toolbar { get; set; }
        public NFormEditorDelta FormEditorChange { get; set; }
        public NMethodEditor MethodEditor { get; set; }
        public NTab Tab { get; set; }
        public string TargetGuiTypeStr { get; set; }
        // Added for PERSPECTIVE to carry extra data over
        public NPerspective Perspective { get; set; }
        // Added for Card Panels to say that a new card was added
        public NWidgetAdded AddedCard { get; set; }
        // Added to send binary data about a widget
        public NWidgetBinaryData WidgetBinaryData { get; set; }
        // To be used to keep old type information for a NWidgetBinaryData
        public Object SourceWidgetBinaryData { get; set; }

        /// <summary>
        /// Constructor for NWidgetChange.
        /// </summary>
        public NWidgetChange() {
            // Every collection starts empty so a message that fills none of them can still be
            // enumerated without null checks.
            ValueArray = new List<String>();
            ValueMatrix = new List<string[]>();
            DescriptionArray = new List<String>();
            TableDeltas = new List<NTableDelta>();
        }

        /// <summary>
        /// Get the type of widget that this message pertains to.
        /// </summary>
        /// <returns>WidgetType for this message.</returns>
        public WidgetType GetWidgetType() {
            // Parsing ignores case, so "form" and "FORM" both give WidgetType.FORM; a null Type or
            // an unknown name throws instead of returning a default.
            return (WidgetType)Enum.Parse(typeof(WidgetType), Type, true);
        }

        /// <summary>
        /// Get the type of change that this message corresponds to.
        /// </summary>
        /// <returns>ChangeType for this message.</returns>
        public ChangeType GetChangeType() {
            // Parsed case-insensitively like Type; a Change string missing from ChangeType throws,
            // so both ends must keep this enum in step.
            return (ChangeType)Enum.Parse(typeof(ChangeType), Change, true);
        }

        /// <summary>
        /// Get the value of this message, as determined by the WidgetType.
        /// </summary>
        /// <returns>String value.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "3", Justification = "If ValueArray is null something is wrong with the input NWidgetChange and we want to throw a NullReferenceException")]
        public String GetValue() {
            // For ACTION widgets the value travels as the first entry of ValueArray, not in Value;
            // an empty ValueArray throws here.
            if (WidgetType.ACTION.Equals(GetWidgetType())) {
                return ValueArray[0];
            }
            return Value;
        }

        /// <summary>
        /// Determine if this message has already been performed on the
        /// target GUI. This is important for any operation that comes
        /// via the interface, and is then reflected back by another
        /// connected UI. Ex. The UI moves the preferred size, and the
        /// target GUI acknowledges this and then sends that same message
        /// back to all connected UIs.
        /// </summary>
        /// <returns>True if the target GUI is the source of this message.</returns>
        public bool IsTargetGUI() {
            // The check is done on the string, so a message without TargetGuiTypeStr is handed to
            // IsTargetGuiType as null.
            return global::Communication.NData.TargetGuiType.IsTargetGuiType(TargetGuiTypeStr);
        }
    }
}
