/*
 * Helpers for WPF elements in the add-in host. They run work on an element's dispatcher thread,
 * wrap elements as System.AddIn INativeHandleContract handles, search the visual tree by type, and
 * show or close a CadDesktopView in its own window. The popup helpers depend on
 * CadDesktopView.IsPopup and on the main grid's Parent being the popup window.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.AddIn.Pipeline;
using System.AddIn.Contract;
using MineLia.Controls;
using System.Windows;
using System.Windows.Media;
using Rennetor.ComAddIn.AddIn.DesktopHostHandling;

namespace MainWindowInitializer
{
    public static class Extensions
    {
        /// <summary>
        /// Wrapper for thread safety of Grid
        /// </summary>
        public static void InvokeIfNecessary(this Grid grid, Action action)
        {
            // On the owning thread the action runs inline. Otherwise Dispatcher.Invoke blocks the
            // caller until the action has finished on that element's thread.
            if (grid.CheckAccess())
                action();
            else 
                grid.Dispatcher.Invoke(action); 
        }

        /// <summary>
        /// Extention method we need to get native handle
        /// to this grid .
        /// </summary>
        /// <param name="grid">grid to use</param>
        /// <returns>view handle contract</returns>
        ///   
        public static INativeHandleContract ViewHandleContract(this Grid grid)
        {
            // The adapter must be created on the element's thread, so this uses the same check as
            // InvokeIfNecessary but returns the result. For Grid arguments, C# picks this overload
            // over the FrameworkElement one.
            Func<INativeHandleContract> func = () => FrameworkElementAdapters.ViewToContractAdapter(grid);
            if (grid.CheckAccess())
               return func();
            else
               return grid.Dispatcher.Invoke(func);
        }

        /// <summary>
        /// Extention method we need to get native handle
        /// to this window.
        /// </summary>
        /// <param name="window">window to use</param>
        /// <returns>view handle contract</returns>
        public static INativeHandleContract ViewHandleContract(this Window window)
        {
            Func<INativeHandleContract> func = () => FrameworkElementAdapters.ViewToContractAdapter(window);
            if (window.CheckAccess())
                return func();
            else
                return window.Dispatcher.Invoke(func);
        }

        
        /// <summary>
        /// Extension method that allows us to get a native 
        /// handle to this WPF framework element.
        /// </summary>
        /// <param name="frameworkElement">element</param>
        /// <returns>element contract</returns>
        public static INativeHandleContract ViewHandleContract(this FrameworkElement frameworkElement)
        {
            Func<INativeHandleContract> func = () => FrameworkElementAdapters.ViewToContractAdapter(frameworkElement);
            if( frameworkElement.CheckAccess())
                return func();
            else
                return frameworkElement.Dispatcher.Invoke(func);
        }

        /// <summary>
        /// Lazy depth-first search that yields a match before its descendants and keeps descending
        /// into matches. For example, a Grid whose first child is a Border holding TextBox A and
        /// whose second child is TextBox B yields A, then B. A null root yields nothing.
        /// </summary>
        public static IEnumerable<T> FindVisualChildrenByType<T>(this DependencyObject dependencyObject) where T : DependencyObject
        {
            if (dependencyObject != null)
            {
                var children = VisualTreeHelper.GetChildrenCount(dependencyObject);
                for (var i = 0; i < children; ++i)
                {
                    var child = VisualTreeHelper.GetChild(dependencyObject, i);

                    if (child != null)
                    {
                        if (child is T)
                        {
                            yield return (T)child;
                        }

                        foreach (var childOfChild in FindVisualChildrenByType<T>(child))
                        {
                            yield return childOfChild;
                        }
                    }
                }
            }
        }

        public static void ShowAsPopup(this CadDesktopView cadDesktopView, Window owner, System.ComponentModel.CancelEventHandler OnClosing = null) {

            // Setting Visibility to Visible shows the 700×500 window right away, modelessly.
            System.Windows.Window w = new Window() { Height = 500, Width = 700, Visibility = Visibility.Visible, Owner = owner };

            // The tag lets the window be matched to its view.
            w.Tag = cadDesktopView.GetViewContainerTag();

            // Must precede GetMainGrid: with IsPopup set, GetMainGrid skips the
            // HostDesktop.ViewCreated notification, and SetTitle then writes to this window's
            // Title.
            cadDesktopView.IsPopup = true;

            // This makes the window the grid's Parent, which ClosePopupWindow and SetTitle rely
            // on. WPF throws if the grid already has another logical parent.
            w.Content = cadDesktopView.GetMainGrid();

            if (OnClosing != null) {

                w.Closing += OnClosing;
            }
        }

        public static void ClosePopupWindow(this CadDesktopView cadDesktopView) {

            // Nothing happens for non-popup views, or if the grid is no longer hosted in a Window.
            // IsPopup is not reset after closing.
            if (cadDesktopView.IsPopup) {

                Window window = cadDesktopView.GetMainGrid().Parent as System.Windows.Window;

                if (window != null) window.Close();
            }
        }
    }
}
