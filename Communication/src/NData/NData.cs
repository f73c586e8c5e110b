using System;
using System.Collections.Generic;
using System.Linq;

namespace Rennetor.NData
{
    /// <summary>
    /// The choices for a column in a table.
    /// </summary>
    public class NTableChoiceColumn
    {

        /// <summary>
        /// Built lazily from Choices on the first GetValues or GetDescriptions call. Choices added
        /// after that call are never seen.
        /// </summary>
        private Dictionary<int, NTableColumnChoices> nonDefaultValues;  // Maps from cell row to its choices.

        /// <summary>
        /// The column in which the choices are defined.
        /// </summary>
        public int Column { get; set; }

        /// <summary>
        /// The default values.
        /// </summary>
        public List<string> Values { get; set; }

        /// <summary>
        /// The descriptions of the values.
        /// </summary>
        public List<string> Descriptions { get; set; }

        /// <summary>
        /// The nodes for the cells with non-default values.
        /// </summary>
        public List<NTableColumnChoices> Choices { get; set; }

        /// <summary>
        /// Every list starts empty, so the getters never meet a null list on a freshly built
        /// instance.
        /// </summary>
        public NTableChoiceColumn()
        {
            Values = new List<string>();
            Descriptions = new List<string>();
            Choices = new List<NTableColumnChoices>();
        }

        /// <summary>
        /// Obtains the permitted values for a cell.
        /// </summary>
        /// <param name="row"> The row of the cell. </param>
        /// <returns>The permitted values.</returns>
        public List<string> GetValues(int row)
        {
            // While Choices is empty the map stays null. Each call then falls back to the
            // column-wide defaults and checks again next time.
            if (nonDefaultValues == null && Choices.Count > 0)
            {
                InitNonDefaults();
            }

            // A row without its own entry gets the column defaults. The list itself is returned,
            // not a copy, so changes to it affect the column.
            if (nonDefaultValues != null && nonDefaultValues.ContainsKey(row))
            {
                return nonDefaultValues[row].Values;
            }
            else
            {
                return Values;
            }
        }

        /// <summary>
        /// Obtains the descriptions for the values for a cell.
        /// </summary>
        /// <param name="row"> The row of the cell. </param>
        /// <returns> The permitted value descriptions. </returns>
        public List<string> GetDescriptions(int row)
        {
            // Same lazy build as in GetValues. Whichever getter runs first builds the map for
            // both.
            if (nonDefaultValues == null && Choices.Count > 0)
            {
                InitNonDefaults();
            }

            // Rows without an override share the column-wide Descriptions list.
            if (nonDefaultValues != null && nonDefaultValues.ContainsKey(row))
            {
                return nonDefaultValues[row].Descriptions;
            }
            else
            {
                return Descriptions;
            }
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException if two entries in Choices share a Row. That
        /// leaves the map partly filled and never rebuilt, because later calls see it is no longer
        /// null.
        /// </summary>
        private void InitNonDefaults()
        {
            nonDefaultValues = new Dictionary<int, NTableColumnChoices>();

            foreach (NTableColumnChoices node in Choices)
            {
                // Keyed by Row only. The Column of each entry is not compared with this column's
                // Column.
                nonDefaultValues.Add(node.Row, node);
            }
        }

    }

    /// <summary>
    /// A column descriptor for a table.
    /// </summary>
    public class NTableColumn
    {
        /// <summary>
        /// The type of the column.
        /// </summary>
        public enum Type
        {
            /// <summary>
            /// A string type.
            /// </summary>
            TEXT,
            /// <summary>
            /// A string type that provides completion suggestions.
            /// </summary>
            TEXT_AUTO_COMPLETE,
            /// <summary>
            /// A column with selection boxes (<c>true</c> and <c>false</c> values).
            /// </summary>
            BOOLEAN,
            /// <summary>
            /// A column with multiple choices.
            /// </summary>
            CHOICE,
            /// <summary>
            /// A column type where the values are images.
            /// </summary>
            IMAGE

        };

