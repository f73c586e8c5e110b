/*
 * Helpers for an add-in: they convert between null-terminated UTF-16 pointers and managed strings,
 * check a temp-folder text file for version entries, and compare simplified representation names.
 * InvokeMethod finds a loaded assembly by name and file version and calls a method in it by
 * reflection. GetLatestRunningProductVersion calls IsTheAddInRunning for each matching loaded
 * assembly. Its result uses the same major.minor.build.0 form that InvokeMethod compares against
 * productVersion, so it can be passed on directly. AssociativityHandler holds filter flags, ids,
 * sets of processed ids and counters for other code to read and update, plus its own Utils
 * instance.
 */
#define TRACE

using System;
using System.Linq.Expressions;
using Rennetor.LiveLink.ApplicationsLaunching;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using System.Windows.Forms;

namespace CsUtils
{
  public class Utils : IDisposable
  {
    public Utils()
    {
    }

    private void DisposeUnmanagedResources()
    {
    }

    public unsafe string WstringToManagedStringConversion(UInt16* @string)
    {
      string managedString = null;

      managedString = "";
      // PtrToStringUni reads UTF-16 code units up to the first null terminator; a null pointer
      // gives null.
      managedString = System.Runtime.InteropServices.Marshal.PtrToStringUni((IntPtr)@string);

      return managedString;
    }

    public unsafe UInt16* ManagedStringToWcharT(string managedString)
    {
      UInt16* stringToWstring0;

      // StringToHGlobalUni allocates unmanaged memory and copies the string into it with a
      // trailing null, so the caller owns the returned pointer and must release it with
      // Marshal.FreeHGlobal; a null string gives a null pointer.
      UInt16* stringToWstring = (UInt16*)System.Runtime.InteropServices.Marshal.StringToHGlobalUni(managedString).ToPointer();
      stringToWstring0 = stringToWstring;

      return stringToWstring0;
    }


    public bool IsTheAddInRunning(System.Version version)
    {
      int idx;
      string[] data = null;
      string temp_path = null;
      char[] del;
      bool foundAnInstance = false;
      string[] lines;
      System.Version match = null;

      temp_path = System.IO.Path.GetTempPath();
      // The file name is appended directly to GetTempPath, whose result ends with a directory
      // separator. A missing file means false.
      if (System.IO.File.Exists(temp_path + "cslivelinkptccreopversion.txt"))
      {
        data = System.IO.File.ReadAllLines(temp_path + "cslivelinkptccreopversion.txt");
        for (idx = 0; idx < data.Length; ++idx)
        {
          del = new char[]{' '};
          // Each line must have a space-separated second token that parses as a version, or the
          // indexing or the Version constructor throws; the first token is ignored.
          lines = data[idx].Split(del);
          match = new System.Version(lines[1]);
          // Version equality compares all four components, so the token must parse to the same
          // major, minor, build and revision; the loop stops at the first match.
          if (version == match)
          {
            foundAnInstance = true;
            break;
          }
        }
      }

      return foundAnInstance;
    }


    public System.Version GetLatestRunningProductVersion()
    {
      int indexA;
      System.Version createoVersion, version;
      System.Reflection.Assembly assembly;
      System.Reflection.Assembly[] assemblies = null;
      System.AppDomain currentDomain = null;
      System.Version latestProduct = null;

      assemblies = new System.Reflection.Assembly[]{};
      assembly = null;
      version = null;
      createoVersion = null;
      // Starting from Version 0.0 means 0.0 is returned when no running match is found.
      latestProduct = new System.Version();

      currentDomain = System.AppDomain.CurrentDomain;
      assemblies = currentDomain.GetAssemblies();
      for (indexA = 0; indexA < assemblies.Length; ++indexA)
      {
        assembly = assemblies[indexA];
        if (assembly.GetName().Name == "cslivelinkcreop")
        {
          createoVersion = new System.Version(System.Diagnostics.FileVersionInfo.GetVersionInfo(assembly.Location).FileVersion);
          version = new System.Version(createoVersion.Major, createoVersion.Minor, createoVersion.Build, 0);
          if (true == IsTheAddInRunning(version))
          {
            // With >=, the highest matching version among several loaded copies of the assembly
            // wins.
            if (version >= latestProduct)
            {
              latestProduct = version;
            }
          }
        }
      }

      return latestProduct;
    }

