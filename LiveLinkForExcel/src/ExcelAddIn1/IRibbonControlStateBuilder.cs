/*
 * Holds ribbon enable and visibility maps keyed by control name, plus a diagnostics object.
 */
using System;
using System.Collections.Generic;

namespace ExcelAddIn1
{
    interface IRibbonControlStateBuilder
    {
        IRennetorDiagnostics RennetorDiagnostics { get; }
        IDictionary<String, Boolean> ControlEnableState { get; }
        IDictionary<String, Boolean> ControlVisibleState { get; }

        /// <summary>
        /// protectAlwaysOnControls defaults to true, so a call that gives only the enable flag
        /// passes true for it.
        /// </summary>
        void SetEnableState(bool enable, bool protectAlwaysOnControls = true);
    }
}
