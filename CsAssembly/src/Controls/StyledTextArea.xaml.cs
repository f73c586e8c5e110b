/*
 * A WPF rich-text control that keeps a plain string Text property and a FlowDocument in step, with
 * one paragraph for each line, and colors markup tags and backslash symbols inside each paragraph.
 * Tag and symbol name lists are loaded once from an XML file into static tables keyed by context
 * id, and the instance's StyleContext picks which list applies. Setting Text rebuilds and styles
 * every paragraph, editing restyles only the touched paragraphs, and losing focus writes the
 * document text back to Text. The ignoreTextChanges flag keeps restyling from re-entering the
 * TextChanged handler. Match positions in the plain string are turned into document offsets by
 * adding two for each run boundary they pass.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media;
using System.Xml;
using System.Collections.Generic;
using RallaVik;
using System.IO;
using System.Text.RegularExpressions;

namespace IxteTia.Controls
{
    public partial class StyledTextArea : UserControl
    {
        /// <summary>
        /// The default of false never runs the callback, so the Resizer starts with whatever
        /// visibility the markup gives it until this property is first changed.
        /// </summary>
        public static readonly DependencyProperty IsResizerVisibleProperty =
            DependencyProperty.Register("IsResizerVisible", typeof(bool), typeof(StyledTextArea),
                new FrameworkPropertyMetadata(false, ResizerVisibility_Changed));

        /// <summary>
        /// Binds two-way by default. Setting it rebuilds the whole document through Text_Changed,
        /// but edits made in the box only reach this property on lost focus.
        /// </summary>
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(StyledTextArea),
                new FrameworkPropertyMetadata(null, Text_Changed) { BindsTwoWayByDefault = true });


        public StyledTextArea()
        {
            InitializeComponent();
            // The tables are static and shared by every instance, so only the first control
            // constructed reads the XML file.
            if (styleTags == null)
            {
                InitStyleInfo();
            }

            // Lost focus is the only point where typed edits are copied back into Text.
            TextAreaBox.LostFocus += TextAreaBox_LostFocus;
        }

        #region Initialize XML analysis
        //tag.styleid -> list of tags
        static Dictionary<string, List<string>> styleTags;
        /// <summary>
        /// Context id to the symbol names that are matched after a backslash, filled the same way
        /// as styleTags.
        /// </summary>
        static Dictionary<string, List<string>> symbolTags;

        private void InitStyleInfo()
        {
            // Streams the XML once. An element with an id opens a new list. An element with only a
            // ref copies an already closed context's names into the open list, so referenced
            // contexts must come earlier in the file. A ref to an unknown id throws
            // KeyNotFoundException, and a ref or element outside an open context hits a null list.
            styleTags = new Dictionary<string, List<string>>();
            symbolTags = new Dictionary<string, List<string>>();
            string assemblyFolder = SystemUtil.GetResourcesRoot();
            string path = assemblyFolder + "\\docformat.xml";
            Uri uri = new Uri(path, UriKind.Absolute);

            using (XmlReader reader = XmlReader.Create(uri.ToString()))
            {
                string styleContext = null;
                List<string> tags = null;
                string symbolContext = null;
                List<string> symbols = null;
                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            if (reader.Name == "StyleContext")
                            {
                                string styleContextID = reader.GetAttribute("id");
                                if (styleContextID != null)
                                {
                                    tags = new List<string>();
                                    styleContext = styleContextID;
                                }
                                else
                                {
                                    string refID = reader.GetAttribute("ref");
                                    List<string> refList = styleTags[refID];
                                    foreach (string refStr in refList)
                                    {
                                        tags.Add(refStr);
                                    }
                                }
                            }
                            else if (reader.Name == "StyleElement")
                            {
                                string styleElementID = reader.GetAttribute("id");
                                // Element ids are appended to whichever context is currently open,
                                // with duplicates kept.
                                tags.Add(styleElementID);
                            }
                            else if (reader.Name == "SymbolContext")
                            {
                                string symbolContextID = reader.GetAttribute("id");
                                if (symbolContextID != null)
                                {
                                    symbols = new List<string>();
                                    symbolContext = symbolContextID; 
                                }
                                else
                                {
                                    string refID = reader.GetAttribute("ref");
                                    List<string> refList = symbolTags[refID];
                                    foreach (string refStr in refList)
                                    {
                                        symbols.Add(refStr);
                                    }
                                }
                            }
                            else if (reader.Name == "SymbolElement")
                            {
                                string styleElementID = reader.GetAttribute("id");
                                symbols.Add(styleElementID);
                            }
                            break;
                        case XmlNodeType.EndElement:
                            if (reader.Name == "StyleContext")
                            {
                                // Dictionary.Add throws if two contexts share an id.
                                styleTags.Add(styleContext, tags);
                                tags = null;
                                styleContext = null;
                            }
                            else if (reader.Name == "SymbolContext")
                            {
                                symbolTags.Add(symbolContext, symbols);
                                symbols = null;
                                symbolContext = null;
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        #endregion

        #region dependency properties

        public bool IsResizerVisible
        {
            get
            {
                return (bool)GetValue(IsResizerVisibleProperty);
            }
            set
            {
                SetValue(IsResizerVisibleProperty, value);
            }
        }

        static void ResizerVisibility_Changed(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            StyledTextArea textBox = source as StyledTextArea;
            bool newVal = (bool)e.NewValue;

            if (newVal)
            {
                // Hidden keeps the resizer's layout space, unlike Collapsed.
                textBox.Resizer.Visibility = Visibility.Visible;
            }
            else
            {
                textBox.Resizer.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Must name a key in styleTags or symbolTags for any styling to happen. A null value makes
        /// the ContainsKey calls in StyleParagraph throw ArgumentNullException.
        /// </summary>
        public string StyleContext { get; set; }

        public string Text
        {
            get
            {
                return (string)GetValue(TextProperty);
            }
            set
            {
                SetValue(TextProperty, value);
            }
        }

        static void Text_Changed(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            StyledTextArea control = source as StyledTextArea;
            var doc = control.TextAreaBox.Document;
            // Blocks are rebuilt and styled directly here, so the TextChanged handler is
            // suppressed for the duration. The finally clears the flag even if styling throws.
            control.ignoreTextChanges = true;
            try
            {
                doc.Blocks.Clear();
                string value = (string)e.NewValue;
                if (value != null)
                {
                    using (StringReader reader = new StringReader(value))
                    {
                        string line;
                        // ReadLine splits on \r, \n or \r\n. An empty string gives no paragraphs,
                        // and a trailing newline adds no empty paragraph.
                        while ((line = reader.ReadLine()) != null)
                        {
                            var p = new Paragraph(new Run(line));
                            doc.Blocks.Add(p);
                            control.StyleParagraph(p);
                        }
                    }
                }
            }
            finally
            {
                control.ignoreTextChanges = false;
            }
        }

        #endregion

        private void TextAreaBox_LostFocus(object sender, RoutedEventArgs e)
        {
            TextRange textRange = new TextRange(TextAreaBox.Document.ContentStart, TextAreaBox.Document.ContentEnd);
            // TextRange.Text joins paragraphs with line breaks. The dependency property only
            // raises Text_Changed when the string differs, so the document is rebuilt only when
            // the stored text actually changes.
            this.Text = textRange.Text;
            this.OnLostFocus(e);
        }

        private void StyleParagraph(Paragraph p)
        {
            // Clear previous formatting
            TextRange fullRange = new TextRange(p.ContentStart, p.ContentEnd);
            // Removing old formatting first lets a restyle after an edit start from plain text.
            fullRange.ClearAllProperties();

            // Cumulative character count at the end of each inline. For runs "ab" and "cde" this
            // is [2, 5].
            List<int> runOffsets = new List<int>();
            int offset = 0;
            foreach (Inline inline in p.Inlines)
            {
                TextRange run = new TextRange(inline.ContentStart, inline.ContentEnd);
                offset += run.Text.Length;
                runOffsets.Add(offset);
            }

            Brush symbolColor = (Brush)FindResource("SymbolColor");
            Brush tagColor = (Brush)FindResource("TagColor");

            List<StyleInfo> styles = null;
            // The tag table wins when a context appears in both tables. Symbols are then still
            // styled outside tag pairs by GetStylesForString.
            if (styleTags.ContainsKey(this.StyleContext))
            {
                // Start offset 1 skips the first Run's opening edge, which sits between the
                // paragraph's ContentStart and its first character.
                styles = GetStylesForString(fullRange.Text, 1, runOffsets);
            }
            else if (symbolTags.ContainsKey(this.StyleContext))
            {
                styles = GetSymbolStylesForString(fullRange.Text, 1, runOffsets);
            }
           
            // Apply new formatting
            if (styles != null)
            {
                // Applying a property can split runs and insert element edges that shift later
                // offsets. Working from the last range back to the first leaves the earlier,
                // still-unapplied offsets valid.
                for(int i=styles.Count-1; i>=0;i--)
                {
                    var range = new TextRange(
                        p.ContentStart.GetPositionAtOffset(styles[i].Start, LogicalDirection.Forward),
                        p.ContentStart.GetPositionAtOffset(styles[i].End, LogicalDirection.Backward));

                    switch (styles[i].Type)
                    {
                        case StyleType.Symbol:
                            range.ApplyPropertyValue(TextElement.FontStyleProperty, FontStyles.Italic);
                            range.ApplyPropertyValue(TextElement.ForegroundProperty, symbolColor);
                            break;
                        case StyleType.Tag:
                            range.ApplyPropertyValue(TextElement.ForegroundProperty, tagColor);
                            break;
                        case StyleType.Content:
                            range.ApplyPropertyValue(TextElement.FontWeightProperty, FontWeights.Bold);
                            break;
                    }
                }
            }
        }

        private List<StyleInfo> GetStylesForString(string str, int offset, List<int> runOffsets)
        {
            // Scans for the first opening tag, styles symbols before it, the tag itself, the
            // content and the matching closing tag, then repeats on the rest. For "a <b>x</b> c"
            // with tag b and one run: tag 3..6, content 6..7, closing tag 7..11, then symbols in "
            // c" from offset 11.
            List<StyleInfo> styles = new List<StyleInfo>();

            // Tag names go into the regex unescaped, so any regex characters in them act as
            // pattern syntax.
            string pattern = "<(" + String.Join("|", styleTags[StyleContext]) + ")>";
            while (true)
            {
                var m1 = Regex.Match(str, pattern);
                if (m1.Success)
                {
                    // Symbols before a tag are styled only when the context also exists in
                    // symbolTags.
                    if (m1.Index > 0 && symbolTags.ContainsKey(StyleContext))
                    {
                        styles.AddRange(GetSymbolStylesForString(str.Substring(0, m1.Index), offset, runOffsets));
                        //Style the start openTag
                    }

                    int adjustedStart = GetPosWithExtraOffsetForRuns(offset + m1.Index, runOffsets);
                    int adjustedEnd = GetPosWithExtraOffsetForRuns(offset + m1.Index + m1.Length, runOffsets);
                    styles.Add(new StyleInfo(adjustedStart, adjustedEnd, StyleType.Tag));
                    str = str.Substring(m1.Index + m1.Length);
                    offset += (m1.Index + m1.Length);
                    // Only the first closing tag with the same name is searched for, so a nested
                    // tag with that name ends the pair early.
                    var m2 = Regex.Match(str, "</" + m1.Groups[1].Value + ">");
                    if (m2.Success)
                    {
                        if (m2.Index > 0)
                        {
                            styles.AddRange(GetStylesForTagContent(str.Substring(0, m2.Index), offset, runOffsets));
                        }

                        adjustedStart = GetPosWithExtraOffsetForRuns(offset + m2.Index, runOffsets);
                        adjustedEnd = GetPosWithExtraOffsetForRuns(offset + m2.Index + m2.Length, runOffsets);
                        styles.Add(new StyleInfo(adjustedStart, adjustedEnd, StyleType.Tag));
                        str = str.Substring(m2.Index + m2.Length);
                        offset += (m2.Index + m2.Length);
                    }
                    else
                    {
                        break;
                    }
                }
                else
                {
                    if (symbolTags.ContainsKey(StyleContext))
                    {
                        styles.AddRange(GetSymbolStylesForString(str, offset, runOffsets));
                    }
                    return styles;
                }
            }

            // When an opening tag has no closing tag, it stays styled as a tag and the text after
            // it is scanned again by a recursive call.
            styles.AddRange(GetStylesForString(str, offset, runOffsets));
            return styles;
        }

        private List<StyleInfo> GetStylesForTagContent(string str, int offset, List<int> runOffsets)
        {
            List<StyleInfo> styles = new List<StyleInfo>();

            // Inside a pair, any opening or closing tag is colored as a tag and each gap between
            // tags is bolded as content. Symbols are not styled here.
            string pattern = "</?(" + String.Join("|", styleTags[StyleContext]) + ")>";
            int iStart = 0;
            foreach (Match m in Regex.Matches(str, pattern))
            {
                if (m.Index > iStart)
                {
                    int adjustedStart = GetPosWithExtraOffsetForRuns(offset + iStart, runOffsets);
                    int adjustedEnd = GetPosWithExtraOffsetForRuns(offset + m.Index, runOffsets);
                    styles.Add(new StyleInfo(adjustedStart, adjustedEnd, StyleType.Content));
                }

                int adjustedTagStart = GetPosWithExtraOffsetForRuns(offset + m.Index, runOffsets);
                int adjustedTagEnd = GetPosWithExtraOffsetForRuns(offset + m.Index + m.Length, runOffsets);
                styles.Add(new StyleInfo(adjustedTagStart, adjustedTagEnd, StyleType.Tag));
                iStart = m.Index + m.Length;
            }

            if (iStart < str.Length)
            {
                int adjustedStart = GetPosWithExtraOffsetForRuns(offset + iStart, runOffsets);
                int adjustedEnd = GetPosWithExtraOffsetForRuns(offset + str.Length, runOffsets);
                styles.Add(new StyleInfo(adjustedStart, adjustedEnd, StyleType.Content));
            }

            return styles;
        }

        private List<StyleInfo> GetSymbolStylesForString(string str, int offset, List<int> runOffsets)
        {
            List<StyleInfo> styles = new List<StyleInfo>();

            // The \b after the name means, for a listed name like alpha, "\alpha" matches but
            // "\alphabet" does not.
            string pattern = @"\\(" + String.Join("|", symbolTags[StyleContext]) + @")\b";
            foreach (Match m in Regex.Matches(str, pattern))
            {
                int adjustedStart = GetPosWithExtraOffsetForRuns(offset + m.Index, runOffsets);
                int adjustedEnd = GetPosWithExtraOffsetForRuns(offset + m.Index + m.Length, runOffsets);
                styles.Add(new StyleInfo(adjustedStart, adjustedEnd, StyleType.Symbol));
            }

            return styles;
        }


        //add two characters for every run before 
        private int GetPosWithExtraOffsetForRuns(int pos, List<int> runOffsets)
        {
            // pos already includes the leading 1. With runOffsets [2, 5], pos 4 (before the fourth
            // character) passes the first boundary only and becomes 6: Run edge, 'a', 'b', end
            // edge and start edge, 'c', then 'd' at 6.
            int adjustment = 0;
            foreach (int ofs in runOffsets)
            {
                if (pos <= ofs)
                    { break; }

                adjustment += 2;
            }
            return adjustment + pos;
        }

        private void TextBoxThumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            // A MinHeight that is unset or zero is treated as a 40-unit floor for drag-resizing.
            double minHeight = double.IsNaN(this.MinHeight) || this.MinHeight == 0 ? 40  : this.MinHeight;
            this.Height = Math.Max(minHeight, this.ActualHeight + e.VerticalChange);
        }

        /// <summary>
        /// Set while styling, because applying formatting raises TextChanged again.
        /// </summary>
        bool ignoreTextChanges;

        private void TextAreaBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (ignoreTextChanges)
                return;

            ignoreTextChanges = true;

            // Each change is mapped to the paragraph holding its offset, and each paragraph is
            // restyled once through the HashSet. Positions outside any paragraph give null and are
            // skipped.
            try
            {
                var startPos = TextAreaBox.Document.ContentStart;
                var changedParagraphs = new HashSet<Paragraph>();
                foreach (TextChange change in e.Changes)
                {
                    var changedParagraph = startPos.GetPositionAtOffset(change.Offset).Paragraph;
                    if (changedParagraph != null && !changedParagraphs.Contains(changedParagraph))
                    {
                        changedParagraphs.Add(changedParagraph);
                        StyleParagraph(changedParagraph);
                    }
                }

            }
            finally
            {
                ignoreTextChanges = false;
            }
        }

        public void InsertText(string text)
        {
            // Clears the selection first, so the text replaces it and is inserted at the caret.
            TextAreaBox.Selection.Text = "";
            TextAreaBox.CaretPosition.InsertTextInRun(text);
        }

        public void EncloseText(string before, string after)
        {
            string selectedText = TextAreaBox.Selection.Text;
            TextAreaBox.Selection.Text = "";
            if (selectedText.Length == 0)
            {
                TextAreaBox.CaretPosition.InsertTextInRun(before);
                // A pointer with backward gravity stays in front of text inserted at its own
                // position, so the caret ends up between before and after.
                TextPointer prevPos = TextAreaBox.CaretPosition.GetPositionAtOffset(0, LogicalDirection.Backward);
                TextAreaBox.CaretPosition.InsertTextInRun(after);
                TextAreaBox.CaretPosition = prevPos;
            }
            else
            {
                // Selection.Text is plain text, so formatting on the wrapped selection is not
                // carried into the new text.
                TextAreaBox.CaretPosition.InsertTextInRun(before + selectedText + after);
            }
        }

    }

    /// <summary>
    /// Start and End are symbol offsets from the paragraph's ContentStart that have already been
    /// adjusted for run boundaries.
    /// </summary>
    struct StyleInfo
    {
        public int Start;
        public int End;
        public StyleType Type;

        public StyleInfo(int start, int end, StyleType type)
        {
            Start = start;
            End = end;
            Type = type;
        }
    }
}
