/*
 * Builds GETCONTEXTMENU requests that carry the clipboard text plus one kind of target: the
 * general context, a model-builder selection with a menu counter, or a tagged item. The
 * tagged-item overloads all lead into the nine-argument constructor. Slots a caller does not
 * supply are filled with null, so those parameters are left out of the request.
 */
using Rennetor.Command;

namespace IxteTia.Bridge {
    public class GetContextMenuCommand : MainWindowClipBoardCommand {
        /// <summary>
        /// Public and read by IsBlocking, so a caller may change it after construction. Every
        /// constructor sets it, and it is true unless false is passed to a constructor that takes
        /// the flag.
        /// </summary>
        public bool isBlocking;
        public GetContextMenuCommand(MainWindow mainWindow)
            : base(mainWindow, CommandType.GETCONTEXTMENU) {
            isBlocking = true;
            AddClipBoardText();
            AddParameter("UseContext", true);
        }

        public GetContextMenuCommand(MainWindow mainWindow, string[] modelBuilderSelection, int contextMenuCounter)
            : base(mainWindow, CommandType.GETCONTEXTMENU) {
            isBlocking = true;
            AddClipBoardText();
            AddParameter("ModelEntityTags", modelBuilderSelection);
            AddParameter("ContextMenuCounter", contextMenuCounter);
        }
        public GetContextMenuCommand(MainWindow mainWindow, string tag, string fullName, string viewTag)
            : this(mainWindow, tag, fullName, viewTag, true) {
        }

        /// <summary>
        /// Differs from the (tag, fullName, viewTag) overload only by the leading manager argument.
        /// It is always blocking and leaves viewContainer, contextTag and the action context unset.
        /// </summary>
        public GetContextMenuCommand(MainWindow mainWindow, string tag, string manager, string fullName, string viewTag)
            : this(mainWindow, tag, null, viewTag, null, null, manager, fullName, true) {
        }

        public GetContextMenuCommand(MainWindow mainWindow, string tag, string fullName, string viewTag, bool isBlocking)
            : this(mainWindow, tag, null, viewTag, null, null, null, fullName, isBlocking) {

        }

        /// <summary>
        /// Tag is always sent, and each other string becomes a parameter only when non-null.
        /// AddClipBoardText runs first here, as in every overload.
        /// </summary>
        public GetContextMenuCommand(MainWindow mainWindow, string tag, string viewContainer, string viewTag,
            string contextTag, string actionContext, string manager, string fullName, bool isBlocking)
            :base(mainWindow, CommandType.GETCONTEXTMENU) {
            this.isBlocking = isBlocking;
            AddClipBoardText();
            AddParameter("Tag", tag);
            if (viewTag != null) {
                AddParameter("ViewTag", viewTag);
            }
            if (viewContainer != null) {
                AddParameter("ViewContainer", viewContainer);
            }
            if (contextTag != null) {
                AddParameter("ContextTag", contextTag);
            }
            if (actionContext != null) {
                AddParameter("Context", actionContext);
            }
            if (manager != null) {
                AddParameter("Manager", manager);
            }
            if (fullName != null) {
                AddParameter("FullName", fullName);
            }
        }

        public override bool IsBlocking() {
            return isBlocking;
        }
    }
}
