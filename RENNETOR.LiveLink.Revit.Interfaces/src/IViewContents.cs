/*
 * Contract for what a view contains: a settable mass flag and four get-only lists of strings and
 * integers.
 */
using System.Collections.Generic;

namespace RENNETOR.LiveLink.Revit.Interfaces
{
    public interface IViewContents
    {
        bool MassIsVisible { get; set; }
        List<string> Rooms { get; }
        List<string> VisibleElements { get; }
        List<int> Levels { get; }
        List<int> CategoryIdsVisible { get; }
    }
}