        /// <summary>
        /// The column title.
        /// </summary>
        public string Header { get; set; }
        /// <summary>
        /// The data type of the column, as a string. This is a serializable representation of <see cref="DataType()"/>.
        /// </summary>
        public string DataTypeStr { get; set; }
        /// <summary>
        /// The preferred width of the column (-1 = not set).
        /// </summary>
        public int Width { get; set; }
        /// <summary>
        /// Indicates if the column width is automatically updated to fit the contents.
        /// </summary>
        public bool AutoSize { get; set; }
        /// <summary>
        /// Usually true which means that the column might grow or shrink when the table is resized.
        /// </summary>
        public bool Grow { get; set; }
        /// <summary>
        /// A <c>true</c> value here means that the column may be resized if the table is wider or smaller than preferred.
        /// </summary>
        public bool Resizable { get; set; }
        /// <summary>
        /// An image for the checked state (if data type is CHOICE).
        /// </summary>
        public string CheckedIcon { get; set; }
        /// <summary>
        /// An image for the unchecked state (if data type is CHOICE).
        /// </summary>
        public string UncheckedIcon { get; set; }
        /// <summary>
        /// The text alignment (flags) for the views in the cells in the table. A value of <c>-1</c> means that no default change of text alignment is done.
        /// </summary>
        public int TextAlignment { get; set; }

        /// <summary>
        /// Obtains the data type of the column.
        /// </summary>
        /// <returns> The type of values in the column. </returns>
        public Type DataType() {            
            // The match ignores case, so "choice" and "CHOICE" both give CHOICE. A null
            // DataTypeStr or a name outside the enum throws instead of falling back to TEXT.
            Type type = (Type)Enum.Parse(typeof(Type), DataTypeStr, true);
            return type;
        }

        /// <summary>
        /// TextAlignment starts at 1, so a column with no explicit setting still gets an alignment
        /// change.
        /// </summary>
        public NTableColumn()
        {
            // This is 1, not the -1 that would mean "no change of alignment".
            TextAlignment = 1;
        }
    }

    /// <summary>
    /// Information about the permitted values of a table cell.
    /// </summary>
    public class NTableColumnChoices
    {

        /// <summary>
        /// The row of the cell.
        /// </summary>
        public int Row { get; set; }

        /// <summary>
        /// The column of the cell.
        /// </summary>
        public int Column { get; set; }

        /// <summary>
        /// The permitted values.
        /// </summary>
        public List<string> Values { get; set; }

        /// <summary>
        /// The descriptions of the values.
        /// </summary>
        public List<string> Descriptions { get; set; }

        /// <summary>
        /// Both lists start empty, so a cell entry with no values yields empty lists rather than
        /// null.
        /// </summary>
        public NTableColumnChoices()
        {
            Values = new List<string>();
            Descriptions = new List<string>();
        }
    }

    /// <summary>
    /// Test payload that carries one model, a list of models and the suite physics areas.
    /// </summary>
    public class NTestData
    {
        public NModelData ModelData { get; set; }
        public List<NModelData> ModelDataList { get; set; }
        public List<NSuitePhysicsArea> SuitePhysicsAreas { get; set; }
        /// <summary>
        /// The lists start empty, while ModelData stays null until it is set.
        /// </summary>
        public NTestData()
        {
            ModelDataList = new List<NModelData>();
            SuitePhysicsAreas = new List<NSuitePhysicsArea>();
        }
    }

    /// <summary>
    /// A text field widget as described by the server.
    /// </summary>
    public class NTextField : NWidget
    {
        /// <summary>
        /// The text in the text field in plain text format. In this string any newline characters on the server machine are encoded as '\n'.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// If the text in the text field is formatted or encoded in some way, this property contains the way to interpret the text. If this property is <c>null</c>, the text is uninterpreted, that is the text field contains unformatted text. If it is an empty string, the text has some encoding that cannot be interpreted in the client. Any other string contains the name of the formatted way that the text is interpreted in. In particular, "RENNETOR_MARKUP" means that the text is formatted using the corresponding markup.
        /// </summary>
        public string UnformattedText { get; set; }

        /// <summary>
        /// Indicates if a password is handled. If so, the text field should render characters as asterisks or similar and should not indicates when the user enters a handled character.
        /// </summary>
        public bool Password { get; set; }

        /// <summary>
        /// Tells if the text in the text field is in the form of a short-cut or a standard expression. This affects the interaction with the user.
        /// </summary>
        public bool ShortcutInput { get; set; }

        /// <summary>
        /// Tells whether the text field is editable or only displays text. If the property does not occur at all it may be interpreted as <c>true</c>.
        /// </summary>
        public bool IsEditable { get; set; }

        /// <summary>
        /// Tells whether the text field is editable or only displays text when the containing App is in the EDIT state. If the property does not occur at all it may be interpreted as <c>false</c>.
        /// </summary>
        public bool IsEditableStateEditable { get; set; }

        /// <summary>
        /// The number of columns that the text field should use to render the text, if it supports it. If the value is <c>-1</c> or the property is missing, then no width has been set. If the value is <c>0</c> then the editable field is used to chose the appropriate width.
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// If the text field supports editing for auto-completion this property specifies which form of completion that should be enabled. If this property is missing, <see cref="ExpressionCompletionType.NONE"/> is used. See the enumeration class <see cref="ExpressionCompletionType"/> for more information.
        /// </summary>
        public string ExpressionCompletion { get; set; }

