/*
 * Builds selection commands, and the constructor chosen sets both the operation and the selection
 * type. Two arrays give SELECTCONFIRM, one array with a confirm flag gives SELECT, and one array
 * alone gives CONFIRM. Int arrays are sent as GEOMENTITY, string arrays as OBJECT, and arrays of
 * string arrays as OBJECTENTITY. Every constructor adds the target axis only when it is non-null.
 */
namespace IxteTia.Bridge
{
    using System.Windows;

    using RallaVik;
    using Rennetor.Command;
    using IxteTia.XFiles;

    using Xceed.Wpf.AvalonDock.Layout;
    using Xceed.Wpf.AvalonDock.Controls;

    using IxteTia.Controls;
    using Xceed.Wpf.AvalonDock;
    using System.Windows.Interop;
    using System.Windows.Controls.Primitives;
    using System.Windows.Automation.Peers;
    using System.Windows.Controls;


    public class XSelectCommand : MainWindowCommand
    {
        /// <summary>
        /// Both enums are sent under their member names through ToString.
        /// </summary>
        public enum SelectionOperation
        {
            SELECT,
            CONFIRM,
            SELECTCONFIRM
        }

        public enum SelectionType
        {
            GEOMENTITY,
            OBJECT,
            OBJECTENTITY,
        }

        /// <summary>
        /// An int array as the third argument, not a bool, picks this constructor over the SELECT
        /// one. Dimension is sent even when eDim is -1, unlike the constructors that test eDim &gt;
        /// -1.
        /// </summary>
        public XSelectCommand(MainWindow mainWindow, int eDim, int[] select, int[] confirm, string targetAxis) : base(mainWindow, BridgeCommand.CommandType.XSELECT)
        {
            AddParameter("Operation", SelectionOperation.SELECTCONFIRM.ToString());
            AddParameter("Selection", select);
            AddParameter("Confirm", confirm);
            AddParameter("SelectionType", SelectionType.GEOMENTITY.ToString());

            AddParameter("Dimension", eDim);
            if (targetAxis != null)
            {
                AddParameter("TargetAxis", targetAxis);
            }
        }

        /// <summary>
        /// Confirms the given entities directly; Dimension is again sent whatever its value.
        /// </summary>
        public XSelectCommand(MainWindow mainWindow, int eDim, int[] entities, string targetAxis) : base(mainWindow, BridgeCommand.CommandType.XSELECT)
        {
            AddParameter("Operation", SelectionOperation.CONFIRM.ToString());
            AddParameter("Selection", entities);
            AddParameter("SelectionType", SelectionType.GEOMENTITY.ToString());
            AddParameter("Dimension", eDim);
            if (targetAxis != null)
            {
                AddParameter("TargetAxis", targetAxis);
            }
        }

        /// <summary>
        /// Dimension is left out when eDim is -1 or lower. Confirm is sent, as false, only when
        /// confirm is false. Example: eDim -1, confirm true and a null targetAxis send only
        /// Operation, SelectionType and Selection.
        /// </summary>
        public XSelectCommand(MainWindow mainWindow, int eDim, int[] entities, bool confirm, string targetAxis) : base(mainWindow, BridgeCommand.CommandType.XSELECT)
        {
            AddParameter("Operation", SelectionOperation.SELECT.ToString());
            AddParameter("SelectionType", SelectionType.GEOMENTITY.ToString());
            AddParameter("Selection", entities);
            if (eDim > -1)
            {
                AddParameter("Dimension", eDim);
            }
            if (!confirm)
            {
                AddParameter("Confirm", false);
            }
            if (targetAxis != null)
            {
                AddParameter("TargetAxis", targetAxis);
            }
        }

        /// <summary>
        /// Objects carry no dimension. The confirm flag follows the same rule: false is sent, true
        /// is omitted.
        /// </summary>
        public XSelectCommand(MainWindow mainWindow, string[] objects, bool confirm, string targetAxis) : base(mainWindow, BridgeCommand.CommandType.XSELECT)
        {
            AddParameter("Operation", SelectionOperation.SELECT.ToString());
            AddParameter("SelectionType", SelectionType.OBJECT.ToString());
            AddParameter("Selection", objects);
            if (!confirm)
            {
                AddParameter("Confirm", false);
            }
            if (targetAxis != null)
            {
                AddParameter("TargetAxis", targetAxis);
            }
        }

