/*
 * Maps X-file command element names to an enum and back. Each Element member carries a TypeName
 * attribute holding its element name; GetName reads that attribute through reflection, while
 * GetElement parses a string against the member identifiers themselves, ignoring case. The two
 * directions agree only while each TypeName string matches its identifier apart from case, which
 * holds for the members listed here.
 */
using System;
using System.Reflection;

namespace IxteTia.XFiles.XML
{

    /// <summary>
    /// Attribute holding the element name of an XMLX Element enum value
    /// </summary>
    class TypeName : System.Attribute 
    {
      /// <summary>
      /// The constructor is internal and Name has a private setter, so the name is fixed when the
      /// attribute is applied to a member.
      /// </summary>
      internal TypeName(string name) 
      { 
        Name = name; 
      }

      public string Name { get; private set; }

    }
    
    /// <summary>
    /// A utility class for getting the XMLX Element enum and associated string for any Element.
    /// </summary>
    public static class XMLX
    {

        /// <summary>
        /// Enum containing all possible legal commands that can be included in the <XML_X>
        /// section of an X-file
        /// 
        /// Update whenever updating enum values
        /// 
        /// </summary>
        public enum Element{
            /// <summary>
            /// Members are numbered by position starting at ACTION = 0, e.g. CADCLOSE is 3 and
            /// SAVEIMAGE is 50. Inserting a member shifts the value of each later one, and with it
            /// what a numeric string given to GetElement parses to.
            /// </summary>
            [TypeName("Action")]
            ACTION,
            [TypeName("AutoAnswer")]
            AUTOANSWER,
            [TypeName("Button")]
            BUTTON,
            [TypeName("CadClose")]
            CADCLOSE,
            [TypeName("Choice")]
            CHOICE,
            [TypeName("Comment")]
            COMMENT,
            [TypeName("Desktop")]
            DESKTOP,
            [TypeName("Dialog")]
            DIALOG,
            [TypeName("DisplayTableColumn")]
            DISPLAYTABLECOLUMN,
            [TypeName("DocSkip")]
            DOCSKIP,
            [TypeName("Editor")]
            EDITOR,
            [TypeName("FileChooser")]
            FILECHOOSER,
            [TypeName("FormEditorAltClick")]
            FORMEDITORALTCLICK,
            [TypeName("FormEditorClearGridSelection")]
            FORMEDITORCLEARGRIDSELECTION,
            [TypeName("FormEditorClearKeepColSelection")]
            FORMEDITORCLEARKEEPCOLSELECTION,
            [TypeName("FormEditorClearKeepRowSelection")]
            FORMEDITORCLEARKEEPROWSELECTION,
            [TypeName("FormEditorFixedColumnWidth")]
            FORMEDITORFIXEDCOLUMNWIDTH,
            [TypeName("FormEditorFixedRowHeight")]
            FORMEDITORFIXEDROWHEIGHT,
            [TypeName("FormEditorGridTableHeight")]
            FORMEDITORGRIDTABLEHEIGHT,
            [TypeName("FormEditorGridTableWidth")]
            FORMEDITORGRIDTABLEWIDTH,
            [TypeName("FormEditorHorizontalMargin")]
            FORMEDITORHORIZONTALMARGIN,
            [TypeName("FormEditorMoveToCell")]
            FORMEDITORMOVETOCELL,
            [TypeName("FormEditorMoveWidget")]
            FORMEDITORMOVEWIDGET,
            [TypeName("FormEditorResizeHeight")]
            FORMEDITORRESIZEHEIGHT,
            [TypeName("FormEditorResizeWidth")]
            FORMEDITORRESIZEWIDTH,
            [TypeName("FormEditorSelectGridCells")]
            FORMEDITORSELECTGRIDCELLS,
            [TypeName("FormEditorSelectGridColumn")]
            FORMEDITORSELECTGRIDCOLUMN,
            [TypeName("FormEditorSelectGridColumnAdd")]
            FORMEDITORSELECTGRIDCOLUMNADD,
            [TypeName("FormEditorSelectGridColumnRemove")]
            FORMEDITORSELECTGRIDCOLUMNREMOVE,
            [TypeName("FormEditorSelectGridRow")]
            FORMEDITORSELECTGRIDROW,
            [TypeName("FormEditorSelectGridRowAdd")]
            FORMEDITORSELECTGRIDROWADD,
            [TypeName("FormEditorSelectGridRowRemove")]
            FORMEDITORSELECTGRIDROWREMOVE,
            [TypeName("FormEditorSelectGridTable")]
            FORMEDITORSELECTGRIDTABLE,
            [TypeName("FormEditorSelectWidget")]
            FORMEDITORSELECTWIDGET,
            [TypeName("FormEditorSelectWidgets")]
            FORMEDITORSELECTWIDGETS,
            [TypeName("FormEditorVerticalMargin")]
            FORMEDITORVERTICALMARGIN,
            [TypeName("FormEditorWidgetHeight")]
            FORMEDITORWIDGETHEIGHT,
            [TypeName("FormEditorWidgetWidth")]
            FORMEDITORWIDGETWIDTH,
            [TypeName("FormSectionCollapse")]
            FORMSECTIONCOLLAPSE,
            [TypeName("FormSectionExpand")]
            FORMSECTIONEXPAND,
            [TypeName("Hide")]
            HIDE,
            [TypeName("MethodEditorCode")]
            METHODEDITORCODE,
            [TypeName("ModelTree")]
            MODELTREE,
            [TypeName("ModelTreeClear")]
            MODELTREECLEAR,
            [TypeName("ModelTreeCollapse")]
            MODELTREECOLLAPSE,
            [TypeName("ModelTreeExpand")]
            MODELTREEEXPAND,
            [TypeName("ModelTreeSelect")]
            MODELTREESELECT,
            [TypeName("OpenModel")]
            OPENMODEL,
            [TypeName("Option")]
            OPTION,
            [TypeName("RunTestMethod")]
            RUNTESTMETHOD,
            [TypeName("SaveImage")]
            SAVEIMAGE,
            [TypeName("SaveModelFile")]
            SAVEMODELFILE,
            [TypeName("SaveModelHistory")]
            SAVEMODELHISTORY,
            [TypeName("SaveModelThumbnail")]
            SAVEMODELTHUMBNAIL,
            [TypeName("Select")]
            SELECT,
            [TypeName("Selection")]
            SELECTION,
            [TypeName("Show")]
            SHOW,
            [TypeName("Skip")]
            SKIP,
            [TypeName("State")]
            STATE,
            [TypeName("Stop")]
            STOP,
            [TypeName("Tab")]
            TAB,
            [TypeName("Table")]
            TABLE,
            [TypeName("TableCellSetValue")]
            TABLECELLSETVALUE,
            [TypeName("TableColumn")]
            TABLECOLUMN,
            [TypeName("TableRow")]
            TABLEROW,
            [TypeName("Text")]
            TEXT,
            [TypeName("ToolbarContext")]
            TOOLBARCONTEXT,
            [TypeName("Tree")]
            TREE,
            [TypeName("TreeClear")]
            TREECLEAR,
            [TypeName("TreeCollapse")]
            TREECOLLAPSE,
            [TypeName("TreeDelete")]
            TREEDELETE,
            [TypeName("TreeExpand")]
            TREEEXPAND,
            [TypeName("TreeSelect")]
            TREESELECT,
            [TypeName("XFile")]
            XFILE,
            [TypeName("XInfo")]
            XINFO,
            /// <summary>
            /// UNDEFINED is an ordinary member with the element name "Undefined";
            /// GetElement("undefined") returns it, but unknown names are not mapped to it and throw
            /// instead.
            /// </summary>
            [TypeName("Undefined")]
            UNDEFINED

        };

