// Stand-in for the CAD host's application services: the documents it holds, its version and
// language, its family templates, the creation methods and the document events it raises.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;

namespace Autodesk.Revit.ApplicationServices
{
    /// <summary>
    /// Only the template's existence is checked: Revit builds the family from the template's
    /// content, but this stub gives an empty family document. Its title counts the open family
    /// documents, so with one already open the new one is titled Family2.
    /// </summary>
    public class Application
    {
        private readonly List<Document> documents = new List<Document>();
        private readonly Dictionary<string, Document> savedDocuments = new Dictionary<string, Document>(StringComparer.OrdinalIgnoreCase);

        public Application(string versionNumber = "2021", LanguageType language = LanguageType.English_USA)
        {
            VersionNumber = versionNumber; Language = language;
        }

        public string VersionNumber { get; }
        public string VersionName => "Revit " + VersionNumber;
        public ProductType Product { get; set; } = ProductType.Revit;
        public LanguageType Language { get; set; }
        public string AllUsersAddinsLocation { get; set; } = System.IO.Path.GetTempPath();
        /// <summary>The folder of the family templates (*.rft).</summary>
        public string FamilyTemplatePath { get; set; } = System.IO.Path.GetTempPath();
        public DocumentSet Documents => new DocumentSet(documents);
        public Creation.Application Create { get; } = new Creation.Application();

        public event EventHandler<DocumentCreatedEventArgs> DocumentCreated;
        public event EventHandler<DocumentOpenedEventArgs> DocumentOpened;
        public event EventHandler<DocumentChangedEventArgs> DocumentChanged;
        public event EventHandler<DocumentClosingEventArgs> DocumentClosing;
        public event EventHandler<DocumentClosedEventArgs> DocumentClosed;
        public event EventHandler<DocumentSavingAsEventArgs> DocumentSavingAs;
        public event EventHandler<DocumentSavedAsEventArgs> DocumentSavedAs;

        /// <summary>A new, unsaved project with the given title.</summary>
        public Document NewProjectDocument(string title)
        {
            var document = new Document(this, title);
            documents.Add(document);
            DocumentCreated?.Invoke(this, new DocumentCreatedEventArgs(document, RevitAPIEventStatus.Succeeded));
            return document;
        }

        /// <summary>A new family document from a template file, which must exist.</summary>
        public Document NewFamilyDocument(string templateFileName)
        {
            if (!System.IO.File.Exists(templateFileName)) throw new Exceptions.ArgumentException("The family template does not exist: " + templateFileName);
            var document = new Document(this, "Family" + (documents.Count(d => d.IsFamilyDocument) + 1), string.Empty, true);
            documents.Add(document);
            return document;
        }

        /// <summary>
        /// Opens a file: the open document of that path, the model last saved to it in this session,
        /// or else a new empty document for it.
        /// </summary>
        public Document OpenDocumentFile(string path)
        {
            // The file is only checked to exist, never read. Revit loads the model stored in the
            // file, but this stub returns the document saved to that path earlier in the session,
            // or else a new empty one named after the file.
            if (!System.IO.File.Exists(path)) throw new Exceptions.ArgumentException("The file does not exist: " + path);
            var document = documents.Find(d => string.Equals(d.PathName, path, StringComparison.OrdinalIgnoreCase));
            if (document != null) return document;
            if (!savedDocuments.TryGetValue(path, out document))
                document = new Document(this, System.IO.Path.GetFileName(path), path, path.EndsWith(".rfa", StringComparison.OrdinalIgnoreCase));
            documents.Add(document);
            DocumentOpened?.Invoke(this, new DocumentOpenedEventArgs(document, RevitAPIEventStatus.Succeeded));
            return document;
        }

        /// <summary>Opens a family file as a component document.</summary>
        public Document OpenBuildingComponentDocument(string path) => OpenDocumentFile(path);

        internal void AddDocument(Document document) { documents.Add(document); }
        internal void DocumentSaved(Document document) { savedDocuments[document.PathName] = document; }

        public void SaveDocumentAs(Document document, string path)
        {
            string original = document.PathName;
            DocumentSavingAs?.Invoke(this, new DocumentSavingAsEventArgs(document, path));
            document.SaveAs(path);
            DocumentSavedAs?.Invoke(this, new DocumentSavedAsEventArgs(document, original));
        }

        internal void CloseDocument(Document document)
        {
            int id = document.GetHashCode();
            DocumentClosing?.Invoke(this, new DocumentClosingEventArgs(document, id));
            documents.Remove(document);
            DocumentClosed?.Invoke(this, new DocumentClosedEventArgs(id, RevitAPIEventStatus.Succeeded));
        }

        internal void RaiseDocumentChanged(Document document)
        {
            var args = new DocumentChangedEventArgs(document, document.added, document.modified, document.deleted);
            document.added = new List<ElementId>(); document.modified = new List<ElementId>(); document.deleted = new List<ElementId>();
            DocumentChanged?.Invoke(this, args);
        }
    }