        /// <summary>
        /// Object confirmation with no Dimension and no Confirm parameter.
        /// </summary>
        public XSelectCommand(MainWindow mainWindow, string[] objects, string targetAxis) : base(mainWindow, BridgeCommand.CommandType.XSELECT)
        {
            AddParameter("Operation", SelectionOperation.CONFIRM.ToString());
            AddParameter("SelectionType", SelectionType.OBJECT.ToString());
            AddParameter("Selection", objects);
            if (targetAxis != null)
            {
                AddParameter("TargetAxis", targetAxis);
            }
        }

        /// <summary>
        /// The selection and confirmation lists are sent side by side under Selection and Confirm.
        /// </summary>
        public XSelectCommand(MainWindow mainWindow, string[] select, string[] confirm, string targetAxis) : base(mainWindow, BridgeCommand.CommandType.XSELECT)
        {
            AddParameter("Operation", SelectionOperation.SELECTCONFIRM.ToString());
            AddParameter("Selection", select);
            AddParameter("Confirm", confirm);
            AddParameter("SelectionType", SelectionType.OBJECT.ToString());
            if (targetAxis != null)
            {
                AddParameter("TargetAxis", targetAxis);
            }
        }

        /// <summary>
        /// Object entities with a Dimension that is sent even when eDim is negative.
        /// </summary>
        public XSelectCommand(MainWindow mainWindow, int eDim, string[][] objects, bool confirm, string targetAxis) : base(mainWindow, BridgeCommand.CommandType.XSELECT)
        {
            AddParameter("Operation", SelectionOperation.SELECT.ToString());
            AddParameter("SelectionType", SelectionType.OBJECTENTITY.ToString());
            AddParameter("Selection", objects);
            AddParameter("Dimension", eDim);
            if (!confirm)
            {
                AddParameter("Confirm", false);
            }
            if (targetAxis != null)
            {
                AddParameter("TargetAxis", targetAxis);
            }
        }

        /// <summary>
        /// Same as the previous constructor, but with no Dimension parameter at all.
        /// </summary>
        public XSelectCommand(MainWindow mainWindow, string[][] objects, bool confirm, string targetAxis) : base(mainWindow, BridgeCommand.CommandType.XSELECT)
        {
            AddParameter("Operation", SelectionOperation.SELECT.ToString());
            AddParameter("SelectionType", SelectionType.OBJECTENTITY.ToString());
            AddParameter("Selection", objects);
            if (!confirm)
            {
                AddParameter("Confirm", false);
            }
            if (targetAxis != null)
            {
                AddParameter("TargetAxis", targetAxis);
            }
        }

        /// <summary>
        /// Dimension is left out for eDim -1 or lower; with eDim 2 it is sent as 2.
        /// </summary>
        public XSelectCommand(MainWindow mainWindow, int eDim, string[][] objects, string targetAxis) : base(mainWindow, BridgeCommand.CommandType.XSELECT)
        {
            AddParameter("Operation", SelectionOperation.CONFIRM.ToString());
            AddParameter("Selection", objects);
            AddParameter("SelectionType", SelectionType.OBJECTENTITY.ToString());
            if (eDim > -1)
            {
                AddParameter("Dimension", eDim);
            }

            if (targetAxis != null)
            {
                AddParameter("TargetAxis", targetAxis);
            }
        }

        /// <summary>
        /// Two nested arrays select and confirm at once. Dimension follows the same eDim &gt; -1
        /// rule.
        /// </summary>
        public XSelectCommand(MainWindow mainWindow, int eDim, string[][] select, string[][] confirm, string targetAxis) : base(mainWindow, BridgeCommand.CommandType.XSELECT)
        {
            AddParameter("Operation", SelectionOperation.SELECTCONFIRM.ToString());
            AddParameter("Selection", select);
            AddParameter("Confirm", confirm);
            AddParameter("SelectionType", SelectionType.OBJECTENTITY.ToString());
            if (eDim > -1)
            {
                AddParameter("Dimension", eDim);
            }
            if (targetAxis != null)
            {
                AddParameter("TargetAxis", targetAxis);
            }
        }
    }
}
