/*
 * Shows multi-level progress in a grid and mirrors a summary in the main window's status bar. The
 * grid is built lazily on the first Update or Clear: grid row 1 holds the column headers, and rows
 * 2 to 11 hold ten detail rows of five labels with a stop button in column 5. Update picks one of
 * three modes. When attach is visible it shows the status bar attach state, when the progress
 * target is this view it fills the grid and status bar, and otherwise it clears. A stop button
 * sends a ProgressCommand whose level is its row index.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using Rennetor.NData;
using Rennetor.Command;
using Markup = System.Windows.Markup;
using MineLia;
using MineLia.Controls;
using IxteTia.Controls;
using IxteTia.Bridge;

namespace IxteTia
{
    public partial class ProgressView : UserControl, Markup.IComponentConnector
    {
        /// <summary>
        /// These counts fix the grid shape, and Update reads exactly this many entries from the
        /// NProgressInfo arrays.
        /// </summary>
        const int NDetailRows = 10;
        const int NDetailColumns = 5;

        /// <summary>
        /// Replaced on every Init call, so StopClick uses the window passed to the most recent
        /// Update or Clear.
        /// </summary>
        private MainWindow mainWindow;
        private bool initialized = false;

        private readonly Label[] ColumnHeaders = new Label[NDetailColumns];
        private readonly Button[] StopButtons = new Button[NDetailRows];
        private readonly Label[,] ProgressLabels = new Label[NDetailRows, NDetailColumns];

        public ProgressView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must run before any array access, so Update and Clear both call it first; the
        /// initialized flag makes sure the controls are created only once.
        /// </summary>
        private void Init(MainWindow mainWindow)
        {
            this.mainWindow = mainWindow;
            if (!initialized)
            {
                initialized = true;
                int row;
                for (int c = 0; c < NDetailColumns; c++)
                {
                    row = 1;
                    ColumnHeaders[c] = new Label();
                    ColumnHeaders[c].Content = "";
                    ColumnHeaders[c].FontWeight = System.Windows.FontWeights.Bold;
                    Grid.SetRow(ColumnHeaders[c], row);
                    Grid.SetColumn(ColumnHeaders[c], c);
                    DetailGrid.Children.Add(ColumnHeaders[c]);
                }

                // FindResource throws if a key is missing; the as cast yields null if the resource
                // is not a Style.
                Style labelStyle = mainWindow.MainView.FindResource("ProgressLabel") as Style;
                Style stopStyle = mainWindow.MainView.FindResource("ProgressStopButton") as Style;
                for (int r = 0; r < NDetailRows; r++)
                {
                    // Detail row r sits in grid row r + 2, so r = 0 is in row 2 and r = 9 is in
                    // row 11, below the headers in row 1.
                    row = r + 2;
                    for (int c = 0; c < NDetailColumns; c++)
                    {
                        ProgressLabels[r, c] = new Label();
                        ProgressLabels[r, c].Content = "";
                        ProgressLabels[r, c].Style = labelStyle;
                        Grid.SetRow(ProgressLabels[r, c], row);
                        Grid.SetColumn(ProgressLabels[r, c], c);
                        DetailGrid.Children.Add(ProgressLabels[r, c]);
                    }

                    this.StopButtons[r] = new Button();
                    this.StopButtons[r].Content = "";
                    this.StopButtons[r].Style = stopStyle;
                    this.StopButtons[r].Visibility = Visibility.Hidden;
                    // The row index is stored as a string, and StopClick parses it back; for
                    // example the button in row 3 has Tag "3" and sends level 3.
                    this.StopButtons[r].Tag = r.ToString();
                    this.StopButtons[r].Click += new RoutedEventHandler(StopClick);

                    Grid.SetRow(StopButtons[r], row);
                    // Column NDetailColumns (5) lies just right of the five label columns 0 to 4.
                    Grid.SetColumn(StopButtons[r], NDetailColumns);
                    DetailGrid.Children.Add(StopButtons[r]);
                }
            }
        }

        private IStatusBar GetStatusBar()
        {
            return mainWindow.MainView.GetStatusBar();
        }

        public void Update(MainWindow mainWindow, NProgressInfo info)
        {
            Init(mainWindow);
            IStatusBar statusBar = GetStatusBar();

            // This runs before the mode checks, so when both ResetAttachState and AttachVisible
            // are set, attach is first disabled and then re-enabled below.
            if (info.ResetAttachState && statusBar != null) {
                statusBar.SetAttachEnabled(false);
            }

            if (info.AttachVisible)
            {
                this.message.Content = "";
                if (statusBar != null)
                {
                    statusBar.SetAttachEnabled(true);
                    statusBar.SetOperationalCancelButton(true);
                    statusBar.HideProgress();
                    statusBar.SetCancel(info.CancelVisible, info.CancelEnabled, info.CancelIcon, info.CancelTooltip, info.ProgressTooltip);
                }
                // Attach mode leaves the detail grid as it was.
                return;
            }
            else if (info.ProgressTarget() == ProgressTarget.PROGRESS_VIEW)
            {
                this.message.Content = info.Message;
                if (statusBar != null)
                {
                    statusBar.ShowProgress(info.Work);
                    statusBar.SetCancel(info.CancelVisible, info.CancelEnabled, info.CancelIcon, info.CancelTooltip, info.ProgressTooltip);
                    // Message fallback: a non-empty Message wins, else the first cell of the first
                    // detail level, else null. For example, Message "" with DetailLevels[0] =
                    // {"Loading", …} gives "Loading".
                    string messageText = null;
                    if (info.Message != null && !info.Message.Equals("")) {
                        messageText = info.Message;
                    } else if (info.DetailLevels != null && info.DetailLevels.Count >= 1 && info.DetailLevels[0] != null && info.DetailLevels[0].Length >= 1) {
                        messageText = info.DetailLevels[0][0];
                    }
                    statusBar.ProgressMessage(messageText);
                    statusBar.SetOperationalCancelButton(false);
                }

                // Needs at least five DetailHeaders entries.
                for (int c = 0; c < NDetailColumns; c++)
                {
                    this.ColumnHeaders[c].Content = info.DetailHeaders[c];
                }

                // Needs at least ten levels of at least five cells each, plus ten entries in
                // DetailLevelEnabled and StopVisible.
                string[][] detailLevelsCopy = info.DetailLevels.ToArray();

                for (int r = 0; r < NDetailRows; r++)
                {
                    for (int c = 0; c < NDetailColumns; c++)
                    {
                        // With a TextBlock as content, the Label shows the text literally rather
                        // than treating an underscore as an access key.
                        TextBlock tb = new TextBlock();
                        tb.Text = detailLevelsCopy[r][c];
                        ProgressLabels[r, c].Content = tb;

                        this.ProgressLabels[r, c].IsEnabled = info.DetailLevelEnabled[r];
                        // Disabled rows are Collapsed here, so they take no space, while Clear
                        // uses Hidden, which keeps their space.
                        this.ProgressLabels[r, c].Visibility = info.DetailLevelEnabled[r] ? Visibility.Visible : Visibility.Collapsed;
                    }
                    // Every button gets the same StopText; only visibility and the enabled state
                    // vary per row.
                    this.StopButtons[r].SetValue(ContentProperty, info.StopText);
                    this.StopButtons[r].Visibility = info.StopVisible[r] ? Visibility.Visible : Visibility.Collapsed;
                    this.StopButtons[r].IsEnabled = info.DetailLevelEnabled[r];
                }
            }
            else
            {
                this.Clear(mainWindow);
            }
        }

        /// <summary>
        /// Only visibility is reset here; label contents stay until the next Update overwrites
        /// them.
        /// </summary>
        public void Clear(MainWindow mainWindow)
        {
            Init(mainWindow);
            this.message.Content = "";
            IStatusBar statusBar = GetStatusBar();
            if (statusBar != null)
            {
                statusBar.HideProgress();
            }

            for (int c = 0; c < NDetailColumns; c++)
            {
                ColumnHeaders[c].Content = "";
            }

            for (int r = 0; r < NDetailRows; r++)
            {
                for (int c = 0; c < NDetailColumns; c++)
                {
                    this.ProgressLabels[r, c].Visibility = Visibility.Hidden;
                }
                this.StopButtons[r].Visibility = Visibility.Hidden;
            }
        }

        void StopClick(object sender, RoutedEventArgs e)
        {
            Button b = e.Source as Button;
            int level = Int32.Parse((string)b.Tag);

            bool cancel = false;
            // A stop sends cancel = false with this row's level, while the window's cancel button
            // sends cancel = true with level -1.
            ProgressCommand command = new ProgressCommand(mainWindow, cancel, level, false);
            mainWindow.CommandManager.Run(command);
        }
    }
}
