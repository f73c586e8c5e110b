/*
 * Holds the name, identifiers and level data of one spatial element, with ToString yielding only
 * the name and ShallowCopy giving a separate instance.
 */
using RENNETOR.LiveLink.Revit.Interfaces;

namespace RENNETOR.LiveLink.Revit.UI
{
  public class SpatialElementItem : ISpatialElementItem
  {
    public string Name { get; private set; }
    public string UniqueId { get; private set; }
    public int ElementId { get; private set; }
    /// <summary>
    /// Level alone has a public setter, so it is the only value that can change after construction.
    /// </summary>
    public int Level { get; set; }
    public string LevelName { get; private set; }
    public string LevelUniqueId { get; private set; }

    public SpatialElementItem(string name, string uniqueId, int elementId, int level, string levelName, string levelUniqueId)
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
    /// Every field is a string or int, so setting Level on the copy leaves the original unchanged.
    /// </summary>
    public SpatialElementItem ShallowCopy()
    {
      return (SpatialElementItem)MemberwiseClone();
    }
  }
}
