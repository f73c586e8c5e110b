/*
 * Static helpers the add-in uses with Inventor. They map entity kinds to localized labels and
 * one-letter codes, classify a context string into a ModelOperationContext, find documents and
 * their graphics collections or bodies, read an object's Type through late binding, and parse
 * invariant-culture number strings. They also drive the mouse: ClickInView and
 * ClickInDockableWindow wrap a view or window in ClickableComponent to get its window handle, and
 * ClickOnComponent focuses that window, sends a left click at screen coordinates and restores the
 * cursor. LogHandler is a static hook that the click code logs through.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Forms;
using Rennetor.ComAddIn.AddIn;
using Rennetor.LiveLink.Inventor.BidirectionalOneWindowShared.Logging;
using Inventor;
using Point = System.Drawing.Point;


namespace Rennetor.InventorOneWindowAddIn.Common
{
    /// <summary>
    ///  This class contains methods used by the LiveLink for Inventor add-in, while not coming directly from the add-in.
    /// </summary>
    public static class Utils
    {
        internal enum Platform
        {
            X86,
            X64
        }

        /// <summary>
        /// Decided by the running process, not the OS: a 32-bit process on 64-bit Windows reports
        /// X86.
        /// </summary>
        internal static Platform TargetPlatform
        {
            get
            {
                return System.Environment.Is64BitProcess ? Platform.X64 : Platform.X86;
            }
        }

        /// <summary>
        /// ClickOnComponent logs through this property both before the click and in its catch, so
        /// it has to be assigned before any click helper runs.
        /// </summary>
        internal static ILogHandler LogHandler { get; set; }

        #region Methods

        #region Public Methods

        #region RENNETOR crumbs

        /// <summary>
        /// Computed once, when the class is first used, so the labels follow the UI language active
        /// at that moment. Each label ends in a colon after the localized word.
        /// </summary>
        private static readonly string FaceString = LocalizationHelper.Localize("Face") + @":";
        private static readonly string EdgeString = LocalizationHelper.Localize("Edge") + @":";
        private static readonly string PointString = LocalizationHelper.Localize("Point") + @":";
        private static readonly string BodyString = LocalizationHelper.Localize("Body") + @":";

        /// <summary>
        /// Domains are labelled as bodies, and any other EntityType throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static string GetEntityIdentifierString(EntityType entityType)
        {
            var type = entityType;
            switch (type)
            {
                case EntityType.Point:
                    return PointString;

                case EntityType.Edge:
                    return EdgeString;

                case EntityType.Face:
                    return FaceString;

                case EntityType.Domain:
                    return BodyString;

                default:
                    throw new ArgumentOutOfRangeException("entityType");
            }
        }

        


        /// <summary>
        /// Must agree with GetRennetorLabelFromDim for the same dimension; for example, Edge and
        /// dim 1 both give e.
        /// </summary>
        internal static string GetRennetorLabel(EntityType entityType)
        {
            var type = entityType;
            switch (type)
            {
                case EntityType.Point:
                    return "p";

                case EntityType.Edge:
                    return "e";

                case EntityType.Face:
                    // Faces map to "b", not "f"; boundaries follow the same letter scheme as
                    // GetRennetorLabelFromDim.
                    return "b";

                case EntityType.Domain:
                    return "d";

                default:
                    throw new ArgumentOutOfRangeException("entityType");
            }
        }

        /// <summary>
        /// Maps a topological dimension to the same letters: 0 point, 1 edge, 2 boundary, 3 domain.
        /// Any other value throws.
        /// </summary>
        internal static string GetRennetorLabelFromDim(int dim)
        {
            var type = dim;
            switch (type)
            {
                case 0:
                    return "p";

                case 1:
                    return "e";

                case 2:
                    return "b";

                case 3:
                    return "d";

                default:
                    throw new ArgumentOutOfRangeException("entityType");
            }
        }

        #endregion RENNETOR crumbs

        /// <summary>
        /// Matches by case-insensitive substring through ToLower, and the first hit wins in the
        /// order mesh, plot group, study. For example, Geom1_Mesh3D_Tab gives Meshing. A null
        /// context throws inside the try, which is caught, so the result stays NonSpecific.
        /// </summary>
        public static ModelOperationContext ParseModelOperationContext(string context)
        {
            var oContext = ModelOperationContext.NonSpecific;
            try
            {
                if (context.ToLower().Contains("mesh3d_tab"))
                {
                    oContext = ModelOperationContext.Meshing;
                }
                else if (context.ToLower().Contains("plotgroup3d_tab"))
                {
                    oContext = ModelOperationContext.PostProcessing;
                }
                else if (context.ToLower().Contains("study_tab"))
                {
                    oContext = ModelOperationContext.Study;
                }
                else
                {
                    oContext = ModelOperationContext.NonSpecific;
                }
            }
            catch (Exception )
            {
            }
            return oContext;
        }

        /// <summary>
        /// Returns the first open document whose InternalName compares equal under
        /// culture-sensitive string CompareTo, or null if none does.
        /// </summary>
        internal static Document GetInventorDocument(Inventor.Application inventorApplication, string internalName)
        {
            foreach (Document doc in inventorApplication.Documents)
            {
                if (doc.InternalName.CompareTo(internalName) == 0)
                {
                    return doc;
                }
            }
            return null;
        }

        /// <summary>
        /// Only part and assembly documents are handled. Every other document type returns null,
        /// which callers need to check.
        /// </summary>
        internal static ClientGraphicsCollection GetClientGraphicsCollection(Document document)
        {
            if (document.DocumentType == Inventor.DocumentTypeEnum.kPartDocumentObject)
            {
                var partDoc = document as PartDocument;
                return partDoc.ComponentDefinition.ClientGraphicsCollection;
            }
            if (document.DocumentType == Inventor.DocumentTypeEnum.kAssemblyDocumentObject)
            {
                var asmDoc = document as AssemblyDocument;
                return asmDoc.ComponentDefinition.ClientGraphicsCollection;
            }
            return null;
        }

        /// <summary>
        /// Uses the same type dispatch as GetClientGraphicsCollection, so other document types also
        /// give null.
        /// </summary>
        internal static SurfaceBodies GetSurfaceBodies(Document document)
        {
            if (document.DocumentType == Inventor.DocumentTypeEnum.kPartDocumentObject)
            {

                var partDoc = document as PartDocument;
                return partDoc.ComponentDefinition.SurfaceBodies;
            }
            if (document.DocumentType == Inventor.DocumentTypeEnum.kAssemblyDocumentObject)
            {
                var asmDoc = document as AssemblyDocument;
                return asmDoc.ComponentDefinition.SurfaceBodies;
            }
            return null;
        }


        /// <summary>
        /// Reads the Type property through reflection rather than a typed cast, so any object
        /// exposing that property works. If the call throws, the fixed fallback value below is
        /// returned.
        /// </summary>
        internal static ObjectTypeEnum GetInventorObjectTypeEnum(object obj)
        {
            try
            {
                return (Inventor.ObjectTypeEnum)obj.GetType().InvokeMember(
                  "Type",
                  BindingFlags.GetProperty,
                  null,
                  obj,
                  null);
            }
            catch (Exception)
            {
            }
            return (ObjectTypeEnum)0x7F00000D;
        }
        
        /// <summary>
        /// Only double and int are converted; for any other T the method returns and leaves
        /// destination unchanged. Parsing uses the invariant culture, so "2.5" reads as 2.5
        /// whatever the user's locale. A malformed string throws out of the loop before destination
        /// is assigned.
        /// </summary>
        public static void FillValueArray<T>(ref T[] destination, IEnumerable<string> sourceValues) where T : IConvertible
        {
            var rennetorCultureInfo = System.Globalization.CultureInfo.InvariantCulture;
            if (typeof(T).Equals(typeof(double)))
            {
                var values = new List<double>();
                foreach (string str in sourceValues)
                {
                    values.Add(Convert.ToDouble(str, rennetorCultureInfo));
                }
                // Cast<T> unboxes each double as T, which works because T is double on this
                // branch.
                destination = values.Cast<T>().ToArray();
                return;
            }

            if (typeof(T).Equals(typeof(int)))
            {
                var values = new List<int>();
                foreach (string str in sourceValues)
                {
                    values.Add(Convert.ToInt32(str, rennetorCultureInfo));
                }
                destination = values.Cast<T>().ToArray();
                return;
            }
        }

        public class ClickableComponent
        {
            /// <summary>
            /// HWND stays 0 for a component that is neither a View nor a DockableWindow.
            /// </summary>
            public ClickableComponent(object component)
            {
                if (component is Inventor.View)
                {
                    Inventor.View v = (Inventor.View)component;
                    HWND = v.HWND;
                }
                if (component is DockableWindow)
                {
                    DockableWindow w = (DockableWindow)component;
                    HWND = w.HWND;
                }
            }
            public int HWND { get; private set; }
        }

        public static void ClickInView(this Inventor.View view, int x, int y)
        {
            ClickOnComponent(new ClickableComponent(view), x, y);
        }

        public static void ClickInDockableWindow(this Inventor.DockableWindow dockableWindow, int x, int y)
        {
            ClickOnComponent(new ClickableComponent(dockableWindow), x, y);
        }

        /// <summary>
        /// The click lands at absolute screen coordinates. The handle is used only to bring the
        /// window forward and give it focus.
        /// </summary>
        private static void ClickOnComponent<T>(T component, int x, int y) where T : ClickableComponent
        {
            // The saved position is restored after a normal click and after a logged exception
            // alike, because the restore sits outside the try.
            Point savedCursor = Cursor.Position;
            try
            {
                LogHandler.Log(string.Format("Clicking on ({0},{1}", x, y));
                IntPtr hWnd = new IntPtr(component.HWND);
                // Set the window as input focus and pause briefly to 
                // allow the window to become active.
                bool isActivated = Win32.SetForegroundWindow(hWnd);
                LogHandler.Log(string.Format("Window is activated = {0}", isActivated));
                Win32.SetFocus(hWnd);
                Cursor.Position = new Point(x, y);
                // With zero offsets and no move flag, mouse_event clicks wherever the cursor is,
                // so the cursor has to be placed first.
                Win32.mouse_event(Win32.MOUSEEVENTF_LEFTDOWN, 0, 0, 0, 0);
                Win32.mouse_event(Win32.MOUSEEVENTF_LEFTUP, 0, 0, 0, 0);
            }
            catch (Exception e)
            {
                LogHandler.LogException(e);
            }
            Cursor.Position = savedCursor;
        }

        /// <summary>
        /// Brings the window forward, then searches its whole UI Automation subtree for the element
        /// named AdApplicationButton and clicks it. If no such element is found, only the
        /// foreground call happens. The cursor is not restored afterwards.
        /// </summary>
        public static void ActivateInventorApp(IntPtr handle)
        {
            Win32.SetForegroundWindow(handle);
            var root = System.Windows.Automation.AutomationElement.FromHandle(handle);
            var searchCondition = new System.Windows.Automation.PropertyCondition(System.Windows.Automation.AutomationElement.NameProperty, "AdApplicationButton");
            System.Windows.Automation.AutomationElement windowToCheck = root.FindFirst(System.Windows.Automation.TreeScope.Subtree, searchCondition);

            if (windowToCheck != null)
            {
                // GetClickablePoint returns screen coordinates, which is what Cursor.Position
                // expects. The int casts drop any fraction.
                System.Windows.Point clickPoint = windowToCheck.GetClickablePoint();
                Cursor.Position = new Point((int)clickPoint.X, (int)clickPoint.Y);
                Win32.mouse_event(Win32.MOUSEEVENTF_LEFTDOWN, 0, 0, 0, 0);
                Win32.mouse_event(Win32.MOUSEEVENTF_LEFTUP, 0, 0, 0, 0);
            }
        }

        #endregion Public Methods

        #endregion Methods
    }
}
