namespace RENNETOR.LiveLink.Revit.Interfaces
{
    /// <summary>
    /// Registers the add-in's dockable panes with the host; the add-in's registrator implements it.
    /// </summary>
    public interface IDockablePanesRegistrator
    {
    }
}
