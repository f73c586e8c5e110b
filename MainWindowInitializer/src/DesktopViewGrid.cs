using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using IntPtr = System.IntPtr;
using Rennetor.ComAddIn.AddIn.DesktopHostHandling;
using MineLia.Controls;
using MineLia.Data;
using RallaVik;
using System.Runtime.Versioning;
using MineLia;

namespace MainWindowInitializer
{
    /// <summary>
    /// Normally in WinForms when a message is sent to a control, it passes through 
    /// the fallback procedure of that control. However, attempting to sends
    /// keyboard messages to a WPF control first. Customerst reported that 
    /// the Return button does not work in the cursor input controls.  
    /// Creating a "version" (just inheriting) of Grid in DLL that is used has corrected this.
    /// </summary>
    public class DesktopViewGrid: Grid
    {
        /// <summary>
        /// CadDesktopView property.
        /// </summary>
        public CadDesktopView CadDesktopView { get; set; }

        /// <summary>
        /// Tried in this order when a focused text box must give up focus; the first direction that
        /// succeeds wins.
        /// </summary>
        static readonly TraversalRequest[] TraversalRequests =
            new TraversalRequest[] {
                new TraversalRequest(FocusNavigationDirection.Up),
                new TraversalRequest(FocusNavigationDirection.Down),
                new TraversalRequest(FocusNavigationDirection.Left),
                new TraversalRequest(FocusNavigationDirection.Right)
            };

        /// <summary>
        /// Win32 dialog code flags, combined as the WM_GETDLGCODE reply.
        /// </summary>
        private const uint DLGC_Arrows  = 0x0001;
        private const uint DLGC_HasSetSelection = 0x0008;
        private const uint DLGC_Chars = 0x0080;
        private const uint WM_GetDlgCode = 0x0087;

        /// <summary>
        /// Constructor sets event handlers.
        /// </summary>
        public DesktopViewGrid() 
        {            
            // The message hook needs an HwndSource, which exists only after the grid is loaded
            // into a window.
            this.Loaded += new RoutedEventHandler(DesktopViewGrid_Loaded);            
            this.LostKeyboardFocus += new KeyboardFocusChangedEventHandler(DesktopViewGrid_LostKeyboardFocus);
            this.PreviewMouseRightButtonDown += new MouseButtonEventHandler(DesktopViewGrid_PreviewMouseRightButtonDown);
        }

        private void DesktopViewGrid_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    string name = sender.GetType().FullName;

                    // Compares full type names so only this exact type takes focus, not a subclass
                    // or another grid.
                    if (name == typeof(DesktopViewGrid).FullName)
                    {
                        this.Focus();
                    }                    
                }            
            }
            catch (Exception) { }
        }

        private void DesktopViewGrid_LostKeyboardFocus(Object sender, KeyboardFocusChangedEventArgs e)
        {
            try
            {
                // Focus moving to a foreign control, such as a host control, is left alone. Only
                // moves within these controls or plain grids push focus out of a focused text box.
                if (e.NewFocus != null && !e.NewFocus.GetType().FullName.StartsWith("Rennetor") && 
                    !e.NewFocus.GetType().FullName.StartsWith("System.Windows.Controls.Grid") && 
                    e.NewFocus.GetType().FullName != typeof(DesktopViewGrid).FullName)
                {
                    return;
                }

                Grid grid = sender as Grid;

                if (grid != null) 
                {
                    // Only the first focused text box is handled.
                    foreach (TextBox tb in this.FindVisualChildrenByType<TextBox>())
                    {
                        if (tb.IsFocused)
                        {
                            foreach (TraversalRequest traversalRequest in TraversalRequests)
                            {
                                if (tb.MoveFocus(traversalRequest))
                                {
                                    break;
                                }
                            }

                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Event handler for Loaded event.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">e</param>
        private void DesktopViewGrid_Loaded(object sender, RoutedEventArgs e)
        {
            HwndSource source = PresentationSource.FromVisual(this) as HwndSource;

            if (source != null)
            {
                source.AddHook(new HwndSourceHook(VisualChildHwndSourceHook));
            }
        }

        /// <summary>
        /// VisualChildHwndSourceHook
        /// </summary>
        /// <param name="hwnd">hwnd</param>
        /// <param name="msg">msg</param>
        /// <param name="wparam">wparam</param>
        /// <param name="lparam">lparam</param>
        /// <param name="handled">handled</param>
        /// <returns>lparam</returns>
        private static IntPtr VisualChildHwndSourceHook(IntPtr hwnd, int msg,
            IntPtr wparam, IntPtr lparam, ref bool handled)
        {
            // Claims character, arrow and selection keys for the window so that the hosting side
            // delivers Return and arrow keys to WPF input controls. All other messages are left
            // unhandled.
            if (msg == WM_GetDlgCode)
            {
                handled = true;
                return new IntPtr(DLGC_Chars | DLGC_Arrows | DLGC_HasSetSelection);
            }

            return IntPtr.Zero;
        }
    }
}
