namespace IxteTia.Help
{
    /// <summary>
    /// Enumerates the possible GUI contexts in a central location, facilitating their use as parameter values and as references from HTML.
    /// </summary>
    public enum GUIContext
    {
        /// <summary>
        /// The names are referenced from HTML help, so renaming a value breaks those links.
        /// </summary>
        ADDPHYSICSVIEW,
        ADDSTUDYVIEW,
        APPLICATIONLIBRARY,
        APPLICATIONLIBRARYUPDATE,
        COMPLETION,
        DESKTOPVIEW,
        MATERIALBROWSER,
        MODELTREE,
        MODELWIZARD,
        MODELNAVIGATOR,
        NEWVIEW,
        PARTLIBRARY,
        PARTLIBRARYUPDATE,
        PROPERTIES,
        SETTINGS,
        RIBBON,
    }
}
