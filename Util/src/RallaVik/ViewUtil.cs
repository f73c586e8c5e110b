namespace RallaVik
{
    public class ViewUtil
    {
        /// <summary>
        /// Defines different types of view operation that needs
        /// to be performed in the UI plugin based on what the
        /// client has requested.
        /// </summary>
        public enum ShowViewOperation
        {
            /// <summary>
            /// How the UI plugin should act on a client's view request.
            /// </summary>
            CREATE,
            SHOW_NO_FOCUS,
            SHOW_FOCUS,
            ATTACH,
            TOGGLE,
            BELOW_TARGET,
            ABOVE_SOURCE,
            EXPLICIT_ACTIVATE,
            PASSIVE_TOOL_WINDOW,
            NormalAndFocus,
            // The operations a server view (NData's view container) names.
            OPEN,
            OPEN_DIALOG,
            CLOSE,
            REFRESH_CURRENT,
            RETURN_PREVIOUS,
            SHOW_INLINE
        }
    }
}
