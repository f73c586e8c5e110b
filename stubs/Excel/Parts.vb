' Stands in for Excel's Names and Name, Comments and Comment, Shapes and Shape: the defined names
' of a stand-in workbook (Workbook.vb), the comments on its cells and the pictures on its sheets.
' A picture keeps the image file's bytes and its size, taken from the image at 96 dpi.
Imports System.Collections
Imports System.Collections.Generic
Imports System.Drawing
Imports System.IO
Imports System.Linq

Namespace Microsoft.Office.Interop.Excel

    Public Class NamesClass
        Implements Names

        Friend ReadOnly Items As New List(Of NameClass)
        Private ReadOnly _book As WorkbookClass

        Friend Sub New(book As WorkbookClass)
            _book = book
        End Sub

        ''' <summary>RefersTo is a Range or a reference such as "=Sheet1!$A$1:$B$2". An existing name is redefined.</summary>
        Public Function Add(Optional Name As Object = Nothing, Optional RefersTo As Object = Nothing, Optional Visible As Object = Nothing,
                            Optional MacroType As Object = Nothing, Optional ShortcutKey As Object = Nothing, Optional Category As Object = Nothing,
                            Optional NameLocal As Object = Nothing, Optional RefersToLocal As Object = Nothing, Optional CategoryLocal As Object = Nothing,
                            Optional RefersToR1C1 As Object = Nothing, Optional RefersToR1C1Local As Object = Nothing) As Name Implements Names.Add
            ' Visible, MacroType and the local and R1C1 forms of the reference are ignored here.
            ' Excel hides the name when Visible is false and uses RefersToR1C1 or the local forms
            ' when RefersTo is omitted.
            Dim target = TryCast(RefersTo, RangeClass)
            If target Is Nothing Then target = _book.Resolve(CStr(RefersTo), True, _book.ActiveSheetClass)
            Return Define(CStr(Name), target)
        End Function

        Friend Function Define(name As String, target As RangeClass) As NameClass
            Dim defined = Items.FirstOrDefault(Function(n) String.Equals(n.Name, name, StringComparison.OrdinalIgnoreCase))
            If defined Is Nothing Then
                defined = New NameClass With {.Name = name, .Owner = Me}
                Items.Add(defined)
            End If
            defined.Target = target
            Return defined
        End Function

        Friend Function Lookup(name As String) As RangeClass
            Dim defined = Items.FirstOrDefault(Function(n) String.Equals(n.Name, name, StringComparison.OrdinalIgnoreCase))
            Return If(defined Is Nothing, Nothing, defined.Target)
        End Function

        Public Function GetEnumerator() As IEnumerator Implements IEnumerable.GetEnumerator
            Return Items.ToArray().GetEnumerator()
        End Function
    End Class

    Public Class NameClass
        Implements Name

        Friend Target As RangeClass
        Friend Owner As NamesClass

        Public Property Name As String Implements Name.Name

        ''' <summary>The cells the name refers to; an error once its sheet is gone, as in Excel (#REF!).</summary>
        Public ReadOnly Property RefersToRange As Range Implements Name.RefersToRange
            Get
                If Not Target.Sheet.Book.SheetList.Contains(Target.Sheet) Then Throw Fail("The name '" & Name & "' refers to no range.")
                Return Target
            End Get
        End Property

        Public Sub Delete() Implements Name.Delete
            Owner.Items.Remove(Me)
        End Sub
    End Class

    Public Class CommentsClass
        Implements Comments

        Private ReadOnly _comments As List(Of CommentClass)

        Friend Sub New(comments As List(Of CommentClass))
            _comments = comments
        End Sub

        Public ReadOnly Property Count As Integer Implements Comments.Count
            Get
                Return _comments.Count
            End Get
        End Property

        Public Function Item(Index As Integer) As Comment Implements Comments.Item
            Return _comments(Index - 1)
        End Function

        Public Function GetEnumerator() As IEnumerator Implements IEnumerable.GetEnumerator
            Return _comments.GetEnumerator()
        End Function
    End Class

    Public Class CommentClass
        Implements Comment

        Private ReadOnly _sheet As WorksheetClass
        Private ReadOnly _row, _column As Integer
        Private _text As String

        Friend Sub New(sheet As WorksheetClass, row As Integer, column As Integer, text As String)
            _sheet = sheet
            _row = row
            _column = column
            _text = text
        End Sub

        Public ReadOnly Property Parent As Object Implements Comment.Parent
            Get
                Return New RangeClass(_sheet, _row, _column, _row, _column)
            End Get
        End Property

        ''' <summary>The comment's text; given a text, replaces it first.</summary>
        Public Function Text(Optional newText As Object = Nothing, Optional Start As Object = Nothing, Optional Overwrite As Object = Nothing) As String Implements Comment.Text
            ' Start and Overwrite are ignored, so a given text always replaces the whole comment.
            ' Excel inserts the text at Start when Start is given.
            If Given(newText) Then _text = CStr(newText)
            Return _text
        End Function

        Public Sub Delete() Implements Comment.Delete
            _sheet.Cell(_row, _column).Comment = Nothing
        End Sub
    End Class

    Public Class ShapesClass
        Implements Shapes

        Private ReadOnly _sheet As WorksheetClass

        Friend Sub New(sheet As WorksheetClass)
            _sheet = sheet
        End Sub

        Public ReadOnly Property Count As Integer Implements Shapes.Count
            Get
                Return _sheet.ShapeList.Count
            End Get
        End Property

        ''' <summary>Index is a 1-based number or a shape's name.</summary>
        Public Function Item(Index As Object) As Shape Implements Shapes.Item
            Dim name = TryCast(Index, String)
            If name IsNot Nothing Then
                Dim named = _sheet.ShapeList.FirstOrDefault(Function(s) s.Name = name)
                If named Is Nothing Then Throw Fail("No shape is named '" & name & "'.")
                Return named
            End If
            Dim i = Convert.ToInt32(Index)
            If i < 1 OrElse i > _sheet.ShapeList.Count Then Throw Fail("No shape has the index " & i & ".")
            Return _sheet.ShapeList(i - 1)
        End Function

        ''' <summary>A negative Width or Height keeps the picture's own size.</summary>
        Public Function AddPicture(Filename As String, LinkToFile As Object, SaveWithDocument As Object, Left As Single, Top As Single,
                                   Optional Width As Single = -1, Optional Height As Single = -1) As Shape Implements Shapes.AddPicture
            ' LinkToFile and SaveWithDocument are ignored, so the file's bytes are always kept.
            ' Excel keeps only a link when SaveWithDocument is false.
            Dim picture = File.ReadAllBytes(Filename)
            Dim shape = New ShapeClass(_sheet) With {.Picture = picture, .Left = Left, .Top = Top,
                                                    .Name = "Picture " & (_sheet.ShapeList.Count + 1), .AlternativeText = ""}
            Using image = System.Drawing.Image.FromStream(New MemoryStream(picture))
                shape.OriginalWidth = image.Width * 72.0F / 96.0F
                shape.OriginalHeight = image.Height * 72.0F / 96.0F
            End Using
            shape.Width = If(Width < 0, shape.OriginalWidth, Width)
            shape.Height = If(Height < 0, shape.OriginalHeight, Height)
            _sheet.ShapeList.Add(shape)
            Return shape
        End Function
    End Class

    Public Class ShapeClass
        Implements Shape

        Private ReadOnly _sheet As WorksheetClass

        Friend Sub New(sheet As WorksheetClass)
            _sheet = sheet
        End Sub

        Public Property Picture As Byte()
        Public Property Left As Single
        Public Property Top As Single
        Public Property Width As Single
        Public Property Height As Single
        Public Property OriginalWidth As Single
        Public Property OriginalHeight As Single
        Public Property AlternativeText As String Implements Shape.AlternativeText
        Public Property Name As String Implements Shape.Name

        Public Sub Delete() Implements Shape.Delete
            _sheet.ShapeList.Remove(Me)
        End Sub

        ''' <summary>Scales from the picture's own height when RelativeToOriginalSize is true, else from the current one.</summary>
        Public Sub ScaleHeight(Factor As Single, RelativeToOriginalSize As Object, Optional Scale As Object = Nothing) Implements Shape.ScaleHeight
            ' The Scale argument is ignored and Left and Top never move. In Excel, Scale chooses
            ' which corner stays fixed while the shape is resized.
            Height = If(Convert.ToBoolean(RelativeToOriginalSize), OriginalHeight, Height) * Factor
        End Sub

        Public Sub ScaleWidth(Factor As Single, RelativeToOriginalSize As Object, Optional Scale As Object = Nothing) Implements Shape.ScaleWidth
            Width = If(Convert.ToBoolean(RelativeToOriginalSize), OriginalWidth, Width) * Factor
        End Sub
    End Class

End Namespace
