/*
 * Blocks or unblocks the desktop windows while a bridge command runs, and skips API commands
 * entirely. Block moves the work onto the window dispatcher thread and waits for it there. doBlock
 * then walks the window manager's windows. For a command that will open a new desktop, the tags of
 * the windows blocked at block time are saved on the command, and the matching unblock call
 * touches only those windows.
 */
namespace IxteTia.Bridge
{
    using System;
    using System.Collections.Generic;
    using Rennetor.Communication;
    using Rennetor.Command;
    using System.Windows.Threading;
    using System.Threading;

    public class DesktopBlocker : IClientBlocker
    {
        public DesktopApplication desktopApp { get; protected set; }

        public DesktopBlocker(DesktopApplication desktopApp)
        {
            this.desktopApp = desktopApp;
        }

        public void Block(BridgeCommand command, bool block)
        {
            if (command.IsAPICommand())
            {
                // API commands do not require blocking
            }
            else
            {
                // Invoke, unlike BeginInvoke, holds the calling thread until doBlock has run, so
                // the block state is in place before the caller continues.
                if (System.Threading.Thread.CurrentThread != desktopApp.WindowManager.GetDispatcher().Thread)
                {
                    // Coming from a thread that is not the dispatcher's - block synchronously on the dispatcher
                    desktopApp.WindowManager.GetDispatcher().Invoke((System.Action)(() => 
                    {
                        doBlock(command, block);
                    }));
                }
                else
                {
                    doBlock(command, block);
                }
            }
        }

        private void doBlock(BridgeCommand command, bool block)
        {
            List<String> blockedDesktopsAtBlock = null;
            if (command.WillOpenNewDesktop)
            {
                // On block a fresh list is made and stored on the command; on unblock the list
                // saved at block time is read back. Example: A and B are blocked and the command
                // opens C, so on unblock the list is [A, B] and C is left alone. Without a new
                // desktop the list stays null, and every window is handled in both directions.
                blockedDesktopsAtBlock = (block) ? new List<String>() : command.BlockedDesktops;
                if (block)
                {
                    command.BlockedDesktops = blockedDesktopsAtBlock;
                }
            }

            foreach (MainWindow window in desktopApp.WindowManager)
            {
                if (block || blockedDesktopsAtBlock == null || blockedDesktopsAtBlock.Contains(window.Tag))
                {
                    if (block && blockedDesktopsAtBlock != null)
                    {
                        blockedDesktopsAtBlock.Add(window.Tag);
                    }

                    if (!window.DialogViewManager.Block(block))
                    {
                        // Only block if dialogs were not blocked
                        window.Block(block, command.WillOpenNewDesktop);
                    }
                }
            }

            // Runs after the window loop for both block and unblock, whatever the command opens.
            IxteTia.XFiles.XPlayer.SetXBlocking(block);
        }
    }
}
