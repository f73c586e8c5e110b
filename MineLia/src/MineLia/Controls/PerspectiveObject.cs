/*
 * Gives perspective layout objects value equality: two objects are equal when their ViewTag
 * strings match, and groups must also have equal relative and absolute size arrays. GetHashCode
 * throws, so these objects cannot serve as keys in hash-based collections.
 */
using System;

namespace MineLia.Controls
{
  public abstract class PerspectiveObject
  {
    public string ViewTag { get; set; }


    public override bool Equals(object obj)
    {
      PerspectiveObject p = obj as PerspectiveObject;
      if (p == null)
      {
        return false;
      }
      return (ViewTag == p.ViewTag);
    }

    public override int GetHashCode()
    {
      throw new Exception("Implement GetHashCode() if needed");
    }
  }

  //============================================================================

  public abstract class AbstractPerspectiveObjectGroup : PerspectiveObject
  {
    public double[] RelativeSize { get; set; }
    public double[] AbsoluteSize { get; set; }

    public virtual bool IsDocument(string viewIDPrefix)
    {
      return false;
    }

    public virtual bool HasDocumentPane()
    {
      return false;
    }

    public override bool Equals(object obj)
    {
      if (!base.Equals(obj))
      {
        return false;
      }
      // base.Equals has already rejected anything that is not a PerspectiveObject; this cast also
      // rejects non-group objects that share the same ViewTag.
      AbstractPerspectiveObjectGroup p = obj as AbstractPerspectiveObjectGroup;
      if (p == null)
      {
        return false;
      }
      return SizesEqual(RelativeSize, p.RelativeSize)
          && SizesEqual(AbsoluteSize, p.AbsoluteSize);
    }

    private static bool SizesEqual(double[] a, double[] b)
    {
      // The same array, or two nulls, counts as equal; a null array and an empty array do not.
      if (ReferenceEquals(a, b))
      {
        return true;
      }
      if (a == null || b == null || a.Length != b.Length)
      {
        return false;
      }
      for (int i = 0; i < a.Length; i++)
      {
        // double.Equals treats NaN as equal to NaN, unlike the == operator, so {0.5, NaN} matches
        // {0.5, NaN}.
        if (!a[i].Equals(b[i]))
        {
          return false;
        }
      }
      return true;
    }
  }
}
