using System;
using System.Collections.Generic;

namespace Rennetor.LiveLink.AutoCAD.Interfaces
{
    /// <summary>
    /// Values shared between transactions and the UI.
    /// </summary>
    public interface IDataBag
    {
        /// <summary>
        /// Announces the Last Operation has changes made to it's Values.
        /// </summary>
        event EventHandler LastOperationUpdate;

        /// <summary>
        /// The angular unit active in AutoCAD.
        /// </summary>
        string AngularUnit { get; set; }
        
        /// <summary>
        /// Provides a list of names for the geometry in the AutoCAD window.
        /// </summary>
        List<string> Geometry { get; set; }
        
        /// <summary>
        /// Operation result from FX bridge to interface.
        /// </summary>
        IOperationReturn LastOperation { get; set; }
        
        /// <summary>
        /// The length unit active in AutoCAD.
        /// </summary>
        string LengthUnit { get; set; }
        
        /// <summary>
        /// Provides a list of parameters in the AutoCAD geometry so that a selection can be made to connect with RENNETOR.
        /// </summary>
        List<IParameterEntity> Parameters { get; set; }

        /// <summary>
        /// Return information that allows the report window to populate the fields with new data.
        /// </summary>
        List<IParameterEntity> UpdateParameters { get; set; }
    }
}
