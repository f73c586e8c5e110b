/*
 * Builds an error window either from an exception or from a main message plus a list of detail
 * messages, and picks the main text, the detail text, the log button's visibility and an optional
 * details expander according to the exception's type. The constructor sets clientException and
 * exitOnClose, and these later decide what Log_Click and OnClosed do. For server method errors,
 * each entry becomes a node hyperlink that closes the dialog and runs a method editor command
 * through MainWindow, so MainWindow should be set before the dialog is shown. ErrorFontSize is a
 * one-way binding converter that enlarges a font size.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;
using RallaVik;
using System.Text;
using System.Reflection;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Documents;
using Rennetor.Logging;
using System.Windows.Navigation;
using IxteTia.Controls;
using Rennetor.Command;
using IxteTia.Bridge;
using System.Windows.Interop;
using MineLia;
using System.Windows.Input;

namespace IxteTia {
  /// <summary>
  /// Interaction logic for ErrorDialog.xaml
  /// </summary>
  public partial class ErrorDialog : Window {
    
    /// <summary>
    /// Detail texts shorter than this many characters let the box size itself to its content.
    /// Longer texts get a fixed 500 by 300 box with scrollbars.
    /// </summary>
    private const int MaxDetailsMessageLength = 800;

    // If exception is thrown on the client side we don't need to do a server method callback when opening the log file
    private bool clientException;    
    
    /// <summary>
    /// When true, OnClosed closes all application windows. It is copied from the exception, or
    /// forced to true while a splash screen is open.
    /// </summary>
    private bool exitOnClose;

    /// <summary>
    /// Log_Click runs its command through this window for non-client errors. The node hyperlinks
    /// report that they cannot execute while it is null.
    /// </summary>
    public MainWindow MainWindow {
      get; set;
    }

    /// <summary>
    /// True for unexpected server errors, unknown exception types and the message-list constructor.
    /// False for CsServerMethodException and CsException.
    /// </summary>
    public bool ExceptionIsUnexpected {
      get; private set; // this is only public so tests can see it
    }

    public ErrorDialog(Exception e) {
      InitializeComponent();

      ShowInTaskbar = false;
      this.Icon = WidgetUtil.GetSmallLogo();
      Title = FlLocale.getString("Error", true);
      this.ErrorIcon.Source = WidgetUtil.SystemError;
      LogButton.Content = FlLocale.getString("Open_log_file", true) + "...";
      OKButton.Content = FlLocale.getString("OK");

      // CsServerMethodException is tested before CsException, so an instance that also matches
      // CsException still takes the server-method path.
      if (e is CsServerMethodException) {
        InitFromException((CsServerMethodException)e);
      } else if (e is CsException) {
        ExceptionIsUnexpected = false;
        CsException ce = (CsException)e;

        exitOnClose = ce.ExitOnClose;
        // The first message becomes the main text, and an empty list gives an empty main text.
        string mainMessage = ce.Messages.Count > 0 ? ce.Messages[0] : "";
        MessageTextBox.Text = mainMessage;

        setDetailTextBoxText(ce.GetDetailMessage());

        LogButton.Visibility = Visibility.Hidden;

        // set detail message
        if (ce.HiddenUnderArrow) {
          // The expander repeats every message, including the first, one per line, each built by
          // GetMessageFromParameterPairs.
          DetailsExpander.Visibility = Visibility.Visible;
          DetailsExpander.Header = FlLocale.getString("Details");

          var detailMessage = new TextBlock();

          detailMessage.HorizontalAlignment = HorizontalAlignment.Left;
          detailMessage.TextWrapping = TextWrapping.Wrap;
          detailMessage.Margin = new Thickness(5, 3, 5, 3);

          // add all messages to details
          for (int i = 0; i < ce.Messages.Count; i++) {
            string message = ce.GetMessageFromParameterPairs(i);
            detailMessage.Inlines.Add(message + "\n");
          }

          DetailStackPanel.Children.Add(detailMessage);
        }

        // set message error id
        if (ce.MessageUrl != null) {
          MessageErrorID.Visibility = Visibility.Visible;

          // This default, or MessageUrlText when present, is passed to FlLocale.getString as a
          // locale key before it is shown.
          const string DefaultUrlText = "More_information";
          string messageErrorIDText = DefaultUrlText;
          if (ce.MessageUrlText != null) {
            messageErrorIDText = ce.MessageUrlText;
          }

          Hyperlink messageErrorHyperlink = new Hyperlink(new Run(FlLocale.getString(messageErrorIDText)));
          // The Uri(string) constructor throws UriFormatException when MessageUrl is not a valid
          // URI string.
          messageErrorHyperlink.NavigateUri = new Uri(ce.MessageUrl);
          messageErrorHyperlink.RequestNavigate += new RequestNavigateEventHandler(Hyperlink_RequestNavigate);
          MessageErrorID.Inlines.Add(messageErrorHyperlink);
        }
      } else if (e is UnexpectedServerException) {
        // The main text depends on OutOfMemory. The log button and the pointer to the log file
        // appear only when the server reports a log file.
        ExceptionIsUnexpected = true;
        MessageTextBox.Text = ((UnexpectedServerException)e).OutOfMemory ? FlLocale.getString("Out_of_memory") : FlLocale.getString("An_unexpected_error_occurred");
        bool hasLog = ((UnexpectedServerException)e).HasLogFile;
        LogButton.Visibility = hasLog ? Visibility.Visible : Visibility.Hidden;

        if (hasLog) {
          setDetailTextBoxText(FlLocale.getString("See_the_end_of_log_file_for_details"));
        }
      } else {
        ExceptionIsUnexpected = true;
        // Any other exception type is treated as client-side. Its message and stack trace go to
        // Logger, and Log_Click then opens the log path directly instead of running a server
        // command.
        clientException = true;
        MessageTextBox.Text = FlLocale.getString("An_unexpected_error_occurred");
        Logger.Log(e.Message);
        Logger.Log(e.StackTrace);
        setDetailTextBoxText(FlLocale.getString("See_the_end_of_log_file_for_details"));
      }

      // Forcibly close splash when an error occurs on startup
      if (ScreenSplasher.Splash != null) {
        ScreenSplasher.CloseSplash();
        // This overrides the exception's own ExitOnClose, so closing the dialog shuts down every
        // window while the splash is up.
        exitOnClose = true;
      }

      // When the cs.tfailonerror property has any value, the exception is written to stderr and
      // the process exits with code 1 inside the constructor, before the window can be shown.
      if (SystemUtil.GetProperty("cs.tfailonerror") != null) {
        Console.Error.WriteLine(e.ToString());
        System.Environment.Exit(1);
      }
    }

    /// <summary>
    /// Text must not be null, because its Length is read. For example, a 799-character text
    /// auto-sizes with no horizontal scrolling and a hidden vertical bar, while an 800-character
    /// text gets the fixed 500x300 box with automatic scrollbars.
    /// </summary>
    private void setDetailTextBoxText(string text) {
      DetailTextBox.Text = text;
      if (text.Length < MaxDetailsMessageLength) {
        // NaN is WPF's Auto size, so the box follows its content.
        DetailTextBox.Width = double.NaN;
        DetailTextBox.Height = double.NaN;
        DetailTextBox.HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled;
        DetailTextBox.VerticalScrollBarVisibility = ScrollBarVisibility.Hidden;
      } else {
        DetailTextBox.Width = 500;
        DetailTextBox.Height = 300;
        DetailTextBox.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
        DetailTextBox.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
      }
    }

    /// <summary>
    /// All seven lists are indexed with the same i up to EntityPaths.Count, so each must have at
    /// least that many entries. Entry i renders its title, optional class and method lines, the
    /// line, and a node hyperlink.
    /// </summary>
    private void InitFromException(CsServerMethodException exception) {
      ExceptionIsUnexpected = false;
      exitOnClose = exception.ExitOnClose;
      string mainMessage = exception.Messages.Count > 0 ? exception.Messages[0] : "";
      MessageTextBox.Text = mainMessage;

      setDetailTextBoxText(exception.GetDetailMessage());


      LogButton.Visibility = Visibility.Hidden;
      DetailsExpander.Visibility = Visibility.Visible;
      DetailsExpander.Header = FlLocale.getString("Details");


      List<string> titles = exception.Titles;
      List<string> entityPaths = exception.EntityPaths;
      List<string> nodes = exception.Nodes;
      List<string> tooltips = exception.Tooltips;
      List<string> classNames = exception.ClassNames;
      List<string> methods = exception.Methods;
      List<string> lines = exception.Lines;

      var detailMessage = new TextBlock();
      detailMessage.TextWrapping = TextWrapping.Wrap;
      detailMessage.Margin = new Thickness(5, 3, 5, 3);
      // Indents the sub-lines under each entry's title.
      string margin = "    ";

      for (int i = 0; i < entityPaths.Count; i++) {
        string title = titles[i];
        // The loop declares these fresh on every iteration, so each hyperlink's execute handler
        // captures its own entity path and line.
        var entityPath = entityPaths[i];
        string node = nodes[i];
        string tooltip = tooltips[i];
        string className = classNames[i];
        string method = methods[i];
        var line = lines[i];

        detailMessage.Inlines.Add(title + "\n");
        if (className != null) {
          detailMessage.Inlines.Add(margin + FlLocale.getString("Class[Code]") + ": " + className + "\n");
        }
        if (method != null) {
          detailMessage.Inlines.Add(margin + FlLocale.getString("Method[Code]") + ": " + method + "\n");
        }
        // The line is always written, even when className or method was skipped.
        detailMessage.Inlines.Add(margin + FlLocale.getString("Line[Code]") + ": " + line + "\n");

        detailMessage.Inlines.Add(margin + FlLocale.getString("Node[Modelbuilder]") + ": ");

        Hyperlink hyperlink = new Hyperlink();
        hyperlink.Inlines.Add(node);
        hyperlink.ToolTip = tooltip;

        // set up link command
        var cmd = new RoutedCommand();
        // The link is enabled only when the event source is a Hyperlink and MainWindow is set.
        var canExecuteHandler = new CanExecuteRoutedEventHandler((s, e) => e.CanExecute = e.Source is Hyperlink && MainWindow != null);
        var executeHandler = new ExecutedRoutedEventHandler((s, e) => {
          // The dialog closes before the editor command runs, so OnClosed may already close every
          // window when exitOnClose is set.
          this.Close();
          MainWindow.CommandManager.Run(new MethodEditorOpenCommand(MainWindow, entityPath, (string)line));
        });
        var hyperlinkOpenInMethodEditor = new CommandBinding(cmd, executeHandler, canExecuteHandler);
        hyperlink.CommandBindings.Add(hyperlinkOpenInMethodEditor);
        hyperlink.Command = cmd;

        detailMessage.Inlines.Add(hyperlink);
        detailMessage.Inlines.Add("\n");// make space between the nodes
      }

      DetailStackPanel.Children.Add(detailMessage);
    }

    void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e) {
      // Only exact Hyperlink senders are handled. Subclasses are ignored, and the event is left
      // unhandled for them.
      if (sender.GetType() != typeof(Hyperlink)) return;
      ProcessStartInfo sInfo = new ProcessStartInfo(e.Uri.AbsoluteUri);
      Process.Start(sInfo);
      e.Handled = true;
    }

    /// <summary>
    /// Always treated as unexpected. The main message and each non-empty entry in messages are used
    /// as locale keys, and null or empty entries are skipped.
    /// </summary>
    public ErrorDialog(string mainMessage, string[] messages, bool exitOnClose) {
      InitializeComponent();

      ExceptionIsUnexpected = true;

      this.Icon = WidgetUtil.GetSmallLogo();
      Title = FlLocale.getString("RENNETOR_Error", true);
      ErrorIcon.Source = WidgetUtil.SystemError;
      LogButton.Content = FlLocale.getString("Open_log_file", true) + "...";
      OKButton.Content = FlLocale.getString("OK");


      this.exitOnClose = exitOnClose;
      MessageTextBox.Text = FlLocale.getString(mainMessage);

      StringBuilder detailMessage = new StringBuilder();
      for (int i = 0; i < messages.Length; i++) {
        if (messages[i] != null && messages[i].Length > 0) {
          // Only the entry at the final index is appended without a line break. For ["a","b",""],
          // the empty last entry is skipped and "b" keeps its AppendLine, so the result is "a",
          // "b" and a trailing newline.
          if (i == messages.Length - 1) {
            detailMessage.Append(FlLocale.getString(messages[i]));
          } else {
            detailMessage.AppendLine(FlLocale.getString(messages[i]));
          }
        }
      }

      setDetailTextBoxText(detailMessage.ToString());

      LogButton.Visibility = Visibility.Hidden;

      // Forcibly close splash when an error occurs on startup
      if (ScreenSplasher.Splash != null) {
        ScreenSplasher.CloseSplash();
        this.exitOnClose = true;
      }
    }

    private void OK_Click(object sender, RoutedEventArgs e) {
      this.Close();
    }

    private void Log_Click(object sender, RoutedEventArgs e) {
      // Set only by the exception constructor's fallback branch, so the message-list constructor
      // and the server errors use OpenLogFileCommand.
      if(clientException) {
        // No reason to call server method to get log file path
        System.Diagnostics.Process.Start(SystemUtil.GetLogFilePath());
      } else {
        this.MainWindow.CommandManager.Run(new OpenLogFileCommand());
      }
    }

    protected override void OnClosed(EventArgs e) {
      base.OnClosed(e);
      if (exitOnClose) {
        // Runs after the base close logic, so every window is closed only once this dialog itself
        // has closed.
        App.DesktopApplication.CloseAllWindows();
      }
    }
  }

  /// <summary>
  /// Adds 2 to a double font size, so 12 becomes 14. Any non-double value makes the cast throw, and
  /// ConvertBack returns null, which makes this converter usable only for one-way bindings.
  /// </summary>
  public class ErrorFontSize : IValueConverter {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
      return ((double)value) + 2;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
      return null;
    }
  }


}