        /// <summary>
        /// Indicates that the client must send changes in the <c>inputs/text</c> property as they occur. A typical example of this mode is input fields with (auto) completion. Client usage is optional. Unset/<c>false</c> indicates that it is good enough to send the text after editing. The property is a hint only for the client.
        /// </summary>
        public bool HasTriggerListener { get; set; }

        /// <summary>
        /// The numeric precision format of the text. A value of <c>-1</c> means no precision control should be applied.
        /// </summary>
        public int PrecisionFormat { get; set; }

        /// <summary>
        /// The alignment of the widget: <c>0</c> LEFT, <c>1</c> CENTER, <c>2</c> RIGHT.
        /// </summary>
        public int TextAlignment { get; set; }

        /// <summary>
        /// Indicates that the client should not let the widget grow between idle states even if the text width changes. The <c>false</c> default value means that the widget client should take initiative so that the layout change of growing is noticed by the end user.
        /// </summary>
        public bool NoGrowOnType { get; set; }

        /// <summary>
        /// The possible choices of expression completion types for the text field.
        /// </summary>
        public enum ExpressionCompletionType
        {
            /// <summary>
            /// The text field shows a completion suggestion.
            /// </summary>
            COMPLETION,
            /// <summary>
            /// The text field has full completion as in the Eclipse TextCellEditor.
            /// </summary>
            FULL,
            /// <summary>
            /// The text field has no expression completion.
            /// </summary>
            NONE
        };

        /// <summary>
        /// These defaults make a bare instance usable. GetExpressionCompletionType can parse
        /// "NONE", and precision control stays off.
        /// </summary>
        public NTextField()
        {
            // Without this default, Enum.Parse in GetExpressionCompletionType would throw on null.
            ExpressionCompletion = "NONE";
            PrecisionFormat = -1;
            // Matches the 0/1/2 scheme in the TextAlignment summary.
            TextAlignment = 1; // CENTER.
        }

        /// <summary>
        /// Obtains the expression completion behavior for the text field.
        /// </summary>
        /// <returns> The expression completion enumeration value. </returns>
        public ExpressionCompletionType GetExpressionCompletionType() {            
            // The match ignores case. A null value, or a name other than COMPLETION, FULL or NONE,
            // throws.
            ExpressionCompletionType type = (ExpressionCompletionType)Enum.Parse(typeof(ExpressionCompletionType), ExpressionCompletion, true);
            return type;
        }
    }

    /// <summary>
    /// A state button that adds an optional icon and a width hint.
    /// </summary>
    public class NToggleButton : NStateButton
    {
        /// <summary>
        /// The identifier (id) of an icon that should be rendered to the left of the caption.
        /// </summary>
        public string Icon { get; set; }
        /// <summary>
        /// The suggested width of the button. A value of <c>-1</c> means that no width was suggested (the default).
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// Width starts at -1 so that "no suggested width" is the state when the server sends
        /// nothing.
        /// </summary>
        public NToggleButton()
        {
            Width = -1;
        }
    }
    /// <summary>
    /// A toolbar widget whose buttons come from a menu tree.
    /// </summary>
    public class NToolBar : NWidget
    {
        /// <summary>
        /// An identification formed by the containing view and an identification of the toolbar within the view.
        /// </summary>
        public string ToolbarTag { get; set; }

        /// <summary>
        /// The orientation of the toolbar. Valid values are <c>VERTICAL</c> for a toolbar to be shown to the left or <c>HORIZONTAL</c> for toolbar that should be above the content area.
        /// </summary>
        public string Orientation { get; set; }

        /// <summary>
        /// The first menu item in a tree of menu items that represents all the buttons to be shown in the toolbar and possible sub-menus.
        /// </summary>
        public NMenu Menu { get; set; }

        /// <summary>
        /// An orientation for the tool bar.
        /// </summary>
        public enum ToolbarOrientation
        {
            /// <summary>
            /// The buttons in the toolbar should be arranged vertically. For example, if a toolbar is tagged "Main" then a vertical toolbar is positioned to the left.
            /// </summary>
            Vertical = 0,
            /// <summary>
            /// The buttons in the toolbar should be arranged horizontally, for example, if the toolbar is tagged "Main" then the horizontal toolbar should be placed above the content.
            /// </summary>
            Horizontal = 1
        };

