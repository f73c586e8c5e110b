/*
 * Declares WPF attached properties that the desktop stores on its elements, each as a static
 * DependencyProperty field with Get and Set methods that read or write it on any DependencyObject.
 * Registration goes through one generic helper, so each property's type is the helper's type
 * argument, often inferred from its default value. The running-button command is handled
 * differently: its accessors go through the main window's Dispatcher, so threads other than the UI
 * thread can read, set and clear it.
 */
using System;
using System.Windows;
using System.Windows.Media;
using Rennetor.Command;
using static IxteTia.Controls.WidgetUtil;

namespace IxteTia.Controls
{
    /// <summary>
    /// What the desktop keeps on its WPF elements: the blocking method and the enabled state the
    /// server gave a widget, the command a button runs, a text field's values and precision, the
    /// icon of a big button, and how the focus leaves a text field.
    /// </summary>
    public static class AttachedProperties
    {
        /// <summary>
        /// NONE is the registered default of the transition property and what ClearWidgetTransition
        /// returns it to.
        /// </summary>
        public enum WidgetTransition { NONE, TABBING_OUT, RETURNING }

        /// <summary>
        /// Registers with AttachedProperties as owner and T as the property type, so SetValue
        /// refuses a value not of type T with an exception.
        /// </summary>
        private static DependencyProperty Register<T>(string name, T defaultValue) =>
            DependencyProperty.RegisterAttached(name, typeof(T), typeof(AttachedProperties), new PropertyMetadata(defaultValue));

        /// <summary>
        /// T is inferred from the default, here WidgetBlockingMethod; PrecisionFormat,
        /// WidgetTransition and ExpressionCompletionColumn become int, their enum and bool the same
        /// way.
        /// </summary>
        public static readonly DependencyProperty WidgetBlockingMethodProperty = Register("WidgetBlockingMethod", WidgetBlockingMethod.DEFAULT_NON_BLOCKED);
        /// <summary>
        /// Typed object rather than bool, so the getter returns object and callers must cast; the
        /// default is a boxed true.
        /// </summary>
        public static readonly DependencyProperty WidgetSetEnabledStateProperty = Register<object>("WidgetSetEnabledState", true);
        public static readonly DependencyProperty RunningButtonCommandProperty = Register<BridgeCommand>("RunningButtonCommand", null);
        public static readonly DependencyProperty IconProperty = Register<ImageSource>("Icon", null);
        public static readonly DependencyProperty OldValueProperty = Register<string>("OldValue", null);
        public static readonly DependencyProperty ShortValueProperty = Register<string>("ShortValue", null);
        public static readonly DependencyProperty UnformattedValueProperty = Register<string>("UnformattedValue", null);
        /// <summary>
        /// A text field whose precision was never set reports -1.
        /// </summary>
        public static readonly DependencyProperty PrecisionFormatProperty = Register("PrecisionFormat", -1);
        public static readonly DependencyProperty WidgetTransitionProperty = Register("WidgetTransition", WidgetTransition.NONE);
        public static readonly DependencyProperty ExpressionCompletionColumnProperty = Register("ExpressionCompletionColumn", false);

        /// <summary>
        /// Each getter casts the stored value; the registered defaults keep value-type casts from
        /// meeting null.
        /// </summary>
        public static WidgetBlockingMethod GetWidgetBlockingMethod(DependencyObject o) => (WidgetBlockingMethod)o.GetValue(WidgetBlockingMethodProperty);
        public static void SetWidgetBlockingMethod(DependencyObject o, WidgetBlockingMethod value) => o.SetValue(WidgetBlockingMethodProperty, value);

        public static object GetWidgetSetEnabledState(DependencyObject o) => o.GetValue(WidgetSetEnabledStateProperty);
        /// <summary>
        /// Takes bool while the getter returns object, so values set through this method are
        /// booleans.
        /// </summary>
        public static void SetWidgetSetEnabledState(DependencyObject o, bool value) => o.SetValue(WidgetSetEnabledStateProperty, value);

        /// <summary>
        /// The command a button started and that has not been processed yet; while it is set, a
        /// click on the button is ignored.
        /// </summary>
        public static BridgeCommand GetRunningButtonCommand(DependencyObject o, MainWindow mainWindow) =>
            mainWindow.Dispatcher.CheckAccess() ? (BridgeCommand)o.GetValue(RunningButtonCommandProperty)
                : (BridgeCommand)mainWindow.Dispatcher.Invoke(new Func<object>(() => o.GetValue(RunningButtonCommandProperty)));

        /// <summary>
        /// Invoke blocks until the UI thread has stored the command, so a caller reading it right
        /// afterwards sees it set; called on the UI thread it runs directly.
        /// </summary>
        public static void SetRunningButtonCommand(DependencyObject o, BridgeCommand command, MainWindow mainWindow) =>
            mainWindow.Dispatcher.Invoke(new Action(() => o.SetValue(RunningButtonCommandProperty, command)));

        /// <summary>
        /// BeginInvoke only queues the clear and returns at once, so the command can still be read
        /// as set until the dispatcher runs it and clicks stay ignored until then.
        /// </summary>
        public static void ClearRunningButtonCommand(DependencyObject o, MainWindow mainWindow) =>
            mainWindow.Dispatcher.BeginInvoke(new Action(() => o.ClearValue(RunningButtonCommandProperty)));

        public static ImageSource GetIcon(DependencyObject o) => (ImageSource)o.GetValue(IconProperty);
        public static void SetIcon(DependencyObject o, ImageSource value) => o.SetValue(IconProperty, value);

        public static string GetOldValue(DependencyObject o) => (string)o.GetValue(OldValueProperty);
        public static void SetOldValue(DependencyObject o, string value) => o.SetValue(OldValueProperty, value);

        public static string GetShortValue(DependencyObject o) => (string)o.GetValue(ShortValueProperty);
        public static void SetShortValue(DependencyObject o, string value) => o.SetValue(ShortValueProperty, value);

        public static string GetUnformattedValue(DependencyObject o) => (string)o.GetValue(UnformattedValueProperty);
        public static void SetUnformattedValue(DependencyObject o, string value) => o.SetValue(UnformattedValueProperty, value);

        public static int GetPrecisionFormat(DependencyObject o) => (int)o.GetValue(PrecisionFormatProperty);
        public static void SetPrecisionFormat(DependencyObject o, int value) => o.SetValue(PrecisionFormatProperty, value);

        public static WidgetTransition GetWidgetTransition(DependencyObject o) => (WidgetTransition)o.GetValue(WidgetTransitionProperty);
        public static void SetWidgetTransition(DependencyObject o, WidgetTransition value) => o.SetValue(WidgetTransitionProperty, value);
        /// <summary>
        /// ClearValue drops the local value, so the getter returns NONE, the registered default.
        /// </summary>
        public static void ClearWidgetTransition(DependencyObject o) => o.ClearValue(WidgetTransitionProperty);

        public static bool IsExpressionCompletionColumn(DependencyObject o) => (bool)o.GetValue(ExpressionCompletionColumnProperty);
        /// <summary>
        /// Always sets true; no method here takes a value, so the flag is undone only by clearing
        /// the property.
        /// </summary>
        public static void SetExpressionCompletionColumn(DependencyObject o) => o.SetValue(ExpressionCompletionColumnProperty, true);
    }
}
