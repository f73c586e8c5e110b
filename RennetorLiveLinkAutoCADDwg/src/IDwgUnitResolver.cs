/*
 * Contract for reporting the drawing's linear unit as a string.
 */
using System;

namespace Rennetor.LiveLink.AutoCAD.Dwg
{
  public interface IDwgUnitResolver
  {
    String GetAutoCadLinearUnit();
  }
}
