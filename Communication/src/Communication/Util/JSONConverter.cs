/*
 * Parses JSON text with one recursive-descent reader: fromJSON makes a reader over the text,
 * ReadValue looks at the next character and takes the object, array, string, literal or number
 * case, recursing for nested values, and every helper moves the shared cursor pos forward.
 * Whitespace is skipped before each token, because Expect and the literal and number cases look
 * only at the character at pos. Errors in the text come out as FormatException.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Rennetor.Communication.Util
{
    /// <summary>
    /// Reads the JSON maps that the server sends in service answers (CommandAnswer.Jsonmap) and
    /// connection replies: objects become Dictionary&lt;string, object&gt;, arrays List&lt;object&gt;,
    /// numbers double, true/false bool, and null null.
    /// </summary>
    public class JSONConverter
    {
        /// <summary>
        /// Text and cursor belong to one parse; the constructor is private and fromJSON creates a
        /// new reader for each call.
        /// </summary>
        private readonly string text;
        private int pos;

        private JSONConverter(string text)
        {
            this.text = text;
        }

        /// <summary>
        /// Throws FormatException when the text is not one JSON object.
        /// </summary>
        public static Dictionary<string, object> fromJSON(string json)
        {
            if (json == null)
            {
                throw new FormatException("No JSON text");
            }
            var reader = new JSONConverter(json);
            // Example: {"a":[1,2]} gives a map whose "a" is a List<object> holding 1.0 and 2.0;
            // [1] reads without error but is no Dictionary, so map is null and the check below
            // throws.
            var map = reader.ReadValue() as Dictionary<string, object>;
            // Trailing whitespace is allowed, but anything else after the object leaves pos short
            // of the end and is rejected.
            reader.SkipWhitespace();
            if (map == null || reader.pos != json.Length)
            {
                throw new FormatException("Not a JSON object: " + json);
            }
            return map;
        }

        private object ReadValue()
        {
            SkipWhitespace();
            char c = Peek();
            if (c == '{')
            {
                var map = new Dictionary<string, object>();
                pos++;
                // An empty object returns at once; otherwise the loop reads key, colon and value
                // while a comma follows.
                if (Next(skipIf: '}'))
                {
                    return map;
                }
                do
                {
                    SkipWhitespace();
                    string key = ReadString();
                    SkipWhitespace();
                    Expect(':');
                    // A repeated key overwrites the earlier one, so its last value wins.
                    map[key] = ReadValue();
                    SkipWhitespace();
                } while (Next(skipIf: ','));
                Expect('}');
                return map;
            }
            if (c == '[')
            {
                var list = new List<object>();
                pos++;
                if (Next(skipIf: ']'))
                {
                    return list;
                }
                do
                {
                    list.Add(ReadValue());
                    SkipWhitespace();
                } while (Next(skipIf: ','));
                Expect(']');
                return list;
            }
            if (c == '"')
            {
                return ReadString();
            }
            // Literals are matched by prefix only, so trueX yields true and leaves pos at X for
            // the caller to reject.
            foreach (var literal in new[] { "true", "false", "null" })
            {
                if (string.CompareOrdinal(text, pos, literal, 0, literal.Length) == 0)
                {
                    pos += literal.Length;
                    return literal == "null" ? null : (object)(literal == "true");
                }
            }
            // Anything else is read as a number: the run of number characters is cut out and given
            // to double.Parse, which throws FormatException on an empty or malformed run, such as
            // one at an unexpected character.
            int start = pos;
            while (pos < text.Length && "+-.eE0123456789".IndexOf(text[pos]) >= 0)
            {
                pos++;
            }
            return double.Parse(text.Substring(start, pos - start), NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        private string ReadString()
        {
            Expect('"');
            var sb = new StringBuilder();
            while (Peek() != '"')
            {
                char c = text[pos++];
                // After a backslash the escaped character replaces it; b, f, n, r, t and u are
                // translated, and any other, such as a quote, backslash or slash, is kept as
                // written.
                if (c == '\\')
                {
                    c = text[pos++];
                    switch (c)
                    {
                        case 'b': c = '\b'; break;
                        case 'f': c = '\f'; break;
                        case 'n': c = '\n'; break;
                        case 'r': c = '\r'; break;
                        case 't': c = '\t'; break;
                        case 'u':
                            // Four hex digits become one UTF-16 code unit; a surrogate pair
                            // arrives as two such escapes appended in turn.
                            c = (char)int.Parse(text.Substring(pos, 4), NumberStyles.HexNumber);
                            pos += 4;
                            break;
                    }
                }
                sb.Append(c);
            }
            // Steps over the closing quote that ended the loop.
            pos++;
            return sb.ToString();
        }

        /// <summary>
        /// Skips whitespace and consumes the next character only when it matches, telling the
        /// caller whether it was there.
        /// </summary>
        private bool Next(char skipIf)
        {
            SkipWhitespace();
            if (pos < text.Length && text[pos] == skipIf)
            {
                pos++;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Skips no whitespace; callers do that first.
        /// </summary>
        private void Expect(char c)
        {
            if (Peek() != c)
            {
                throw new FormatException("Expected '" + c + "' at " + pos + " in JSON text");
            }
            pos++;
        }

        /// <summary>
        /// Reading past the end reports truncated text as FormatException rather than an index
        /// error.
        /// </summary>
        private char Peek()
        {
            if (pos >= text.Length)
            {
                throw new FormatException("Unexpected end of JSON text");
            }
            return text[pos];
        }

        private void SkipWhitespace()
        {
            while (pos < text.Length && char.IsWhiteSpace(text[pos]))
            {
                pos++;
            }
        }
    }
}
