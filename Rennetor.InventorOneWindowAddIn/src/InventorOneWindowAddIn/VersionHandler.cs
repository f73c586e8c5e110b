/*
 * Decides at load time whether this add-in copy should stay active by scanning Inventor's
 * activated add-ins whose display name contains the marker text. For each add-in with an
 * automation object, it collects three things: the newest assembly file version among link
 * add-ins, which IsLiveLinkAddin detects by reflection; the newest product version among
 * OneWindowAutomation add-ins; and the product versions of all link add-ins.
 * LoadThisOneWindowVersion then compares this assembly's product version against those values. If
 * no link add-in is found, or if any exception occurs, the copy loads.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

namespace Rennetor.InventorOneWindowAddIn
{
    /// <summary>
    /// Decides whether this installed copy should load when several RENNETOR add-ins are present.
    /// </summary>
    class VersionHandler
    {
        /// <summary>
        /// Returns true unless link add-ins are active and this copy loses the comparison. A match
        /// with the newest link file version wins outright. Otherwise this copy must share a
        /// product version with some link add-in and must also be the newest OneWindowAutomation
        /// copy.
        /// </summary>
        internal static bool LoadThisOneWindowVersion(Inventor.Application inventorApplication, Assembly addinAssembly)
        {
            try
            {
                List<Version> liveLinkVersions = new List<Version>();
                Version newestOneWindowVersion = null;
                Version currentAddinVersion = null;
                Version newestLiveLinkVersion = null;
                // Product version triple of this add-in's own assembly file; every rule below
                // compares against it.
                currentAddinVersion = GetRENNETORVersion(addinAssembly.Location);
                Version newestIEPVersion = null;
                Version currentLiveLinkVersion = null;
                Version currentOneWindowVersion = null;
                // Inventor's ApplicationAddIns collection is 1-based, so the loop runs from 1
                // through Count inclusive.
                for (int i = 1; i <= inventorApplication.ApplicationAddIns.Count; i++)
                {
                    // Inactive add-ins and add-ins without the marker in their display name are
                    // skipped; the Contains match is case-sensitive.
                    if (inventorApplication.ApplicationAddIns[i].DisplayName.Contains("RENNETOR") && inventorApplication.ApplicationAddIns[i].Activated)
                    {
                        object iep = inventorApplication.ApplicationAddIns[i].Automation;
                        // Add-ins with no automation object contribute no version.
                        if (iep != null)
                        {
                            Type iepType = iep.GetType();
                            if (IsLiveLinkAddin(iep))
                            {
                                // Uses the full file version of the link add-in's assembly; only
                                // major.minor.build is kept below so it compares with the
                                // product-version triples from GetRENNETORVersion.
                                currentOneWindowVersion = new Version(FileVersionInfo.GetVersionInfo(iepType.Assembly.Location).FileVersion);
                                // The first link add-in seeds the maximum, and later ones replace
                                // it when greater or equal, so ties change nothing.
                                if (newestIEPVersion == null)
                                {
                                    newestIEPVersion = new Version(currentOneWindowVersion.Major, currentOneWindowVersion.Minor, currentOneWindowVersion.Build);
                                }
                                else if (currentOneWindowVersion >= newestIEPVersion)
                                {
                                    newestIEPVersion = new Version(currentOneWindowVersion.Major, currentOneWindowVersion.Minor, currentOneWindowVersion.Build);
                                }
                            }
                            // The comparison is an exact type match, so an object of a type
                            // derived from OneWindowAutomation would not be counted.
                            if (iepType.Equals(typeof(OneWindowAutomation)))
                            {
                                if (((OneWindowAutomation)iep).IsOneWindowAddin())
                                {
                                    if (newestOneWindowVersion == null)
                                    {
                                        // Uses the registered add-in file's product version, not
                                        // the automation assembly's file version used for link
                                        // add-ins above.
                                        newestOneWindowVersion = GetRENNETORVersion(inventorApplication.ApplicationAddIns[i].Location);
                                    }
                                    else
                                    {
                                        Version oneWindowVersion = GetRENNETORVersion(inventorApplication.ApplicationAddIns[i].Location);
                                        if (oneWindowVersion >= newestOneWindowVersion)
                                        {
                                            newestOneWindowVersion = oneWindowVersion;
                                        }
                                    }
                                }
                            }
                            else if (IsLiveLinkAddin(iep))
                            {
                                // Collects every link add-in's product version, including
                                // duplicates, for the membership test below.
                                liveLinkVersions.Add(GetRENNETORVersion(inventorApplication.ApplicationAddIns[i].Location));
                            }
                        }
                    }
                }
                // With no link add-in found, control falls through and the method returns true.
                if (liveLinkVersions.Count > 0 && currentAddinVersion != null)
                {
                    if (currentAddinVersion == newestIEPVersion)
                    {
                        return true;
                    }
                    // Continuing the example with link product versions {6.1.0, 6.2.0}: 6.1.0 is
                    // present, so the check passes.
                    if (!liveLinkVersions.Contains(currentAddinVersion))
                    {
                        return false;
                    }
                    // If the newest OneWindowAutomation copy is also 6.1.0, this copy loads; any
                    // other newest value returns false.
                    if (currentAddinVersion == newestOneWindowVersion)
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception)
            {}
            // Reached when no link add-in was found, or after any exception in the scan, such as a
            // missing or unparsable FileVersion string; in both cases this copy loads.
            return true;
        }

        /// <summary>
        /// Builds a three-part Version from the file's product major, minor and build parts. The
        /// revision stays undefined, so the result compares equal to the trimmed triples above. A
        /// missing file makes FileVersionInfo throw.
        /// </summary>
        internal static Version GetRENNETORVersion(string assembly)
        {
            FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(assembly);
            return new Version(fileVersionInfo.ProductMajorPart, fileVersionInfo.ProductMinorPart, fileVersionInfo.ProductBuildPart);
        }

        /// <summary>
        /// Recognizes a link add-in by its shape, not its type. The object must have a public Addin
        /// property whose getter returns a non-null object, and that object's type must have public
        /// SetActiveParameterListHandler and GetParameterListHandler methods. Any reflection
        /// failure, including an ambiguous match on overloaded names, yields false.
        /// </summary>
        static bool IsLiveLinkAddin(object addinInterface)
        {
            try
            {
                if (addinInterface != null)
                {
                    Type iepType = addinInterface.GetType();
                    PropertyInfo addinInterfaceProperty = iepType.GetProperty("Addin");

                    if (addinInterfaceProperty == null)
                    {
                        return false;
                    }
                    MethodInfo addinInterfaceGetter = addinInterfaceProperty.GetGetMethod();
                    if (addinInterfaceGetter == null)
                    {
                        return false;
                    }
                    // The parameter is reused to hold the inner Addin object, whose type is
                    // checked next.
                    addinInterface = addinInterfaceGetter.Invoke(addinInterface, null);
                    if (addinInterface == null)
                    {
                        return false;
                    }
                    iepType = addinInterface.GetType();
                    MethodInfo setHandler = iepType.GetMethod("SetActiveParameterListHandler");
                    if (setHandler == null)
                    {
                        return false;
                    }
                    MethodInfo parameterHandler = iepType.GetMethod("GetParameterListHandler");
                    if (parameterHandler == null)
                    {
                        return false;
                    }
                    return true;
                }
            }
            catch (Exception)
            {}
            return false;
        }
    }
}
