using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Rennetor.CadInterface.CADParameters
{
    /// <summary>
    /// The CAD-independent part of a parameter handler: the lists of parameter names chosen for
    /// transfer, kept per CAD file, and the value formatting shared by the CAD add-ins.
    /// </summary>
    public class CADParameterHandler
    {
        /// <summary>
        /// A parameter as it is sent to RENNETOR: name, value and unit.
        /// </summary>
        public class ParameterWrapper
        {
            public ParameterWrapper(string name, string value, string unit)
            {
                Name = name;
                Value = value;
                Unit = unit;
            }

            /// <summary>
            /// A parameter as the Solid Edge dialog lists it: also its kind ("Dim" or "Var"), its
            /// formula, its unit family and the document's unit code in that family.
            /// </summary>
            public ParameterWrapper(string name, string value, string unit, string type, string formula, int unitFamilyType, int unitType)
                : this(name, value, unit)
            {
                Type = type;
                Formula = formula;
                UnitFamilyType = unitFamilyType;
                UnitType = unitType;
            }

            public string Name { get; set; }
            public string Value { get; set; }
            public string Unit { get; set; }
            public string Type { get; private set; }
            public string Formula { get; private set; }
            public int UnitFamilyType { get; private set; }
            public int UnitType { get; private set; }
        }

        /// <summary>
        /// The chosen parameter names per CAD file (full path).
        /// </summary>
        private readonly Dictionary<string, List<string>> _ParameterLists = new Dictionary<string, List<string>>();

        /// <summary>
        /// The list of the file, created empty on first use. Callers change the returned list
        /// itself.
        /// </summary>
        public List<string> RetrieveParameterList(string cadPathFileName)
        {
            List<string> parameterList;
            if (!_ParameterLists.TryGetValue(cadPathFileName, out parameterList))
            {
                parameterList = new List<string>();
                _ParameterLists[cadPathFileName] = parameterList;
            }
            return parameterList;
        }

        public void AddToParameterList(string cadPathFileName, string parameterName)
        {
            List<string> parameterList = RetrieveParameterList(cadPathFileName);
            if (!parameterList.Contains(parameterName))
                parameterList.Add(parameterName);
        }

        public void RemoveFromParameterList(string cadPathFileName, string parameterName)
        {
            RetrieveParameterList(cadPathFileName).Remove(parameterName);
        }

        /// <summary>
        /// Replaces the list of the file with the given names.
        /// </summary>
        public void SaveParameterNameList(List<string> parameterNameList, string cadPathFileName)
        {
            _ParameterLists[cadPathFileName] = new List<string>(parameterNameList);
        }

        public void ClearParameterList(string cadPathFileName)
        {
            _ParameterLists.Remove(cadPathFileName);
        }

        public void CopyParameterList(string fromCadPathFileName, string toCadPathFileName)
        {
            SaveParameterNameList(RetrieveParameterList(fromCadPathFileName), toCadPathFileName);
        }

        /// <summary>
        /// Two lists are equal when they hold the same names, in any order.
        /// </summary>
        public bool ParameterListEquals(List<string> first, List<string> second)
        {
            return new HashSet<string>(first).SetEquals(second);
        }

        /// <summary>
        /// The file name and extension of a CAD path.
        /// </summary>
        public static string GetFileNameWithExtension(string cadPathFileName)
        {
            return Path.GetFileName(cadPathFileName);
        }

        /// <summary>
        /// The file name of a CAD path as it appears in long parameter names: "d0.Bracket.ipt".
        /// </summary>
        public static string GetFullCADFileName(string cadPathFileName)
        {
            return Path.GetFileName(cadPathFileName).Replace("IPT", "ipt").Replace("IAM", "iam");
        }

        /// <summary>
        /// A value rounded to the given number of decimals, with '.' as separator.
        /// </summary>
        public static string CreateValueString(double value, int precision)
        {
            return Math.Round(value, precision).ToString(CultureInfo.InvariantCulture);
        }
    }
}
