// Stand-in for the CAD host's application services: the documents it holds, its version and
// language, and the document events it raises.
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;

namespace Autodesk.Revit.ApplicationServices
{
    public partial class Application
    {
        public Application(string versionNumber = "2021", LanguageType language = LanguageType.English_USA)
        {
            VersionNumber = versionNumber; Language = language;
        }

        public string VersionNumber { get; }
        public string VersionName => "Revit " + VersionNumber;
        public ProductType Product { get; set; } = ProductType.Revit;
        public LanguageType Language { get; set; }
        public string AllUsersAddinsLocation { get; set; } = System.IO.Path.GetTempPath();
        public List<Document> Documents { get; } = new List<Document>();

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
            Documents.Add(document);
            DocumentCreated?.Invoke(this, new DocumentCreatedEventArgs(document, RevitAPIEventStatus.Succeeded));
            return document;
        }

        /// <summary>Opens a project saved by Document.SaveAs, or makes one for a new path.</summary>
        public Document OpenDocumentFile(string path)
        {
            var document = Documents.Find(d => d.PathName == path) ?? new Document(this, System.IO.Path.GetFileName(path), path);
            if (!Documents.Contains(document)) Documents.Add(document);
            DocumentOpened?.Invoke(this, new DocumentOpenedEventArgs(document, RevitAPIEventStatus.Succeeded));
            return document;
        }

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
            Documents.Remove(document);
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
    public partial class ControlledApplication
    {
        public ControlledApplication(Application application) { Application = application; }
        internal Application Application { get; }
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

namespace Autodesk.Revit.DB.Events
{
    public partial class DocumentCreatedEventArgs : EventArgs
    {
        public DocumentCreatedEventArgs(Document document, RevitAPIEventStatus status) { Document = document; Status = status; }
        public Document Document { get; }
        public RevitAPIEventStatus Status { get; }
    }
    public partial class DocumentOpenedEventArgs : EventArgs
    {
        public DocumentOpenedEventArgs(Document document, RevitAPIEventStatus status) { Document = document; Status = status; }
        public Document Document { get; }
        public RevitAPIEventStatus Status { get; }
    }
    public partial class DocumentClosingEventArgs : EventArgs
    {
        public DocumentClosingEventArgs(Document document, int documentId) { Document = document; DocumentId = documentId; }
        public Document Document { get; }
        public int DocumentId { get; }
    }
    public partial class DocumentClosedEventArgs : EventArgs
    {
        public DocumentClosedEventArgs(int documentId, RevitAPIEventStatus status) { DocumentId = documentId; Status = status; }
        public int DocumentId { get; }
        public RevitAPIEventStatus Status { get; }
    }
    public partial class DocumentSavingAsEventArgs : EventArgs
    {
        public DocumentSavingAsEventArgs(Document document, string pathName) { Document = document; PathName = pathName; }
        public Document Document { get; }
        public string PathName { get; }
    }
    public partial class DocumentSavedAsEventArgs : EventArgs
    {
        public DocumentSavedAsEventArgs(Document document, string originalPath) { Document = document; OriginalPath = originalPath; }
        public Document Document { get; }
        public string OriginalPath { get; }
    }
    public partial class DocumentChangedEventArgs : EventArgs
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
