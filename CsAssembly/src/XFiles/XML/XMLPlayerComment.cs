/*
 * Forwards a 'Comment' instruction's content to x.comment together with a lowercase type name and
 * one extra argument worked out from that type. Non-blank comments that LocaleSkip flags are
 * dropped before any attribute is read. Type-specific attributes are checked here: refersto for
 * public and internal comments, name for paragraphs, and skipcols for tables. Docxml comments take
 * an empty argument.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Rennetor.Logging;

namespace IxteTia.XFiles.XML
{
    class XMLPlayerComment : XMLPlayerStatement
    {
        /// <summary>
        /// The members are lowercase, so the ToString result passed on for a paragraph is the
        /// lowercase name, whatever casing the attribute used.
        /// </summary>
        private enum Paragraph { bodytext, bullet, equation, figurecaption, h2, h3, h4, h5, numbered };
        private enum Ref { PREVIOUS, NEXT, NEXTSECTION, APPEND };
        private enum Type { DOCXML, PUBLIC, INTERNAL, PARAGRAPH, TABLE };

        private static Type DEFAULT_TYPE = Type.PUBLIC;
        private static Ref DEFAULT_REF = Ref.PREVIOUS;

        public override void run(XElement element, XMLPlayerContext context)
        {
            // Every child node's string form is joined. Text nodes add their text, and nested
            // elements add their XML markup.
            string text = String.Join("", element.Nodes());

            // Whitespace-only comments are never skipped, even when LocaleSkip would flag them.
            if (text.Trim().Length > 0 && XMLPlayerStatement.LocaleSkip(element))
            {
                // Skip locale-specific docXML entry.
                return;
            }
   
            XAttribute type = element.Attribute(GetXMLXName("type"));
            Type innosType;
            if (type == null)
            {
                innosType = DEFAULT_TYPE;
            }
            else
            {
                try
                { 
                    innosType = (Type)Enum.Parse(typeof(Type), type.Value, true);
                }
                catch (ArgumentException)
                {
                    throw new ArgumentException("Invalid 'Comment' instruction: Invalid value of optional 'type' attribute in XML X-file: '" + 
                        type + "'. Supported values: 'public' (default), 'internal', and 'paragraph'."); 
                }
            }

            string arg = null;
            // arg stays null only if the paragraph name fails to resolve. Every other branch sets
            // it to a string, which may be empty.
            switch (innosType)
            {
                case Type.PUBLIC:
                case Type.INTERNAL: arg = "";
                    XAttribute refersTo = element.Attribute(GetXMLXName("refersto"));
                    if (refersTo != null)
                    {
                        try
                        {
                            Ref refEnum = (Ref)Enum.Parse(typeof(Ref), refersTo.Value, true);
                            // 'previous' is the default, so it leaves arg empty. 'next',
                            // 'nextsection' and 'append' pass their lowercase names.
                            if (refEnum != DEFAULT_REF)
                            {
                                arg = refEnum.ToString().ToLowerInvariant();
                            }
                        }
                        catch (ArgumentException)
                        {
                            throw new ArgumentException("Invalid 'Comment' instruction: Invalid value of optional 'refersto' attribute in XML X-file: '" +
                                refersTo + "'. Supported values: 'previous' (default), 'next', 'nextsection', and 'append'."); 
                        }
                    }
                    break;
                case Type.PARAGRAPH:
                    XAttribute paragraphName = element.Attribute(GetXMLXName("name"));
                    // A blank or unparseable name leaves arg null, and the check below then
                    // reports it.
                    if (paragraphName != null && paragraphName.Value.Trim().Length > 0)
                    {
                        try
                        {
                            Paragraph paragraphEnum = (Paragraph)Enum.Parse(typeof(Paragraph), paragraphName.Value, true);
                            arg = paragraphEnum.ToString();
                        }
                        catch (ArgumentException) { } // reported in the test for null below
                    }                    
                    if (arg == null)
                    { 
                        throw new ArgumentException("Invalid 'Comment' instruction of type 'paragraph': Invalid value of 'name' attribute in XML X-file: '" + 
                            (paragraphName != null ? paragraphName.Value : "null") +
                            "'. Supported values: 'bodytext', 'bullet', 'equation', 'figurecaption', 'h2', 'h3', 'h4', and 'h5'.");
                    }
                    break;
                case Type.TABLE:
                    arg = "";
                    XAttribute localizedColsString = element.Attribute(GetXMLXName("skipcols"));
                    if (localizedColsString != null) 
                    {
                        string colStr = localizedColsString.Value.Trim();
                        // The value is split on single spaces after trimming. "2 3" passes, but "2
                        // 3" gives an empty entry that fails TryParse and throws; "0" also fails.
                        string[] skipCols = colStr.Split(' ');
                        int localizedCol;
                        foreach (string skipCol in skipCols) 
                        {
                            if (!Int32.TryParse(skipCol, out localizedCol) || localizedCol < 1)
                            {                                
                                throw new ArgumentException("Invalid 'Comment' instruction of type 'table': optional 'skipcols' attribute value '" + colStr + 
                                        "' is not a space-separated set of positive integers.");
                            }
                        }
                        // The trimmed original string is passed on rather than the parsed numbers.
                        arg = colStr;
                    }
                    break;
                case Type.DOCXML:
                    arg = "";
                    break;
            }

            x.comment(text, innosType.ToString().ToLowerInvariant(), arg);
        }
    }
}
