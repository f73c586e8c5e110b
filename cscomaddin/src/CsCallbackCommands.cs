/*
 * Static slots for delegates that are assigned from outside, plus wrapper methods that forward to
 * them. Each wrapper checks its slot for null and does nothing, or returns false, when the slot is
 * unset, so calls made before assignment are dropped rather than failing.
 */
using System;

namespace Rennetor.ComAddIn.AddIn
{
    /// <summary>
    /// This class stores references to Callback methods defined in Java Classes.
    /// </summary>
    public class CsCallbackCommands
    {
        public static Action<string> ChangeMouseListenerAction { get; set; }

        public static Action<int, Int32[], bool, int, bool> HighlightSelectedAction { get; set; }

        public static Action RepaintAction { get; set; }

        public static Action<int> ChangeSelectionFilterAction { get; set; }

        public static Action<int> SetRenderModeAction { get; set; }

        public static Action<bool> SetSymbolsRenderModeAction { get; set; }

        public static Action FullWindowViewIsClosedNotifyAction { get; set; }

        public static void ChangeMouseListener(string mouseListenerType)
        {
            if (ChangeMouseListenerAction != null) ChangeMouseListenerAction(mouseListenerType);
        }

        /// <summary>
        /// The arguments are forwarded unchanged and in the same order. partIds is an array, so the
        /// delegate receives the same array reference, not a copy.
        /// </summary>
        public static void HighlightSelected(Int32 type, Int32[] partIds, bool flag, int changedDomain, bool clearAll)
        {
            if (HighlightSelectedAction != null)
                HighlightSelectedAction(type, partIds, flag, changedDomain, clearAll);
        }

        public static void Repaint()
        {
            if (RepaintAction != null) RepaintAction();
        }

        public static void ChangeSelectionFilter(int selectionDimension)
        {
            if (ChangeSelectionFilterAction != null) ChangeSelectionFilterAction(selectionDimension);
        }

        public static void SetRenderMode(int renderMode)
        {
            if (SetRenderModeAction != null) SetRenderModeAction(renderMode);
        }

        public static void SetSymbolsRenderMode(bool renderSymbols)
        {
            if (SetSymbolsRenderModeAction != null) SetSymbolsRenderModeAction(renderSymbols);
        }

        public static void FullWindowViewIsClosedNotify()
        {
            if (FullWindowViewIsClosedNotifyAction != null)
                FullWindowViewIsClosedNotifyAction();
        }

        public static Action<string> UpdateToolGroup { get; set; }

        public static Action<string, bool> SetToggleState { get; set; }

        public static Func<string, string> PromptForStorage { get; set; }

        public static Action<string, string> PreferenceChanged { get; set; }

        public static Action<string> OpenModelLibrary { get; set; }

        public static Func<bool> SaveChanges { get; set; }

        public static Action<bool> SetBlocked { get; set; }

        public static Func<string, bool> ShowGeometryInCad { get; set; }

        public static Action<string, string> TransferGeometryToCad { get; set; }

        public static Action<Int32[][]> StoreRealToVirtualMap { get; set; }

        /// <summary>
        /// The numeric geometry ID is converted with ToString because the delegate takes strings;
        /// for example, geomId 42 is forwarded as "42" after the file name.
        /// </summary>
        public static void TransferGeometryToCadHandling(string cadFile, Int64 geomId)
        {
            if (TransferGeometryToCad != null)
                TransferGeometryToCad(cadFile, geomId.ToString());
        }

        /// <summary>
        /// Forwards the jagged array as it is; nothing happens when the slot is empty.
        /// </summary>
        public static void StoreRealToVirtualMapHandling(Int32[][] realToVirtualMap)
        {
            if (StoreRealToVirtualMap != null)
                StoreRealToVirtualMap(realToVirtualMap);
        }

        /// <summary>
        /// Returns false when no delegate is set. Otherwise it returns the delegate's result for
        /// the ID in string form. &amp;&amp; short-circuits, so a null delegate is never invoked.
        /// </summary>
        public static bool ShowGeometryInCadHandling(long geomId)
        {
            return ShowGeometryInCad != null && ShowGeometryInCad(geomId.ToString());
        }

        public static Action<Object> HandleRenderEvent { get; set; }
    }
}