        /// <summary>
        /// Obtains the orientation of a tool bar.
        /// </summary>
        /// <returns> The orientation. </returns>
        public ToolbarOrientation getOrientation()
        {
            // Unlike the Enum.Parse lookups elsewhere in this file, this match is exact and
            // case-sensitive, so "vertical" is rejected.
            switch (Orientation)
            {
                case "VERTICAL": return ToolbarOrientation.Vertical;
                case "HORIZONTAL": return ToolbarOrientation.Horizontal;
            }

            // This is also reached when Orientation is null, because a null switch value matches
            // no case.
            throw new ArgumentException("Unknown orientation");
        }
    }

    /// <summary>
    /// Holds the tags of the currently selected tree nodes.
    /// </summary>
    public class NTreeContext
    {
        public List<string> Selection { get; set; }

        /// <summary>
        /// The selection starts empty rather than null.
        /// </summary>
        public NTreeContext()
        {
            Selection = new List<string>();
        }
    }

    /// <summary>
    /// One incremental update to a tree. The lists name the nodes touched by this delta.
    /// </summary>
    public class NTreeDelta
    {
        /// <summary>
        /// If the entire tree is affected this field will be set to a non null value by the server. The received tree will not cause any changes in the client surface. It just tells that a new tree is available. The properties in this case are set to corresponding default values, such as an empty tree, not cleared etcetera. Use this property to wipe out the entire prior tree model before starting to use the new one (in combination with the clear property).
        /// </summary>
        public NTree Tree { get; set; }
        /// <summary>
        /// If this property is found in a delta then the surface should clean and remove all trees and sub-trees currently available and restart to build up trees from root nodes delta by delta.
        /// </summary>
        public bool ClearTree { get; set; }
        /// <summary>
        /// If the delta contains any added nodes the server list all of them present in this property.
        /// </summary>
        public List<NAddedTreeItem> Added { get; set; }
        /// <summary>
        /// If the delta contains any removed nodes the server list all of them present in this property.
        /// </summary>
        public List<NRemovedTreeItem> Removed { get; set; }
        /// <summary>
        /// If the delta contains any moved nodes the server list all of them present in this property.
        /// </summary>
        public List<NMovedTreeItem> Moved { get; set; }
        /// <summary>
        /// The server lists any item in this property that may have changed icon and label (including tool tip).
        /// </summary>
        public List<NTreeIconLabelUpdate> IconLabel { get; set; }
        /// <summary>
        /// The identifier of any new or existing node that is expanded or <c>null</c> if no node has been expanded.
        /// </summary>
        public List<string> Expanded { get; set; }
        /// <summary>
        /// The identifier of any node that is now collapsed or <c>null</c> if no node has been collapsed.
        /// </summary>
        public List<string> Collapsed { get; set; }
        /// <summary>
        /// The identifiers of any nodes that is unloaded, that is, no children are loaded. If all descendants are loaded (including the immediate children), the parent node is no longer considered unloaded.
        /// </summary>
        public List<string> Unloaded { get; set; }
        /// <summary>
        /// Tells which nodes are no longer unloaded. If all descendants are loaded (including the immediate children), the parent node is no longer considered unloaded.
        /// </summary>
        public List<string> NoUnloaded { get; set; }

        /// <summary>
        /// Every list starts empty, so a delta that changes only one aspect can be walked over all
        /// lists without null checks. Tree stays null unless the whole tree is replaced.
        /// </summary>
        public NTreeDelta()
        {
            Added = new List<NAddedTreeItem>();
            Removed = new List<NRemovedTreeItem>();
            Moved = new List<NMovedTreeItem>();
            IconLabel = new List<NTreeIconLabelUpdate>();
            Expanded = new List<string>();
            Collapsed = new List<string>();
            Unloaded = new List<string>();
            NoUnloaded = new List<string>();
        }
    }

    /// <summary>
    /// A change of label, icon or tool tip for one node, identified by Tag.
    /// </summary>
    public class NTreeIconLabelUpdate
    {
        /// <summary>
        /// The tag of the node to be updated.
        /// </summary>
        public string Tag { get; set; }
        /// <summary>
        /// The new label for this node or <c>null</c> if it should be unchanged.
        /// </summary>
        public NTreeLabel Label { get; set; }
        /// <summary>
        /// The new icon for this node or <c>null</c> if it should be unchanged.
        /// </summary>
        public NIcon Icon { get; set; }
        /// <summary>
        /// The new tool tip for this node or <c>"" </c>if it should be unchanged.
        /// </summary>
        public string ToolTip { get; set; }
    }

