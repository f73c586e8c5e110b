using System;

namespace Rennetor.ComAddIn.AddIn.DesktopHostHandling.SessionStartHandling
{
    /// <summary>
    /// How a model session starts: a new analysis of the CAD document, or a model file loaded.
    /// </summary>
    public enum ModelLoadOption
    {
        NewModelFromCadDoc,
        MphFromCadDoc,
        Mph
    }

    /// <summary>
    /// The user's choice for a new model session, handed to ModelSessionStarter.Start.
    /// </summary>
    public interface INewModelSessionSelection
    {
        ModelLoadOption LoadOption { get; }
        string OptionalMphFilePath { get; }
        string OptionalMphPassword { get; }
        /// <summary>The dirty flag the current model gets before the new analysis; null leaves it.</summary>
        bool? DirtyValueToSetBeforeStarting { get; }
        bool SkipStartNewAnalysis { get; }
        /// <summary>Run last, after a new analysis is set up.</summary>
        Action RunAfterFinish { get; }
    }
}
