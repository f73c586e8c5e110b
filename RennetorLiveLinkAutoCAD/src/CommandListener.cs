namespace Rennetor.LiveLink.AutoCAD.Core
{
    using System;
    using System.ComponentModel.Composition;
    using Rennetor.LiveLink.AutoCAD.Interfaces;

    /// <summary>
    /// Hands each command object that AutoCAD creates on to the transaction manager, which then
    /// attaches to its command events.
    /// </summary>
    [PartMetadata("RennetorVersion", "5.2a")]
    public class CommandListener : ICommandListener
    {
        private static readonly ICommandListener _Instance = new CommandListener();
        private IAutoCadCommands _Commands;

        private CommandListener()
        {
        }

        public event EventHandler NewCommandInstance;

        /// <summary>
        /// Gets the assembly singleton
        /// </summary>
        public static ICommandListener Instance
        {
            get
            {
                return _Instance;
            }
        }

        public ITransactionManager TransactionManager { get; set; }

        public IAutoCadCommands Commands
        {
            get
            {
                return _Commands;
            }

            set
            {
                _Commands = value;

                if (NewCommandInstance != null)
                {
                    NewCommandInstance(this, EventArgs.Empty);
                }
            }
        }
    }
}
