/*
 * Describes one spatial element by name, ids and level, is shown by its name, and offers a copy
 * method.
 */
using System;

namespace RENNETOR.LiveLink.Revit.Utils
{
    public class SpatialElementItem : RENNETOR.LiveLink.Revit.Interfaces.ISpatialElementItem
    {
        public String Name { get; private set; }

        public String UniqueId { get; private set; }

        public int ElementId { get; private set; }

        public int Level { get; set; }

        public String LevelName { get; private set; }
        public String LevelUniqueId { get; private set; }

        /// <summary>
        /// Level is the only member that can be set after construction; all others are fixed here.
        /// </summary>
        public SpatialElementItem(String name, String uniqueId, int elementId, int level, String levelName, string levelUniqueId)
        {
            LevelName = levelName;
            ElementId = elementId;
            UniqueId = uniqueId;
            Name = name;
            Level = level;
            LevelUniqueId = levelUniqueId;
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Members are only strings and ints, so the shallow copy shares no mutable state, and
        /// changing its Level leaves the original alone.
        /// </summary>
        public SpatialElementItem ShallowCopy()
        {
            return (SpatialElementItem)MemberwiseClone();
        }
    }
}
