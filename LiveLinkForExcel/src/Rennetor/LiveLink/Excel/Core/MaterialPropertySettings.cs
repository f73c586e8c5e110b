/*
 * Holds the settings for one material property: name, type, unit, range and property group as
 * strings, plus a flag for whether the property is constant. No values are checked.
 */
using System;

namespace Rennetor.LiveLink.Excel.Core
{
    public class MaterialPropertySettings
    {
        /// <summary>
        /// Name
        /// </summary>
        public String Name
        {
            get;
            set;
        }


        /// <summary>
        /// Type
        /// </summary>
        public String Type
        {
            get;
            set;
        }



        /// <summary>
        /// Unit
        /// </summary>
        public String Unit
        {
            get;
            set;
        }

        /// <summary>
        /// Range
        /// </summary>
        public String Range
        {
            get;
            set;
        }


        public String PropertyGroup
        {
            get;
            set;
        }

        public bool Constant
        {
            get;
            set;
        }
    }
}
