using System.Collections.Generic;
using System.Collections.ObjectModel;
using RENNETOR.LiveLink.Revit.Interfaces;

namespace RENNETOR.LiveLink.Revit.WPF
{
    /// <summary>
    /// A category offered for synchronization.
    /// </summary>
    public class CategoryInfo : ICategoryInfo
    {
        public string Name { get; set; }
        public int CategoryId { get; set; }
        public bool CreateSelections { get; set; }
        public bool Enabled { get; set; }

        public CategoryInfo ShallowCopy()
        {
            return (CategoryInfo)MemberwiseClone();
        }
    }

    /// <summary>
    /// A room offered for synchronization, with its level.
    /// </summary>
    public class RoomInfo : IRoomInfo
    {
        public int LevelId { get; set; }
        public string LevelName { get; set; }
        public string Name { get; set; }
        public string UniqueId { get; set; }
        public int RoomNumber { get; set; }
        public bool Selected { get; set; }
        public bool Enabled { get; set; }

        public RoomInfo ShallowCopy()
        {
            return (RoomInfo)MemberwiseClone();
        }
    }

    /// <summary>
    /// A level and the rooms on it.
    /// </summary>
    public class LevelInfo
    {
        public string Name { get; set; }
        public int LevelId { get; set; }
        public string UniqueId { get; set; }
        public ObservableCollection<RoomInfo> Rooms { get; set; } = new ObservableCollection<RoomInfo>();
    }

    /// <summary>
    /// What the model holds for the settings dialog: levels with rooms, categories with their
    /// elements, views and masses.
    /// </summary>
    public interface IModelData
    {
        Dictionary<int, CategoryInfo> Categories { get; }
        Dictionary<string, List<IElementInfo>> ElementInfos { get; }
        IEnumerable<LevelInfo> Levels { get; }
        IEnumerable<IMassElementForExport> Masses { get; }
    }
}
