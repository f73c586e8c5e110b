using System;

namespace MineLia.Controls
{
    public class PerspectiveUtil
    {
        /// <summary>
        /// The desktop's perspectives, named by the ids the server sends; White is the blank
        /// perspective.
        /// </summary>
        public enum PerspectiveType
        {
            White,
            model_builder,
            fullwindow,
            FULLWINDOW_EDIT,
            methodeditor,
            functionbuilder,
            sequenceeditor,
            APPLICATION,
            JAVA
        }

        /// <summary>
        /// The id is matched ignoring case; an unknown id throws ArgumentException.
        /// </summary>
        public static PerspectiveType String2Type(string perspectiveId)
        {
            return (PerspectiveType)Enum.Parse(typeof(PerspectiveType), perspectiveId, true);
        }
    }
}