    /// <summary>
    /// The text parts shown for a tree node.
    /// </summary>
    public class NTreeLabel
    {
        /// <summary>
        /// The main text of this label. This can for example be a name or similar.
        /// </summary>
        public string MainText { get; set; }
        /// <summary>
        /// The identifier of this label. If there more than one occurrence of a tree node main text, this can help to determine which one to select. Different trees apply this information differently.
        /// </summary>
        public string IdentifierText { get; set; }
        /// <summary>
        /// Tells whether the application should be selectable. If <c>false</c>, then it may be rendered in a non-selectable manner, such as gray.
        /// </summary>
        public bool Enabled { get; set; }
        /// <summary>
        /// An optional additional texts shown to the right of the identifer text. This can for example be the type of the corresponding node. A tree that supports this additional text may apply other attributes, for example, black text, a different font, or a different font size to it compared to the identifierText. The receiver must accept a value of <c>null</c> for this property.
        /// </summary>
        public string AdditionalText { get; set; }
    }

    /// <summary>
    /// A server instruction to show, refresh or close a view in a named container.
    /// </summary>
    public class NView
    {
        /// <summary>
        /// The name of the view container that the view should be shown in. 
        /// If the container of the current active view matches this container, then this property should be omitted and the active view is used. 
        /// If the container of the current active view does not match this property, then that property must be set. 
        /// If the client does not have a corresponding view container an error should be given.
        /// </summary>
        public string ViewContainer { get; set; }

        /// <summary>
        /// The tag of the view to show (possibly empty). 
        /// If this property is empty or missing it should be ignored if the corresponding container already has its active view known. 
        /// If neither is true an error should be reported.
        /// </summary>
        public string ViewTag { get; set; }

        /// <summary>
        /// An extra tag which may be needed to distinguish between otherwise identically tagged views belonging to different containers at end. 
        /// This property should only be used if needed and in that case the viewTag property should typically be omitted. 
        /// Clients that does not have any views with such extra tags, which is the case for most clients, should report an error for this field.
        /// </summary>
        public string ExtraViewTag { get; set; }

        /// <summary>
        /// The human readable label to be shown somewhere in the view container in a region with the same scope as the corresponding view. 
        /// This is used for windows for example, where it means a text in the window title widget. 
        /// If omitted the tag is a good candidate to fill in this text.
        /// </summary>
        public string Text { get; set; }
        /// <summary>
        /// Additional explanation for the tooltip of the active app tab. Applies for example only to native desktop clients, currently. 
        /// If omitted, the <see cref="Text"/> property is used instead as usual. 
        /// This property is often omitted in case only a string has been changed, typically by preference. 
        /// Then the tab does not have to be reset by JavaScript thereby losing icon and standard tool tip.
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// An identifier of an icon. 
        /// An icon can be shown close to the text. 
        /// For containers with multiple views (currently only windows and browsers) this can be a representation of the opening of a new view. 
        /// Currently browser views on desktop has to reset this property each time since they are recycled. 
        /// By comparison it is known for windows that an old window is closed when a new one appears.
        /// </summary>
        public string Icon { get; set; }

        /// <summary>
        /// Applies for browser views. If a browser view can be scrolled horizontally this is <c>true</c> else <c>false</c>. 
        /// Browser views are assumed to be vertically scrollable. This attribute does not apply to all containers.
        /// </summary>
        public bool HorizontallyScrollable { get; set; }
        /// <summary>
        /// Applies for browser views. 
        /// If a browser view can be scrolled vertically, this is <c>true</c>. 
        /// The browser views are assumed to be vertically scrollable. This attribute does not apply to all containers.
        /// </summary>
        public bool VerticallyScrollable { get; set; }

        /// <summary>
        /// The first menu item in a tree of menu items that represents all the buttons to be shown as the view toolbar in this container.
        /// </summary>
        public NMenu ToolBar { get; set; }
        /// <summary>
        /// A stack of toolbars to be used when the one of the server app states is entered. When returning back to default state the <c>toolBar</c> is used again.
        /// </summary>
        public List<string> ToolBarStack { get; set; }
        /// <summary>
        /// The breadcrumb header to show. This will be ignored if the client does not support headers and if not allowed for the current view container. See settings above.
        /// </summary>
        public NBreadcrumbHeader BreadcrumbHeader { get; set; }
        /// <summary>
        /// The form editor with all its pages.
        /// </summary>
        public NFormEditor FormEditor { get; set; }
        /// <summary>
        /// The grid panel holding the view content.
        /// </summary>
        public NGridPanel Panel { get; set; }

