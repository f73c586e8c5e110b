/*
 * Answers questions about one loaded simulation model for the spreadsheet add-in by walking its
 * result datasets, solutions, numerical results and functions through the wrapped Model. Each
 * method queries the model directly on every call, so the only state is the model reference fixed
 * in the constructor. Pairs of methods apply the same filter so that their arrays line up by
 * index: GetTags with GetResultDatasetNames, GetNames with NumericalTagsCount, and
 * GetSupportedTags with GetSupportedFeatures. Dataset geometry lookup and particle counting catch
 * server exceptions and turn them into null, zero or false instead of passing them up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using RallaVik;
using VelteLix;


namespace ExcelAddIn1 {

    /// <summary>
    /// Thin query layer over a single Model; it holds no cached results, so answers reflect the
    /// model's state at the moment of each call.
    /// </summary>
    public class RennetorModelService : IRennetorModelService
    {
        private readonly Model _Model;

        public Model Model { get { return _Model; } }

        /* Public */

        public RennetorModelService(Model model)
        {
            // A null model is rejected here so that no later method needs its own null check on
            // _Model.
            if (model == null) {
                throw (new ArgumentNullException("model"));
            } else {
                _Model = model;
            }
        }


        /// <summary>
        /// Returns raw dataset tags of the given type, keeping only those whose geometry lookup
        /// succeeds; it uses the same filter and order as GetResultDatasetNames, so entry i of each
        /// array describes the same dataset.
        /// </summary>
        public string[] GetTags(string datasettype)
        {
            string[] tagsArray;

            tagsArray = _Model.result().dataset().tags();
            var sol = new List<string>();
            foreach (string tag in tagsArray)
            {
              if ((_Model.result().dataset(tag).getType() == datasettype)
                  && (GetResultDatasetGeom(tag) != null))  // don't include datasets attached to the 'none' solution.
                {
                  sol.Add(tag);
                }
            }

            return sol.ToArray();
        }

        public string[] GetResultDatasetNames(string datasettype)
        {
            string[] tagsArray;
            tagsArray = _Model.result().dataset().tags();
            var sel = new List<string>();
            foreach (string tag in tagsArray)
            {
                if ((_Model.result().dataset(tag).getType() == datasettype)
                  && (GetResultDatasetGeom(tag) != null))  // don't include datasets attached to the 'none' solution.
                {
                    // Entries look like "Name (tag)"; the tag in parentheses lets a display string
                    // be traced back to its dataset.
                    sel.Add(string.Format("{0} ({1})", _Model.result().dataset(tag).name(), tag));
                }
            }
            return sel.ToArray();
        }

        /// <summary>
        /// Returns null both when the dataset has no geometry and when the lookup throws, for
        /// example for an unknown tag; callers treat null as "skip this dataset".
        /// </summary>
        public string GetResultDatasetGeom(string dataset)
        {
            string geom = null;
            try {
                geom = _Model.result().dataset(dataset).getString("geom");
            } catch (RallaVik.CsServerException exception) {
                Debug.WriteLine(string.Format("GetResultDatasetGeom threw a CsServerException: {0} : {1}",
                    exception.MessageResource, exception.Message));
                return(null);
            } catch (System.Exception exception) {
                Debug.WriteLine(exception.ToString());
                return(null);
            }
            return(geom);
        }

        /// <summary>
        /// Produces 1-based point labels rather than coordinates: a geometry with 3 vertices gives
        /// {"1","2","3"}; null means the dataset has no usable geometry.
        /// </summary>
        public string[] GetPoints(string dataset)
        {
            string geom = GetResultDatasetGeom(dataset);
            if(geom == null) {
                return (null);
            }
            int pointscount;
            pointscount = _Model.geom(geom).getNVertices();
            string[] pointcountactualpoints = new string[pointscount];
            for (int i = 0; i < pointscount; i++)
            {
                pointcountactualpoints[i] = (i + 1).ToString();
            }
            return(pointcountactualpoints);
        }

        /// <summary>
        /// True as soon as one dataset of type "Solution" points at a solution whose type is not
        /// "None"; with checkforgeom false, datasets without geometry also count.
        /// </summary>
        public bool AnySolutionData(bool checkforgeom)
        {
            string[] names = _Model.result().dataset().tags();
            foreach (string s in names)
            {
                if (_Model.result().dataset(s).getType() == "Solution")
                {
                    string sdgeom = _Model.result().dataset(s).getString("geom");
                    if (checkforgeom == false || sdgeom != null)
                    {
                        string soltag = _Model.result().dataset(s).getString("solution");
                        string soltype = _Model.sol(soltag).getType();
                        if (soltype != "None")
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        public string[] GetPlotTypeData(int index, string[] sol)
        {
            string[] q;
            // With one solution tag the index is ignored: sol = {"sol1"} and index 5 still reads
            // sol[0]; with several tags, index must lie inside sol.
            int j = (sol.Length == 1) ? 0 : index;
            var s = sol[j];
            Debug.WriteLine(s);
            string soltype = _Model.sol(s).getType();
            Debug.WriteLine(soltype);
            switch (soltype)
            {
                // Stationary solutions have no parameter values to list, so null is returned and
                // callers read that as "no selectable steps".
                case "Stationary":
                    // requires that q be null. 
                    q = null;
                    break;
                case "Eigenfrequency":
                    {
                        double[] p = _Model.sol(s).getPVals();  // eigenfrequency (real), also damping
                        double[] pi = _Model.sol(s).getPValsImag();  // eigenfrequency (imaginary)

                        double[] eigenfrequency = new double[p.Length];
                        for (int i = 0; i < p.Length; i++)
                        {
                            // The modulus of the complex value divided by 2π, rounded to 3
                            // decimals: real 0 and imaginary 628.3185 give 628.3185 / 6.2832 =
                            // 100.000.
                            eigenfrequency[i] = Math.Round(Math.Sqrt(Math.Pow(p[i], 2) + Math.Pow(pi[i], 2)) / (2 * Math.PI),3); 
                        }
                        q = new string[p.Length];
                        for (int i = 0; i < p.Length; i++)
                        {
                            q[i] = eigenfrequency[i].ToString();
                        }
                        break;
                    }
                case "Time":
                    {
                        double[] p = _Model.sol(s).getPVals();  // time, which is also a real-valued "param" for the solution.
                        q = new string[p.Length];
                        for (int i = 0; i < p.Length; i++)
                        {
                            q[i] = p[i].ToString();
                        }
                        break;
                    }
                // Real sweep values print as plain numbers; complex ones print as "a + bi" from
                // the real and imaginary arrays, which are expected to have equal length.
                case "Parametric":
                    {
                        double[] p = _Model.sol(s).getPVals();  // Parametric sweep value, real-valued or complex-valued.
                        q = new string[p.Length];
                        if (_Model.sol(s).isRealPVals())
                        {
                            for (int i = 0; i < p.Length; i++)
                            {
                                q[i] = p[i].ToString();
                            }
                        }
                        else
                        {
                            double[] pi = _Model.sol(s).getPValsImag();  
                            for (int i = 0; i < p.Length; i++)
                            {
                                q[i] = string.Format("{0} + {1}i", p[i], pi[i]);
                            }                            
                        }
                        break;
                    }
                // Any other solution type also yields null, the same as the stationary case.
                default:
                    q = null;
                    Debug.WriteLine("Unknown type: " + soltype);                    
                    break;
            }
            return (q);
        }

        /// <summary>
        /// Lists function tags of the four supported types; for a function switch each supported
        /// inner feature is listed as "switch.feature", and the switch tag itself is never added.
        /// </summary>
        public List<string> GetSupportedTags()
        {
            List<string> supportedtags = new List<string>() { "Interpolation", "Analytic", "Step", "Random" };
            List<string> rettags = new List<string>();

            string[] funcTagsArray = _Model.func().tags();
            foreach (string tag in funcTagsArray)
            {
                string type = _Model.func(tag).getType();
                if (type == "FunctionSwitch")
                {
                    string[] funcswitchtags = _Model.func(tag).feature().tags();
                    // switched functions are "supported" if any of their underlying types are supported.
                    foreach (string switchtag in funcswitchtags)
                    {
                        string innerType = _Model.func(tag).feature(switchtag).getType();

                        // A switch whose features include none of the supported types contributes
                        // nothing.
                        if (supportedtags.Any(s => innerType == s))
                        {
                            rettags.Add(string.Format("{0}.{1}", tag, switchtag));
                        }
                    }
                }
                else if (supportedtags.Any(s => type == s))
                {
                    rettags.Add(tag);
                }
            }
            return rettags;
        }


        /// <summary>
        /// Turns the tags from GetSupportedTags into display strings at the same index: "sw1.f2"
        /// becomes "SwitchName.FeatureName (sw1.f2)" and "an1" becomes "Name (an1)".
        /// </summary>
        public string[] GetSupportedFeatures(List<string> supportedtags)
        {
            List<string> supportedfeatures = supportedtags;
            string[] ret = new string[supportedfeatures.Count];
            for (int i = 0; i < supportedfeatures.Count; i++)
            {
                if (supportedfeatures[i].Contains("."))
                {
                    // swtiched function. The supported feature is a tag is of the form <funcswitch>.<feature>
                    // print with names:
                    int index = supportedfeatures[i].IndexOf('.');
                    ret[i] = string.Format("{0}.{1} ({2})", 
                        _Model.func(supportedfeatures[i].Substring(0,index)).name(),
                        _Model.func(supportedfeatures[i].Substring(0,index)).feature(supportedfeatures[i].Substring(index + 1)).name(),
                        supportedfeatures[i]);
                }
                else
                {
                    ret[i] = string.Format("{0} ({1})", _Model.func(supportedfeatures[i]).name(), supportedfeatures[i]);
                }
            }
            return ret;
        }

        /// <summary>
        /// Resolves a tag from GetSupportedTags back to its feature: "sw1.f2" gives feature f2 of
        /// switch sw1, while a tag without '.' gives the top-level function.
        /// </summary>
        public FunctionFeature GetFunctionFeature(string tag)
        {
            FunctionFeature ff;
            // is this function within a switched function?
            if (tag.Contains("."))
            {
                // switched function. The selected feature is a tag is of the form <funcswitch>.<feature>
                int index = tag.IndexOf('.');
                ff = _Model.func(tag.Substring(0, index)).feature(tag.Substring(index + 1));
            }
            else
            {
                // not a switched function
                ff = _Model.func(tag);
            }
            return ff;
        }

        /// <summary>
        /// Filters numerical results the same way as NumericalTagsCount, so the two must change
        /// together for the count to match the length of this array.
        /// </summary>
        public string[] GetNames()
        {
            string[] none = new String[0];
            string[] tagsArray;

            tagsArray = _Model.result().numerical().tags();
            if (tagsArray.Length == 0)
            {
                return (none);
            }

            // check for null data to see if this feature is internally created so we don't want it
            // display it to the user.
            List<string> sel = new List<string>();
            for (var i = 0; i < tagsArray.Length; i++)
            {
                // some tags begin with internal_ and this means they were
                // generated by the software so the user should not see them.
                if ((tagsArray[i].StartsWith("internal_") == false )&& 
                    (_Model.result().numerical(tagsArray[i]).getString("data") != "none"))
                {
                    sel.Add(String.Format("{0} ({1})", _Model.result().numerical(tagsArray[i]).name(), tagsArray[i]));
                }
            }
            return sel.ToArray();
        }

        /// <summary>
        /// The number of tags in the model that will be
        /// returned to the user from a getvalue, given the way
        /// that rennetor produces default internal values and the filtering
        /// out of internal data done in the getnames function above.
        /// This is needed to correctly set up the array used for
        /// getvalue.
        /// </summary>
        public int NumericalTagsCount()
        {
            string[] tagsArray;
            tagsArray = _Model.result().numerical().tags();
            int tagcount = 0;
            if (tagsArray.Length == 0)
            {
                return tagcount ; // =0
            }

            // Counts with exactly the filter used in GetNames, so the result equals
            // GetNames().Length.
            for (var i = 0; i < tagsArray.Length; i++)
            {
                // some tags begin with internal_ and this means they were
                // generated by the software so the user should not see them.
                if ((tagsArray[i].StartsWith("internal_") == false) &&
                    (_Model.result().numerical(tagsArray[i]).getString("data") != "none"))
                {
                    tagcount++;
                }
            }
            return(tagcount);
        }

        /// <summary>
        /// Stops at the first dataset of type "Particle"; an empty tagsFound means no such dataset
        /// was seen.
        /// </summary>
        public bool HasParticleResultsDataset()
        {
            string[] tagsArray = _Model.result().dataset().tags();
            string tagsFound = String.Empty;

            foreach (string t in tagsArray)
            {
                if (_Model.result().dataset(t).getType() == "Particle")
                {
                    tagsFound = t;
                    break;
                }
            }

            return( !String.IsNullOrEmpty(tagsFound));
        }

        /// <summary>
        /// Returns every dataset tag of type "Particle", in model order, possibly as an empty
        /// array.
        /// </summary>
        public string[] GetParticleResultsDatasetTags()
        {
            string[] tagsArray = _Model.result().dataset().tags();
            var qlist = new List<string>();
            foreach (string t in tagsArray)
            {
                if (_Model.result().dataset(t).getType() == "Particle")
                {
                    qlist.Add(t);
                }
            }
            return qlist.ToArray();
        }

        /// <summary>
        /// Finds where the dataset's first position-DOF name sits in the solution's DOF name list,
        /// then counts the DOFs that carry that name index: names {"u","qx"}, posdof "qx" and name
        /// indices {0,1,1,0,1} give 3.
        /// </summary>
        public int GetNumberofParticlesInDataset(string datasettag)
        {
            int numberofparticlesindataset = 0;
            try {
              // How many particles are there in the dataset?
              var stringarraydata = _Model.result().dataset(datasettag).getStringArray("posdof");
              // Only the first entry of the posdof array is used for the count.
              string posdof = stringarraydata[0];  
              string solution = _Model.result().dataset(datasettag).getString("solution");
              XmeshInfo xmesh = _Model.sol(solution).xmeshInfo();
              var dofnamesarray = xmesh.dofs().dofNames();
              int nameind = dofnamesarray.ToList().FindIndex(s => s == posdof);
              int[] nameintarray = xmesh.dofs().nameInds();
              numberofparticlesindataset = nameintarray.ToList().Sum(s => ((s == nameind) ? 1 : 0));
            } catch (RallaVik.CsServerException exception) {
                Debug.WriteLine(string.Format("GetNumberofParticlesInDataset threw a CsServerException: {0} : {1}",
                    exception.MessageResource, exception.Message));
              // Any failure, including a missing solution or an empty posdof array, reports 0
              // particles.
              numberofparticlesindataset = 0;
            } catch (System.Exception exception) {
                Debug.WriteLine(exception.Message);
              numberofparticlesindataset = 0;
            }
            return (numberofparticlesindataset);
        }

        /// <summary>
        /// Repeats the particle lookup on each particle dataset and returns true once one completes
        /// without throwing; the count itself does not affect the result.
        /// </summary>
        public bool HasSolvedParticleResults()
        {
            string[] particleDatasetTags = GetParticleResultsDatasetTags();
            bool retval = false;
            try
            {
                foreach (var datasetTag in particleDatasetTags)
                {
                    // How many particles are there in the dataset?
                    var stringarraydata = _Model.result().dataset(datasetTag).getStringArray("posdof");
                    var posdof = stringarraydata[0];
                    var solution = _Model.result().dataset(datasetTag).getString("solution");
                    var solinfo = _Model.sol(solution).xmeshInfo();
                    var dofnamesarray = solinfo.dofs().dofNames();
                    int nameind = dofnamesarray.ToList().FindIndex(s => s == posdof);
                    int[] nameintarray = solinfo.dofs().nameInds();
                    int particlecount = nameintarray.ToList().Sum(s => ((s == nameind) ? 1 : 0));
                    
                    retval = true;  // found particle results
                    break;
                }
            }
            catch (RallaVik.CsServerException exception) 
            {
                Debug.WriteLine(string.Format("HasSolvedParticleResults threw a CsServerException: {0} : {1}",
                    exception.MessageResource, exception.Message));
                // An exception on any dataset ends the whole check with false, even if a later
                // dataset might have succeeded.
                retval = false;
            }
            catch (System.Exception exception)
            {
                Debug.WriteLine(exception.Message);
                retval = false;
            }
            return (retval);
        }
   

    }

}
