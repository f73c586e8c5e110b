/*
 * Coordinates several loaded RENNETOR add-ins inside one Inventor session by version. Add-ins are
 * found through Inventor's add-in collection and reached by reflection on a public Addin property,
 * so no compile-time reference to their types is needed. IsHighestLiveLinkVersion picks the
 * highest-versioned add-in that exposes the parameter-list methods and points each other
 * qualifying add-in at that add-in's handler. It then reports whether the caller is the one in
 * charge. Versions come from each assembly's file version, and the Get…RunningVersion methods drop
 * the revision part.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Inventor;

namespace Rennetor.CadInterface
{
    public class VersionHandler
    {
        /// <summary>
        /// Set by IsHighestLiveLinkVersion. GetCurrentRunningVersion dereferences it, so that call
        /// must come first.
        /// </summary>
        public static Object CurrentAddin { get; set; }

        /// <summary>
        /// Checks by method name: the add-in needs both handler accessors, and the object returned
        /// by GetParameterListHandler needs the three list methods. The getter is actually invoked,
        /// so a null handler fails the check. Any reflection error, including an ambiguous
        /// overloaded name, yields false.
        /// </summary>
        private static bool AddinContainsParameterHandlingInterfaces(Object addin, Type addinType)
        {
            try
            {

                MethodInfo methodInfo = addinType.GetMethod("SetActiveParameterListHandler");
                if (methodInfo == null)
                {
                    return false;
                }

                methodInfo = addinType.GetMethod("GetParameterListHandler");
                if (methodInfo == null)
                {
                    return false;
                }

                Type parameterHandlerType;
                Object parameterListHandler = methodInfo.Invoke(addin, null);
                if (parameterListHandler == null)
                {
                    return false;
                }

                parameterHandlerType = parameterListHandler.GetType();

                methodInfo = parameterHandlerType.GetMethod("RetrieveParameterList");
                if (methodInfo == null)
                {
                    return false;
                }

                methodInfo = parameterHandlerType.GetMethod("AddToParameterList");
                if (methodInfo == null)
                {
                    return false;
                }

                methodInfo = parameterHandlerType.GetMethod("RemoveFromParameterList");
                if (methodInfo == null)
                {
                    return false;
                }

                return true;

            }
            catch (Exception e)
            {
                return false;
            }

        }


        public static bool IsHighestLiveLinkVersion(Object currentAddin, Inventor.Application inventorApp)
        {
            List<Object> addinsToReplace = new List<Object>();
            CurrentAddin = currentAddin;
            Type addinType;
            Version addinVersion = null;
            Version highestVersion = null;
            Object highestAddin = null;

            try
            {
                List<Object> addins = GetInstalledRENNETORAddins(inventorApp);
                foreach (Object objAddin in addins)
                {
                    addinType = objAddin.GetType();
                    if (AddinContainsParameterHandlingInterfaces(objAddin, addinType))
                    {
                        addinVersion = GetAssemblyFileVersion(addinType);
                        if (highestVersion == null)
                        {
                            highestVersion = addinVersion;
                            highestAddin = objAddin;
                        }
                        else if (addinVersion >= highestVersion)
                        {
                            addinsToReplace.Add(highestAddin);
                            highestVersion = addinVersion;
                            highestAddin = objAddin;
                        }
                        else
                        {
                            addinsToReplace.Add(objAddin);
                        }
                    }
                }

                // Each losing add-in receives the leader's handler object, so all of them use the
                // same handler instance. Add-ins lacking the setter are skipped.
                if (addinsToReplace.Count > 0)
                {
                    addinType = highestAddin.GetType();
                    MethodInfo methodInfo = addinType.GetMethod("GetParameterListHandler");
                    Object parameterListHandler = methodInfo.Invoke(highestAddin, null);
                    foreach (Object objAddin in addinsToReplace)
                    {
                        addinType = objAddin.GetType();
                        methodInfo = addinType.GetMethod("SetActiveParameterListHandler");
                        if (methodInfo != null)
                        {
                            methodInfo.Invoke(objAddin, new Object[] { parameterListHandler });
                        }
                    }

                }
            }
            catch (Exception e)
            {
                // Any failure during discovery or redirection reports false, even if some add-ins
                // were already redirected.
                return false;
            }
         

            // No add-in passed the interface check.
            if (highestVersion == null)
            {
                return false;
            }

            // Only the leader is told to initialize selection with true. A missing method or a
            // thrown exception is ignored.
            try
            {
                MethodInfo methodInfo = highestAddin.GetType().GetMethod("InitializeParameterSelection");
                if (methodInfo != null)
                {
                    methodInfo.Invoke(highestAddin, new Object[] {true});
                }
            }
            catch (Exception e)
            {

            }

            // The caller counts as highest when its own file version is at least the leader's,
            // which also holds on a tie.
            return GetAssemblyFileVersion(currentAddin.GetType()) >= highestVersion;
        }

        /// <summary>
        /// Reads the file version resource of the type's assembly, not its assembly version.
        /// Version's constructor throws on a null or malformed string.
        /// </summary>
        public static Version GetAssemblyFileVersion(Type objectType)
        {
            return new Version(System.Diagnostics.FileVersionInfo.GetVersionInfo(objectType.Assembly.Location).FileVersion);
        }


        public static Version GetLatestRunningVersion(Inventor.Application inventorApp)
        {
            Version latestVersion = new Version(0, 0, 0, 0);
            List<Object> addins = GetInstalledRENNETORAddins(inventorApp);
            Type addinType;
            Version version;
            Version addinVersion;
            foreach (Object addin in addins)
            {
                addinType = addin.GetType();
                version = GetAssemblyFileVersion(addinType);
                addinVersion = new Version(version.Major, version.Minor, version.Build, 0);
                if (addinVersion > latestVersion)
                {
                    latestVersion = addinVersion;
                }
            }
            return latestVersion;
        }


        public static Version GetCurrentRunningVersion()
        {
            Version latestVersion = new Version(0, 0, 0, 0);
            Type addinType = CurrentAddin.GetType();
            Version fullVersion =
                    new Version(System.Diagnostics.FileVersionInfo.GetVersionInfo(addinType.Assembly.Location).FileVersion);
            // Drops the revision so the result compares directly with GetLatestRunningVersion's
            // output.
            latestVersion = new Version(fullVersion.Major, fullVersion.Minor, fullVersion.Build, 0);

            return latestVersion;
        }


        public static List<Object> GetInstalledRENNETORAddins(Inventor.Application inventorApp)
        {
            List<Object> addins = new List<object>();
            ApplicationAddIns installedAddins = inventorApp.ApplicationAddIns;

            // Inventor's add-in collection is one-based, hence the loop from 1 to Count inclusive.
            for (int i = 1; i <= installedAddins.Count; i++)
            {
                // Takes only activated add-ins whose display name contains RENNETOR but not One
                // Window. The name match is case sensitive.
                if (!installedAddins[i].DisplayName.Contains("One Window") && installedAddins[i].DisplayName.Contains("RENNETOR") && installedAddins[i].Activated)
                {
                    // The automation object is unwrapped through its public Addin property.
                    // Entries without that property or its getter are skipped, and the same object
                    // is added only once.
                    Object a = installedAddins[i].Automation;
                    if (a != null)
                    {
                        Type aType = a.GetType();
                        PropertyInfo addinProp = aType.GetProperty("Addin");
                        if (addinProp == null)
                        {
                            continue;
                        }

                        MethodInfo addinGetMethod = addinProp.GetGetMethod();
                        if (addinGetMethod == null)
                        {
                            continue;
                        }

                        a = addinGetMethod.Invoke(a, null);
                        if (a != null && !addins.Contains(a))
                        {
                            addins.Add(a);
                        }
                    }
                }
            }

            return addins;
        }


    }
}
