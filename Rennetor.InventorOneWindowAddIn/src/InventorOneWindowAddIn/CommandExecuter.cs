/*
 * Binds one Inventor ribbon button to a command tag. The constructor subscribes to the button's
 * OnExecute event, and each click passes the current ActionCommandTag to the shared
 * CommandsHandler, which decides what the tag does.
 */
using Rennetor.ComAddIn.AddIn;
using Inventor;

namespace Rennetor.InventorOneWindowAddIn
{
    class CommandExecuter
    {
        #region Members

        private readonly CommandsHandler m_commandsHandler;

        #endregion

        #region Constructor

        /// <summary>
        /// The command of a ribbon button: its tag runs when the button is executed.
        /// </summary>
        public CommandExecuter(CommandsHandler commandsHandler, ButtonDefinition button, string actionCommandTag)
        {
            m_commandsHandler = commandsHandler;
            ActionCommandTag = actionCommandTag;
            InternalName = button.InternalName;
            button.OnExecute += ExecuteCommand;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Settable after construction, so the tag sent on the next click can change without
        /// rebinding the button.
        /// </summary>
        public string ActionCommandTag { get; set; }
        public string InternalName { get; private set; }

        #endregion

        #region Interface Implementations

        private void ExecuteCommand(NameValueMap Context)
        {
            m_commandsHandler.ExecuteCommandAction(ActionCommandTag);
        }


        #endregion


    }
}