    public object InvokeMethod(string dllName, string className, string methodName, System.Version productVersion, object[] argumentList)
    {
      int methodIndex, typeIndex, assemblyIndex;
      System.Type type;
      System.Version assemblyVersion;
      System.Reflection.Assembly assembly;
      System.Reflection.MethodInfo methodInfo;
      System.Reflection.MethodInfo[] methodInfos = null;
      System.Type[] types = null;
      System.Reflection.Assembly[] assemblies = null;
      object invokeResult = null;
      object dynInstance;
      System.Version version;
      System.Reflection.Assembly[] assemblies0;
      System.AppDomain currentDomain = null;

      assemblies0 = new System.Reflection.Assembly[]{};
      assemblies = new System.Reflection.Assembly[]{};
      assembly = null;
      assemblyVersion = null;
      version = null;
      types = new System.Type[]{};
      type = null;
      methodInfos = new System.Reflection.MethodInfo[]{};
      methodInfo = null;
      dynInstance = null;
      // If no method matches, the caller gets this fresh placeholder object rather than null.
      invokeResult = new object();

      currentDomain = System.AppDomain.CurrentDomain;
      assemblies0 = currentDomain.GetAssemblies();
      assemblies = assemblies0;
      for (assemblyIndex = 0; assemblyIndex < assemblies.Length; ++assemblyIndex)
      {
        assembly = assemblies[assemblyIndex];
        if (assembly.GetName().Name == dllName)
        {
          assemblyVersion = new System.Version(System.Diagnostics.FileVersionInfo.GetVersionInfo(assembly.Location).FileVersion);
          version = new System.Version(assemblyVersion.Major, assemblyVersion.Minor, assemblyVersion.Build, 0);
          // Only the assembly whose file version, with its revision set to 0, equals
          // productVersion is searched.
          if (productVersion == version)
          {
            types = assembly.GetTypes();
            for (typeIndex = 0; typeIndex < types.Length; ++typeIndex)
            {
              type = types[typeIndex];
              // Matching uses the simple type name, so types with the same name in different
              // namespaces all match.
              if (type.Name == className)
              {
                // GetMethods returns only public methods, and the first one named methodName is
                // used. With overloads, that order decides which one runs, and argumentList must
                // fit it.
                methodInfos = type.GetMethods();
                for (methodIndex = 0; methodIndex < methodInfos.Length; ++methodIndex)
                {
                  methodInfo = methodInfos[methodIndex];
                  if (methodInfo.Name == methodName)
                  {
                    // A fresh instance is created for each call, which needs a public
                    // parameterless constructor. The break leaves only the method loop, so a later
                    // matching type or assembly can overwrite invokeResult.
                    dynInstance = Activator.CreateInstance(type);
                    invokeResult = methodInfo.Invoke(dynInstance, argumentList);
                    break;
                  }
                }
              }
            }
          }
        }
      }

      return invokeResult;
    }

    public bool IsDefaultRepresentation(string simpRepName)
    {
      bool isDefaultRep;

      // The comparison is exact and case-sensitive against a fixed list of ten names.
      if(simpRepName == "DEFAULT REP" ||
        simpRepName == "STANDARD-DARSTELLUNG" ||
        simpRepName == "RAPPR DI DEFAULT" ||
        simpRepName == "REP. PAR DÉFAUT" ||
        simpRepName == "REPR. POR DEFECTO" ||
        simpRepName == "Предст по умолчанию" ||
        simpRepName ==  "기본 표현" ||
        simpRepName == "デフォルト表示" ||
        simpRepName == "默认表示" ||
        simpRepName == "預設表示")
      {
        isDefaultRep = true;
      }
      else
      {
        isDefaultRep = false;
      }

      return isDefaultRep;
    }