        /// <summary>
        /// The view operation to indicate how the client should master the view changes. The main difference is the way to handle return/cancel and how window/dialogs are typically instantiated. 
        /// The values are <c>OPEN</c>, <c>OPEN_DIALOG</c>, <c>CLOSE</c>, <c>REFRESH_CURRENT</c>, <c>RETURN_PREVIOUS</c>, and <c>SHOW_INLINE</c>. 
        /// If this property is missing value <c>SHOW_INLINE</c> is to be used.
        /// </summary>
        public string Operation { get; set; }
        /// <summary>
        /// A constant indicating the behavior of method calls that are blocked by user interaction, such as modal dialogs:
        /// <ul>
        ///   <li> <c>BLOCKING</c> - Never default to returning error from trying to invoke a method while a modal action method is still in progress.</li>
        ///   <li> <c>NON_BLOCKING_THROW</c> - Throw if trying to call another non-concurrent method while a modal action method is still in process.</li>
        /// <ul>
        /// </summary>
        public string BlockingMethodStr { get; set; }
        /// <summary>
        /// If the view operation closes a window (<c>operation=CLOSE</c>), this flag tells whether the window must be closed immediately. An example of where this is needed is if the operation is REFRESH_CURRENT because then the target view tag must be shown after the current is closed. Not necessarily an error, but false may result in weird behaviors.
        /// </summary>
        public bool BlockingClose { get; set; }
        /// <summary>
        /// A special state name returned by the client model to prohibit closing a window that is specific to the state.
        /// </summary>
        public string DisableCloseSpecialState { get; set; }


        /// <summary>
        /// Indicates that the context tool bar of this view should be updated. 
        /// This frequently used flag is used to tell the tool bar context to reset its graphical state and start as usual only paying attention to its content of buttons. OPTIONAL, <c>false</c> means a full view update if the <c>operation</c> is <c>REFRESH_CURRENT</c>.
        /// </summary>
        public bool OnlyRefreshToolBar { get; set; }

        /// <summary>
        /// A special hint to the desktop that a dialog (and not maximised) should be presented as a normal, resizable window instead. 
        /// This makes for example dialogs opened from the menu bar different from those opened from the toolbar buttons.
        /// </summary>
        public bool ShowAsWindow { get; set; }
        /// <summary>
        /// Obsolete. If true it means that the dialog should not be allowed to be frozen when fake modal dialogs are opened first. If  it is reopened it should be unfrozen if it was frozen.
        /// </summary>
        public bool FakeModal { get; set; }

        /// <summary>
        /// Tells if the view is suitable as documentation. This hints the HELP target view looking for documentation to show to the user. If more than one view has this property set to <c>true</c> for the same HELP context, then the help context lists all of them and the user can browse between them.
        /// </summary>
        public bool Documentation { get; set; }
        /// <summary>
        /// A flag indicating that dialog windows can be resized by the user. This can be overridden by client specific settings. Default is non-resizable dialog windows.
        /// </summary>
        public bool ResizableDialog { get; set; }
        /// <summary>
        /// The width of the view when it is shown in a dialog (window), for example, when openDialog is "true". 
        /// The width includes the width of the borders but not the title bar. 
        /// The value is a number of pixels. 
        /// When this property is used, the <see cref="DialogHeight"/> property must also be used. 
        /// If this property is omitted, a default width is used. 
        /// <c>-1</c> means use default width. 
        /// The default width is provided in pixels on desktop. 
        /// In HTML pixels are used if television does not describe normal or wide orientation. 
        /// If normal, the width is always 320 pixels. 
        /// If wide, the width is always 400 pixels. 
        /// This property is specifically meant for window dimensions. For other views, ignore it.
        /// </summary>
        public int DialogWidth { get; set; }
        /// <summary>
        /// The height of the view when it is shown in a dialog (window), for example, when openDialog is <c>true</c>. The height includes the borders and the title bar. The value is a number of pixels.
        /// When this property is used, the height property must also be used. If this property is undefined, a default height is used. <c>-1</c> means use default height. The default width is provided in pixels on desktop. In HTML pixels are used if normal television is described otherwise percent are used as unit with value <c>100</c> unless specific for the current unit to mimic the native format. If normal, the height is always 240 pixels or <c>75</c> percent. If wide, the height is always 240 pixels or <c>75</c> percent. This property is specifically meant for window dimensions. For other views, ignore it.
        /// </summary>
        public int DialogHeight { get; set; }
        /// <summary>
        /// Should be given if this view appears on a native screen and not directly on the user screen, such as a dialog will. Then this property is set to <c>false</c> unless the target window is the main window.
        /// </summary>
        public bool IsOnScreen { get; set; }
        /// <summary>
        /// The new visualization target editor section (ignored for other view types).
        /// </summary>
        public string TargetAxis { get; set; }
        /// <summary>
        /// If a dialog has a default button, this property can be used to change the default result. If not supported client should make attempts to use equally named default buttons available client side using its localized variables.
        /// </summary>
        public string DefaultButton { get; set; }
        /// <summary>
        /// If a dialog has a cancel button, this property can be used to change the cancel result. If not supported client should make attempts to use equally named cancel buttons available from the client using these names as localized variables.
        /// </summary>
        public string CancelButton { get; set; }
        /// <summary>
        /// A hint to the view that it lives in a desktop window. This property is optional to use by the server. Desktop is special since not all features are the same as for a browser etc.
        /// </summary>
        public bool BelongsToDesktop { get; set; }
        /// <summary>
        /// The position to go to in the main editor in the ModelBuilder in desktop or -1 if no position is supplied.
        /// </summary>
        public int EditorPosition { get; set; }
        /// <summary>
        /// A client settings for the dialog such as DIALOG, which is the default.
        /// </summary>
        public string DialogStyleTag { get; set; }
        /// <summary>
        /// The widget tag that should be focused when this dialog opens, or <c>null</c> if no widget should be focused.
        /// </summary>
        public string DialogDefaultFocusedWidget { get; set; }
        /// <summary>
        /// If the client model should run post-open action scripts after the view has appeared (<c>true</c>), or not (<c>false</c>). OPTIONAL, default <c>true</c>.
        /// </summary>
        public bool RunPostShow { get; set; }
        /// <summary>
        /// If the client model should run blocking post-open action scripts or not. OPTIONAL, default <c>true</c>.
        /// </summary>
        public bool RunPostShowBlocking { get; set; }

