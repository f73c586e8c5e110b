/*
 * Extends ICommand with a visibility map keyed by control name and the dynamic menu content for
 * the ribbon.
 */
using System;
using System.Collections.Generic;

namespace ExcelAddIn1
{
    public interface IRibbonBuilder : ICommand
    {
        IDictionary<String, Boolean> ControlVisibleState { get; }

        DynamicMenuContent DynamicMenuContent { get; }
    }
}
