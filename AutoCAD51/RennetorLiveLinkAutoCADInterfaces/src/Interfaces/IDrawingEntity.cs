/*
 * Identifies a drawing object by AutoCAD Handle, ObjectId and a Guid sync id, and records its
 * extension dictionary and synchronization tag state.
 */
using Autodesk.AutoCAD.DatabaseServices;
using System;

namespace Rennetor.LiveLink.AutoCAD.Interfaces
{
    public interface IDrawingEntity
    {
        Handle Handle { get; set; }
        ObjectId ObjectId { get; set; }
        Guid SyncId { get; set; }
        bool HasExtensionDictionary {get; set; }
        bool HasSynchronizationTag { get; set; }
        string SynchronizationVersion { get; set; }
    }
}
