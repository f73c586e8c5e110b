using Rennetor.LiveLink.Excel.Core;
using Rennetor.LiveLink.Excel.Core.Interfaces;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    /// <summary>
    /// Interface for the class which handles solve model operation. 
    /// </summary>
    public interface ISolveModel
    {
        /// <summary>
        /// The tag names what to solve, and isStudy tells whether it is a study or not.
        /// </summary>
        void Solve(string tag, bool isStudy);
    }
}
