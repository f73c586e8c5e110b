/*
 * Holds a model's rooms, levels, element infos keyed by string and categories keyed by int, all
 * passed to the constructor and kept by reference. Rooms, Levels and Categories build fresh
 * containers of ShallowCopy results on each read. ElementInfos returns the stored dictionary
 * itself. Masses reads through to MassUtils on every access.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using RENNETOR.LiveLink.Revit.Interfaces;
using RENNETOR.LiveLink.Revit.Utils;
using RENNETOR.LiveLink.Revit.WPF;

namespace RENNETOR.LiveLink.Revit.UI
{
	/// <summary>
	/// Class that stores the information about the model:
	/// - rooms and levels
	/// </summary>
	public class ModelData : IModelData
	{
		private readonly List<SpatialElementItem> rooms;
		private readonly List<LevelInfo> levels;
        private readonly Dictionary<String, List<IElementInfo>> elementInfos;
		private readonly Dictionary<int, CategoryInfo> categories;

		/// <summary>
		/// Builds a new dictionary on every read with the same keys and each value replaced by its
		/// ShallowCopy, so adding or removing entries in the result leaves the stored categories
		/// unchanged.
		/// </summary>
		public Dictionary<int, CategoryInfo> Categories
		{
			get
			{
				Dictionary<int, CategoryInfo> categoriesCopy = new Dictionary<int, CategoryInfo>();
				foreach (var elementTypeById in categories)
				{
					categoriesCopy.Add(elementTypeById.Key,elementTypeById.Value.ShallowCopy());
				}

				return categoriesCopy;
			}
		}

		public Dictionary<string, List<IElementInfo>> ElementInfos
		{
			get { return elementInfos; }
		}

		public IEnumerable<LevelInfo> Levels
		{
			get
			{
				// The query is deferred, so each enumeration creates new LevelInfo objects that
				// copy Name, LevelId and UniqueId and hold a new collection of ShallowCopy rooms.
				return
                    levels.Select(l => new LevelInfo() { Name = l.Name, LevelId = l.LevelId, Rooms = new ObservableCollection<RoomInfo>(l.Rooms.Select(r => r.ShallowCopy())), UniqueId = l.UniqueId});
			}
		}

		/// <summary>
		/// Returns a copy of all rooms.
		/// </summary>
		public List<Interfaces.ISpatialElementItem> Rooms
		{
			get
			{
				return rooms.Select(s => s.ShallowCopy()).Cast<Interfaces.ISpatialElementItem>().ToList();
			}
		}

        public List<Tuple<String, String>> LevelViews { get; set; }
        public List<Tuple<String,String>> ThreeDimensionalViews { get; set; }

		public ModelData(
			List<SpatialElementItem> rooms,
			List<LevelInfo> levels,
			Dictionary<string, List<IElementInfo>> elementInfos,
			Dictionary<int, CategoryInfo> categories)
		{
			this.categories = categories;
            this.elementInfos = elementInfos;
			this.levels = levels;
			this.rooms = rooms;
		}

        public IMassUtils MassUtils { get; set; }

        /// <summary>
        /// MassUtils must be assigned before this is read; the masses are not cached here.
        /// </summary>
        public IEnumerable<IMassElementForExport> Masses
        {
            get { return MassUtils.GetMasses(); }
        }
    }
}
