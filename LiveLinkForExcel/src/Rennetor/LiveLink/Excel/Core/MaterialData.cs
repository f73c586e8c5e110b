/*
 * Holds one material property description as eight strings, filled by position from an array.
 */
using System;

namespace Rennetor.LiveLink.Excel.Core
{
    public class MaterialData
    {
        public string Module
        {
            get;
            set;
        }

        public string Group
        {
            get;
            set;
        }

        public string Property
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public string APIName
        {
            get;
            set;
        }

        public string Unit
        {
            get;
            set;
        }

        public string PropertyGroup
        {
            get;
            set;
        }

        public string Dimension
        {
            get;
            set;
        }

        /// <summary>
        /// Needs at least eight elements, in the order Module, Group, Property, Name, APIName,
        /// Unit, PropertyGroup, Dimension. Fewer elements throw, and extra ones are ignored.
        /// </summary>
        public MaterialData(string[] data)
        {
            Module = data[0];
            Group = data[1];
            Property = data[2];
            Name = data[3];
            APIName = data[4];
            Unit = data[5];
            PropertyGroup = data[6];
            Dimension = data[7];
        }


        /// <summary>
        /// Joins PropertyGroup and Name with a dot, e.g. "def" and "rho" give "def.rho".
        /// </summary>
        public override string ToString()
        {
            return String.Format("{0}.{1}", PropertyGroup, Name);
        }
    }
}