    /// <summary>The application as an add-in sees it while it starts.</summary>
    public class ControlledApplication
    {
        public ControlledApplication(Application application) { Application = application; }
        public Application Application { get; }
        public string VersionNumber => Application.VersionNumber;
        public string VersionName => Application.VersionName;
        public ProductType Product => Application.Product;
        public LanguageType Language => Application.Language;
        public string AllUsersAddinsLocation => Application.AllUsersAddinsLocation;
        public event EventHandler<DocumentCreatedEventArgs> DocumentCreated { add => Application.DocumentCreated += value; remove => Application.DocumentCreated -= value; }
        public event EventHandler<DocumentOpenedEventArgs> DocumentOpened { add => Application.DocumentOpened += value; remove => Application.DocumentOpened -= value; }
        public event EventHandler<DocumentChangedEventArgs> DocumentChanged { add => Application.DocumentChanged += value; remove => Application.DocumentChanged -= value; }
        public event EventHandler<DocumentClosingEventArgs> DocumentClosing { add => Application.DocumentClosing += value; remove => Application.DocumentClosing -= value; }
        public event EventHandler<DocumentClosedEventArgs> DocumentClosed { add => Application.DocumentClosed += value; remove => Application.DocumentClosed -= value; }
        public event EventHandler<DocumentSavingAsEventArgs> DocumentSavingAs { add => Application.DocumentSavingAs += value; remove => Application.DocumentSavingAs -= value; }
        public event EventHandler<DocumentSavedAsEventArgs> DocumentSavedAs { add => Application.DocumentSavedAs += value; remove => Application.DocumentSavedAs -= value; }
    }
}

namespace Autodesk.Revit.Creation
{
    /// <summary>Creation of geometry objects that belong to no document.</summary>
    public class Application
    {
        public Plane NewPlane(XYZ normal, XYZ origin) => new Plane(normal, origin);

        /// <summary>The plane through the curves' end points.</summary>
        public Plane NewPlane(CurveArray curves)
        {
            var points = curves.Cast<Curve>().Select(c => c.GetEndPoint(0)).ToList();
            var normal = Face.AreaVectorOf(points).Normalize();
            if (normal.GetLength() == 0) throw new Exceptions.ArgumentException("The curves do not span a plane.");
            return new Plane(normal, points[0]);
        }

        public Options NewGeometryOptions() => new Options();
    }

    /// <summary>Creation of family elements: model curves on sketch planes and forms capped by them.</summary>
    public class FamilyItemFactory
    {
        private readonly Document document;
        internal FamilyItemFactory(Document document) { this.document = document; }

        /// <summary>
        /// The sketchPlane argument is ignored here, while in Revit the new model curve lies on
        /// that sketch plane.
        /// </summary>
        public ModelCurve NewModelCurve(Curve curve, SketchPlane sketchPlane)
        {
            var modelCurve = document.Create(new ModelCurve());
            modelCurve.GeometryCurve = curve.WithReference(new Reference(modelCurve, -1));
            return modelCurve;
        }

        /// <summary>A planar sheet closing the profile that the referenced model curves form.</summary>
        public Form NewFormByCap(bool isSolid, ReferenceArray profile)
        {
            // Only the start point of each referenced curve is used. An arc in the profile
            // therefore becomes a straight segment of the cap, unlike a Revit form, which follows
            // the profile curves.
            var points = profile.Cast<Reference>().Select(r => (document.GetElement(r.ElementId) as ModelCurve)?.GeometryCurve.GetEndPoint(0)).ToList();
            if (points.Count < 3 || points.Any(p => p == null)) throw new Exceptions.InvalidOperationException("The profile is not closed.");
            var form = document.Create(new Form());
            form.Geometry = new GeometryElement(new Solid(new[] { points }));
            return form;
        }
    }
}

namespace Autodesk.Revit.DB.Events
{
    public class DocumentCreatedEventArgs : EventArgs
    {
        public DocumentCreatedEventArgs(Document document, RevitAPIEventStatus status) { Document = document; Status = status; }
        public Document Document { get; }
        public RevitAPIEventStatus Status { get; }
    }
    public class DocumentOpenedEventArgs : EventArgs
    {
        public DocumentOpenedEventArgs(Document document, RevitAPIEventStatus status) { Document = document; Status = status; }
        public Document Document { get; }
        public RevitAPIEventStatus Status { get; }
    }
    public class DocumentClosingEventArgs : EventArgs
    {
        public DocumentClosingEventArgs(Document document, int documentId) { Document = document; DocumentId = documentId; }
        public Document Document { get; }
        public int DocumentId { get; }
    }
    public class DocumentClosedEventArgs : EventArgs
    {
        public DocumentClosedEventArgs(int documentId, RevitAPIEventStatus status) { DocumentId = documentId; Status = status; }
        public int DocumentId { get; }
        public RevitAPIEventStatus Status { get; }
    }
    public class DocumentSavingAsEventArgs : EventArgs
    {
        public DocumentSavingAsEventArgs(Document document, string pathName) { Document = document; PathName = pathName; }
        public Document Document { get; }
        public string PathName { get; }
    }
    public class DocumentSavedAsEventArgs : EventArgs
    {
        public DocumentSavedAsEventArgs(Document document, string originalPath) { Document = document; OriginalPath = originalPath; }
        public Document Document { get; }
        public string OriginalPath { get; }
    }
    public class DocumentChangedEventArgs : EventArgs
    {
        private readonly Document document;
        private readonly ICollection<ElementId> added, modified, deleted;
        public DocumentChangedEventArgs(Document document, ICollection<ElementId> added, ICollection<ElementId> modified, ICollection<ElementId> deleted)
        {
            this.document = document; this.added = added; this.modified = modified; this.deleted = deleted;
        }
        public Document GetDocument() => document;
        public ICollection<ElementId> GetAddedElementIds() => added;
        public ICollection<ElementId> GetModifiedElementIds() => modified;
        public ICollection<ElementId> GetDeletedElementIds() => deleted;
    }
}
