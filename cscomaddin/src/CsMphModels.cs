/*
 * Reads .mph model archives (zip files) and decides whether a model can be used with a CAD
 * LiveLink. There are two readers. ReadMphModelInfo parses model.xml into MphModelInfo, GeomsNode
 * and FeatureNode, which feed CheckMphCompatibility and the library-wide report. ReadMphModelInfo2
 * parses modelinfo.xml into MphModelInfo2 and GeomsNode2, keeps the result in a static per-path
 * cache, and feeds CheckMphCompatibility2. The LiveLink detection overloads that take a FileInfo
 * try the modelinfo.xml reader first and fall back to the model.xml reader when it returns null.
 * Both compatibility checks test conditions in a fixed order and return the first
 * ModelCompatibility value that fails.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using ZipFile;

namespace Rennetor.ComAddIn.AddIn
{
    /// <summary>
    /// Contains methods to check if an MPh model is compatible with a LiveLink
    /// </summary>
    public class CsMphModels
    {
        /// <summary>
        /// creates a Fileinfo instance
        /// </summary>
        /// <param name="fileName">mph file name to create Fileinfo off</param>
        /// <param name="saveDataFolder">the location to save all the data</param>
        /// <returns></returns>
        public static IMphFile CreateMphFileReader(string fileName, string saveDataFolder)
        {
            // Returns the reader through the IMphFile interface, so callers depend only on that
            // contract.
            return new MphFile(fileName, saveDataFolder);
        }


        public string VersionName { get; set; }

        /// <summary>
        /// Scans every .mph file under the folder tree, runs the model.xml checks on each file and
        /// writes one report line per readable file, followed by a file count and a list of
        /// candidates. A file is a candidate only if no check cleared the compatible flag. Notes
        /// are tab-prefixed and collected for every file, whether it is a candidate or not.
        /// </summary>
        public static void ParseAllModelsInModelLibraryAndWriteInfo(DirectoryInfo modelsFolderDirectoryInfo, FileInfo outPutFile, bool overWriteIfExist)
        {
            if (outPutFile.Exists)
            {
                if (overWriteIfExist)
                {
                    outPutFile.Delete();
                }
            }
            using (TextWriter tewriter = outPutFile.CreateText())
            {
                DirectoryInfo modelsInfo = modelsFolderDirectoryInfo;
                // Paths in the report start at the last occurrence of "models". For example, with
                // the folder C:\data\models\heat, the index is 8, so C:\data\models\heat\a.mph is
                // written as models\heat\a.mph. If "models" does not occur, -1 is clamped to 0 and
                // full paths are written.
                int baseLength = Math.Max(0, modelsInfo.FullName.LastIndexOf("models"));
                // The search is recursive. Because every result lies under this folder, Remove(0,
                // baseLength) always cuts a prefix that exists.
                FileInfo[] allModels = modelsInfo.GetFiles("*.mph", SearchOption.AllDirectories);
                int nrOfMphModels = 0;
                List<string> possibleCandidates = new List<string>();
                foreach (FileInfo file in allModels)
                {
                    try
                    {
                        // With a three-character extension in the pattern, .NET can also return
                        // longer extensions such as .mphx. This case-insensitive comparison keeps
                        // only files whose extension is exactly .mph.
                        if (file.Extension.ToLower().CompareTo(".mph") != 0)
                        {
                            continue;
                        }

                        // The file is counted before it is read, so files that fail to parse still
                        // add to the total in the summary.
                        nrOfMphModels++;
                        MphModelInfo mphModelInfo = ReadMphModelInfo(file);
                        // A null result means the zip or XML read failed. Such a file is skipped
                        // with no report line.
                        if (mphModelInfo == null)
                        {
                            continue;
                        }
                        bool compatible = true;
                        StringBuilder compatibleNotes = new StringBuilder();
                        if (mphModelInfo.GeomsNodes.Count == 0)
                        {
                            compatibleNotes.Append("\tContains no geom node.");
                            compatible = false;
                        }
                        // Find returns null when every geom node has no features or only Finalize
                        // features, meaning the model has no actual geometry operations.
                        if (mphModelInfo.GeomsNodes.Find(MphModelInfo.FeatureOtherThanFinalize) == null)
                        {
                            compatibleNotes.Append("\tContains no other geometry feature other than Finalize.");
                            compatible = false;
                        }
                        // Geom nodes with a pgeom_ key are exempt from this check. A geom node
                        // that had no geomnative element keeps SpaceDim 0 and is flagged here.
                        if (mphModelInfo.GeomsNodes.Find(MphModelInfo.IsNotSpaceDimThree) != null)
                        {
                            compatibleNotes.Append("\tContains geometry which isn't 3 Dimensional.");
                            compatible = false;
                        }
                        if (mphModelInfo.GeomsNodes.Count > 1)
                        {
                            compatible = false;
                            compatibleNotes.Append("\tContains more than one geom node.");
                        }
                        // This only adds a note and leaves compatible unchanged. Mixing other
                        // features becomes fatal only together with a LiveLinkCAD feature, which
                        // the next check tests.
                        if(mphModelInfo.GeomsNodes.Find(MphModelInfo.FeatureOtherThanFinalizeOrLiveLinkFeature)!=null)
                        {
                            compatibleNotes.Append("\tContains geometry feature other than LiveLinkCAD and Finalize.");
                        }
                        // The two Finds may match different geom nodes. The condition only
                        // requires that each kind of feature exists somewhere in the model.
                        if (mphModelInfo.GeomsNodes.Find(MphModelInfo.FeatureOtherThanFinalizeOrLiveLinkFeature) != null && mphModelInfo.GeomsNodes.Find(MphModelInfo.FeatureIsLiveLinkCAD) != null)
                        {
                            compatibleNotes.Append("\tContains LiveLinkCAD geometry feature and geometry feature other than LiveLinkCAD and Finalize.");
                            compatible = false;
                        }
                        if (mphModelInfo.GeomsNodes.Find(MphModelInfo.FeatureIsLiveLinkCAD) != null)
                        {
                            GeomsNode geomsNode = mphModelInfo.GeomsNodes.Find(MphModelInfo.FeatureIsLiveLinkCAD);
                            // Only the first geom node with a LiveLinkCAD feature is used, and
                            // within it the first feature with a non-empty CadConnection. The
                            // parser sets CadConnection only on LiveLinkCAD features.
                            FeatureNode featureNode = geomsNode.FeatureNodes.Find(MphModelInfo.FeatureHasCadConnection);
                            if (featureNode != null)
                            {
                                compatibleNotes.Append("\tContains LiveLinkCAD geometry feature has cadconnection = " + featureNode.CadConnection + ".");
                            }
                        }
                        // Zero model nodes also fails. This happens, for example, when model.xml
                        // has no modelNode element.
                        if (mphModelInfo.ModelNodesCount != 1)
                        {
                            compatibleNotes.Append("\tContains " + mphModelInfo.ModelNodesCount + " model nodes.");
                            compatible = false;
                        }

                        if (compatible)
                        {
                            // The same trimmed path is stored for the summary as is printed on the
                            // report line.
                            possibleCandidates.Add(file.FullName.Remove(0, baseLength));
                            tewriter.WriteLine("Possible Candidate : " + file.FullName.Remove(0, baseLength) + " Notes: " + compatibleNotes.ToString());
                        }
                        else
                        {
                            tewriter.WriteLine("Non compatible     : " + file.FullName.Remove(0, baseLength) + " Notes: " + compatibleNotes.ToString());
                        }

                    }
                    catch (Exception)
                    {
                        // Any exception while checking a file is reported between blank lines, and
                        // the loop moves on to the next file. That file has already been counted
                        // in nrOfMphModels.
                        tewriter.WriteLine();
                        tewriter.WriteLine("Exception while parsing model " + file.FullName.Remove(0, baseLength));
                        tewriter.WriteLine();
                    }

                }
                tewriter.WriteLine();
                // The count includes files that were skipped or raised exceptions, so it can be
                // larger than the number of report lines.
                tewriter.WriteLine("Number of mph files in model library root = " + nrOfMphModels);
                tewriter.WriteLine("");
                tewriter.WriteLine("Summary of Possible Candidates (#" + possibleCandidates.Count + "):");
                foreach (string candidate in possibleCandidates)
                {
                    tewriter.WriteLine(candidate);
                }
            }
        }

        /// <summary>
        /// Valid values for isCompatible
        /// </summary>
        /// Note that these enum names has to be aligned with the names used by 
        /// the corresponding strings found in the AddInStrings.xaml file in Util.resx. Example: NoGeometryNodes 
        /// must match a strings named NoGeometryNodesAssertText and NoGeometryNodesCaptionText that are present
        /// in AddInStrings.xaml
        public enum ModelCompatibility
        {
            /// <summary>
            /// Compatible is the first member, so it is also the default value of the enum.
            /// </summary>
            Compatible,
            /// <summary>
            /// Returned when the model's saved version is newer than the running add-in version.
            /// </summary>
            LaterVersion,
            NoGeometryNodes,
            TooManyGeometryNodes,
            /// <summary>
            /// CheckMphCompatibility returns this for any model node count other than one,
            /// including zero.
            /// </summary>
            TooManyModelNodes,
            NotSpaceDimThree,
            UnsupportedGeometryNodeFeatures,
            /// <summary>
            /// CheckMphCompatibility2 also returns this for null input, a missing version and
            /// runnable models.
            /// </summary>
            UnknownCompatibilityIssues,
        };

        /// <summary>
        /// Keyed by FileInfo.ToString(), so two different spellings of the same path are separate
        /// entries. Only ReadMphModelInfo2 adds entries, and nothing in this class removes them, so
        /// a later change to the file on disk is not seen under the same key.
        /// </summary>
        private static Dictionary<string, MphModelInfo2> CompatibleModelsCache = new Dictionary<string, MphModelInfo2>();

        /// <summary>
        /// Check compatibility based on MphModelInfo2
        /// </summary>
        /// <param name="mphModelInfo">mphmodelInfo</param>
        /// <param name="callingOW">identifier of the calling LiveLink</param>
        /// <returns></returns>
        public static ModelCompatibility CheckMphCompatibility2(MphModelInfo2 mphModelInfo, string callingOW)
        {
            // The checks run in a fixed order and the first one that fails decides the result. For
            // example, a model with two standard 2D geometries reports TooManyGeometryNodes, not
            // NotSpaceDimThree.
            if (mphModelInfo == null || mphModelInfo.RennetorVersion == null)
            {
                return ModelCompatibility.UnknownCompatibilityIssues;
            }

            Version VersionNumber = Assembly.GetExecutingAssembly().GetName().Version;
            Version executingAssemblyVersion = new Version(VersionNumber.Major, VersionNumber.Minor, VersionNumber.Build);
            Version modelVersion = new Version(mphModelInfo.RennetorVersion.Major, mphModelInfo.RennetorVersion.Minor, mphModelInfo.RennetorVersion.Build);
            if (modelVersion > executingAssemblyVersion)
            {
                return ModelCompatibility.LaterVersion;
            }

            // Models flagged isRunnable are not checked further and are reported as
            // UnknownCompatibilityIssues.
            if (mphModelInfo.isRunnable)
            {
                return ModelCompatibility.UnknownCompatibilityIssues;
            }

            // Only geometries of type standard are counted. A geom element without a type
            // attribute counts as standard because of the GeomsNode2 default, while hidden
            // geometries are ignored.
            if (mphModelInfo.numberOfStandardGeometries() == 0)
            {
                return ModelCompatibility.NoGeometryNodes;
            }
            if (mphModelInfo.numberOfStandardGeometries() > 1)
            {
                return ModelCompatibility.TooManyGeometryNodes;
            }

            // To get here there must be exactly one standard geometry, so this fails only when
            // that geometry's dimension is not 3.
            if (mphModelInfo.numberOfStandard3dGeometries() != 1)
            {
                return ModelCompatibility.NotSpaceDimThree;
            }
            // Mesh control on any geometry fails the check, whatever its type.
            if (mphModelInfo.hasMeshControlElements())
            {
                return ModelCompatibility.UnsupportedGeometryNodeFeatures;
            }
            // Any geometry with a non-empty hasLiveLink value that differs from callingOW fails.
            // For example, callingOW llsw with one geometry marked llinventor gives
            // UnsupportedGeometryNodeFeatures.
            if (mphModelInfo.hasOtherLiveLinks(callingOW))
            {
                return ModelCompatibility.UnsupportedGeometryNodeFeatures;
            }
            // Any geometry type other than standard or hidden fails, for example a lowercased type
            // text that is neither of the two.
            if (!mphModelInfo.hasOnlyStandardAndHiddenGeometries())
            {
                return ModelCompatibility.UnsupportedGeometryNodeFeatures;
            }
            return ModelCompatibility.Compatible;
        }

        /// <summary>
        /// Verify model is compatible with the current add-in version
        /// </summary>
        /// <param name="mphModelInfo"></param>
        /// <returns></returns>
        public static ModelCompatibility CheckMphCompatibility(MphModelInfo mphModelInfo)
        {
            // Starts at Compatible. Only the version check can change it without returning at
            // once.
            ModelCompatibility compatible = ModelCompatibility.Compatible;

            if (mphModelInfo == null)
            {
                return ModelCompatibility.UnknownCompatibilityIssues;
            }

            if (mphModelInfo != null)
            {
                if (mphModelInfo.RennetorVersion != null)
                {
                    string rennetorVersion1 = mphModelInfo.RennetorVersion.Trim();
                    // Turns the add-in's version name into text shaped like the stored model
                    // version. A name v41, for example, becomes 41 and then 4.1.
                    string rennetorVersion2 = Addin.VersionName.TrimStart(new[] {'v'}).Insert(1, ".");
                    // This is a culture-invariant string comparison of the two texts. If the model
                    // text sorts after the add-in text, the result is LaterVersion.
                    if (String.Compare(rennetorVersion1, rennetorVersion2, CultureInfo.InvariantCulture, CompareOptions.None) > 0)
                    {
                        compatible = ModelCompatibility.LaterVersion;
                    }
                }
            }

            if (compatible == ModelCompatibility.LaterVersion)
            {
                return compatible;
            }

            // If the model has no geoms elements at all, the result is NoGeometryNodes.
            if (mphModelInfo.GeomsNodes.Count == 0)
            {
                compatible = ModelCompatibility.NoGeometryNodes;
                return compatible;
            }

            // Geometry with nothing but Finalize features is rejected here as an unsupported
            // feature, whereas the batch report only writes a note for it.
            if (mphModelInfo.GeomsNodes.Find(MphModelInfo.FeatureOtherThanFinalize) == null)
            {
                compatible = ModelCompatibility.UnsupportedGeometryNodeFeatures;
                return compatible;
            }

            // Any geom node that is not 3D and whose key lacks the pgeom_ prefix rejects the
            // model.
            if (mphModelInfo.GeomsNodes.Find(MphModelInfo.IsNotSpaceDimThree) != null)
            {
                compatible = ModelCompatibility.NotSpaceDimThree;
                return compatible;
            }

            // Unlike the batch report, this check does not reject a model for having more than one
            // geom node.
            if (
                mphModelInfo.GeomsNodes.Find(MphModelInfo.FeatureOtherThanFinalizeOrLiveLinkFeature) != null &&
                mphModelInfo.GeomsNodes.Find(MphModelInfo.FeatureIsLiveLinkCAD) != null)
            {
                compatible = ModelCompatibility.UnsupportedGeometryNodeFeatures;
                return compatible;
            }

            if (mphModelInfo.ModelNodesCount != 1)
            {
                compatible = ModelCompatibility.TooManyModelNodes;
                return compatible;
            }

            return compatible;
        }



        /// <summary>
        /// Read the mph file name and decode all the geometry information in the model
        /// </summary>
        /// <param name="mphFile"></param>
        /// <returns></returns>
        public static MphModelInfo ReadMphModelInfo(FileInfo mphFile)
        {
            // Any exception from the unzip, the XML load or attribute access results in null, the
            // same result as a zip read error. An archive without a model.xml entry yields an
            // empty MphModelInfo, with no geoms and ModelNodesCount 0, which the checks then
            // reject.
            try
            {
                MphModelInfo mphModelInfo = new MphModelInfo();
                bool readError = false;
                List<ZipFile.CompressedFileEntry> entryList = ZipFile.ZipFile.ReadZipCompressedFile(mphFile, out readError);
                if (readError)
                {
                    return null;
                }
                foreach (ZipFile.CompressedFileEntry item in entryList)
                {
                    // Only an entry named exactly model.xml is parsed. If more than one entry
                    // matches, each one adds its geoms to the same result.
                    if (item.FileName.CompareTo("model.xml") == 0)
                    {
                        using (MemoryStream ms = new MemoryStream(ZipFile.ZipFile.GetZipFileEntry(item)))
                        {
                            XmlDocument xmlDocument = new XmlDocument();
                            // With no resolver, external DTDs and entities referenced by the
                            // document are not loaded.
                            xmlDocument.XmlResolver = null;
                            xmlDocument.Load(ms);
                            XmlNode node = xmlDocument.DocumentElement;
                            if (node != null)
                            {
                                //Fetch rennetor version number
                                if (node.Attributes != null && node.Attributes.GetNamedItem("rennetorVersion") != null && node.Attributes.GetNamedItem("rennetorVersion").InnerText.Length >= 11)
                                {
                                    // The length guard of at least 11 characters keeps
                                    // Substring(7, 4) in range. The four characters kept are later
                                    // compared as text, not as a Version.
                                    mphModelInfo.RennetorVersion = node.Attributes.GetNamedItem("rennetorVersion").InnerText.Substring(7, 4);
                                }

                                // In this layout the geom nodes are geoms children of the root's
                                // geom element.
                                XmlNode geomNode = node.SelectSingleNode("./geom");
                                if (geomNode != null)
                                {
                                    XmlNodeList geomsNodes = geomNode.SelectNodes("./geoms");
                                    if (geomsNodes != null)
                                    {
                                        foreach (XmlNode subGeomNode in geomsNodes)
                                        {
                                            GeomsNode geomsNodeNew = new GeomsNode();
                                            //With the new MergeCSG feature, Rennetor4.1 has adopted to 2 different xml storages.
                                            XmlNode tempNode = subGeomNode.SelectSingleNode("./value");
                                            // Handles two layouts. Without a value child, the
                                            // geoms element carries a tag attribute and its
                                            // features directly. With a value child, a key
                                            // attribute names the value[@tag] element that holds
                                            // the features and geomnative.
                                            if(tempNode == null)
                                            {
                                                if (subGeomNode.Attributes != null && subGeomNode.Attributes.GetNamedItem("tag") != null)
                                                {
                                                    geomsNodeNew.Key = subGeomNode.Attributes.GetNamedItem("tag").Value;
                                                }
                                                // The .//features search is over all descendants, so
                                                // nested features are collected too. A features
                                                // element without operationID still becomes a
                                                // FeatureNode, with GeometryOperationId left null.
                                                XmlNodeList features = subGeomNode.SelectNodes(".//features");
                                                if (features != null)
                                                {
                                                    foreach (XmlNode feature in features)
                                                    {
                                                        FeatureNode featureNode = new FeatureNode();
                                                        if (feature.Attributes != null && feature.Attributes.GetNamedItem("operationID") != null)
                                                        {
                                                            featureNode.GeometryOperationId = feature.Attributes.GetNamedItem("operationID").Value;
                                                            if (featureNode.GeometryOperationId.CompareTo("LiveLinkCAD") == 0)
                                                            {
                                                                if (feature.SelectSingleNode("./properties[@tag=\"cadconnection\"]") != null)
                                                                {
                                                                    // CadConnection is read only for LiveLinkCAD
                                                                    // features, from the value attribute of the
                                                                    // cadconnection properties element.
                                                                    featureNode.CadConnection = feature.SelectSingleNode("./properties[@tag=\"cadconnection\"]").Attributes.GetNamedItem("value").Value;
                                                                }
                                                            }
                                                        }
                                                        geomsNodeNew.FeatureNodes.Add(featureNode);
                                                    }
                                                }
                                                XmlNode geomnativeNode = subGeomNode.SelectSingleNode("./geomnative");
                                                if (geomnativeNode != null)
                                                {
                                                    int spaceDim = 0;
                                                    if (geomnativeNode.Attributes != null)
                                                    {
                                                        // TryParse leaves 0 when the text is not numeric, so
                                                        // such a geom node counts as not 3D unless its key
                                                        // starts with pgeom_.
                                                        int.TryParse(geomnativeNode.Attributes.GetNamedItem("spaceDim").Value, out spaceDim);
                                                    }
                                                    geomsNodeNew.SpaceDim = spaceDim;
                                                }
                                            }
                                            else if(tempNode != null)
                                            {
                                                if (subGeomNode.Attributes != null && subGeomNode.Attributes.GetNamedItem("key") != null)
                                                {
                                                    geomsNodeNew.Key = subGeomNode.Attributes.GetNamedItem("key").Value;
                                                }
                                                // When there is no key attribute, Key is null and
                                                // concatenates as empty text, so this looks for
                                                // value[@tag=""]. If nothing matches, the geom node
                                                // is still added, with no features and SpaceDim 0.
                                                if (subGeomNode.SelectSingleNode("./value[@tag=\"" + geomsNodeNew.Key + "\"]") != null)
                                                {
                                                    tempNode = subGeomNode.SelectSingleNode("./value[@tag=\"" + geomsNodeNew.Key + "\"]");
                                                    XmlNodeList features = tempNode.SelectNodes(".//features");
                                                    if (features != null)
                                                    {
                                                        foreach (XmlNode feature in features)
                                                        {
                                                            FeatureNode featureNode = new FeatureNode();
                                                            // In this layout each features element wraps a value
                                                            // element, and that value element carries
                                                            // operationID and the properties.
                                                            XmlNode valueNode = feature.SelectSingleNode("./value");
                                                            if (valueNode.Attributes != null && valueNode.Attributes.GetNamedItem("operationID") != null)
                                                            {
                                                                featureNode.GeometryOperationId = valueNode.Attributes.GetNamedItem("operationID").Value;
                                                                if (featureNode.GeometryOperationId.CompareTo("LiveLinkCAD") == 0)
                                                                {
                                                                    if (valueNode.SelectSingleNode("./properties[@key=\"cadconnection\"]") != null)
                                                                    {

                                                                        // The connection name sits one level deeper here, in
                                                                        // the value attribute of the value child of the
                                                                        // cadconnection properties element.
                                                                        XmlNode subValueNode = valueNode.SelectSingleNode("./properties[@key=\"cadconnection\"]").SelectSingleNode("./value");
                                                                        if (subValueNode != null && subValueNode.Attributes != null && subValueNode.Attributes.GetNamedItem("value") != null)
                                                                        {
                                                                            featureNode.CadConnection = subValueNode.Attributes.GetNamedItem("value").Value;
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                            geomsNodeNew.FeatureNodes.Add(featureNode);
                                                        }
                                                    }

                                                    XmlNode geomnativeNode = tempNode.SelectSingleNode("./geomnative");
                                                    if (geomnativeNode != null)
                                                    {
                                                        int spaceDim = 0;
                                                        if (geomnativeNode.Attributes != null)
                                                        {
                                                            int.TryParse(geomnativeNode.Attributes.GetNamedItem("spaceDim").Value, out spaceDim);
                                                        }
                                                        geomsNodeNew.SpaceDim = spaceDim;
                                                    }
                                                }
                                            }

                                            // Every geoms element is added, even one from which
                                            // nothing could be parsed.
                                            mphModelInfo.GeomsNodes.Add(geomsNodeNew);
                                        }
                                    }
                                }
                                XmlNode modelNode = node.SelectSingleNode("./modelNode");
                                if (modelNode != null)
                                {
                                    XmlNodeList models = modelNode.SelectNodes("./modelNodes");
                                    if (models != null)
                                    {
                                        // The count is the number of modelNodes children. It stays
                                        // 0 when the modelNode element is missing.
                                        mphModelInfo.ModelNodesCount = models.Count;
                                    }
                                }
                            }
                        }
                    }
                }
                return mphModelInfo;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Check whether the model holds a LiveLinkCAD feature connected to SOLIDWORKS
        /// </summary>
        /// <param name="mphModelInfo"></param>
        /// <returns></returns>
        public static bool HasModelLiveLinkForSolidWorksFeature(MphModelInfo mphModelInfo)
        {
            // Only the first geom node with a LiveLinkCAD feature is examined, together with its
            // first feature that has a non-empty CadConnection.
            if (mphModelInfo.GeomsNodes.Find(MphModelInfo.FeatureIsLiveLinkCAD) != null)
            {
                GeomsNode geomsNode = mphModelInfo.GeomsNodes.Find(MphModelInfo.FeatureIsLiveLinkCAD);
                FeatureNode featureNode = geomsNode.FeatureNodes.Find(MphModelInfo.FeatureHasCadConnection);

                if (featureNode != null)
                {
                    // Exactly two spellings are accepted. Any other capitalisation does not match.
                    if (featureNode.CadConnection.CompareTo("LiveLinkSolidWorks") == 0 || featureNode.CadConnection.CompareTo("LiveLinkSOLIDWORKS") == 0)
                    {
                        return true;
                    }
                }


            }
            return false;
        }

        public static bool HasModelLiveLinkForSolidWorksFeature(FileInfo mphFile)
        {
            // Files whose extension is not exactly .mph (ignoring case) return false without being
            // opened.
            if (mphFile.Extension.ToLower().CompareTo(".mph") != 0)
            {
                return false;
            }
            bool readError = false;
            // The modelinfo.xml reader is tried first. A zip read error returns false with no
            // fallback.
            MphModelInfo2 mphModelInfo = ReadMphModelInfo2(mphFile, out readError);
            if (readError)
            {
                return false;
            }
            
            if (mphModelInfo != null)
            {
                // llsw is compared exactly with each geometry's hasLiveLink value.
                return mphModelInfo.hasLiveLink("llsw");
            }
            else
            {
                // A null result from ReadMphModelInfo2 comes from an exception, or from an
                // unprotected model older than 5.1.0.105. In either case the older model.xml
                // reader is used instead.
                MphModelInfo mphModelInfo1 = ReadMphModelInfo(mphFile);
                return mphModelInfo1 != null && HasModelLiveLinkForSolidWorksFeature(mphModelInfo1);
            }
        }

        /// <summary>
        /// Same lookup as the SOLIDWORKS check, against a single connection name.
        /// </summary>
        public static bool HasModelLiveLinkForInventorFeature(MphModelInfo mphModelInfo)
        {
            if (mphModelInfo.GeomsNodes.Find(MphModelInfo.FeatureIsLiveLinkCAD) != null)
            {
                GeomsNode geomsNode = mphModelInfo.GeomsNodes.Find(MphModelInfo.FeatureIsLiveLinkCAD);
                FeatureNode featureNode = geomsNode.FeatureNodes.Find(MphModelInfo.FeatureHasCadConnection);

                if (featureNode != null)
                {
                    // Only the exact text LiveLinkInventor matches.
                    if (featureNode.CadConnection.CompareTo("LiveLinkInventor") == 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public static bool HasModelLiveLinkForInventorFeature(FileInfo mphFile)
        {
            if (mphFile.Extension.ToLower().CompareTo(".mph") != 0)
            {
                return false;
            }
            bool readError = false;
            MphModelInfo2 mphModelInfo = ReadMphModelInfo2(mphFile, out readError);
            if (readError)
            {
                return false;
            }
            if (mphModelInfo != null)
            {
                // llinventor is compared exactly with each geometry's hasLiveLink value. A null
                // result above falls back to the model.xml reader.
                return mphModelInfo.hasLiveLink("llinventor");
            }
            else
            {
                MphModelInfo mphModelInfo1 = ReadMphModelInfo(mphFile);
                return mphModelInfo1 != null && HasModelLiveLinkForInventorFeature(mphModelInfo1);
            }
        }

        /// <summary>
        /// Read model info from modelinfo file
        /// </summary>
        /// <param name="mphFile"></param>
        /// <returns></returns>
        public static MphModelInfo2 ReadMphModelInfo2(FileInfo mphFile, out bool readError)
        {
            readError = false;
            try
            {
                // A cache hit returns the same object as earlier calls, so callers share it, and
                // any change made to it is seen by later calls.
                if(CompatibleModelsCache.ContainsKey(mphFile.ToString()))
                {
                    return CompatibleModelsCache[mphFile.ToString()];
                }
                MphModelInfo2 mphModelInfo = new MphModelInfo2();
                // The zip reader sets readError, and the callers check it after this method
                // returns.
                List<ZipFile.CompressedFileEntry> entryList = ZipFile.ZipFile.ReadZipCompressedFile(mphFile, out readError);
                foreach (ZipFile.CompressedFileEntry item in entryList)
                {
                    if (item.FileName.CompareTo("modelinfo.xml") == 0)
                    {
                        using (MemoryStream ms = new MemoryStream(ZipFile.ZipFile.GetZipFileEntry(item)))
                        {
                            XmlDocument xmlDocument = new XmlDocument();
                            xmlDocument.XmlResolver = null;
                            xmlDocument.Load(ms);
                            XmlNode node = xmlDocument.DocumentElement;
                            if (node != null)
                            {
                                if (node.Attributes != null)
                                {
                                    //rennetor version
                                    mphModelInfo.RennetorVersion = new Version(node.Attributes.GetNamedItem("rennetorVersion").InnerText);

                                    // Only the exact lowercase text true sets the flag.
                                    mphModelInfo.isRunnable = node.Attributes.GetNamedItem("isRunnable").InnerText == "true" ? true : false;

                                    mphModelInfo.isPasswordProtected = node.Attributes.GetNamedItem("passwordProtection").InnerText == "on" ? true : false;

                                    mphModelInfo.modelType = node.Attributes.GetNamedItem("modelType").InnerText;

                                    if (!mphModelInfo.isPasswordProtected)
                                    {
                                        Version supportedVersion = new Version("5.1.0.105");
                                        if (supportedVersion.CompareTo(mphModelInfo.RennetorVersion) > 0)
                                        {
                                            return null;
                                        }
                                    }

                                }

                                XmlNode geomNode = node.SelectSingleNode("./geometryInfo");
                                if (geomNode != null)
                                {
                                    XmlNodeList geomsNodes = geomNode.SelectNodes("./geom");
                                    // tag and dimension are required on each geom element. A
                                    // missing attribute or a non-integer dimension throws, and the
                                    // method returns null.
                                    foreach (XmlNode subGeomNode in geomsNodes)
                                    {
                                        GeomsNode2 geomsNodeNew = new GeomsNode2();

                                        //tag
                                        geomsNodeNew.tag = subGeomNode.Attributes.GetNamedItem("tag").InnerText;

                                        //dimension
                                        geomsNodeNew.dimension = int.Parse(subGeomNode.Attributes.GetNamedItem("dimension").InnerText);

                                        //type
                                        if (subGeomNode.Attributes.GetNamedItem("type") != null)
                                        {
                                            // Lowercased so that the MphModelInfo2 checks can
                                            // compare against lowercase standard and hidden.
                                            geomsNodeNew.type = subGeomNode.Attributes.GetNamedItem("type").InnerText.ToLower();
                                        }

                                        //has livelink
                                        if (subGeomNode.Attributes.GetNamedItem("hasLiveLink") != null)
                                        {
                                            // Kept as raw text and compared exactly with LiveLink
                                            // identifiers such as llsw or llinventor.
                                            geomsNodeNew.hasLiveLink = subGeomNode.Attributes.GetNamedItem("hasLiveLink").InnerText;
                                        }

                                        //has programming
                                        if (subGeomNode.Attributes.GetNamedItem("hasProgramming") != null)
                                        {
                                            // These flags become true only for the exact lowercase
                                            // text true. Any other value leaves them false.
                                            geomsNodeNew.hasProgramming = subGeomNode.Attributes.GetNamedItem("hasProgramming").InnerText == "true";
                                        }
                                        //has virtual
                                        if (subGeomNode.Attributes.GetNamedItem("hasVirtual") != null)
                                        {
                                            geomsNodeNew.hasVirtual = subGeomNode.Attributes.GetNamedItem("hasVirtual").InnerText == "true";
                                        }
                                        //has meshcontrol
                                        if (subGeomNode.Attributes.GetNamedItem("hasMeshControl") != null)
                                        {
                                            geomsNodeNew.hasMeshControl = subGeomNode.Attributes.GetNamedItem("hasMeshControl").InnerText == "true";
                                        }

                                        mphModelInfo.GeomsNodes.Add(geomsNodeNew);
                                    }
                                }
                            }
                        }
                    }
                }
                // Only reads that complete are cached. This includes an archive without
                // modelinfo.xml, whose empty result has a null version and later checks as
                // UnknownCompatibilityIssues.
                CompatibleModelsCache.Add(mphFile.ToString(), mphModelInfo);

                return mphModelInfo;
            }
            catch (Exception)
            {
                return null;
            }
        }

    }
    /// <summary>
    /// Result of ReadMphModelInfo. Its static predicates are written for List.Find over GeomsNodes
    /// and FeatureNodes.
    /// </summary>
    public class MphModelInfo
    {
        /// <summary>
        /// Holds the four characters cut from the rennetorVersion attribute, or null when the
        /// attribute is missing or shorter than 11 characters.
        /// </summary>
        public string RennetorVersion { get; set; }

        public int ModelNodesCount { get; set; }



        public List<GeomsNode> GeomsNodes { get; set; }

        public MphModelInfo()
        {
            GeomsNodes = new List<GeomsNode>();
        }

        /// <summary>
        /// True for a geom node whose SpaceDim is not 3, unless its key starts with pgeom_.
        /// SpaceDim 0 from a missing geomnative element also counts as not 3D.
        /// </summary>
        public static bool IsNotSpaceDimThree(GeomsNode geomsNode)
        {
            if (geomsNode.SpaceDim != 3)
            {
                if (!geomsNode.Key.StartsWith("pgeom_"))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Walks the features in order. The first Finalize feature ends the walk with false, so
        /// only features before it matter. The first feature that is not LiveLinkCAD, GeomError or
        /// GeomWarning gives true, unless the key starts with pgeom_. For example, [LiveLinkCAD,
        /// Finalize] gives false and [Block, Finalize] gives true.
        /// </summary>
        public static bool FeatureOtherThanFinalizeOrLiveLinkFeature(GeomsNode geomsNode)
        {
            foreach (FeatureNode featureNode in geomsNode.FeatureNodes)
            {
                // if we find a geom feature with finalize feature, we should return false, since this is not a valid geom!
                if ("Finalize".Equals(featureNode.GeometryOperationId))
                {
                    return false;
                }

                if (!"LiveLinkCAD".Equals(featureNode.GeometryOperationId) && !geomsNode.Key.StartsWith("pgeom_")
                    && !"GeomError".Equals(featureNode.GeometryOperationId) && !"GeomWarning".Equals(featureNode.GeometryOperationId))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// True as soon as any feature is not Finalize, including a null operation id, since
        /// String.CompareTo(null) is positive. An empty feature list gives false.
        /// </summary>
        public static bool FeatureOtherThanFinalize(GeomsNode geomsNode)
        {
            foreach (FeatureNode featureNode in geomsNode.FeatureNodes)
            {
                if ("Finalize".CompareTo(featureNode.GeometryOperationId) != 0)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Exact match only; null operation ids never match.
        /// </summary>
        public static bool FeatureIsLiveLinkCAD(GeomsNode geomsNode)
        {
            foreach (FeatureNode geomsNodeFeatureNode in geomsNode.FeatureNodes)
            {
                if ("LiveLinkCAD".CompareTo(geomsNodeFeatureNode.GeometryOperationId) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Both null and empty CadConnection count as having no connection.
        /// </summary>
        public static bool FeatureHasCadConnection(FeatureNode featureNode)
        {
            if (featureNode.CadConnection != null)
            {
                if (featureNode.CadConnection.Length > 0)
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Result of ReadMphModelInfo2. Its helper methods are the conditions CheckMphCompatibility2
    /// tests.
    /// </summary>
    public class MphModelInfo2
    {
        public Version RennetorVersion { get; set; }

        public bool isRunnable { get; set; }
        public bool isPasswordProtected { get; set; }
        public string modelType { get; set; }

        public List<GeomsNode2> GeomsNodes { get; set; }

        public MphModelInfo2()
        {
            GeomsNodes = new List<GeomsNode2>();
        }

        internal bool hasOnlyStandardAndHiddenGeometries()
        {
            // True for an empty list. Otherwise true only if every type is standard or hidden.
            return !GeomsNodes.Any(g => g.type != "standard" && g.type != "hidden");
        }

        internal int numberOfStandardGeometries()
        {
            return GeomsNodes.Count(g => g.type == "standard");
        }

        internal int numberOfStandard3dGeometries()
        {
            // Counts standard geometries whose dimension is 3.
            return GeomsNodes.Count(g => g.type == "standard" && g.dimension == 3);
        }

        internal bool hasOtherLiveLinks(string callingOW)
        {
            // Geometries with an empty hasLiveLink value are ignored. Count >= 1 means at least
            // one geometry names a different LiveLink.
            return GeomsNodes.Count(g => g.hasLiveLink != callingOW && g.hasLiveLink != string.Empty) >= 1;
        }

        internal bool hasLiveLink(string callingOW)
        {
            // Exact comparison. An empty callingOW would match every geometry that has no
            // LiveLink.
            return GeomsNodes.Any(g => g.hasLiveLink == callingOW);
        }

        internal bool hasMeshControlElements()
        {
            // True if any geometry has mesh control, whatever its type.
            return GeomsNodes.Any(g => g.hasMeshControl == true);
        }
    }

    /// <summary>
    /// The constructor defaults stand in for absent optional attributes: no LiveLink and all flags
    /// false.
    /// </summary>
    public class GeomsNode2
    {
        public GeomsNode2()
        {
            type = "standard";  // set default value to "standard"
            hasLiveLink = "";

            hasProgramming = false;
            hasVirtual = false;
            hasMeshControl = false;
        }
        /// <summary>
        /// Copied from the required tag attribute of the geom element.
        /// </summary>
        public string tag { get; set; }

        /// <summary>
        /// Parsed from the required dimension attribute. CheckMphCompatibility2 requires 3 on the
        /// single standard geometry.
        /// </summary>
        public int dimension { get; set; }

        public string type { get; set; }

        public string hasLiveLink { get;set; }

        public bool hasProgramming { get; set; }

        public bool hasVirtual { get; set; }

        public bool hasMeshControl { get; set; }
    }
    /// <summary>
    /// Geom Node
    /// </summary>
    public class GeomsNode
    {
        /// <summary>
        /// Geometry dimension : 2D or 3D
        /// </summary>
        public int SpaceDim { get; set; }

        /// <summary>
        /// Feature nodes within this geom
        /// </summary>
        public List<FeatureNode> FeatureNodes { get; set; }

        /// <summary>
        /// geometry node sequence tag is preserved in this field
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// Starts as an empty list, so the predicates can iterate geom nodes that had no features.
        /// </summary>
        public GeomsNode()
        {
            FeatureNodes = new List<FeatureNode>();
        }

    }

    /// <summary>
    /// Feature Node
    /// </summary>
    public class FeatureNode
    {
        /// <summary>
        /// Based on this value it is possible to distinguish certain features from one and other.
        /// E.g. LiveLink features
        /// </summary>
        public string GeometryOperationId { get; set; }

        /// <summary>
        /// Exists only for LiveLinkCAD features
        /// </summary>
        public string CadConnection { get; set; }
    }
}
