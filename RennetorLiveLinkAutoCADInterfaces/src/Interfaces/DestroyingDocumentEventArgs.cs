/*
 * Event data carrying a document name, with the private setter fixing it at construction.
 */
using System;

namespace Rennetor.LiveLink.AutoCAD.Interfaces
{
    public class DestroyingDocumentEventArgs : EventArgs
    {
        public DestroyingDocumentEventArgs(string documentName)
        {
            DocumentName = documentName;
        }

        public string DocumentName { get; private set; }
    }
}
