using Rennetor.Command;

namespace IxteTia.Bridge {
  // Post-initialization command. Used to indicate that a batch of views have been created and shown
  public class PostInitializeCommand : BasicPostInitializeCommand  {

    /// <summary>
    /// The desktop tag comes from the window, not from a parameter.
    /// </summary>
    public PostInitializeCommand(MainWindow mainWindow, bool allowInitialModelWizard)
      : base(CommandType.POSTINITIALIZE) {
      AddParameter("DesktopTag", mainWindow.Tag);
      AddParameter("AllowInitialModelWizard", allowInitialModelWizard);
    }
  }
}
