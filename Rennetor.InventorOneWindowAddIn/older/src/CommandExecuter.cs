/*
 * Holds an action tag and, when its execute handler runs, passes that tag unchanged to the shared
 * commands handler. The Inventor context map is ignored.
 */
namespace Rennetor.InventorOneWindowAddIn
{
    class CommandExecuter
    {
        private readonly CommandsHandler m_commandsHandler;
        
        public string ActionCommandTag { get; set; }

        public string InternalName 
        {
            get;
            private set;
        }

        private void ExecuteCommand(Inventor.NameValueMap Context)
        {
            m_commandsHandler.ExecuteCommandAction(ActionCommandTag);
        }
    }
}
