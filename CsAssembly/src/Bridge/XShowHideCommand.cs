/*
 * Builds XSHOWHIDE requests that show or hide one of three kinds of selection, told apart by the
 * SelectionType member name. These are geometric entity numbers with a dimension, object names
 * without one, or per-object entity lists with a dimension.
 */
using Rennetor.Command;
namespace IxteTia.Bridge {
    public class XShowHideCommand : MainWindowCommand {
        public XShowHideCommand(MainWindow mainWindow, int edim, int[] entities, bool show)
            : base(mainWindow, CommandType.XSHOWHIDE) {
            AddParameter("Selection", entities);
            AddParameter("SelectionType","" + XSelectCommand.SelectionType.GEOMENTITY);
            AddParameter("Dimension",edim);
            AddParameter("Show",show);
        }

        public XShowHideCommand(MainWindow mainWindow, string[] objects, bool show)
            : base(mainWindow, CommandType.XSHOWHIDE) {
            AddParameter("SelectionType", "" + XSelectCommand.SelectionType.OBJECT);
            AddParameter("Selection",objects);
            AddParameter("Show",show);
        }

        public XShowHideCommand(MainWindow mainWindow, int edim, string[][] objects, bool show)
            : base(mainWindow, CommandType.XSHOWHIDE) {
            AddParameter("SelectionType", "" + XSelectCommand.SelectionType.OBJECTENTITY);
            AddParameter("Selection", objects);
            AddParameter("Dimension",edim);
            AddParameter("Show",show);
        }
    }
}
