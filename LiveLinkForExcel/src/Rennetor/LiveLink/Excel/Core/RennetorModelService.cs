/*
 * A COM-visible service wraps a single model object and answers read-only queries about it. It
 * lists result datasets, solution parameter labels, function tags, numerical results, particle
 * datasets, load groups and sweeps. Most methods walk one of the model's tag lists, filter entries
 * by an exact type string, and return either the raw tags or display strings of the form "name
 * (tag)". GetTags and GetResultDatasetNames rely on GetResultDatasetGeom as a filter, and it turns
 * any exception into null. Many of the methods catch model exceptions, write them to debug output
 * and return null, false or 0, while AnySolutionData, GetPlotTypeData and the name and count
 * methods let them propagate.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using Rennetor.LiveLink.Excel.Core.Interfaces;
using RallaVik;

namespace Rennetor.LiveLink.Excel.Core
{
    /// <summary>
    /// With ClassInterfaceType.None, COM clients reach this class only through
    /// IRennetorModelService. The explicit Guid gives it a fixed COM class identity instead of a
    /// generated one.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("B0183131-BE58-49CD-8B11-21D3FF95F8E7")]
    public class RennetorModelService : IRennetorModelService
    {
        /// <summary>
        /// This model is set once in the constructor and is the only state the class holds. Every
        /// query reads from it.
        /// </summary>
        private readonly VelteLix.Model _Model;

        public VelteLix.Model Model
        {
            get { return _Model; }
        }

        /// <summary>
        /// Rejecting null here means no later method has to null-check _Model.
        /// </summary>
        public RennetorModelService(VelteLix.Model model)
        {
            if (model == null)
            {
                throw new System.ArgumentNullException("model");
            }

            _Model = model;
        }

        /// <summary>
        /// Keeps tags whose dataset type equals datasettype exactly (case-sensitive) and whose
        /// geometry lookup returns non-null. Datasets whose "geom" read fails are dropped silently.
        /// The order follows the model's tag list.
        /// </summary>
        public string[] GetTags(string datasettype)
        {
            string[] tags = _Model.result().dataset().tags();
            var datasetout = new List<string>();
            foreach (string tag in tags)
            {
                if (_Model.result().dataset(tag).getType() == datasettype)
                {
                    if (GetResultDatasetGeom(tag) != null)
                    {
                        datasetout.Add(tag);
                    }
                }
            }
            return datasetout.ToArray();
        }

        /// <summary>
        /// Uses the same filter and order as GetTags, so entry i here belongs to entry i there for
        /// the same type. For example, a dataset named "Cut Line" with tag "dset2" becomes "Cut
        /// Line (dset2)".
        /// </summary>
        public string[] GetResultDatasetNames(string datasettype)
        {
            string[] tags = _Model.result().dataset().tags();
            List<string> datasetout = new List<string>();
            foreach (string tag in tags)
            {
                if (_Model.result().dataset(tag).getType() == datasettype)
                {
                    if (GetResultDatasetGeom(tag) != null)
                    {
                        datasetout.Add(string.Format("{0} ({1})", _Model.result().dataset(tag).name(), tag));
                    }
                }
            }
            return datasetout.ToArray();
        }

        /// <summary>
        /// Any exception, including one for an unknown tag, is logged and turned into null. Callers
        /// therefore cannot tell a failed read from a dataset that has no geometry.
        /// </summary>
        public string GetResultDatasetGeom(string dataset)
        {
            string geom = null;
            try
            {
                 geom = _Model.result().dataset(dataset).getString("geom");
            }
            catch (CsServerException ev)
            {
                Debug.WriteLine(string.Format("GetResultDatasetGeom threw a CsServerException: {0} : {1}", ev.MessageResource, ev.Message));
                return null;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.ToString());
                return null;
            }
            return geom;

        }

        /// <summary>
        /// Returns 1-based vertex labels and reads only the vertex count from the geometry. For
        /// example, 3 vertices give {"1","2","3"}. It returns null when the dataset has no
        /// geometry, and an empty array for 0 vertices.
        /// </summary>
        public string[] GetPoints(string dataset)
        {
            string geom = GetResultDatasetGeom(dataset);
            if (geom == null)
            {
                return null;
            }
            int nGeom_vertices = _Model.geom(geom).getNVertices();
            string[] v_labels = new string[nGeom_vertices];
            for (int i = 0; i < nGeom_vertices; i++)
            {
                v_labels[i] = (i + 1).ToString();
            }
            return  v_labels;
        }

        /// <summary>
        /// Returns true at the first "Solution" dataset whose referenced solution has a type other
        /// than "None". When checkforgeom is set, datasets whose "geom" is null are skipped.
        /// Exceptions from the model are not caught here.
        /// </summary>
        public bool AnySolutionData(bool checkforgeom)
        {
            string[] tags = _Model.result().dataset().tags();
            foreach (string tag in tags)
            {
                if (_Model.result().dataset(tag).getType() == "Solution")
                {
                    string geom = _Model.result().dataset(tag).getString("geom");
                    if (checkforgeom && (geom == null))
                    {
                        continue;
                    }
                    string sol = _Model.result().dataset(tag).getString("solution");
                    var type = _Model.sol(sol).getType();
                    if (type != "None")
                    {
                        return true;
                    }
                }
            }
            return false;      
        }

        /// <summary>
        /// index selects the solution tag from sol, except that a one-element array always uses
        /// element 0 whatever index is. An index out of range for a longer array throws. The method
        /// returns null for "Stationary" and for unrecognised types.
        /// </summary>
        public string[] GetPlotTypeData(int index, string[] sol)
        {
            string[] label_output = null;

            int ind = sol.Length == 1 ? 0 : index;
            string solution = sol[ind];
            Debug.WriteLine(solution);
            string type = _Model.sol(solution).getType();
            Debug.WriteLine(type);

            switch (type)
            {
                case "Stationary":
                    break;
                case "Eigenfrequency":
                    {
                        double[] real = _Model.sol(solution).getPVals();
                        double[] imag = _Model.sol(solution).getPValsImag();
                        double[] eigenvalues = new double[real.Length];
                        for (int i = 0; i < real.Length; i++)
                        {
                            // Takes the magnitude of each complex eigenvalue and divides it by 2π,
                            // rounding to 3 decimals. For example, real 0 and imaginary 628.3185
                            // give 628.3185 / 6.2832 = 100.0. imag is read with the same index, so
                            // it must be at least as long as real.
                            eigenvalues[i] = Math.Round(Math.Sqrt(Math.Pow(real[i], 2) + Math.Pow(imag[i], 2)) / (2 * Math.PI), 3);
                        }
                        string[] labels = new string[real.Length];
                        for (int i = 0; i < real.Length; i++)
                        {
                            // double.ToString uses the current culture, so the decimal separator
                            // in these labels follows the machine's regional settings.
                            labels[i] = eigenvalues[i].ToString();
                        }
                        label_output = labels;
                        break;
                    }
                case "Time":
                    {
                        // Time solutions label each step with its parameter value, converted as-is
                        // with no rounding.
                        double[] real = _Model.sol(solution).getPVals();
                        string[] labels = new string[real.Length];
                        for (int i = 0; i < real.Length; i++)
                        {
                            labels[i] = real[i].ToString();
                        }
                        label_output = labels;
                        break;
                    }
                case "Parametric":
                    {
                        double[] real = _Model.sol(solution).getPVals();
                        string[] labels = new string[real.Length];
                        // Real parameter values become plain numbers. Otherwise each label is
                        // written as "re + imi", so real 2 and imaginary -1 give "2 + -1i".
                        if (_Model.sol(solution).isRealPVals())
                        {
                            for (int i = 0; i < real.Length; i++)
                            {
                                labels[i] = real[i].ToString();
                            }
                        }
                        else
                        {
                            double[] imag = _Model.sol(solution).getPValsImag();
                            for (int i = 0; i < real.Length; i++)
                            {
                                labels[i] = String.Format("{0} + {1}i", real[i], imag[i]);
                            }
                        }
                        label_output = labels;
                        break;
                    }
                default:
                    Debug.WriteLine("Unknown type: " + type);
                    break;
            }
            return label_output;
        }

        /// <summary>
        /// Collects function tags whose type is one of the four listed strings. A "FunctionSwitch"
        /// is never added itself; instead each of its nested features with a supported type is
        /// added as "switchTag.featureTag". GetSupportedFeatures relies on that dotted form.
        /// </summary>
        public List<string> GetSupportedTags()
        {
            var supportedTypes = new string[] { "Interpolation", "Analytic", "Step", "Random" };
            var validTags = new List<string>();
            var funcTags = _Model.func().tags();
            foreach (var tag in funcTags)
            {
                string[] nestedTags;
                var funcType = _Model.func(tag).getType();
                switch (funcType)
                {
                    case "FunctionSwitch":
                        nestedTags = _Model.func(tag).feature().tags();
                        foreach (var nestedTag in nestedTags)
                        {
                            var type = _Model.func(tag).feature(nestedTag).getType();
                            // The comparison is exact and case-sensitive, like every type check in
                            // this class.
                            if (supportedTypes.Any(s => type == s))
                            {
                                validTags.Add(string.Format("{0}.{1}", tag, nestedTag));
                            }
                        }
                        break;
                    default:
                        if (supportedTypes.Any(s => funcType == s))
                        {
                            validTags.Add(tag);
                        }
                        break;
                }
            }
            return validTags;
        }
        /// <summary>
        /// Builds display strings in parallel with supportedtags, so the output length always
        /// equals the input count. A dotted entry such as "sw1.int1" is split at its first dot into
        /// function tag and feature tag and becomes "funcName.featureName (sw1.int1)". Other
        /// entries become "name (tag)".
        /// </summary>
        public string[] GetSupportedFeatures(List<string> supportedtags)
        {
            var tags = supportedtags;
            var result = new string[tags.Count];
            for (int i = 0; i < tags.Count; i++ )
            {
                if (tags[i].Contains("."))
                {
                    var index = tags[i].IndexOf('.');
                    result[i] = string.Format("{0}.{1} ({2})", _Model.func(tags[i].Substring(0, index)).name(), _Model.func(tags[i].Substring(0, index)).feature(tags[i].Substring(index + 1)).name(), tags[i]);
                }
                else
                {
                    result[i] = string.Format("{0} ({1})", _Model.func(tags[i]).name(), tags[i]);
                }
            }
            return result;
        }

        /// <summary>
        /// Lists numerical results as "name (tag)". Tags starting with "internal_" are skipped, and
        /// so are tags whose "data" property is "none". NumericalTagsCount applies the same two
        /// skips, so its value equals the length of this array.
        /// </summary>
        public string[] GetNames()
        {
            string[] names = new string[0];
            string[] tags = _Model.result().numerical().tags();
            if (tags.Length == 0)
            {
                return names;
            }
            List<string> names_List = new List<string>();
            for (int k = 0; k < tags.Length; k++)
            {
                if (tags[k].StartsWith("internal_"))
                {
                    continue;
                }
                string datasetType = _Model.result().numerical(tags[k]).getString("data");
                if (datasetType == "none")
                {
                    continue;
                }
                names_List.Add(string.Format("{0} ({1})", _Model.result().numerical(tags[k]).name(), tags[k]));
            }
            return names_List.ToArray();
        }

        /// <summary>
        /// Counts with the same skips as GetNames. For example, tags {"internal_x","gev1","av1"},
        /// where av1 has data "none", give 1.
        /// </summary>
        public int NumericalTagsCount()
        {
            string[] tags = _Model.result().numerical().tags();
            if (tags.Length == 0)
            {
                return 0;
            }
            int count = 0;
            for (int k = 0; k < tags.Length; k++)
            {
                if (tags[k].StartsWith("internal_"))
                {
                    continue;
                }
                string datasetType = _Model.result().numerical(tags[k]).getString("data");
                if (datasetType == "none")
                {
                    continue;
                }
                else
                {
                    count += 1;
                }
            }
            return count;
        }

        /// <summary>
        /// Stops at the first "Particle" dataset. It returns true exactly when one exists, so an
        /// empty tag list gives false.
        /// </summary>
        public bool HasParticleResultsDataset()
        {
            string[] tags = _Model.result().dataset().tags();
            string ParticleResultDataset = String.Empty;
            foreach (string tag in tags)
            {
                if (_Model.result().dataset(tag).getType() == "Particle")
                {
                    ParticleResultDataset = tag;
                    break;
                }
            }
            return !string.IsNullOrEmpty(ParticleResultDataset);          
        }

        /// <summary>
        /// Returns every "Particle" dataset tag in model order. Unlike GetTags, it applies no
        /// geometry check.
        /// </summary>
        public string[] GetParticleResultsDatasetTags()
        {
            string[] tags = _Model.result().dataset().tags();
            var datasetout = new List<string>();
            foreach (string tag in tags)
            {
                if (_Model.result().dataset(tag).getType() == "Particle")
                {
                     datasetout.Add(tag);
                }
            }
            return datasetout.ToArray();
        }

        /// <summary>
        /// Takes the first position DOF name of the dataset and finds its index among the solution
        /// mesh's DOF names. It then counts how many entries of the name-index list equal that
        /// index. For example, nameInds {0,2,2,1,2} with the position name at index 2 give 3. If
        /// the name is absent, FindIndex yields -1, and the count is of entries equal to -1.
        /// </summary>
        public int GetNumberofParticlesInDataset(string datasettag)
        {
            int sum = 0;
            string spaceDoF = string.Empty;
            try
            {
                spaceDoF = _Model.result().dataset(datasettag).getStringArray("posdof")[0];
                var solution = _Model.result().dataset(datasettag).getString("solution");
                var info = _Model.sol(solution).xmeshInfo();
                var names = info.dofs().dofNames().ToList();
                var nameind = names.FindIndex(s => s == spaceDoF);
                var splits = info.dofs().nameInds().ToList();
                // Sum with a 0/1 selector is a count of matching entries.
                sum = splits.Sum(s => s == nameind ? 1 : 0);  
            }
            catch (CsServerException ev)
            {
                Debug.WriteLine(string.Format("GetNumberofParticlesInDataset threw a CsServerException: {0} : {1}", ev.MessageResource, ev.Message));
                sum = 0;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
                sum = 0;
            }
            return sum;
        }

        /// <summary>
        /// Repeats the lookups of GetNumberofParticlesInDataset on the first particle dataset. The
        /// result is true only if those lookups complete without throwing. With no particle
        /// datasets the loop never runs and the result is false.
        /// </summary>
        public bool HasSolvedParticleResults()
        {
            string[] dataset_tags = GetParticleResultsDatasetTags();
            bool hasSolvedParticleResults = false;
            try
            {
                foreach (string tag in dataset_tags)
                {
                    string spaceDoF = _Model.result().dataset(tag).getStringArray("posdof")[0];
                    string sol = _Model.result().dataset(tag).getString("solution");
                    var info = _Model.sol(sol).xmeshInfo();

                    var names = info.dofs().dofNames().ToList();
                    var nameind = names.FindIndex(s => s == spaceDoF);
                    var splits = info.dofs().nameInds().ToList();
                    var sum = splits.Sum(s => s == nameind ? 1 : 0);
                    // The break means only the first particle dataset is ever examined.
                    hasSolvedParticleResults = true;
                    break;
                }
            }
            catch (CsServerException ev)
            {
                Debug.WriteLine(string.Format("HasSolvedParticleResults threw a CsServerException: {0} : {1}", ev.MessageResource, ev.Message));
                hasSolvedParticleResults = false;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
                hasSolvedParticleResults = false;
            }
            return hasSolvedParticleResults;
        }

        /// <summary>
        /// Treats any group tag as a load case. A null list, an empty list or an exception all give
        /// false.
        /// </summary>
        public bool HasLoadCases()
        {
            try
            {
                string[] groups = _Model.group().tags();
                if (groups != null && groups.Length > 0)
                {
                    return true;
                }
                return false;
            }
            catch (CsServerException ev)
            {
                Debug.WriteLine(string.Format("HasLoadCases threw a CsServerException: {0} : {1}", ev.MessageResource, ev.Message));
                return false;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Returns true at the first solution that reports at least one split level name. A model
        /// with no solutions, or any exception, gives false.
        /// </summary>
        public bool HasSweep()
        {
            try {
                string[] sols = _Model.sol().tags();
                foreach (string sol in sols) {
                    string[] names = _Model.sol(sol).getSolutioninfo().getSplitLevelNames();
                    if (names.Length > 0)
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (CsServerException ev) {
                Debug.WriteLine(string.Format("HasSweep threw a CsServerException: {0} : {1}", ev.MessageResource, ev.Message));
                return false;
            }
            catch (Exception ex) {
                Debug.WriteLine(ex.Message);
                return false;
            }
        }
    }
}
