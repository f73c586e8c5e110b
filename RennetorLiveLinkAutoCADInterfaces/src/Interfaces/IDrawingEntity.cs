namespace Rennetor.LiveLink.AutoCAD.Interfaces
{
    public interface IDrawingEntity
    {
        /// <summary>
        /// Handle and ObjectID both identify the entity in the drawing and are kept as strings.
        /// </summary>
        string Handle { get; set; }
        string ObjectID { get; set; }
        bool HasExtensionDictionary { get; set; }
        /// <summary>
        /// Synchronization tag to control what entities to use
        /// for parameter exchanges.
        /// </summary>
        bool HasSynchronizationTag { get; set; }
        /// <summary>
        /// Synchronization version to control what entities to use
        /// for parameter exchanges.
        /// </summary>
        string SynchronizationVersion { get; set; }
    }
}
