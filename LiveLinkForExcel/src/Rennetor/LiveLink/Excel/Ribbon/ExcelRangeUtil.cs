using Rennetor.LiveLink.Excel.Core;
using Rennetor.LiveLink.Excel.Core.Interfaces;
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using InteropExcel = Microsoft.Office.Interop.Excel;
using Point = System.Drawing.Point;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    /// <summary>
    /// Exposes the underlying Excel ranges.
    /// </summary>
    /// <seealso cref="Rennetor.LiveLink.Excel.Core.ExcelRangeUtilCore" />
    /// <seealso cref="Rennetor.LiveLink.Excel.Core.Interfaces.IExcelRangeUtil" />
    public class ExcelRangeUtil : ExcelRangeUtilCore, IExcelRangeUtil
    {
        private readonly IExcelAddinSettings _Settings;
        private readonly IRibbonServiceBuilder _Builder;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExcelRangeUtil"/> class.
        /// </summary>
        public ExcelRangeUtil(IRibbonServiceBuilder ribbonServiceBuilder, IExcelAddinSettings settings)
        {
            if (ribbonServiceBuilder == null)
            {
                throw new ArgumentNullException(nameof(ribbonServiceBuilder));
            }

            if (settings == null)
            {
                throw new ArgumentNullException(nameof(settings));
            }

            this._Builder = ribbonServiceBuilder;
            this._Settings = settings;
            
            // These helpers are created once here, and every later call reads the active workbook,
            // sheet and selection through them.
            this._Constants =  this._Builder.CreateConstants();
            this._Active = this._Builder.CreateExcelActive();
        }

        /// <summary>
        /// Constructs a Range string for the selected data, not including column headings
        /// </summary>
        /// <param name="data">Data values to size</param>
        /// <param name="range">Range Selected</param>
        /// <param name="includerowheader">Should column headings be included?</param>
        public string GetEndRange(string[,] data, Range range, bool includerowheader)
        {
            // The offset runs from the range's top-left cell to the last cell the data would fill.
            // Example: range A1 with a 5x3 array gives Offset[4,2], which is C5 without the header
            // row and C6 (Offset[5,2]) with it.
            var npos = includerowheader ? data.GetLength(0) : data.GetLength(0) - 1;
            var mpos = data.GetLength(1) - 1;
            var resRange = range.Offset[npos, mpos];
            // This overload leaves the absolute-reference arguments at Excel's defaults.
            var res = resRange.Address[InteropExcel.XlReferenceStyle.xlA1];

            return res;
        }

        /// <summary>
        /// Returns a list with all Named Range belonging to LiveLink for Excel
        /// </summary>
        /// <param name="workbook">Workbook to inspect for Named Ranges</param>
        /// <returns>List with Named Ranges</returns>
        public IEnumerable<Name> GetLiveLinkNamedRanges(Workbook workbook)
        {
            var llNamedRangelist = new List<Name>();
            var prefix = this._Constants.NameRangePrefix;
            // Only names whose text starts with the configured prefix are kept.
            llNamedRangelist = GetNamedRange(workbook, x => x.StartsWith(prefix)).ToList();

            return llNamedRangelist;
        }

        /// <summary>
        /// Returns true if a comment belongs to an extern parameter, false if otherwise.
        /// </summary>
        public bool IsExternType(Comment comment)
        {
            // This is a plain, case-sensitive substring test on the whole note text.
            return comment.Text().Contains("type=extern");
        }

        /// <summary>
        /// Gets excel range as a string from passed in range.
        /// </summary>
        /// <param name="range">Range to get as a string.</param>
        /// <returns>Returns a A1Style representation of the range as a string.</returns>
        public override string Range2String(Range range)
        {
            if (range == null)
            {
                // A null range gives an empty string rather than an exception.
                return "";
            }

            // A multi-area range comes back as areas joined by commas, without $ signs. Example:
            // "A1:B2,D4" becomes "A1:B2;D4" when the list separator is ";".
            var rangeResult = range.Address[false, false, InteropExcel.XlReferenceStyle.xlA1];
            var excelListSeparator = this._Settings.ExcelListSeparator;
            // Only the first character of the configured separator is used, and an empty setting
            // would fail here.
            var separatorChar = excelListSeparator[0];

            if (rangeResult.Contains(",") && excelListSeparator != ",")
            {
                rangeResult = rangeResult.Replace(',', separatorChar);
            }
            return rangeResult;
        }

        /// <summary>
        /// Passthrough call for Application.Select.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public Range DoSelect(string title, string prompt, string defaulttext, Form form)
        {
            object result = null;
            // The original location is captured before the form is moved so it can be put back
            // afterwards.
            Point loc = form.Location;
            try
            {
                //We move the Winforms window off screen, because some
                //Excel versions raise an COMException when the Excel window
                //is inactive and Winform window is active.
                //Remote Desktop is especially sensitive to this situation.
                //See SUPPORT-11865 
                form.Location = new Point(-3000, loc.Y);
                var workbook = this._Active.GetActiveWorkbook();
                var excel = workbook.Application;
                //InputBox(string Prompt, string Title, string Default, double Left, double Top, string? HelpFile, double? HelpContextID, double Type)
                //Type 8 is An Excel Range value.
                result = excel.InputBox(prompt, title, defaulttext, Type.Missing, Type.Missing, Type.Missing, Type.Missing, 8);
            }
            catch (Exception ex)
            {
                // Any failure is only written to debug output; result stays null, so the caller
                // sees the same null as on cancel.
                System.Diagnostics.Debug.WriteLine(ex.ToString());
            }
            finally
            {
                // The form's location is restored in finally so the window comes back on screen
                // even when the range prompt throws.
                form.Location = loc;
            }

            // Excel's range prompt returns the Boolean False when the user cancels, so a bool
            // result is treated like a failed call: both give null to the caller.
            if (result == null || result is bool)
                return null;

            var range = (Range)result;
            return range;
        }

        /// <summary>
        /// Clean all add-in related definitions and ranges from the current Worksheet.
        /// </summary>
        public void ClearLiveLinkNamedRangesFromActiveSelection()
        {
            var activeSelectionRange = this._Active.GetActiveSelection();
                
            // if the current active selection is associated with a comment.  We need to clean the comment's range
            var comment_range = this.GetCommentRange(activeSelectionRange);
                
            // The cleanup works on the range found for the selection's notes, not directly on the
            // selection itself.
            this.ClearLiveLinkNamedRanges(comment_range);
        }

        /// <summary>
        /// Get a list of ranges referred to that contain either variable or functions definitions
        /// </summary>
        /// <returns>a list of ranges referred to that contain either variable or functions definitions</returns>
        public Range[] GetOtherDefinitionTypeRanges()
        {
            return GetDefinitionTypeRanges(DefinitionTypes.AnyVariablesOrFunctions);
        }

        public Range[] GetDefinitionTypeRanges(DefinitionTypes definitionKind)
        {
            return this.GetRanges(definitionKind).ToArray();
        }

        /// <summary>
        /// This is a lazy iterator, so the active sheet and its comments are read only when the
        /// result is enumerated. HasDefinitionTypes stops at the first match, while the Get methods
        /// read every comment.
        /// </summary>
        private IEnumerable<Range> GetRanges(DefinitionTypes definitionKind)
        {
            var aws = this._Active.GetOrAddActiveSheet();
            var comments = aws.Comments;

            foreach (Comment c in comments)
            {
                var commentProperties = new PropertiesUtil(c.Text());

                // Kinds with no case here, such as Parameters, yield no ranges.
                switch (definitionKind)
                {
                    case DefinitionTypes.Variables:
                    {
                        // Both the singular and the plural kind name are accepted.
                        if (commentProperties.Kind == "Variable" || commentProperties.Kind == "Variables")
                        {
                            // The comment's parent is the cell the note is attached to.
                            Range parent = c.Parent;
                            yield return parent;
                        }

                        break;
                    }

                    case DefinitionTypes.Functions:
                    {
                        if (commentProperties.Kind == "Function")
                        {
                            Range parent = c.Parent;
                            yield return parent;
                        }

                        break;
                    }

                    case DefinitionTypes.AnyVariablesOrFunctions:
                    {
                        if (commentProperties.Kind == "Variable" || commentProperties.Kind == "Variables" ||
                            commentProperties.Kind == "Function")
                        {
                            Range parent = c.Parent;
                            yield return parent;
                        }

                        break;
                    }
                }
            }
        }

        public bool HasDefinitionTypes(DefinitionTypes definitionKind)
        {
            return this.GetRanges(definitionKind).Any();
        }

        /// <summary>
        /// Get the current "variables or functions" comment's kind
        /// </summary>
        /// <param name="comment">The variables or functions comment</param>
        /// <returns>one of the Kind types listed in <see cref="PropertiesUtil.Kind" /> </returns>
        public DefinitionTypes GetCommentType(Comment comment)
        {
            // Undefined is returned when the note's Kind matches none of the names below.
            DefinitionTypes result = DefinitionTypes.Undefined;

            var commentProperties = new PropertiesUtil(comment.Text());

            
            // Parameters are matched in both singular and plural form, and are checked first.
            if (commentProperties.Kind == "Parameter" || commentProperties.Kind == "Parameters")
            {
                result = DefinitionTypes.Parameters;
            }
            else if (commentProperties.Kind == "Variable" || commentProperties.Kind == "Variables")
            {
                result = DefinitionTypes.Variables;
            }
            else if (commentProperties.Kind == "Function")
            {
                result = DefinitionTypes.Functions;
            }
            else if (commentProperties.Kind == "Variable" || commentProperties.Kind == "Variables" || commentProperties.Kind == "Function")
            {
                result = DefinitionTypes.AnyVariablesOrFunctions;
            }

            return result;
        }
    }
}
