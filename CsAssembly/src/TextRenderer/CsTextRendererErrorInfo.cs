/*
 * Holds one text-renderer parse warning or error and formats it as a localized report. ToString
 * converts ParseErrorPosition within ParseString into a line and column. It then prints the whole
 * parse string with a numbered prefix on each line, framed by dashed rules.
 */
using RallaVik;
using System;

namespace IxteTia.TextRenderer
{
    using cstextrenderer;

    /**
     * Represent a Parse warning or Parse error.
     */
    public class CsTextRendererErrorInfo
    {
        /// <summary>
        /// Recomputed from scratch by calcCharPos on every ToString call, so repeated calls give
        /// the same numbers.
        /// </summary>
        private int rowNumber;
        private int colNumber;

        public string ParseError { get; internal set; }
        public string ParseErrorMessage { get; internal set; }
        public string ParseString { get; internal set; }
        public int ParseErrorPosition { get; internal set; }
        public MTR_ErrorType ErrorType { get; internal set; }

        public override string ToString()
        {
            string warnOrError = (ErrorType == MTR_ErrorType.ParseWarning) ? "Parse_warning" : "Parse_error";
            
            // calculate the position of error
            calcCharPos();
            // calcCharPos counts only the newlines that come before the error, so adding one gives
            // the line number as shown by addRowNumber.
            rowNumber++;

            string content = addRowNumber(ParseString);

            // ParseErrorMessage must not be null here. The two formats differ only in whether the
            // message appears between the dashes.
            if (ParseErrorMessage.Length != 0)
            {
                return string.Format("{0} : {1}   ---  {2}  ---    {3} {4}:\n-----------------------------------------------\n{5}\n-----------------------------------------------\n",
                    FlLocale.getString(warnOrError),
                    FlLocale.getString(ParseError),
                    ParseErrorMessage,
                    FlLocale.getString("around_line_X_column_Y#" + rowNumber + "#" + colNumber),
                    FlLocale.getString("from"),
                    content);
            }
            else
            {
                return string.Format("{0} : {1} {2} {3}:\n-----------------------------------------------\n{4}\n-----------------------------------------------\n",
                    FlLocale.getString(warnOrError),
                    FlLocale.getString(ParseError),
                    FlLocale.getString("around_line_X_column_Y#" + rowNumber + "#" + colNumber),
                    FlLocale.getString("from"),
                    content);
            }
        }
        /// <summary>
        /// Prefixes each line with its number and '&gt;'. For "a\nb\n" the result is
        /// "1&gt;a\n2&gt;b\n". A newline at the very end gets no prefix, because the loop stops
        /// when the newline found is the last character.
        /// </summary>
        private string addRowNumber(string content)
        {
            int rowBegin = 1;
            System.Text.StringBuilder builder = new System.Text.StringBuilder(rowBegin++ + ">" + content);
            for (int index = builder.ToString().IndexOf("\n",0); index != -1 && index < builder.Length-1; index = builder.ToString().IndexOf("\n", index))
            {
                index++;
                builder.Insert(index, rowBegin++ + ">");
            }
            return builder.ToString();
        }
        /// <summary>
        /// Counts the newlines before the error position and remembers the last one. With "ab\ncd"
        /// and position 4, one newline at index 2 precedes it, so rowNumber becomes 1 and colNumber
        /// is 4 - 2 - 1 = 1.
        /// </summary>
        private void calcCharPos()
        {
            string sentence = ParseString;
            int index = ParseErrorPosition;
            rowNumber = 0;
            colNumber = 0;

            int lastIndex = sentence.IndexOf('\n', 0);
            int lastSubIdx = 0;
            while (lastIndex != -1 && lastIndex < index)
            {
                rowNumber++;
                lastSubIdx = lastIndex;
                lastIndex = sentence.IndexOf('\n', lastIndex + 1);
            }
            colNumber = index - (lastSubIdx) - 1;
        }
    }
}
