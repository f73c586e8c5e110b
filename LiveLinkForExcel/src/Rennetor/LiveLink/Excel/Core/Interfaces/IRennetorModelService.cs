/*
 * Queries run over a VelteLix Model, which the Model property exposes: tags, result dataset names
 * and geometry, points, plot data, particle datasets, load cases and sweeps. GetSupportedTags
 * returns a List<string>, the same type GetSupportedFeatures takes, so its result can be passed
 * straight on.
 */
using System.Collections.Generic;
using VelteLix;

namespace Rennetor.LiveLink.Excel.Core.Interfaces
{
    public interface IRennetorModelService
    {
        Model Model { get; }
        string[] GetTags(string datasettype);
        string[] GetResultDatasetNames(string datasettype);
        string GetResultDatasetGeom(string dataset);
        string[] GetPoints(string dataset);
        bool AnySolutionData(bool checkforgeom);
        string[] GetPlotTypeData(int index, string[] sol);
        List<string> GetSupportedTags();
        string[] GetSupportedFeatures(List<string> supportedtags);
        string[] GetNames();
        int NumericalTagsCount();
        bool HasParticleResultsDataset();
        bool HasLoadCases();
        string[] GetParticleResultsDatasetTags();
        int GetNumberofParticlesInDataset(string datasettag);
        bool HasSolvedParticleResults();
        bool HasSweep();
    }
}
