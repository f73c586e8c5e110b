/*
 * Declares the contract that ConfigurationSettings implements. Most flags and selection lists are
 * read-only here, while a few members are settable. Settings round-trip through ToXml and FromXml,
 * and selections are compiled into an elements compiler that CompiledElements then exposes.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace RENNETOR.LiveLink.Revit.Interfaces
{
    public interface IConfigurationSettings
    {
        bool SynchronizeSurfaceOpenings { get; }
        bool SynchronizeSurfaceRoomBoundingElements { get; }
        /// <summary>
        /// The compiler is taken by ref; the shown implementation fills it and keeps it in
        /// CompiledElements without replacing the caller's reference.
        /// </summary>
        void CompileElementsForSynchronization(ref IConfigurationSettingsElementsCompiler configurationSettingsElementsCompiler);
        IConfigurationSettingsElementsCompiler CompiledElements { get; }
        RoomExtension RoomExtension { get; }
        bool SynchronizeElements { get; set; }
        bool SynchronizeRoomBoundingElements { get; }
        bool SyncrhonizeRoomInteriorWalls { get; }
        bool InteriorWallsAsSurfaces { get; set; }
        bool CreateBoundarySelections { get; }
        bool CreateElementsSelections { get; }
        List<string> SelectedElements { get; }
        List<int> SelectedCategories { get; }
        List<string> SelectedRooms { get; }
        List<int> SelectedLevels { get; }
        List<Tuple<string, DetailLevel>> SelectedElementDetails { get; }
        List<int> CreateCategorySelections { get; set; }
        List<string> CreateElementSelections { get; set; }
        IMassSynchronization MassSynchronization { get; set; }
        XElement ToXml();
        void FromXml(XElement settingsNode);
    }
}
