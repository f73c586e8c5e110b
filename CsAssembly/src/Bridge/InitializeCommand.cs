/*
 * Builds the INITIALIZE request from the current set of desktop windows. One pass over the window
 * manager fills four index-aligned lists: type, tag, visibility and open optional views. Each list
 * is sent as an array. A second pass records the main desktop's visibility in MainDesktopVisible,
 * and the desktop and licence parameters follow only when supplied.
 */
using Rennetor.Command;
using Rennetor.NData;
using System.Collections.Generic;

namespace IxteTia.Bridge {
    internal class InitializeCommand : BasicInitializeCommand {
        #region Properties
        /// <summary>
        /// Taken from the last window whose type is "MAINWINDOW", and stays false when there is no
        /// such window.
        /// </summary>
        public bool MainDesktopVisible {
            get;
            private set;
        }
        #endregion
        #region Constructors
        public InitializeCommand(bool singleProcess, bool? singleDesktop, string[] prefProps, string[] prefValues, NDisconnectInfo disconnectInfo)
            : base(CommandType.INITIALIZE, true, prefProps, prefValues) {

            List<string> types = new List<string>();
            List<string> tags = new List<string>();
            List<bool> visibleList = new List<bool>();
            List<string[]> openViewList = new List<string[]>();

            foreach (MainWindow win in App.DesktopApplication.WindowManager) {
                types.Add(win.WindowType);
                tags.Add(win.Tag);
                visibleList.Add(win.MainView.GetVisible());
                var openViews = win.MainView.GetOpenOptionalViews();
                // Keeps a slot even when there are no open views, so index i still matches the
                // other three lists. In that case the entry is null.
                openViewList.Add(openViews != null ? openViews.ToArray() : null);
            }
            for (int i = 0; i < types.Count; i++) {
                if (types[i] == "MAINWINDOW") {
                    MainDesktopVisible = visibleList[i];
                }
            }
            AddParameter("WindowTypes", types.ToArray());
            AddParameter("WindowTags", tags.ToArray());
            AddParameter("Visible", visibleList.ToArray());
            AddParameter("OpenViews", openViewList.ToArray());

            // Sent only when the nullable has a value, so a null argument leaves the parameter out
            // entirely.
            if (singleDesktop.HasValue) {
                AddParameter("UseSingleDesktop", singleDesktop.Value);
            }
            if (disconnectInfo != null) {
                AddParameter("Licenses", disconnectInfo.Licenses);
                AddParameter("BlockedLicenses", disconnectInfo.BlockedLicenses);
                AddParameter("NoTestLicenses", disconnectInfo.NoTestLicenses);
            }
        }
        #endregion
    }
}