        public static string XMLXNameSpace = "";

        /// <summary>
        /// Lookup creating an Enum from the corresponding string
        /// </summary>
        /// <param name="name"> The name of the element to find</param>
        /// <returns> The associated XMLX Element value for name</returns>
        public static Element GetElement(String name)
        {
            // Parses against the member identifiers with ignoreCase true, so "SaveImage" and
            // "SAVEIMAGE" both give SAVEIMAGE. An unknown name throws ArgumentException, null
            // throws ArgumentNullException, and a numeric string such as "3" gives CADCLOSE.
            return (Element)Enum.Parse(typeof(Element), name, true);
        }

        /// <summary>
        /// Lookup of the corresponding element string from the enum value
        /// </summary>
        /// <param name="elem"> 'Element' name from the enum</param>
        /// <returns> The string corresponding to the given 'Element'</returns>
        public static string GetName(this Element elem){
            // Extension method, so callers can write Element.SAVEIMAGE.GetName() to get
            // "SaveImage". It finds the enum field for the value, reads its TypeName attribute and
            // returns Name; for a member without TypeName the lookup yields null and the .Name
            // access throws NullReferenceException.
            return ((TypeName)Attribute.GetCustomAttribute(ForValue(elem), typeof(TypeName))).Name;
        }

        private static MemberInfo ForValue(Element elem)
        {
          // Enum.GetName turns the value into its identifier, which is the name of the static
          // field carrying the attributes; for a value no member defines, e.g. (Element)999,
          // Enum.GetName returns null and GetField throws ArgumentNullException.
          return typeof(Element).GetField(Enum.GetName(typeof(Element), elem));
        }
    }
}
