/*
 * Static helpers for the add-in. They map entity types and dimensions to labels and prefixes,
 * parse a context string into a ModelOperationContext, and look up Inventor documents and their
 * graphics or bodies by document type. Others read an object's type by late binding, report the
 * process platform and parse invariant-culture number strings. The click helpers simulate a real
 * left click by bringing a window forward, moving the system cursor and sending Win32 mouse
 * events; ActivateInventorApp finds its target through UI Automation. Because they move the actual
 * cursor, they act on whatever is under it.
 */
using System.Collections.Generic;
using System.Linq;
using Rennetor.ComAddIn.AddIn;
using Inventor;
using Point = System.Drawing.Point;
using System;
using System.Windows;
using System.Windows.Automation;

namespace Rennetor.InventorOneWindowAddIn.Common
{
    public static class Utils
    {
        /// <summary>
        /// Built once, on first use of the class, from the localized words plus ':'. A later change
        /// of UI language is not picked up.
        /// </summary>
        private static readonly string FaceString = CsResources.Localize("Face") + ":";
        private static readonly string EdgeString = CsResources.Localize("Edge") + ":";
        private static readonly string PointString = CsResources.Localize("Point") + ":";
        private static readonly string BodyString = CsResources.Localize("Body") + ":";

        public static string GetEntityIdentifierString(EntityType entityType)
        {
            switch (entityType)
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
                    throw new System.ArgumentOutOfRangeException("entityType");
            }
        }

        /// <summary>
        /// Single-letter labels in which Face maps to b; any unlisted value throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        internal static string GetRennetorLabel(EntityType entityType)
        {
            switch (entityType)
            {
                case EntityType.Point:
                    return "p";
                case EntityType.Edge:
                    return "e";
                case EntityType.Face:
                    return "b";
                case EntityType.Domain:
                    return "d";
                default:
                    throw new System.ArgumentOutOfRangeException("entityType");
            }
        }

