' Stands in for the Excel interop library (Microsoft.Office.Interop.Excel): the interfaces of the
' Excel object model that the add-in (046), the COM layer (012) and the server-side Excel
' communication (016, 017) call, with only the members they call. It is written in VB so that the
' parameterized properties (Range.Address, Offset, Resize, Worksheet.Range ...) are indexed
' properties that C# calls with brackets; the members that are variants in Excel return Object
' marked dynamic, as C# sees them through embedded interop types. Workbook.vb, Range.vb and
' Parts.vb hold the plain working workbook behind these interfaces.
Imports System.Collections
Imports System.Runtime.CompilerServices
Imports System.Runtime.InteropServices

Namespace Microsoft.Office.Interop.Excel

    Public Enum XlReferenceStyle
        xlA1 = 1
    End Enum

    Public Enum XlApplicationInternational
        xlCountryCode = 1
        xlCountrySetting = 2
        xlDecimalSeparator = 3
        xlListSeparator = 5
        xlNonEnglishFunctions = 34
    End Enum

    ''' <summary>
    ''' In Excel xlLineStyleNone is -4142, not 0, so the value this stub writes for "no line"
    ''' differs from Excel's.
    ''' </summary>
    Public Enum XlLineStyle
        xlLineStyleNone = 0
        xlContinuous = 1
    End Enum

    ''' <summary>
    ''' Excel's xlMedium is -4138, not 3.
    ''' </summary>
    Public Enum XlBorderWeight
        xlMedium = 3
    End Enum

    ''' <summary>
    ''' Excel's xlColorIndexNone is -4142, not 0.
    ''' </summary>
    Public Enum XlColorIndex
        xlColorIndexNone = 0
    End Enum

    Public Delegate Sub AppEvents_SheetChangeEventHandler(Sh As Object, Target As Range)

    ''' <summary>
    ''' These interface GUIDs are not the interface ids of Excel's type library.
    ''' </summary>
    <ComImport, Guid("8f0d3c52-61a4-4c0b-9d2e-1b7e5a40c901"), CoClass(GetType(ApplicationClass))>
    Public Interface Application
        ReadOnly Property ActiveCell As Range
        ReadOnly Property ActiveProtectedViewWindow As ProtectedViewWindow
        <Dynamic> ReadOnly Property ActiveSheet As <Dynamic> Object
        ReadOnly Property ActiveWorkbook As Workbook
        ReadOnly Property CommandBars As Global.Microsoft.Office.Core.CommandBars
        Property DisplayAlerts As Boolean
        Property EnableEvents As Boolean
        ReadOnly Property Hwnd As Integer
        <Dynamic> ReadOnly Property International(Optional Index As Object = Nothing) As <Dynamic> Object
        ''' <summary>The language id in use for the given part (user interface, help ...).</summary>
        ReadOnly Property LanguageSettings(Id As Object) As Integer
        ReadOnly Property Name As String
        Property ScreenUpdating As Boolean
        <Dynamic> ReadOnly Property Selection As <Dynamic> Object
        <Dynamic> Property StatusBar As <Dynamic> Object
        ReadOnly Property Version As String
        ReadOnly Property Workbooks As Workbooks
        Function InputBox(Prompt As String, Optional Title As Object = Nothing, Optional [Default] As Object = Nothing,
                                    Optional Left As Object = Nothing, Optional Top As Object = Nothing, Optional HelpFile As Object = Nothing,
                                    Optional HelpContextID As Object = Nothing, Optional Type As Object = Nothing) As <Dynamic> Object
        ''' <summary>
        ''' Excel's Intersect and Union also take optional Arg3 to Arg30, which are not declared
        ''' here.
        ''' </summary>
        Function Intersect(Arg1 As Range, Arg2 As Range) As Range
        Function Union(Arg1 As Range, Arg2 As Range) As Range
        Sub Quit()
        Event SheetChange As AppEvents_SheetChangeEventHandler
    End Interface

    <ComImport, Guid("8f0d3c52-61a4-4c0b-9d2e-1b7e5a40c902")>
    Public Interface ProtectedViewWindow
        ReadOnly Property Workbook As Workbook
    End Interface

    <ComImport, Guid("8f0d3c52-61a4-4c0b-9d2e-1b7e5a40c903")>
    Public Interface Workbooks
        Function Add(Optional Template As Object = Nothing) As Workbook
        Function Open(Filename As String, Optional UpdateLinks As Object = Nothing, Optional [ReadOnly] As Object = Nothing,
                      Optional Format As Object = Nothing, Optional Password As Object = Nothing, Optional WriteResPassword As Object = Nothing,
                      Optional IgnoreReadOnlyRecommended As Object = Nothing, Optional Origin As Object = Nothing, Optional Delimiter As Object = Nothing,
                      Optional Editable As Object = Nothing, Optional Notify As Object = Nothing, Optional Converter As Object = Nothing,
                      Optional AddToMru As Object = Nothing, Optional Local As Object = Nothing, Optional CorruptLoad As Object = Nothing) As Workbook
    End Interface

    <ComImport, Guid("8f0d3c52-61a4-4c0b-9d2e-1b7e5a40c904")>
    Public Interface Workbook
        <Dynamic> ReadOnly Property ActiveSheet As <Dynamic> Object
        ReadOnly Property Application As Application
        <Dynamic> ReadOnly Property CustomDocumentProperties As <Dynamic> Object
        ReadOnly Property FullName As String
        ReadOnly Property Name As String
        ReadOnly Property Names As Names
        ReadOnly Property [ReadOnly] As Boolean
        ReadOnly Property Worksheets As Sheets
        Sub Close(Optional SaveChanges As Object = Nothing, Optional Filename As Object = Nothing, Optional RouteWorkbook As Object = Nothing)
        Sub Save()
        ''' <summary>
        ''' Excel's SaveAs also takes FileFormat, Password and further optional arguments, which are
        ''' not declared here.
        ''' </summary>
        Sub SaveAs(Optional Filename As Object = Nothing)
    End Interface

    <ComImport, Guid("8f0d3c52-61a4-4c0b-9d2e-1b7e5a40c905")>
    Public Interface Sheets
        Inherits IEnumerable
        Function Add(Optional Before As Object = Nothing, Optional After As Object = Nothing,
                               Optional Count As Object = Nothing, Optional Type As Object = Nothing) As <Dynamic> Object
    End Interface

    <ComImport, Guid("8f0d3c52-61a4-4c0b-9d2e-1b7e5a40c906")>
    Public Interface _Worksheet
        ReadOnly Property Application As Application
        ReadOnly Property Cells As Range
        ReadOnly Property Comments As Comments
        Property Name As String
        <Dynamic> ReadOnly Property Parent As <Dynamic> Object
        ReadOnly Property Range(Cell1 As Object, Optional Cell2 As Object = Nothing) As Range
        ReadOnly Property Shapes As Shapes
        Sub [Select](Optional Replace As Object = Nothing)
    End Interface

    <ComImport, Guid("8f0d3c52-61a4-4c0b-9d2e-1b7e5a40c907")>
    Public Interface Worksheet
        Inherits _Worksheet
    End Interface

    <ComImport, Guid("8f0d3c52-61a4-4c0b-9d2e-1b7e5a40c908")>
    Public Interface Range
        Inherits IEnumerable
        ReadOnly Property Address(Optional RowAbsolute As Object = Nothing, Optional ColumnAbsolute As Object = Nothing,
                                  Optional ReferenceStyle As Object = Nothing, Optional External As Object = Nothing,
                                  Optional RelativeTo As Object = Nothing) As String
        ReadOnly Property Application As Application
        ReadOnly Property Borders As Borders
        ReadOnly Property Cells As Range
        ReadOnly Property Column As Integer
        ReadOnly Property Columns As Range
        ReadOnly Property Comment As Comment
        ReadOnly Property Count As Integer
        ReadOnly Property Font As Font
        <Dynamic> Default Property Item(RowIndex As Object, Optional ColumnIndex As Object = Nothing) As <Dynamic> Object
        <Dynamic> ReadOnly Property Left As <Dynamic> Object
        <Dynamic> ReadOnly Property Name As <Dynamic> Object
        ReadOnly Property Offset(Optional RowOffset As Object = Nothing, Optional ColumnOffset As Object = Nothing) As Range
        <Dynamic> ReadOnly Property Parent As <Dynamic> Object
        ReadOnly Property Resize(Optional RowSize As Object = Nothing, Optional ColumnSize As Object = Nothing) As Range
        ReadOnly Property Row As Integer
        <Dynamic> ReadOnly Property Text As <Dynamic> Object
        <Dynamic> ReadOnly Property Top As <Dynamic> Object
        <Dynamic> Property Value2 As <Dynamic> Object
        Function AddComment(Optional Text As Object = Nothing) As Comment
        Sub AutoFit()
        Sub BorderAround(Optional LineStyle As Object = Nothing, Optional Weight As Object = Nothing,
                         Optional ColorIndex As Object = Nothing, Optional Color As Object = Nothing)
        Sub ClearComments()
        Sub ClearFormats()
        Sub [Select]()
    End Interface

    <ComImport, Guid("8f0d3c52-61a4-4c0b-9d2e-1b7e5a40c909")>
    Public Interface Font
        <Dynamic> Property Bold As <Dynamic> Object
        <Dynamic> Property Color As <Dynamic> Object
    End Interface

    <ComImport, Guid("8f0d3c52-61a4-4c0b-9d2e-1b7e5a40c90a")>
    Public Interface Borders
        Inherits IEnumerable
    End Interface

    <ComImport, Guid("8f0d3c52-61a4-4c0b-9d2e-1b7e5a40c90b")>
    Public Interface Border
        <Dynamic> Property LineStyle As <Dynamic> Object
    End Interface

    <ComImport, Guid("8f0d3c52-61a4-4c0b-9d2e-1b7e5a40c90c")>
    Public Interface Comment
        <Dynamic> ReadOnly Property Parent As <Dynamic> Object
        Function Text(Optional NewText As Object = Nothing, Optional Start As Object = Nothing, Optional Overwrite As Object = Nothing) As String
        Sub Delete()
    End Interface

    <ComImport, Guid("8f0d3c52-61a4-4c0b-9d2e-1b7e5a40c90d")>
    Public Interface Comments
        Inherits IEnumerable
        ReadOnly Property Count As Integer
        Function Item(Index As Integer) As Comment
    End Interface

    <ComImport, Guid("8f0d3c52-61a4-4c0b-9d2e-1b7e5a40c90e")>
    Public Interface Names
        Inherits IEnumerable
        Function Add(Optional Name As Object = Nothing, Optional RefersTo As Object = Nothing, Optional Visible As Object = Nothing,
                     Optional MacroType As Object = Nothing, Optional ShortcutKey As Object = Nothing, Optional Category As Object = Nothing,
                     Optional NameLocal As Object = Nothing, Optional RefersToLocal As Object = Nothing, Optional CategoryLocal As Object = Nothing,
                     Optional RefersToR1C1 As Object = Nothing, Optional RefersToR1C1Local As Object = Nothing) As Name
    End Interface

    <ComImport, Guid("8f0d3c52-61a4-4c0b-9d2e-1b7e5a40c90f")>
    Public Interface Name
        Property Name As String
        ReadOnly Property RefersToRange As Range
        Sub Delete()
    End Interface

    <ComImport, Guid("8f0d3c52-61a4-4c0b-9d2e-1b7e5a40c910")>
    Public Interface Shapes
        ReadOnly Property Count As Integer
        Function Item(Index As Object) As Shape
        ''' <summary>LinkToFile and SaveWithDocument are tri-states (046 passes its own MsoTriState).</summary>
        Function AddPicture(Filename As String, LinkToFile As Object, SaveWithDocument As Object, Left As Single, Top As Single,
                            Optional Width As Single = -1, Optional Height As Single = -1) As Shape
    End Interface

    <ComImport, Guid("8f0d3c52-61a4-4c0b-9d2e-1b7e5a40c911")>
    Public Interface Shape
        Property AlternativeText As String
        Property Name As String
        Sub Delete()
        Sub ScaleHeight(Factor As Single, RelativeToOriginalSize As Object, Optional Scale As Object = Nothing)
        Sub ScaleWidth(Factor As Single, RelativeToOriginalSize As Object, Optional Scale As Object = Nothing)
    End Interface

End Namespace
