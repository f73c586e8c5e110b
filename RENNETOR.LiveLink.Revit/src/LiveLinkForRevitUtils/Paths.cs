/*
 * Finds a conceptual mass family template file for a document by trying locations in a fixed order
 * and returning the first that exists. It checks the application's family template folder, then
 * fixed ProgramData folders built from the Revit version number. After that it extracts an
 * embedded resource into the export folder. When everything fails it still returns the default
 * Mass.rft path, so callers must check that the file exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autodesk.Revit.DB;

namespace LiveLinkForRevitUtils
{
    public class Paths
    {
        public static string GetConceptualMassTemplate(Document document)
        {
            // Mass.rft is preferred over Metric Mass.rft.
            string template = System.IO.Path.Combine(document.Application.FamilyTemplatePath, @"Conceptual Mass\Mass.rft");
            if (System.IO.File.Exists(template))
            {
                return template;
            }
            //try metric
            template = System.IO.Path.Combine(document.Application.FamilyTemplatePath, @"Conceptual Mass\Metric Mass.rft");
            if (System.IO.File.Exists(template))
            {
                return template;
            }
            //just grab whatever you can find
            var cdFolder = System.IO.Path.Combine(document.Application.FamilyTemplatePath, @"Conceptual Mass");
            if (System.IO.Directory.Exists(cdFolder))
            {
                // Takes the first .rft in the directory listing, whose order is left to the file
                // system.
                var rfts = System.IO.Directory.GetFiles(cdFolder, "*.rft");
                if (rfts.Any<string>())
                {
                    return rfts[0];
                }
            }

            if (!System.IO.File.Exists(System.IO.Path.Combine(document.Application.FamilyTemplatePath, @"Conceptual Mass\Mass.rft")))
            {
                // All four Metric Mass.rft candidates are tried before the four Mass.rft ones.
                // Within each group the order is RVT, RAC, RVT Family Templates_I, RAC English_I.
                var vers = document.Application.VersionNumber;
                var subPaths = new List<string>();
                subPaths.Add(string.Format(@"C:\ProgramData\Autodesk\RVT {0}\Family Templates\English\Conceptual Mass\Metric Mass.rft", vers));
                subPaths.Add(string.Format(@"C:\ProgramData\Autodesk\RAC {0}\Family Templates\English\Conceptual Mass\Metric Mass.rft", vers));
                subPaths.Add(string.Format(@"C:\ProgramData\Autodesk\RVT {0}\Family Templates_I\English\Conceptual Mass\Metric Mass.rft", vers));
                subPaths.Add(string.Format(@"C:\ProgramData\Autodesk\RAC {0}\Family Templates\English_I\Conceptual Mass\Metric Mass.rft", vers));
                subPaths.Add(string.Format(@"C:\ProgramData\Autodesk\RVT {0}\Family Templates\English\Conceptual Mass\Mass.rft", vers));
                subPaths.Add(string.Format(@"C:\ProgramData\Autodesk\RAC {0}\Family Templates\English\Conceptual Mass\Mass.rft", vers));
                subPaths.Add(string.Format(@"C:\ProgramData\Autodesk\RVT {0}\Family Templates_I\English\Conceptual Mass\Mass.rft", vers));
                subPaths.Add(string.Format(@"C:\ProgramData\Autodesk\RAC {0}\Family Templates\English_I\Conceptual Mass\Mass.rft", vers));

                foreach (var sp in subPaths)
                {
                    if (System.IO.File.Exists(sp))
                    {
                        return sp;
                    }
                }
            }

            //try to extract one to the export folder as a last resort
            template = System.IO.Path.Combine(SynchronizationOptions.ExportFolder, "MassTemplate.rft");
            // A file already extracted earlier is reused and never overwritten. Extraction only
            // happens when the file is missing.
            if (!System.IO.File.Exists(template))
            {
                var embeddedFiles = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceNames();
                // Picks the first resource whose name ends in MassTemplate.rft. When there is
                // none, nothing is written and the existence check below fails.
                var resourceMassTemp = embeddedFiles.Where(n => n.EndsWith("MassTemplate.rft")).FirstOrDefault();
                if (!string.IsNullOrEmpty(resourceMassTemp))
                {
                    using (System.IO.Stream s = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceMassTemp))
                    {
                        using (System.IO.FileStream fs = System.IO.File.Create(template))
                        {
                            // Rewinds the resource stream so the copy starts at its first byte.
                            s.Seek(0, System.IO.SeekOrigin.Begin);
                            s.CopyTo(fs);
                        }
                    }
                }
            }
            if (System.IO.File.Exists(template))
            {
                return template;
            }
            // Reached only when no candidate exists, so the returned file is known to be missing.
            return System.IO.Path.Combine(document.Application.FamilyTemplatePath, @"Conceptual Mass\Mass.rft");
        }
    }
}