        /// <summary>
        /// The -1 defaults mean "use the default size" and "no editor position", as the summaries
        /// state. BlockingClose starts true so a CLOSE closes at once unless the server says
        /// otherwise.
        /// </summary>
        public NView()
        {
            ToolBarStack = new List<string>();
            // An empty Operation is what makes GetShowViewOperation fall back to SHOW_INLINE.
            Operation = "";
            BlockingClose = true;
            DialogHeight = -1;
            DialogWidth = -1;
            EditorPosition = -1;
        }

        /// <summary>
        /// Obtains the operation that should be performed with a view.
        /// </summary>
        /// <returns> The operation performed. </returns>
        public RallaVik.ViewUtil.ShowViewOperation GetShowViewOperation()
        {
            // An empty string means the server omitted the operation. A null Operation fails here
            // on Length, before any parsing.
            if (Operation.Length <= 0)
            {
                return RallaVik.ViewUtil.ShowViewOperation.SHOW_INLINE;
            }
            // The match ignores case. An unknown name throws ArgumentException.
            return (RallaVik.ViewUtil.ShowViewOperation)Enum.Parse(typeof(RallaVik.ViewUtil.ShowViewOperation), Operation, true);
        }
    }

    /// <summary>
    /// Asks for dynamic CAD operations and passes the IDs already in use.
    /// </summary>
    public class NCadGetDynamicOps : NCadOperation
    {
        /// <summary>
        /// Array of IDs for already in-use CAD operations.
        /// </summary>
        public string[] UsedOperationIDs { get; set; }
        /// <summary>
        /// Starts as an empty array, not null, so "nothing in use" serializes as an empty list.
        /// </summary>
        public NCadGetDynamicOps()
        {
            UsedOperationIDs = new string[0];
        }
    }

    /// <summary>
    /// Asks the client to run an external CAD import.
    /// </summary>
    public class NCadRunExternalImport : NCadOperation
    {
        /// <summary>
        /// A path to a client box that should be used for the run.
        /// </summary>
        public string ClientPath { get; set; }
        /// <summary>
        /// A CAD type to run.
        /// </summary>
        public string CadType { get; set; }
        /// <summary>
        /// The full path to the model to import.
        /// </summary>
        public string ModelPath { get; set; }
        /// <summary>
        /// The directory where the model to import resides.
        /// </summary>
        public string ModelSearchDir { get; set; }
        /// <summary>
        /// General properties for handling CAD such as healing and cleanup.
        /// </summary>
        public string[] CadProp { get; set; }
        /// <summary>
        /// CadProp starts empty, so an import without extra properties still carries an array.
        /// </summary>
        public NCadRunExternalImport()
        {
            CadProp = new string[0];
        }
    }

    /// <summary>
    /// Ends the CAD call identified by LinkName.
    /// </summary>
    public class NCadTerminate : NCadOperation
    {
        /// <summary>
        /// The free-form linkname that was reported forth and back in order to uniquely identify the call.
        /// </summary>
        public string LinkName { get; set; }
    }

