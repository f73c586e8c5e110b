/*
 * Refreshes parameter tables after a worksheet range changes. Every named range intersecting the
 * target is resolved to its comment cell, and only ranges whose comment marks them as Parameters
 * are processed. For each of these, the current model's main values are updated from the range,
 * then a fresh parameter table with header and comment is written back. Excel events and the
 * overwrite check are switched off for the writes and restored in `finally`.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Rennetor.LiveLink.Excel;
using Microsoft.Office.Interop.Excel;
using Rennetor.LiveLink.Excel.Core.Util;
using Rennetor.LiveLink.Excel.Core.Core;

namespace Rennetor.LiveLink.Excel.Ribbon
{
  public class ModelUpdateUtil
  {
    internal static void UpdateAndRetrieveValues(Application application, Range Target, _Worksheet Sh, IExcelAddinSettings settings, Rennetor.LiveLink.Excel.Core.Interfaces.IExcelRangeUtil _ExcelRangeUtil, IRibbonServiceBuilder builder, Rennetor.LiveLink.Excel.Core.Interfaces.IParameterTable parameterTable, Rennetor.LiveLink.Excel.Core.Interfaces.IExcelUtil excelUtil, ILocalisationResolver localisationResolver)
    {
      // Both saved values are restored in `finally`, including after an early return or an
      // exception.
      bool saveOverWriteCheck = settings.OverWriteCheck;
      bool savedEnableEvents = application.EnableEvents;
      try
      {
        application.EnableEvents = false;

        Worksheet worksheet = Sh as Worksheet;
        Comments comments = worksheet.Comments;

        // Sheets without comments return early, because a range's kind is read from its cell
        // comment.
        if (worksheet == null || comments == null || worksheet.Comments.Count <= 0)
          return;

        IEnumerable<string> localNames = _ExcelRangeUtil.GetIntersectingNamedRanges(Target);

        if (localNames == null || !localNames.Any())
          return;

        // Refresh Main
        Rennetor.LiveLink.Excel.Core.Interfaces.IRennetorModelService modelService = builder.Globals.RennetorModels.GetCurrentModel();

        if (modelService == null)
          return;

        Rennetor.LiveLink.Excel.Core.Interfaces.IModelUpdateService modelUpdateService = builder.CreateModelUpdateService(modelService, settings.Frames, settings.SplitValue);

        foreach (string localName in localNames)
        {
          Range adjustBaseRange = _ExcelRangeUtil.GetNamedRange(localName);
          adjustBaseRange = _ExcelRangeUtil.GetCommentRange(adjustBaseRange);
          Comment comment = adjustBaseRange.Comment;
          Rennetor.LiveLink.Excel.Core.Interfaces.DefinitionTypes commentType = _ExcelRangeUtil.GetCommentType(comment);
          // Only update Parameters
          if (commentType == Rennetor.LiveLink.Excel.Core.Interfaces.DefinitionTypes.Parameters)
          {
            bool _externType = _ExcelRangeUtil.IsExternType(comment);
            modelUpdateService.UpdateMain(adjustBaseRange);

            // The table is built from the model after `UpdateMain` has applied the range. The
            // extern flag from the comment selects the table and header variant.
            string[,] table = parameterTable.GetParamTable(modelService, _externType, settings.SplitValue);
            // `OverWriteCheck` stays false for the `SetCells` write, and the caller's value is
            // restored in `finally`.
            settings.OverWriteCheck = false;

            ParameterHeaderAndComment headerAndComment = parameterTable.GetHeaderAndComment(localisationResolver, settings.SplitValue, _externType);
            excelUtil.SetCells(adjustBaseRange, headerAndComment.Header, table, headerAndComment.Comment, true);
          }
        }
      }
      finally
      {
        application.EnableEvents = savedEnableEvents;
        settings.OverWriteCheck = saveOverWriteCheck;
      }

    }
  }
}
