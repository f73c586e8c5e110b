' Stands in for Excel itself, behind the interop interfaces of Interfaces.vb: an application with
' its open workbooks, each with worksheets that keep cell values (a formula is kept as given, as
' text starting with "="; nothing is calculated), fonts and borders, comments, names, pictures and
' custom document properties in memory. Setting a cell raises SheetChange while events are on.
' Workbooks.Open reads the sheets, cell values, formulas, comments and defined names of an .xlsx
' file; Save and SaveAs write the sheets, cell values, formulas and comments as one; Close does not save.
Imports System.Collections
Imports System.Collections.Generic
Imports System.Globalization
Imports System.IO
Imports System.IO.Compression
Imports System.Linq
Imports System.Runtime.InteropServices
Imports System.Xml.Linq

Namespace Microsoft.Office.Interop.Excel

    Friend Module Arg
        ''' <summary>An optional COM argument counts as given unless it is Nothing or Missing.</summary>
        Function Given(value As Object) As Boolean
            Return value IsNot Nothing AndAlso TypeOf value IsNot System.Reflection.Missing
        End Function

        Function Fail(message As String) As COMException
            Return New COMException(message)
        End Function
    End Module

    Public Class ApplicationClass
        Implements Application

        Friend ReadOnly Books As New List(Of WorkbookClass)
        Friend Active As WorkbookClass
        Private ReadOnly _commandBars As New Global.Microsoft.Office.Core.CommandBarsClass()
        Private _bookCount As Integer

        Public Event SheetChange As AppEvents_SheetChangeEventHandler Implements Application.SheetChange
        Public Property DisplayAlerts As Boolean = True Implements Application.DisplayAlerts
        Public Property EnableEvents As Boolean = True Implements Application.EnableEvents
        Public Property ScreenUpdating As Boolean = True Implements Application.ScreenUpdating
        ''' <summary>The status bar's text; False while it shows its default, as in Excel.</summary>
        Public Property StatusBar As Object = False Implements Application.StatusBar
        ''' <summary>What the user will type into the next InputBox prompts, given by the host in advance; none is a cancel.</summary>
        Public ReadOnly Property InputAnswers As New Queue(Of String)

        Public ReadOnly Property ActiveWorkbook As Workbook Implements Application.ActiveWorkbook
            Get
                Return Active
            End Get
        End Property

        Public ReadOnly Property ActiveSheet As Object Implements Application.ActiveSheet
            Get
                Return If(Active Is Nothing, Nothing, Active.ActiveSheet)
            End Get
        End Property

        Public ReadOnly Property Selection As Object Implements Application.Selection
            Get
                Dim sheet = TryCast(ActiveSheet, WorksheetClass)
                Return If(sheet Is Nothing, Nothing, sheet.Selection)
            End Get
        End Property

        Public ReadOnly Property ActiveCell As Range Implements Application.ActiveCell
            Get
                Dim selected = TryCast(Selection, RangeClass)
                Return If(selected Is Nothing, Nothing, selected.Resize(1, 1))
            End Get
        End Property

        ''' <summary>The stand-in shows no file in protected view.</summary>
        Public ReadOnly Property ActiveProtectedViewWindow As ProtectedViewWindow Implements Application.ActiveProtectedViewWindow
            Get
                Return Nothing
            End Get
        End Property

        Public ReadOnly Property CommandBars As Global.Microsoft.Office.Core.CommandBars Implements Application.CommandBars
            Get
                Return _commandBars
            End Get
        End Property

        ''' <summary>The stand-in has no window of its own.</summary>
        Public ReadOnly Property Hwnd As Integer Implements Application.Hwnd
            Get
                Return 0
            End Get
        End Property

        ''' <summary>Every part (user interface, help ...) uses the language of the user's culture.</summary>
        Public ReadOnly Property LanguageSettings(Id As Object) As Integer Implements Application.LanguageSettings
            Get
                Return CultureInfo.CurrentUICulture.LCID
            End Get
        End Property

        Public ReadOnly Property Name As String Implements Application.Name
            Get
                Return "Excel stand-in"
            End Get
        End Property

        ''' <summary>The Excel version whose object model the stand-in follows.</summary>
        Public ReadOnly Property Version As String Implements Application.Version
            Get
                Return "16.0"
            End Get
        End Property

        Public ReadOnly Property Workbooks As Workbooks Implements Application.Workbooks
            Get
                Return New WorkbooksClass(Me)
            End Get
        End Property

        ''' <summary>
        ''' The user's next answer from InputAnswers; with Type 8 (a range) the range it names on the
        ''' active sheet. Cancel gives False, as in Excel.
        ''' </summary>
        Public Function InputBox(Prompt As String, Optional Title As Object = Nothing, Optional [Default] As Object = Nothing,
                                 Optional Left As Object = Nothing, Optional Top As Object = Nothing, Optional HelpFile As Object = Nothing,
                                 Optional HelpContextID As Object = Nothing, Optional Type As Object = Nothing) As Object Implements Application.InputBox
            If InputAnswers.Count = 0 Then Return False
            Dim answer = InputAnswers.Dequeue()
            ' A reference that names no range throws a COMException here, while Excel's Type 8 box
            ' reports the bad reference and asks again.
            If Given(Type) AndAlso Convert.ToInt32(Type) = 8 Then Return Active.Resolve(answer, True, Active.ActiveSheetClass)
            Return answer
        End Function

        ''' <summary>The user's culture's separators; country codes as the culture's calling code is not known: 1.</summary>
        Public ReadOnly Property International(Optional Index As Object = Nothing) As Object Implements Application.International
            Get
                Dim culture = CultureInfo.CurrentCulture
                Select Case CType(Convert.ToInt32(Index), XlApplicationInternational)
                    Case XlApplicationInternational.xlListSeparator : Return culture.TextInfo.ListSeparator
                    Case XlApplicationInternational.xlDecimalSeparator : Return culture.NumberFormat.NumberDecimalSeparator
                    Case XlApplicationInternational.xlNonEnglishFunctions : Return culture.TwoLetterISOLanguageName <> "en"
                    ' Any other index, the thousands separator among them, gives 1 here, whereas
                    ' Excel returns that setting's own value, such as the separator string.
                    Case Else : Return 1
                End Select
            End Get
        End Property

        ''' <summary>The cells both ranges cover; Nothing when they share none.</summary>
        Public Function Intersect(Arg1 As Range, Arg2 As Range) As Range Implements Application.Intersect
            Dim a = DirectCast(Arg1, RangeClass), b = DirectCast(Arg2, RangeClass)
            If a.Sheet IsNot b.Sheet Then Throw Fail("The ranges lie on different sheets.")
            Dim r1 = Math.Max(a.Row1, b.Row1), c1 = Math.Max(a.Col1, b.Col1), r2 = Math.Min(a.Row2, b.Row2), c2 = Math.Min(a.Col2, b.Col2)
            If r1 > r2 OrElse c1 > c2 Then Return Nothing
            Return New RangeClass(a.Sheet, r1, c1, r2, c2)
        End Function

        ''' <summary>
        ''' The cells of both ranges. A stand-in range is one rectangle: ranges whose cells together
        ''' do not fill one are refused.
        ''' </summary>
        Public Function Union(Arg1 As Range, Arg2 As Range) As Range Implements Application.Union
            Dim a = DirectCast(Arg1, RangeClass), b = DirectCast(Arg2, RangeClass)
            If a.Sheet IsNot b.Sheet Then Throw Fail("The ranges lie on different sheets.")
            Dim box = New RangeClass(a.Sheet, Math.Min(a.Row1, b.Row1), Math.Min(a.Col1, b.Col1), Math.Max(a.Row2, b.Row2), Math.Max(a.Col2, b.Col2))
            Dim common = Intersect(a, b)
            If a.Count + b.Count - If(common Is Nothing, 0, common.Count) <> box.Count Then Throw Fail("The stand-in keeps no range of several areas.")
            Return box
        End Function

        ''' <summary>
        ''' Each open book is closed unsaved with no prompt, whereas Excel asks about unsaved
        ''' changes while DisplayAlerts is on.
        ''' </summary>
        Public Sub Quit() Implements Application.Quit
            For Each book In Books.ToArray()
                book.Close()
            Next
        End Sub

        Friend Function NextBookName() As String
            _bookCount += 1
            Return "Book" & _bookCount
        End Function

        Friend Sub Changed(sheet As WorksheetClass, target As RangeClass)
            If EnableEvents Then
                RaiseEvent SheetChange(sheet, target)
            End If
        End Sub
    End Class

    Public Class WorkbooksClass
        Implements Workbooks

        Private ReadOnly _app As ApplicationClass

        Friend Sub New(app As ApplicationClass)
            _app = app
        End Sub

        Public Function Add(Optional Template As Object = Nothing) As Workbook Implements Workbooks.Add
            ' Template is ignored, and the book always starts with one sheet, Sheet1; in Excel a
            ' template file or type given as Template decides the new book's contents.
            Dim name = _app.NextBookName()
            Dim book = New WorkbookClass(_app, name, name)
            book.AddSheet("Sheet1")
            Return Activate(book)
        End Function

        ''' <summary>
        ''' A workbook that is already open is returned as it is. A file that is read-only, or that
        ''' another process holds open, opens read-only.
        ''' </summary>
        Public Function Open(Filename As String, Optional UpdateLinks As Object = Nothing, Optional [ReadOnly] As Object = Nothing,
                             Optional Format As Object = Nothing, Optional Password As Object = Nothing, Optional WriteResPassword As Object = Nothing,
                             Optional IgnoreReadOnlyRecommended As Object = Nothing, Optional Origin As Object = Nothing, Optional Delimiter As Object = Nothing,
                             Optional Editable As Object = Nothing, Optional Notify As Object = Nothing, Optional Converter As Object = Nothing,
                             Optional AddToMru As Object = Nothing, Optional Local As Object = Nothing, Optional CorruptLoad As Object = Nothing) As Workbook Implements Workbooks.Open
            Dim fullName = Path.GetFullPath(Filename)
            Dim opened = _app.Books.FirstOrDefault(Function(b) String.Equals(b.FullName, fullName, StringComparison.OrdinalIgnoreCase))
            If opened IsNot Nothing Then Return Activate(opened)
            If Not File.Exists(fullName) Then Throw Fail("'" & Filename & "' could not be found.")
            Dim book = New WorkbookClass(_app, Path.GetFileName(fullName), fullName)
            Try
                book.Load()
            Catch ex As Exception When TypeOf ex Is InvalidDataException OrElse TypeOf ex Is Xml.XmlException OrElse
                                       TypeOf ex Is KeyNotFoundException OrElse TypeOf ex Is FormatException
                Throw Fail("'" & Filename & "' is not an .xlsx workbook.")
            End Try
            ' Only the file's read-only attribute or a lock held elsewhere makes the book
            ' read-only; the ReadOnly and Password arguments are ignored, unlike Excel, where
            ' ReadOnly True opens the file read-only.
            book.IsReadOnly = (File.GetAttributes(fullName) And FileAttributes.ReadOnly) <> 0 OrElse IsLocked(fullName)
            Return Activate(book)
        End Function

        Private Shared Function IsLocked(path As String) As Boolean
            Try
                Using File.Open(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None)
                End Using
                Return False
            Catch ex As IOException
                Return True
            End Try
        End Function

        Private Function Activate(book As WorkbookClass) As WorkbookClass
            If Not _app.Books.Contains(book) Then _app.Books.Add(book)
            _app.Active = book
            Return book
        End Function
    End Class

    Public Class WorkbookClass
        Implements Workbook

        Friend ReadOnly App As ApplicationClass
        Friend ReadOnly SheetList As New List(Of WorksheetClass)
        Friend ReadOnly NameList As NamesClass
        Friend ActiveSheetClass As WorksheetClass
        Friend IsReadOnly As Boolean
        Private _name As String
        Private _fullName As String
        Private ReadOnly _properties As New CustomProperties()

        Friend Sub New(app As ApplicationClass, name As String, fullName As String)
            Me.App = app
            _name = name
            _fullName = fullName
            NameList = New NamesClass(Me)
        End Sub

        Friend Function AddSheet(name As String) As WorksheetClass
            Dim sheet = New WorksheetClass(Me, name)
            SheetList.Add(sheet)
            If ActiveSheetClass Is Nothing Then ActiveSheetClass = sheet
            Return sheet
        End Function

        Public ReadOnly Property ActiveSheet As Object Implements Workbook.ActiveSheet
            Get
                Return ActiveSheetClass
            End Get
        End Property

        Public ReadOnly Property Application As Application Implements Workbook.Application
            Get
                Return App
            End Get
        End Property

        ''' <summary>The custom properties; 046 calls Add and enumerates them through dynamic.</summary>
        Public ReadOnly Property CustomDocumentProperties As Object Implements Workbook.CustomDocumentProperties
            Get
                Return _properties
            End Get
        End Property

        Public ReadOnly Property FullName As String Implements Workbook.FullName
            Get
                Return _fullName
            End Get
        End Property

        Public ReadOnly Property Name As String Implements Workbook.Name
            Get
                Return _name
            End Get
        End Property

        Public ReadOnly Property Names As Names Implements Workbook.Names
            Get
                Return NameList
            End Get
        End Property

        Public ReadOnly Property [ReadOnly] As Boolean Implements Workbook.ReadOnly
            Get
                Return IsReadOnly
            End Get
        End Property

        Public ReadOnly Property Worksheets As Sheets Implements Workbook.Worksheets
            Get
                Return New SheetsClass(SheetList)
            End Get
        End Property

        ''' <summary>Closes without saving.</summary>
        Public Sub Close(Optional SaveChanges As Object = Nothing, Optional Filename As Object = Nothing, Optional RouteWorkbook As Object = Nothing) Implements Workbook.Close
            ' SaveChanges, Filename and RouteWorkbook are ignored and nothing is written, unlike
            ' Excel, where SaveChanges True saves before closing, and leaving it out on a changed
            ' workbook asks the user while DisplayAlerts is on.
            App.Books.Remove(Me)
            If App.Active Is Me Then App.Active = App.Books.LastOrDefault()
        End Sub

        Public Sub Save() Implements Workbook.Save
            Write()
        End Sub

        ''' <summary>Saves under a new name; a name without extension gets ".xlsx", as Excel's default format.</summary>
        Public Sub SaveAs(Optional Filename As Object = Nothing) Implements Workbook.SaveAs
            Dim target = Path.GetFullPath(CStr(Filename))
            If Path.GetExtension(target) = "" Then target &= ".xlsx"
            _fullName = target
            _name = Path.GetFileName(target)
            Write()
        End Sub

        ''' <summary>
        ''' Writes FullName as an .xlsx package with the parts Load reads: each sheet's cells, a
        ''' formula as &lt;f&gt;, text inline, numbers and booleans as values, and its comments. Names are not written.
        ''' </summary>
        Private Sub Write()
            If IsReadOnly Then Throw Fail("'" & _name & "' is read-only.")
            Dim main As XNamespace = "http://schemas.openxmlformats.org/spreadsheetml/2006/main"
            Dim rel As XNamespace = "http://schemas.openxmlformats.org/officeDocument/2006/relationships"
            Dim pkg As XNamespace = "http://schemas.openxmlformats.org/package/2006/relationships"
            Dim types As XNamespace = "http://schemas.openxmlformats.org/package/2006/content-types"
            Dim relType = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/"
            Dim numbers = Enumerable.Range(1, SheetList.Count).ToList()
            Dim parts As New Dictionary(Of String, XElement) From {
                {"[Content_Types].xml", New XElement(types + "Types",
                    New XElement(types + "Default", New XAttribute("Extension", "rels"), New XAttribute("ContentType", "application/vnd.openxmlformats-package.relationships+xml")),
                    New XElement(types + "Default", New XAttribute("Extension", "xml"), New XAttribute("ContentType", "application/xml")),
                    New XElement(types + "Override", New XAttribute("PartName", "/xl/workbook.xml"), New XAttribute("ContentType", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml")),
                    numbers.Select(Function(n) New XElement(types + "Override", New XAttribute("PartName", "/xl/worksheets/sheet" & n & ".xml"),
                                                            New XAttribute("ContentType", "application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml"))))},
                {"_rels/.rels", New XElement(pkg + "Relationships", New XElement(pkg + "Relationship", New XAttribute("Id", "rId1"),
                    New XAttribute("Type", relType & "officeDocument"), New XAttribute("Target", "xl/workbook.xml")))},
                {"xl/workbook.xml", New XElement(main + "workbook", New XAttribute(XNamespace.Xmlns + "r", rel.NamespaceName),
                    New XElement(main + "sheets", numbers.Select(Function(n) New XElement(main + "sheet", New XAttribute("name", SheetList(n - 1).Name),
                        New XAttribute("sheetId", n), New XAttribute(rel + "id", "rId" & n)))))},
                {"xl/_rels/workbook.xml.rels", New XElement(pkg + "Relationships", numbers.Select(Function(n) New XElement(pkg + "Relationship",
                    New XAttribute("Id", "rId" & n), New XAttribute("Type", relType & "worksheet"), New XAttribute("Target", "worksheets/sheet" & n & ".xml"))))}
            }
            For Each n In numbers
                Dim rows = SheetList(n - 1).Data.Where(Function(c) c.Value.Value IsNot Nothing).GroupBy(Function(c) c.Key \ WorksheetClass.MaxRows)
                parts.Add("xl/worksheets/sheet" & n & ".xml", New XElement(main + "worksheet", New XElement(main + "sheetData",
                    rows.Select(Function(r) New XElement(main + "row", New XAttribute("r", r.Key),
                        r.Select(Function(c) CellElement(main, RangeClass.ColumnLetters(CInt(c.Key Mod WorksheetClass.MaxRows)) & r.Key, c.Value.Value)))))))
                Dim comments = SheetList(n - 1).Data.Values.Where(Function(c) c.Comment IsNot Nothing).Select(Function(c) c.Comment).ToList()
                If comments.Count = 0 Then Continue For
                ' The sheet's comments part, which the sheet's relationships name.
                parts.Add("xl/comments" & n & ".xml", New XElement(main + "comments", New XElement(main + "authors", New XElement(main + "author", "")),
                    New XElement(main + "commentList", comments.Select(Function(c) New XElement(main + "comment",
                        New XAttribute("ref", DirectCast(c.Parent, RangeClass).Address(False, False)), New XAttribute("authorId", 0),
                        New XElement(main + "text", New XElement(main + "t", c.Text())))))))
                parts.Add("xl/worksheets/_rels/sheet" & n & ".xml.rels", New XElement(pkg + "Relationships", New XElement(pkg + "Relationship",
                    New XAttribute("Id", "rId1"), New XAttribute("Type", relType & "comments"), New XAttribute("Target", "../comments" & n & ".xml"))))
                parts("[Content_Types].xml").Add(New XElement(types + "Override", New XAttribute("PartName", "/xl/comments" & n & ".xml"),
                    New XAttribute("ContentType", "application/vnd.openxmlformats-officedocument.spreadsheetml.comments+xml")))
            Next
            ' An existing file is deleted and replaced without a prompt, whereas Excel's SaveAs
            ' asks before overwriting while DisplayAlerts is on.
            If File.Exists(_fullName) Then File.Delete(_fullName)
            Using zip = ZipFile.Open(_fullName, ZipArchiveMode.Create)
                For Each part In parts
                    Using stream = zip.CreateEntry(part.Key).Open()
                        part.Value.Save(stream)
                    End Using
                Next
            End Using
        End Sub

        Private Shared Function CellElement(main As XNamespace, reference As String, value As Object) As XElement
            Dim cell = New XElement(main + "c", New XAttribute("r", reference))
            Dim text = TryCast(value, String)
            If text IsNot Nothing AndAlso text.StartsWith("=") Then
                cell.Add(New XElement(main + "f", text.Substring(1)))
            ElseIf text IsNot Nothing Then
                cell.Add(New XAttribute("t", "inlineStr"), New XElement(main + "is", New XElement(main + "t", text)))
            ElseIf TypeOf value Is Boolean Then
                cell.Add(New XAttribute("t", "b"), New XElement(main + "v", If(CBool(value), "1", "0")))
            Else
                cell.Add(New XElement(main + "v", Convert.ToString(value, CultureInfo.InvariantCulture)))
            End If
            Return cell
        End Function

        ''' <summary>
        ''' Reads the sheets, the cell values, formulas and comments and the defined names of the .xlsx file
        ''' FullName (an Office Open XML package).
        ''' </summary>
        Friend Sub Load()
            Dim main As XNamespace = "http://schemas.openxmlformats.org/spreadsheetml/2006/main"
            Dim rel As XNamespace = "http://schemas.openxmlformats.org/officeDocument/2006/relationships"
            Using zip = ZipFile.OpenRead(_fullName)
                Dim read = Function(entry As String)
                               Dim part = zip.GetEntry(entry)
                               If part Is Nothing Then Throw New InvalidDataException(entry & " is missing.")
                               Return XDocument.Load(part.Open())
                           End Function
                Dim strings As New List(Of String)
                If zip.GetEntry("xl/sharedStrings.xml") IsNot Nothing Then
                    strings.AddRange(read("xl/sharedStrings.xml").Root.Elements(main + "si").
                                    Select(Function(si) String.Concat(si.Descendants(main + "t").Select(Function(t) t.Value))))
                End If
                Dim targets = read("xl/_rels/workbook.xml.rels").Root.Elements().
                              ToDictionary(Function(r) r.Attribute("Id").Value, Function(r) r.Attribute("Target").Value)
                Dim book = read("xl/workbook.xml")
                For Each element In book.Descendants(main + "sheet")
                    Dim sheet = AddSheet(element.Attribute("name").Value)
                    Dim target = targets(element.Attribute(rel + "id").Value).TrimStart("/"c)
                    If Not target.StartsWith("xl/") Then target = "xl/" & target
                    For Each c In read(target).Descendants(main + "c")
                        Dim formula = c.Element(main + "f")
                        Dim v = c.Element(main + "v")
                        Dim value As Object
                        Select Case CStr(c.Attribute("t"))
                            Case "s" : value = strings(Integer.Parse(v.Value, CultureInfo.InvariantCulture))
                            Case "b" : value = v.Value = "1"
                            Case "inlineStr" : value = String.Concat(c.Descendants(main + "t").Select(Function(t) t.Value))
                            Case "str", "e" : value = If(v Is Nothing, Nothing, v.Value)
                            Case Else : value = If(v Is Nothing, Nothing, CObj(Double.Parse(v.Value, CultureInfo.InvariantCulture)))
                        End Select
                        If formula IsNot Nothing AndAlso formula.Value <> "" Then value = "=" & formula.Value
                        Dim cell = RangeClass.Parse(sheet, c.Attribute("r").Value)
                        sheet.Cell(cell.Row1, cell.Col1).Value = value
                    Next
                    ' The sheet's comments: the parts its relationships name, relative to the sheet.
                    Dim sheetRels = target.Insert(target.LastIndexOf("/"c) + 1, "_rels/") & ".rels"
                    If zip.GetEntry(sheetRels) Is Nothing Then Continue For
                    For Each relation In read(sheetRels).Root.Elements().Where(Function(r) r.Attribute("Type").Value.EndsWith("/comments"))
                        Dim part = New Uri(New Uri("file:///" & target), relation.Attribute("Target").Value).AbsolutePath.TrimStart("/"c)
                        For Each c In read(part).Descendants(main + "comment")
                            RangeClass.Parse(sheet, c.Attribute("ref").Value).AddComment(String.Concat(c.Descendants(main + "t").Select(Function(t) t.Value)))
                        Next
                    Next
                Next
                For Each definedName In book.Descendants(main + "definedName")
                    Dim refersTo = Resolve(definedName.Value, False)
                    If refersTo IsNot Nothing Then NameList.Define(definedName.Attribute("name").Value, refersTo)
                Next
            End Using
        End Sub

        ''' <summary>
        ''' The range a reference names: "A1", "$A$1:$B$2", either one after "Sheet1!" or
        ''' "'My sheet'!", or a defined name. Nothing, or an error when mustExist is set, if none.
        ''' </summary>
        Friend Function Resolve(reference As String, mustExist As Boolean, Optional sheet As WorksheetClass = Nothing) As RangeClass
            Dim text = reference.Trim().TrimStart("="c)
            Dim bang = text.LastIndexOf("!"c)
            If bang > 0 Then
                Dim sheetName = text.Substring(0, bang).Trim("'"c)
                sheet = SheetList.FirstOrDefault(Function(s) String.Equals(s.Name, sheetName, StringComparison.OrdinalIgnoreCase))
                text = text.Substring(bang + 1)
            End If
            Dim found As RangeClass = Nothing
            If sheet IsNot Nothing Then found = RangeClass.TryParse(sheet, text)
            If found Is Nothing AndAlso bang < 0 Then found = NameList.Lookup(text)
            If found Is Nothing AndAlso mustExist Then Throw Fail("'" & reference & "' is not a reference.")
            Return found
        End Function
    End Class

    Public Class SheetsClass
        Implements Sheets

        Private ReadOnly _sheets As List(Of WorksheetClass)

        Friend Sub New(sheets As List(Of WorksheetClass))
            _sheets = sheets
        End Sub

        Public Function GetEnumerator() As IEnumerator Implements IEnumerable.GetEnumerator
            Return _sheets.ToArray().GetEnumerator()
        End Function

        ''' <summary>A new sheet named as Excel names one, after the sheet After, else before Before, else first; it becomes active.</summary>
        Public Function Add(Optional Before As Object = Nothing, Optional After As Object = Nothing,
                            Optional Count As Object = Nothing, Optional Type As Object = Nothing) As Object Implements Sheets.Add
            Dim number = _sheets.Count + 1
            While _sheets.Any(Function(s) String.Equals(s.Name, "Sheet" & number, StringComparison.OrdinalIgnoreCase))
                number += 1
            End While
            Dim sheet = New WorksheetClass(_sheets(0).Book, "Sheet" & number)
            ' Count and Type are ignored, so exactly one worksheet is added; with neither Before
            ' nor After the sheet goes first here, whereas Excel inserts it before the active
            ' sheet.
            Dim index = If(Given(After), _sheets.IndexOf(DirectCast(After, WorksheetClass)) + 1,
                           If(Given(Before), _sheets.IndexOf(DirectCast(Before, WorksheetClass)), 0))
            _sheets.Insert(index, sheet)
            sheet.Select()
            Return sheet
        End Function
    End Class

    ''' <summary>What a cell holds besides its place: value, comment and format.</summary>
    Friend Class CellData
        Public Value As Object
        Public Comment As CommentClass
        Public Bold As Object
        Public Color As Object
        Public LineStyle As Object
    End Class

    Public Class WorksheetClass
        Implements Worksheet

        Friend Const MaxRows As Integer = 1048576
        Friend Const MaxColumns As Integer = 16384
        Friend ReadOnly Book As WorkbookClass
        ''' <summary>The cells that hold anything, row by row (key: row * 2^20 + column).</summary>
        Friend ReadOnly Data As New SortedDictionary(Of Long, CellData)
        Friend ReadOnly ShapeList As New List(Of ShapeClass)
        Friend Selection As RangeClass
        Private _name As String

        Friend Sub New(book As WorkbookClass, name As String)
            Me.Book = book
            _name = name
            Selection = New RangeClass(Me, 1, 1, 1, 1)
        End Sub

        Friend Function Cell(row As Integer, column As Integer) As CellData
            Dim key = CLng(row) * MaxRows + column
            Dim found As CellData = Nothing
            If Not Data.TryGetValue(key, found) Then
                found = New CellData()
                Data(key) = found
            End If
            Return found
        End Function

        Friend Function Peek(row As Integer, column As Integer) As CellData
            Dim found As CellData = Nothing
            Data.TryGetValue(CLng(row) * MaxRows + column, found)
            Return found
        End Function

        Public ReadOnly Property Application As Application Implements _Worksheet.Application
            Get
                Return Book.App
            End Get
        End Property

        Public ReadOnly Property Cells As Range Implements _Worksheet.Cells
            Get
                Return New RangeClass(Me, 1, 1, MaxRows, MaxColumns)
            End Get
        End Property

        Public ReadOnly Property Comments As Comments Implements _Worksheet.Comments
            Get
                Return New CommentsClass(Data.Values.Where(Function(c) c.Comment IsNot Nothing).Select(Function(c) c.Comment).ToList())
            End Get
        End Property

        Public Property Name As String Implements _Worksheet.Name
            Get
                Return _name
            End Get
            Set(value As String)
                ' Any text is taken, including duplicates of other sheets' names, whereas Excel
                ' refuses a name used by another sheet of the book, an empty name, one over 31
                ' characters or one with characters such as / or *.
                _name = value
            End Set
        End Property

        ''' <summary>The workbook the sheet belongs to.</summary>
        Public ReadOnly Property Parent As Object Implements _Worksheet.Parent
            Get
                Return Book
            End Get
        End Property

        ''' <summary>Cell1 and Cell2 are each a Range or a reference; with both, the rectangle spanning them.</summary>
        Public ReadOnly Property Range(Cell1 As Object, Optional Cell2 As Object = Nothing) As Range Implements _Worksheet.Range
            Get
                Dim first = ToRange(Cell1)
                If Not Given(Cell2) Then Return first
                Dim second = ToRange(Cell2)
                Return New RangeClass(Me, Math.Min(first.Row1, second.Row1), Math.Min(first.Col1, second.Col1),
                                      Math.Max(first.Row2, second.Row2), Math.Max(first.Col2, second.Col2))
            End Get
        End Property

        Private Function ToRange(cell As Object) As RangeClass
            Dim range = TryCast(cell, RangeClass)
            Return If(range, Book.Resolve(CStr(cell), True, Me))
        End Function

        Public ReadOnly Property Shapes As Shapes Implements _Worksheet.Shapes
            Get
                Return New ShapesClass(Me)
            End Get
        End Property

        ''' <summary>Makes this the active sheet of the active workbook.</summary>
        Public Sub [Select](Optional Replace As Object = Nothing) Implements _Worksheet.Select
            Book.ActiveSheetClass = Me
            Book.App.Active = Book
        End Sub
    End Class

    ''' <summary>A workbook's custom document properties (Office's DocumentProperties, reached through dynamic).</summary>
    Public Class CustomProperties
        Implements IEnumerable

        Private ReadOnly _properties As New List(Of CustomProperty)

        Public Function Add(Name As String, LinkToContent As Boolean, Optional Type As Object = Nothing, Optional Value As Object = Nothing,
                            Optional LinkSource As Object = Nothing) As CustomProperty
            If _properties.Any(Function(p) p.Name = Name) Then Throw Fail("A property named '" & Name & "' exists.")
            ' LinkToContent, Type and LinkSource are not kept, and Value is stored as given,
            ' whereas Office records the type and the link source with the property.
            Dim added = New CustomProperty With {.Name = Name, .Value = Value}
            _properties.Add(added)
            Return added
        End Function

        Public Function GetEnumerator() As IEnumerator Implements IEnumerable.GetEnumerator
            Return _properties.ToArray().GetEnumerator()
        End Function
    End Class

    Public Class CustomProperty
        Public Property Name As String
        Public Property Value As Object
    End Class

End Namespace
