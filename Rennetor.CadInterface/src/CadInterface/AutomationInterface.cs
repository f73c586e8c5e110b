/*
 * Declares the automation surface of a CAD add-in over Inventor: running a command string,
 * analyzing geometry, updating equations, opening, saving and closing models, and selecting
 * parameters. Most operations return an Int64 and report a status through an out parameter.
 */
using System;
using System.Collections.Generic;
using Rennetor.CadInterface.CADParameters;
using Inventor;

namespace Rennetor.CadInterface
{

    public interface AutomationInterface : IParameterVersionHandler
    {

        void Execute(string param);

        Int64 AnalyzeGeometry(out string filename, out int status, string strAssocFilename, int needAllBodies);

        Int64 UpdateEquation(string name, string value, out int status);

        Int64 OpenModel(string modelname, int DocType, out int status);

        Int64 SaveModel(string filename, out int status);

        Int64 Close(out int status);

        Int64 Quit(out int status);

        Int64 getGeomunit(int type, out string unit, out int status);

        /// <summary>
        /// The new modifier hides the identical base member, and one public method in an
        /// implementing class satisfies both declarations.
        /// </summary>
        new void SetActiveParameterListHandler(Object activeParameterListHandler);

        new Object GetParameterListHandler();

        void InitializeParameterSelection(bool isHighestLiveLinkVerison);

        void SetHiddenBodiesToTransfer(HashSet<SurfaceBody> surfaceBodies);

        bool IsSelectionsChanged();

        void RequestReciprocalAutomationConnection(String clientId);

    }
}
