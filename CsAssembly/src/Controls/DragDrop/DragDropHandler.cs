/*
 * Turns drag-and-drop callbacks into DragDropCommand objects built on the main window and passes
 * them to DragDropCommunicator. Start, drag-over and operation-changed calls use Get and decode
 * the returned NModelData into an answer. Finish and drop calls use Set and return nothing.
 * Target-related calls add the drop target tag, operation detail and mouse position as string
 * parameters. The only state is the MainWindow given to the constructor.
 */
using System;
using RallaVik;
using IxteTia.Bridge;
using Rennetor.NData;

namespace IxteTia.Controls.DragDrop
{
    public class DragDropHandler
    {
        private MainWindow mainWindow;

        public DragDropHandler(MainWindow mainWindow)
        {
            this.mainWindow = mainWindow;
        }

        /// <summary>
        /// On the CAD desktop, a running blocking command refuses the drag at once, without
        /// building or sending any command. Otherwise the reply's BooleanValue decides whether the
        /// drag may begin.
        /// </summary>
        public bool DragStart(String[] modelContext)
        {
            if (SystemUtil.IsCadDesktop &&
                mainWindow.CommandManager.IsRunningBlockingCommand)
            {
                return false;
            }

            // Unlike the other calls, the command here is built from the caller's model context
            // array rather than from a fixed command name.
            DragDropCommand useCmd = new DragDropCommand(mainWindow, modelContext);
            bool enableDrag = DragDropCommunicator.Get(useCmd).BooleanValue;

            return enableDrag;
        }

        public void DragFinished()
        {
            DragDropCommand useCmd = new DragDropCommand(mainWindow, "DragFinished");
            DragDropCommunicator.Set(useCmd);
        }

        public DragDropEffect DragOver(IDroppable dropTarget, DragDropStatus status)
        {
            DragDropCommand useCmd = new DragDropCommand(mainWindow, "DragOver");
            useCmd.AddParameter("DropTargetTag", dropTarget.DropTargetTag);
            useCmd.AddParameter("OperationDetail", status.Detail.ToString());
            useCmd.AddParameter("MousePosition", status.MousePosition.ToString());
            
            NModelData md = DragDropCommunicator.Get(useCmd);

            DragDropEffect effect = new DragDropEffect();
            // The reply's StringArray must hold at least two entries: first a DragDropDetail
            // member name, then a DragDropFeedBack member name. Enum.Parse throws if the text
            // matches no member, and fewer entries throw on indexing.
            effect.Detail = (DragDropDetail)Enum.Parse(typeof(DragDropDetail), md.StringArray[0]);
            effect.FeedBack = (DragDropFeedBack)Enum.Parse(typeof(DragDropFeedBack), md.StringArray[1]);
         
            return effect;
        }

        /// <summary>
        /// Built and decoded exactly like DragOver; only the command name sent differs.
        /// </summary>
        public DragDropEffect DragOperationChanged(IDroppable dropTarget, DragDropStatus status)
        {
            DragDropCommand useCmd = new DragDropCommand(mainWindow, "DragOperationChanged");
            useCmd.AddParameter("DropTargetTag", dropTarget.DropTargetTag);
            useCmd.AddParameter("OperationDetail", status.Detail.ToString());
            useCmd.AddParameter("MousePosition", status.MousePosition.ToString());
           
            NModelData md = DragDropCommunicator.Get(useCmd);
            
            DragDropEffect effect = new DragDropEffect();
            effect.Detail = (DragDropDetail)Enum.Parse(typeof(DragDropDetail), md.StringArray[0]);
            effect.FeedBack = (DragDropFeedBack)Enum.Parse(typeof(DragDropFeedBack), md.StringArray[1]);
          
            return effect;
        }

        /// <summary>
        /// Sends the same three parameters as DragOver but through Set, so no effect comes back to
        /// the caller.
        /// </summary>
        public void Drop(IDroppable dropTarget, DragDropStatus status)
        {
            DragDropCommand useCmd = new DragDropCommand(mainWindow, "Drop");
            useCmd.AddParameter("DropTargetTag", dropTarget.DropTargetTag);
            useCmd.AddParameter("OperationDetail", status.Detail.ToString());
            useCmd.AddParameter("MousePosition", status.MousePosition.ToString());
            
            DragDropCommunicator.Set(useCmd);
        }
    }
}