    public bool IsSimpRepsEqual(string simpRepName1, int simpRepType1, string simpRepName2, int simpRepType2)
    {
      bool isEqual;

      if (simpRepType1 == simpRepType2)
      {
        // When both types are equal and not 1, a name1 that is not a default name gives true
        // whatever name2 is. For example, (type 2, "A") and (type 2, "B") give true.
        if ((simpRepType1 != 1) && (IsDefaultRepresentation(simpRepName1) == false))
        {
          isEqual = true;
        }
        else if (simpRepType1 == 1 && simpRepName1 == simpRepName2)
        {
          isEqual = true;
        }
        else if ((IsDefaultRepresentation(simpRepName1) && IsDefaultRepresentation(simpRepName2)))
        {
          isEqual = true;
        }
        else
        {
          isEqual = false;
        }
      }
      else
      {
        isEqual = false;
      }

      return isEqual;
    }


    /// <summary>
    /// Cleanup runs only when disposing is true. There is no finalizer, so the false path is
    /// reached only from a derived class.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
      {
        DisposeUnmanagedResources();
      }
    }

    public void Dispose()
    {
      Dispose(true);
      // SuppressFinalize keeps the garbage collector from finalizing an object that has already
      // been disposed.
      GC.SuppressFinalize(this);
    }
  }
}
namespace CsAssociativity
{
  public class AssociativityHandler : IDisposable
  {
    public int m_FaceId;
    public int m_EdgeId;
    public int m_QuiltId;
    public bool m_ObjectTypeFilterPoints;
    public bool m_ObjectTypeFilterCurves;
    public bool m_ObjectTypeFilterSurfaces;
    public bool m_ObjectTypeFilterSolids;
    public bool m_AssocFlagVertices;
    public bool m_AssocFlagEdges;
    public bool m_AssocFlagFaces;

    /// <summary>
    /// HashSet&lt;string&gt; keeps each id string once; Add returns false for a repeat.
    /// </summary>
    public HashSet<string> m_ProcessedFaceList;
    public HashSet<string> m_ProcessedEdgeList;
    public HashSet<string> m_ProcessedQuiltList;
    public HashSet<string> m_ProcessedComponentList;

    public int m_NumOfHiddenComponents;
    public int m_NumOfComponents;

    public bool m_HasHiddenFeatures;

    public bool m_IsTraverseAssemblySuccess;

    public CsUtils.Utils m_Utils;
    /// <summary>
    /// The parameter order differs from the order in which the flags are stored: faces, edges, then
    /// vertices come last.
    /// </summary>
    public AssociativityHandler(bool objectTypeFilterPoints, bool objectTypeFilterCurves, bool objectTypeFilterSurfaces, bool objectTypefilterSolids, bool assocFlagFaces, bool assocFlagEdges, bool assocFlagVertices)
    {
      m_FaceId = 0;
      m_EdgeId = 0;
      m_ProcessedEdgeList = new HashSet<string>();
      m_ProcessedFaceList = new HashSet<string>();
      m_ProcessedQuiltList = new HashSet<string>();
      m_ProcessedComponentList = new HashSet<string>();
      m_ObjectTypeFilterPoints = objectTypeFilterPoints;
      m_ObjectTypeFilterCurves = objectTypeFilterCurves;
      m_ObjectTypeFilterSurfaces = objectTypeFilterSurfaces;
      m_ObjectTypeFilterSolids = objectTypefilterSolids;
      m_AssocFlagFaces = assocFlagFaces;
      m_AssocFlagEdges = assocFlagEdges;
      m_AssocFlagVertices = assocFlagVertices;
      m_NumOfHiddenComponents = 0;
      m_NumOfComponents = 0;
      m_HasHiddenFeatures = false;
      m_Utils = new CsUtils.Utils();
      // m_QuiltId is not set here and keeps its default of 0.
      m_IsTraverseAssemblySuccess = false;
    }

    private void DisposeUnmanagedResources()
    {
    }

    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
      {
        DisposeUnmanagedResources();
      }
    }

    public void Dispose()
    {
      Dispose(true);
      System.GC.SuppressFinalize(this);
    }
  }
}
namespace CsAssociativity
{
  public class AssociativityProcessEntities : IDisposable
  {
    public AssociativityProcessEntities()
    {
    }

    private void DisposeUnmanagedResources()
    {
    }

    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
      {
        DisposeUnmanagedResources();
      }
    }

    public void Dispose()
    {
      // Dispose(true) runs the shared cleanup path, and SuppressFinalize skips finalization of
      // this object.
      Dispose(true);
      System.GC.SuppressFinalize(this);
    }
  }
}
