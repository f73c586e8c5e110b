' Stands in for Excel's Range, Font, Borders and Border: a rectangle of cells on a worksheet of the
' stand-in workbook (Workbook.vb), reading and writing the cells it covers. A value set as text is
' stored as Excel stores typed text: a number when it reads as one, a formula as given when it
' starts with "=", nothing when empty. A cell has one border line style. Cells have a fixed size of
' 48 x 15 points, which positions use and AutoFit keeps.
Imports System.Collections
Imports System.Globalization
Imports System.Linq
Imports System.Text.RegularExpressions

Namespace Microsoft.Office.Interop.Excel

    Public Class RangeClass
        Implements Range

        Friend ReadOnly Sheet As WorksheetClass
        Friend ReadOnly Row1, Col1, Row2, Col2 As Integer
        Private Shared ReadOnly CellPattern As New Regex("^\$?([A-Za-z]{1,3})\$?([0-9]{1,7})$")

        Friend Sub New(sheet As WorksheetClass, row1 As Integer, col1 As Integer, row2 As Integer, col2 As Integer)
            If row1 < 1 OrElse col1 < 1 OrElse row2 > WorksheetClass.MaxRows OrElse col2 > WorksheetClass.MaxColumns Then
                Throw Fail("The range lies outside the worksheet.")
            End If
            Me.Sheet = sheet
            Me.Row1 = row1
            Me.Col1 = col1
            Me.Row2 = row2
            Me.Col2 = col2
        End Sub

        ''' <summary>"A1", "$B$2", "A1:C3"; Nothing when the text is no such reference.</summary>
        Friend Shared Function TryParse(sheet As WorksheetClass, reference As String) As RangeClass
            ' Only a single cell or a cell:cell pair is read here. Forms that Excel accepts, such
            ' as "A:A", "1:1", sheet-qualified references or comma-separated lists, give Nothing.
            Dim parts = reference.Split(":"c)
            If parts.Length > 2 Then Return Nothing
            Dim first = CellPattern.Match(parts(0).Trim())
            Dim last = CellPattern.Match(parts(parts.Length - 1).Trim())
            If Not first.Success OrElse Not last.Success Then Return Nothing
            Dim r1 = Integer.Parse(first.Groups(2).Value), c1 = ColumnNumber(first.Groups(1).Value)
            Dim r2 = Integer.Parse(last.Groups(2).Value), c2 = ColumnNumber(last.Groups(1).Value)
            Return New RangeClass(sheet, Math.Min(r1, r2), Math.Min(c1, c2), Math.Max(r1, r2), Math.Max(c1, c2))
        End Function

        Friend Shared Function Parse(sheet As WorksheetClass, reference As String) As RangeClass
            Dim found = TryParse(sheet, reference)
            If found Is Nothing Then Throw Fail("'" & reference & "' is not a reference.")
            Return found
        End Function

        Private Shared Function ColumnNumber(letters As String) As Integer
            Dim n = 0
            For Each ch In letters.ToUpperInvariant()
                n = n * 26 + (AscW(ch) - AscW("A"c) + 1)
            Next
            Return n
        End Function

        Friend Shared Function ColumnLetters(column As Integer) As String
            Dim letters = ""
            While column > 0
                letters = ChrW(AscW("A"c) + (column - 1) Mod 26) & letters
                column = (column - 1) \ 26
            End While
            Return letters
        End Function

        Friend Function SameCells(other As RangeClass) As Boolean
            Return other IsNot Nothing AndAlso other.Sheet Is Sheet AndAlso other.Row1 = Row1 AndAlso other.Col1 = Col1 AndAlso
                   other.Row2 = Row2 AndAlso other.Col2 = Col2
        End Function

        Private Iterator Function Places() As IEnumerable(Of Tuple(Of Integer, Integer))
            For r = Row1 To Row2
                For c = Col1 To Col2
                    Yield Tuple.Create(r, c)
                Next
            Next
        End Function

        Friend Sub ForEachCell(action As Action(Of CellData))
            For Each place In Places()
                action(Sheet.Cell(place.Item1, place.Item2))
            Next
        End Sub

        ''' <summary>The cells in this range that hold anything, without creating the others.</summary>
        Private Sub ForEachFilledCell(action As Action(Of CellData))
            For Each entry In Sheet.Data.ToArray()
                Dim r = CInt(entry.Key \ WorksheetClass.MaxRows), c = CInt(entry.Key Mod WorksheetClass.MaxRows)
                If r >= Row1 AndAlso r <= Row2 AndAlso c >= Col1 AndAlso c <= Col2 Then action(entry.Value)
            Next
        End Sub

        Private Function TopLeft() As CellData
            Return Sheet.Peek(Row1, Col1)
        End Function

        ''' <summary>Stores a value as Excel stores one that is typed or set from code.</summary>
        Private Shared Function Normalize(value As Object) As Object
            If value Is Nothing OrElse TypeOf value Is DBNull Then Return Nothing
            If TypeOf value Is String Then
                Dim text = CStr(value)
                Dim number As Double
                If text = "" Then Return Nothing
                ' Only numbers are recognised in text here. "TRUE", percentages and dates stay
                ' text, whereas Excel converts them as it would typed input.
                If Not text.StartsWith("=") AndAlso Double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, number) Then Return number
                ' A formula is kept as its text, and Value2 and Text return that text. Excel
                ' returns the formula's calculated result instead.
                Return text
            End If
            If TypeOf value Is Boolean OrElse TypeOf value Is Double Then Return value
            If TypeOf value Is Date Then Return CDate(value).ToOADate()
            If TypeOf value Is IConvertible AndAlso Not TypeOf value Is Char Then
                Try
                    Return Convert.ToDouble(value, CultureInfo.InvariantCulture)
                Catch ex As FormatException
                End Try
            End If
            Return value.ToString()
        End Function

        Public ReadOnly Property Address(Optional RowAbsolute As Object = Nothing, Optional ColumnAbsolute As Object = Nothing,
                                         Optional ReferenceStyle As Object = Nothing, Optional External As Object = Nothing,
                                         Optional RelativeTo As Object = Nothing) As String Implements Range.Address
            Get
                ' ReferenceStyle, External and RelativeTo are ignored, so the address is always A1
                ' style and never names the sheet or workbook, unlike Excel.
                Dim rowSign = If(Given(RowAbsolute) AndAlso Not Convert.ToBoolean(RowAbsolute), "", "$")
                Dim columnSign = If(Given(ColumnAbsolute) AndAlso Not Convert.ToBoolean(ColumnAbsolute), "", "$")
                Dim first = columnSign & ColumnLetters(Col1) & rowSign & Row1
                If Row1 = Row2 AndAlso Col1 = Col2 Then Return first
                Return first & ":" & columnSign & ColumnLetters(Col2) & rowSign & Row2
            End Get
        End Property

        Public ReadOnly Property Application As Application Implements Range.Application
            Get
                Return Sheet.Book.App
            End Get
        End Property

        Public ReadOnly Property Borders As Borders Implements Range.Borders
            Get
                Return New BordersClass(Me)
            End Get
        End Property

        Public ReadOnly Property Cells As Range Implements Range.Cells
            Get
                Return Me
            End Get
        End Property

        Public ReadOnly Property Column As Integer Implements Range.Column
            Get
                Return Col1
            End Get
        End Property

        Public ReadOnly Property Columns As Range Implements Range.Columns
            Get
                ' In Excel, Columns yields one range per column and its Count is the number of
                ' columns. Here the same range comes back.
                Return Me
            End Get
        End Property

        Public ReadOnly Property Row As Integer Implements Range.Row
            Get
                Return Row1
            End Get
        End Property

        Public ReadOnly Property Count As Integer Implements Range.Count
            Get
                Return (Row2 - Row1 + 1) * (Col2 - Col1 + 1)
            End Get
        End Property

        Public ReadOnly Property Comment As Comment Implements Range.Comment
            Get
                Dim cell = TopLeft()
                Return If(cell Is Nothing, Nothing, cell.Comment)
            End Get
        End Property

        Public ReadOnly Property Font As Font Implements Range.Font
            Get
                Return New FontClass(Me)
            End Get
        End Property

        ''' <summary>
        ''' The cell at RowIndex, ColumnIndex counted from this range's first cell or, with one
        ''' index, the n-th cell row by row. Setting it sets that cell's value.
        ''' </summary>
        Default Public Property Item(RowIndex As Object, Optional ColumnIndex As Object = Nothing) As Object Implements Range.Item
            Get
                Dim r, c As Integer
                If Given(ColumnIndex) Then
                    r = Row1 + Convert.ToInt32(RowIndex) - 1
                    c = Col1 + Convert.ToInt32(ColumnIndex) - 1
                Else
                    Dim n = Convert.ToInt32(RowIndex) - 1, width = Col2 - Col1 + 1
                    r = Row1 + n \ width
                    c = Col1 + n Mod width
                End If
                Return New RangeClass(Sheet, r, c, r, c)
            End Get
            Set(value As Object)
                DirectCast(Item(RowIndex, ColumnIndex), RangeClass).Value2 = value
            End Set
        End Property

        Public ReadOnly Property Left As Object Implements Range.Left
            Get
                Return (Col1 - 1) * 48.0
            End Get
        End Property

        Public ReadOnly Property Top As Object Implements Range.Top
            Get
                Return (Row1 - 1) * 15.0
            End Get
        End Property

        ''' <summary>The defined name that covers exactly these cells.</summary>
        Public ReadOnly Property Name As Object Implements Range.Name
            Get
                Dim found = Sheet.Book.NameList.Items.FirstOrDefault(Function(n) SameCells(n.Target))
                If found Is Nothing Then Throw Fail("No name refers to " & Address() & ".")
                Return found
            End Get
        End Property

        Public ReadOnly Property Offset(Optional RowOffset As Object = Nothing, Optional ColumnOffset As Object = Nothing) As Range Implements Range.Offset
            Get
                Dim dr = If(Given(RowOffset), Convert.ToInt32(RowOffset), 0)
                Dim dc = If(Given(ColumnOffset), Convert.ToInt32(ColumnOffset), 0)
                Return New RangeClass(Sheet, Row1 + dr, Col1 + dc, Row2 + dr, Col2 + dc)
            End Get
        End Property

        Public ReadOnly Property Resize(Optional RowSize As Object = Nothing, Optional ColumnSize As Object = Nothing) As Range Implements Range.Resize
            Get
                Dim rows = If(Given(RowSize), Convert.ToInt32(RowSize), Row2 - Row1 + 1)
                Dim columns = If(Given(ColumnSize), Convert.ToInt32(ColumnSize), Col2 - Col1 + 1)
                If rows < 1 OrElse columns < 1 Then Throw Fail("A range has at least one row and one column.")
                Return New RangeClass(Sheet, Row1, Col1, Row1 + rows - 1, Col1 + columns - 1)
            End Get
        End Property

        Public ReadOnly Property Parent As Object Implements Range.Parent
            Get
                Return Sheet
            End Get
        End Property

        ''' <summary>The first cell's value as shown: numbers in the user's culture, TRUE/FALSE, "" when empty.</summary>
        Public ReadOnly Property Text As Object Implements Range.Text
            Get
                ' Only the first cell is read. Excel returns Null when a multi-cell range shows
                ' differing text.
                Dim cell = TopLeft()
                Dim value = If(cell Is Nothing, Nothing, cell.Value)
                If TypeOf value Is Boolean Then Return If(CBool(value), "TRUE", "FALSE")
                Return Convert.ToString(value, CultureInfo.CurrentCulture)
            End Get
        End Property

        ''' <summary>
        ''' One cell: its value. Several: a 1-based [rows, columns] array. Setting takes a value for
        ''' every cell, a 2-D array laid over the cells or a 1-D array laid along each row.
        ''' </summary>
        Public Property Value2 As Object Implements Range.Value2
            Get
                If Count = 1 Then
                    Dim cell = TopLeft()
                    Return If(cell Is Nothing, Nothing, cell.Value)
                End If
                Dim values = Array.CreateInstance(GetType(Object), {Row2 - Row1 + 1, Col2 - Col1 + 1}, {1, 1})
                For Each place In Places()
                    Dim cell = Sheet.Peek(place.Item1, place.Item2)
                    values.SetValue(If(cell Is Nothing, Nothing, cell.Value), place.Item1 - Row1 + 1, place.Item2 - Col1 + 1)
                Next
                Return values
            End Get
            Set(value As Object)
                Dim values = TryCast(value, Array)
                For Each place In Places()
                    Dim i = place.Item1 - Row1, j = place.Item2 - Col1
                    Dim cellValue = value
                    If values IsNot Nothing AndAlso values.Rank = 2 Then
                        ' A cell beyond the end of a smaller array is left empty here, whereas
                        ' Excel fills it with #N/A.
                        cellValue = If(i < values.GetLength(0) AndAlso j < values.GetLength(1),
                                       values.GetValue(values.GetLowerBound(0) + i, values.GetLowerBound(1) + j), Nothing)
                    ElseIf values IsNot Nothing Then
                        cellValue = If(j < values.Length, values.GetValue(values.GetLowerBound(0) + j), Nothing)
                    End If
                    Sheet.Cell(place.Item1, place.Item2).Value = Normalize(cellValue)
                Next
                Sheet.Book.App.Changed(Sheet, Me)
            End Set
        End Property

        Public Function AddComment(Optional Text As Object = Nothing) As Comment Implements Range.AddComment
            Dim cell = Sheet.Cell(Row1, Col1)
            If cell.Comment IsNot Nothing Then Throw Fail(Resize(1, 1).Address() & " has a comment already.")
            cell.Comment = New CommentClass(Sheet, Row1, Col1, If(Given(Text), CStr(Text), ""))
            Return cell.Comment
        End Function

        ''' <summary>
        ''' This does nothing, so cell sizes never change. Excel fits column widths or row heights
        ''' to the contents.
        ''' </summary>
        Public Sub AutoFit() Implements Range.AutoFit
        End Sub

        ''' <summary>Gives the cells along the range's outline the line style.</summary>
        Public Sub BorderAround(Optional LineStyle As Object = Nothing, Optional Weight As Object = Nothing,
                                Optional ColorIndex As Object = Nothing, Optional Color As Object = Nothing) Implements Range.BorderAround
            ' Excel takes the colour as an RGB number and refuses anything else.
            If Given(Color) AndAlso Not IsNumeric(Color) Then Throw Fail("Type mismatch: Color takes an RGB number.")
            For Each place In Places()
                If place.Item1 = Row1 OrElse place.Item1 = Row2 OrElse place.Item2 = Col1 OrElse place.Item2 = Col2 Then
                    ' Weight and ColorIndex are ignored, and the style is stored per cell, so the
                    ' inner edges of the outline cells take it too. Excel draws only the outer
                    ' edges, with the given weight and colour.
                    Sheet.Cell(place.Item1, place.Item2).LineStyle = If(Given(LineStyle), LineStyle, XlLineStyle.xlContinuous)
                End If
            Next
        End Sub

        Public Sub ClearComments() Implements Range.ClearComments
            ForEachFilledCell(Sub(cell) cell.Comment = Nothing)
        End Sub

        Public Sub ClearFormats() Implements Range.ClearFormats
            ForEachFilledCell(Sub(cell)
                                  cell.Bold = Nothing
                                  cell.Color = Nothing
                                  cell.LineStyle = Nothing
                              End Sub)
        End Sub

        ''' <summary>Selects these cells, on their sheet made active.</summary>
        Public Sub [Select]() Implements Range.Select
            ' Excel fails to select a range on a sheet that is not active. Here that sheet is made
            ' active first.
            Sheet.Select()
            Sheet.Selection = Me
        End Sub

        Public Iterator Function GetEnumerator() As IEnumerator Implements IEnumerable.GetEnumerator
            For Each place In Places()
                Yield New RangeClass(Sheet, place.Item1, place.Item2, place.Item1, place.Item2)
            Next
        End Function
    End Class

    Public Class FontClass
        Implements Font

        Private ReadOnly _range As RangeClass

        Friend Sub New(range As RangeClass)
            _range = range
        End Sub

        Public Property Bold As Object Implements Font.Bold
            Get
                ' Only the first cell is read, here and in Color. Excel returns Null when the
                ' cells of the range differ.
                Dim cell = _range.Sheet.Peek(_range.Row1, _range.Col1)
                Return If(cell Is Nothing OrElse cell.Bold Is Nothing, False, cell.Bold)
            End Get
            Set(value As Object)
                _range.ForEachCell(Sub(cell) cell.Bold = Convert.ToBoolean(value))
            End Set
        End Property

        Public Property Color As Object Implements Font.Color
            Get
                Dim cell = _range.Sheet.Peek(_range.Row1, _range.Col1)
                Return If(cell Is Nothing OrElse cell.Color Is Nothing, 0.0, cell.Color)
            End Get
            Set(value As Object)
                _range.ForEachCell(Sub(cell) cell.Color = Convert.ToDouble(value))
            End Set
        End Property
    End Class

    ''' <summary>The borders of a range: one border whose line style applies to all its cells.</summary>
    Public Class BordersClass
        Implements Borders

        Private ReadOnly _range As RangeClass

        Friend Sub New(range As RangeClass)
            _range = range
        End Sub

        Public Function GetEnumerator() As IEnumerator Implements IEnumerable.GetEnumerator
            ' Excel's Borders yields a separate Border for each edge and inside line. Here one
            ' Border sets the style of every cell.
            Return New Object() {New BorderClass(_range)}.GetEnumerator()
        End Function
    End Class

    Public Class BorderClass
        Implements Border

        Private ReadOnly _range As RangeClass

        Friend Sub New(range As RangeClass)
            _range = range
        End Sub

        Public Property LineStyle As Object Implements Border.LineStyle
            Get
                Dim cell = _range.Sheet.Peek(_range.Row1, _range.Col1)
                Return If(cell Is Nothing OrElse cell.LineStyle Is Nothing, XlLineStyle.xlLineStyleNone, cell.LineStyle)
            End Get
            Set(value As Object)
                _range.ForEachCell(Sub(cell) cell.LineStyle = value)
            End Set
        End Property
    End Class

End Namespace
