/*
 * Builds a section change as a widget change of type SECTION carrying the new value, and adds the
 * SectionTag of the changed section.
 */
namespace IxteTia.Bridge {
    public class WidgetSectionChangeCommand : WidgetChangeCommand {
        #region Constructors
        public WidgetSectionChangeCommand(MainWindow mainWindow, string tag, string viewTag, string sectionTag,
            string value)
            : base(mainWindow, tag, viewTag, ChangeWidgetType.SECTION, value)
        {
            AddParameter("SectionTag", sectionTag);
        }
        #endregion
    }
}
