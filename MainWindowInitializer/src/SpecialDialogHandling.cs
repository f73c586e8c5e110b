/*
 * Shows WPF dialog windows inside the host desktop instead of as standalone windows. ShowDialog
 * subscribes to the window content's Loaded and IsEnabledChanged events, hands the content with a
 * title and optional icon to the host wrapper, then closes the WPF window. When the content loads,
 * cancel and OK buttons are restyled and wired so a click tells the host to close its dialog, and
 * error dialogs and dialog views get extra styles chosen by type-name suffix. Disabling the
 * content is also reported to the host.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Controls;
using System.Windows;
using Rennetor.ComAddIn.AddIn.DesktopHostHandling;
using Util;

namespace MainWindowInitializer
{
    class SpecialDialogHandling
    {
        /// <summary>
        /// Every host call in this class goes through this communicator's HostDesktopWrapper.
        /// </summary>
        private HostDesktopCommunicator HostDesktopCommunicator { get; set; }

        public SpecialDialogHandling(HostDesktopCommunicator hostDesktopCommunicator)
        {
            HostDesktopCommunicator = hostDesktopCommunicator;
        }

        public void ShowDialog(Window window)
        {
            try
            {
                // If the content is not a FrameworkElement this is null, the next line throws, and
                // the catch below means the dialog is never shown.
                FrameworkElement windowContent = window.Content as FrameworkElement;
                windowContent.Loaded += DialogWindowContent_Loaded;
                windowContent.IsEnabledChanged += new DependencyPropertyChangedEventHandler(DialogWindowContent_IsEnabledChanged);

                bool isErrorDialog = false;
                // Error dialogs are recognised only by a window type name ending in "ErrorDialog".
                if (window.GetType().Name.EndsWith("ErrorDialog"))
                    isErrorDialog = true;

                String iconPath = null;
                string iconsRoot = MineLia.ExternalBridge.GetIconsRoot();
                String iconPath_small = Path.Combine(iconsRoot, @"rennetor_small.png");
                // Without the icon file, iconPath stays null and the host is passed no icon.
                if (File.Exists(iconPath_small))
                    iconPath = iconPath_small;

                this.HostDesktopCommunicator.HostDesktopWrapper.ShowWindowGridAsDialog(windowContent.ViewHandleContract(), iconPath, window.Title, isErrorDialog);
            }
            catch (Exception)
            {
            }
            // Runs whether or not the host call succeeded, since the content is now meant to live
            // in the host.
            window.Close();
        }

        public void DialogWindowContent_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only the change to disabled is reported; re-enabling the content sends nothing.
            if ((bool)e.NewValue == false)
            {
                this.HostDesktopCommunicator.HostDesktopWrapper.DialogContentDisabled();
            }
        }

        private void DialogWindowContent_Loaded(object sender, RoutedEventArgs e)
        {
            FrameworkElement senderFrameworkElement = sender as FrameworkElement;
            if (senderFrameworkElement != null)
            {
                bool isErrorDialog = false;
                bool isDialogView = false;
                // Type checks apply only when the element is the direct logical content of a
                // Window; otherwise both flags stay false.
                Window senderParentWindow = senderFrameworkElement.Parent as Window;
                if (senderParentWindow != null)
                {
                    if (senderParentWindow.GetType().Name.EndsWith("ErrorDialog"))
                        isErrorDialog = true;
                    if (senderParentWindow.GetType().Name.EndsWith("DialogViewWindow"))
                        isDialogView = true;
                }
                IEnumerable<Button> buttons = senderFrameworkElement.FindVisualChildrenByType<Button>();
                // Only cancel buttons that are visible when the content loads get the close
                // handler.
                IEnumerable<Button> okButtons2 = buttons.Where(b => b.IsCancel == true);
                foreach (Button button in okButtons2)
                {
                    Button b = button as Button;
                    if (null != b)
                        if (b.IsVisible == true)
                        b.Click += DialogContenCancelButtonClick;
                }

                // Buttons named "OKButton" are capped at 30 units high, given the "ConnectButton"
                // style and wired to close the host dialog; FindResource throws if that style is
                // not in scope.
                IEnumerable<Button> okButtons = buttons.Where(b => b.Name == "OKButton");
                foreach (Button button in okButtons)
                {
                    Button b = button as Button;
                    b.MaxHeight = 30;
                    b.Style = (Style)b.FindResource("ConnectButton");
                    b.Click += ErrorDialogOkButtonClick;
                    senderFrameworkElement.UpdateLayout();
                }
                if (isErrorDialog == true)
                {
                    IEnumerable<Button> logButtons = buttons.Where(b => b.Name == "LogButton");
                    foreach (Button button in okButtons)
                    {
                        Button b = button as Button;
                        b.MaxHeight = 30;
                        b.Style = (Style)b.FindResource("ConnectButton");
                        b.Click += ErrorDialogOkButtonClick;
                        senderFrameworkElement.UpdateLayout();
                    }
                    // In error dialogs every text box inside the content takes the "TextBoxStyle1"
                    // style.
                    IEnumerable<TextBox> scrollViewers = senderFrameworkElement.FindVisualChildrenByType<TextBox>();
                    foreach (TextBox textbox in scrollViewers)
                    {
                        textbox.Style = (Style)textbox.FindResource("TextBoxStyle1");
                    }
                }
                // Content of a window whose type name ends in "DialogViewWindow" gets the
                // "DialogPanel" style.
                if (isDialogView == true)
                {
                    senderFrameworkElement.Style = (Style)senderFrameworkElement.FindResource("DialogPanel");
                }
                senderFrameworkElement.UpdateLayout();
            }
        }
         
        private void DialogContenCancelButtonClick(object sender, RoutedEventArgs e)
        {
            this.HostDesktopCommunicator.HostDesktopWrapper.CloseDialogWindow();

            Button b = sender as Button;
            try
            {
                // Closing the host dialog alone leaves the WPF window open, so the nearest Window
                // ancestor is found and closed; any error here is ignored.
                Window parentWindow = GetFirstParentWindow(b);
                if(null != parentWindow)
                    parentWindow.Close();
            }
            catch (Exception)
            {
            }
        }
       /// <summary>
       /// Climbs the logical tree one parent per call and returns the nearest Window, or null at
       /// the root; for Button, then Grid, then Window it returns after two steps.
       /// </summary>
       static Window GetFirstParentWindow(DependencyObject dependencyObject)
        {
            if (LogicalTreeHelper.GetParent(dependencyObject) == null)
                return null;
                      
            Window parentWindow = LogicalTreeHelper.GetParent(dependencyObject) as Window;
            if (parentWindow != null)
                return parentWindow;
            else
                return GetFirstParentWindow(LogicalTreeHelper.GetParent(dependencyObject));
        }

        /// <summary>
        /// Unlike the cancel handler, this closes only the host dialog and leaves any WPF window
        /// alone.
        /// </summary>
        private void ErrorDialogOkButtonClick(object sender, RoutedEventArgs e)
        {
            Button b = sender as Button;
            if (b != null)
            {
                this.HostDesktopCommunicator.HostDesktopWrapper.CloseDialogWindow();
            }
        }
    }
}