    /// <summary>
    /// Runs a CAD test operation picked by TestFunc.
    /// </summary>
    public class NCadTestFunction : NCadOperation
    {
        /// <summary>
        /// The free-form linkname that was reported forth and back in order to uniquely identify the call.
        /// </summary>
        public string LinkName { get; set; }

        /// <summary>
        /// The CadTestOperations enumerator holding the thread for the client to identify what operation is to be executed on client side. The enumerators (over 30) have comments to describe how they should be handled by the client.
        /// </summary>
        public int TestFunc { get; set; }

        /// <summary>
        /// Used by one of the enumerators. Ignored by other methods.
        /// </summary>
        public string Path { get; set; }
    }

    /// <summary>
    /// Asks the client to export objects from CAD, filtered by type.
    /// </summary>
    public class NExportFromCad : NCadOperation
    {
        /// <summary>
        /// The free-form linkname that was reported forth and back in order to uniquely identify the call.
        /// </summary>
        public string LinkName { get; set; }
        /// <summary>
        /// The path to the cached CAD file on the server machine in case it is already saved to disk and cached there.
        /// </summary>
        public string CadIdsFilePath { get; set; }

        /// <summary>
        /// If the client must return the entire geometry or only the top level objects.
        /// </summary>
        public bool NeedAllBodies { get; set; }

        /// <summary>
        /// Defines a filter to return only selected types of CAD objects. Use RENNETOR.Geom.CadObject.OBJECTTYPE_FILTER. For example, ALL returns all object types (<c>4294967295</c>), ASSEMBLY is <c>16</c>, and  FACE is <c>65536</c> (current values but dependent on the <c>IDsCom</c> library). The list may be changed if new object types are introduced.
        /// </summary>
        public int ObjectTypeFilter { get; set; }
        /// <summary>
        /// Usually 0 just to ignore this property.
        /// </summary>
        public int AssocFlags { get; set; }

        /// <summary>
        /// IDs file parameters.
        /// </summary>
        public string[] ParamNames { get; set; }

        /// <summary>
        /// IDs file parameter values.
        /// </summary>
        public string[] ParamValues { get; set; }

        /// <summary>
        /// ParamNames and ParamValues start empty. They appear to be meant in pairs by index, so a
        /// maintainer who adds to one should add to the other.
        /// </summary>
        public NExportFromCad()
        {
            ParamNames = new string[0];
            ParamValues = new string[0];
        }
    }

    /// <summary>
    /// Asks for the geometry units of the CAD call identified by LinkName.
    /// </summary>
    public class NGetCadGeomUnits : NCadOperation
    {
        /// <summary>
        /// The free-form linkname that was reported forth and back in order to uniquely identify the call.
        /// </summary>
        public string LinkName { get; set; }
    }

    /// <summary>
    /// Asks for parameter information on the named input assemblies.
    /// </summary>
    public class NGetCadParamInfo : NCadOperation
    {
        /// <summary>
        /// The free-form linkname that was reported forth and back in order to uniquely identify the call.
        /// </summary>
        public string LinkName { get; set; }
        /// <summary>
        /// An array of input assembly names as a JSON string on the client.
        /// </summary>
        public string[] InNames { get; set; }
        /// <summary>
        /// InNames starts empty rather than null.
        /// </summary>
        public NGetCadParamInfo()
        {
            InNames = new string[0];
        }
    }

    /// <summary>
    /// Asks for the type of one CAD feature.
    /// </summary>
    public class NQueryCadFeatureType : NCadOperation
    {
        /// <summary>
        /// The free-form linkname that was reported forth and back in order to uniquely identify the call.
        /// </summary>
        public string LinkName { get; set; }
        /// <summary>
        /// A string representation of the CAD feature.
        /// </summary>
        public string CadFeature { get; set; }
    }

    /// <summary>
    /// Asks for the version of one CAD feature.
    /// </summary>
    public class NQueryCadFeatureVersion : NCadOperation
    {
        /// <summary>
        /// The free-form linkname that was reported forth and back in order to uniquely identify the call.
        /// </summary>
        public string LinkName { get; set; }
        /// <summary>
        /// A string representation of the CAD feature.
        /// </summary>
        public string CadFeature { get; set; }
    }

    /// <summary>
    /// Asks whether the call identified by LinkName uses an IDs file.
    /// </summary>
    public class NUsesCadIdsFile : NCadOperation
    {
        /// <summary>
        /// The free-form linkname that was reported forth and back in order to uniquely identify the call.
        /// </summary>
        public string LinkName { get; set; }
    }
}