        /// <summary>
        /// Dimension-based counterpart of GetRennetorLabel: 0 to 3 map to point, edge, face and
        /// domain.
        /// </summary>
        internal static string GetRennetorLabelFromDim(int dim)
        {
            // Example: dim 2 gives b, the same label as EntityType.Face in GetRennetorLabel.
            // Values below 0 or above 3 throw.
            switch (dim)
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
                    throw new System.ArgumentOutOfRangeException("entityType");
            }
        }

        /// <summary>
        /// Case-insensitive substring tests in a fixed order, so a string containing both
        /// mesh3d_tab and study_tab yields Meshing. A null context throws inside the try, and the
        /// method returns NonSpecific.
        /// </summary>
        public static ModelOperationContext ParseModelOperationContext(string context)
        {
            ModelOperationContext ret = ModelOperationContext.NonSpecific;
            try
            {
                if (context.ToLower().Contains("mesh3d_tab"))
                {
                    ret = ModelOperationContext.Meshing;
                }
                else if (context.ToLower().Contains("plotgroup3d_tab"))
                {
                    ret = ModelOperationContext.PostProcessing;
                }
                else if (context.ToLower().Contains("study_tab"))
                {
                    ret = ModelOperationContext.Study;
                }
                else
                {
                    ret = ModelOperationContext.NonSpecific;
                }
            }
            catch (Exception) { }

            return ret;
            
        }

        /// <summary>
        /// Returns the first open document whose internal name compares equal, or null when none
        /// does.
        /// </summary>
        internal static Document GetInventorDocument(Inventor.Application inventorApplication, string internalName)
        {
            foreach (Document document in inventorApplication.Documents)
            {
                if (document.InternalName.CompareTo(internalName) == 0)
                {
                    return document;
                }
            }
            return null;
        }

        /// <summary>
        /// Only part and assembly documents are handled; other document types give null.
        /// </summary>
        internal static ClientGraphicsCollection GetClientGraphicsCollection(Document document)
        {
            if(document.DocumentType == DocumentTypeEnum.kPartDocumentObject)
            {
                PartDocument partDocument = document as PartDocument;
                return partDocument.ComponentDefinition.ClientGraphicsCollection;
            }

            if (document.DocumentType == DocumentTypeEnum.kAssemblyDocumentObject)
            {
                AssemblyDocument assemblyDocument = document as AssemblyDocument;
                return assemblyDocument.ComponentDefinition.ClientGraphicsCollection;
            }

            return null;
        }

        /// <summary>
        /// Same dispatch as GetClientGraphicsCollection: non-part, non-assembly documents give
        /// null.
        /// </summary>
        internal static SurfaceBodies GetSurfaceBodies(Document document)
        {
            if (document.DocumentType == DocumentTypeEnum.kPartDocumentObject)
            {
                PartDocument partDocument = document as PartDocument;
                return partDocument.ComponentDefinition.SurfaceBodies;
            }

            if (document.DocumentType == DocumentTypeEnum.kAssemblyDocumentObject)
            {
                AssemblyDocument assemblyDocument = document as AssemblyDocument;
                return assemblyDocument.ComponentDefinition.SurfaceBodies;
            }

            return null;
        }

        /// <summary>
        /// Reads the object's Type property by late binding, so any Inventor object exposing it
        /// works without a cast. Objects without that property, or a null obj, give
        /// kUnknownObjectType.
        /// </summary>
        internal static ObjectTypeEnum GetInventorObjectTypeEnum(object obj)
        {
            try
            {
                return (ObjectTypeEnum)obj.GetType().InvokeMember("Type",
                        System.Reflection.BindingFlags.GetProperty,
                        null, obj, null);
            }
            catch (Exception)
            {
                return ObjectTypeEnum.kUnknownObjectType;
            }
        }

        internal enum Platform
        {
            X86,
            X64
        }

        /// <summary>
        /// Reflects the running process, not the OS, so a 32-bit process on 64-bit Windows reports
        /// X86.
        /// </summary>
        internal static Platform TargetPlatform
        {
            get
            {
                if (Environment.Is64BitProcess)
                {
                    return Platform.X64;
                }
                return Platform.X86;
            }
        }

        /// <summary>
        /// Parses every string with the invariant culture, so "1.5" becomes 1.5 whatever the user's
        /// locale; a malformed string throws FormatException. Example: {"1.5", "2"} with T double
        /// yields [1.5, 2.0]. Only double and int are handled; for any other T the destination is
        /// left unchanged.
        /// </summary>
        public static void FillValueArray<T>(ref T[] destination, IEnumerable<string> sourceValues) where T : IConvertible
        {
            var provider = System.Globalization.CultureInfo.InvariantCulture;
            if(typeof(T).Equals(typeof(double)))
            {
                List<double> doubleValues = new List<double>();
                foreach(string sourceValue in sourceValues)
                {
                    doubleValues.Add(Convert.ToDouble(sourceValue, provider));
                }
                destination = doubleValues.Cast<T>().ToArray();
                return;
            }

            if (typeof(T).Equals(typeof(int)))
            {
                List<int> intValues = new List<int>();
                foreach (string sourceValue in sourceValues)
                {
                    intValues.Add(Convert.ToInt32(sourceValue, provider));
                }
                destination = intValues.Cast<T>().ToArray();
            }
        }

        /// <summary>
        /// Takes the window handle of a View or DockableWindow; any other object leaves HWND at 0.
        /// </summary>
        public class ClickableComponent
        {
            public int HWND { get; private set; }

            public ClickableComponent(object component)
            {
                if (component is View)
                {
                    View view = component as View;
                    HWND = view.HWND;
                }
                if (component is DockableWindow)
                {
                    DockableWindow dockableWindow = component as DockableWindow;
                    HWND = dockableWindow.HWND;
                }
            }
        }

        public static void ClickInView(this View view, int x, int y)
        {
            ClickOnComponent(new ClickableComponent(view), x, y);
        }

        public static void ClickInDockableWindow(this DockableWindow dockableWindow, int x, int y)
        {
            ClickOnComponent(new ClickableComponent(dockableWindow), x, y);
        }

        /// <summary>
        /// Brings the window forward and focuses it, moves the real cursor to screen point (x, y),
        /// and sends a left press and release there. Failures are only logged. The cursor is put
        /// back afterwards, even when a step throws.
        /// </summary>
        private static void ClickOnComponent<T>(T component, int x, int y) where T : ClickableComponent
        {
            var oldPoint = System.Windows.Forms.Cursor.Position;
            try
            {
                LogHandler.Log(string.Format("Clicking on ({0},{1}", x, y));
                var hwnd = new IntPtr(component.HWND);
                var success = Win32.SetForegroundWindow(hwnd);
                LogHandler.Log(string.Format("Window is activated = {0}", success));
                Win32.SetFocus(hwnd);
                System.Windows.Forms.Cursor.Position = new Point(x, y);
                Win32.mouse_event(Win32.MouseEventLeftDown, 0, 0, 0, 0);
                Win32.mouse_event(Win32.MouseEventLeftUp, 0, 0, 0, 0);
            }
            catch(Exception ex)
            {
                LogHandler.LogException(ex);
            }
            System.Windows.Forms.Cursor.Position = oldPoint;
        }

        /// <summary>
        /// Searches the whole UI Automation subtree of the window for an element named
        /// AdApplicationButton and clicks its clickable point. If none is found, only the
        /// foreground call happens. Unlike ClickOnComponent, this leaves the cursor where the click
        /// was.
        /// </summary>
        public static void ActivateInventorApp(IntPtr handle)
        {
            Win32.SetForegroundWindow(handle);
            var ae = AutomationElement.FromHandle(handle);
            var cond = new PropertyCondition(AutomationElement.NameProperty, "AdApplicationButton");
            var fab = ae.FindFirst(TreeScope.Subtree, cond);
            if (fab != null)
            {
                var pp = fab.GetClickablePoint();
                System.Windows.Forms.Cursor.Position = new Point(
                    (int)pp.X, (int)pp.Y);
                Win32.mouse_event(Win32.MouseEventLeftDown, 0, 0, 0, 0);
                Win32.mouse_event(Win32.MouseEventLeftUp, 0, 0, 0, 0);
            }
        }
    }
}
