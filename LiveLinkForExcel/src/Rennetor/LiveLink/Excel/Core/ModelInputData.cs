/*
 * Carries one model input as plain strings: the input itself, its name or variable, unit, API
 * name, argument, local property and display name.
 */
using System;

namespace Rennetor.LiveLink.Excel.Core
{
    public class ModelInputData
    {
        /// <summary>
        /// Model input e.g r,T,alpha_dT
        /// </summary>
        public String ModelInput
        {
            get;
            set;
        }

        public string NameOrVariable
        {
            get;
            set;
        }

        public String Unit
        {
            get;
            set;
        }

        public String ApiName
        {
            get;
            set;
        }

        public String Argument
        {
            get;
            set;
        }

        public String LocalProperty
        {
            get;
            set;
        }

        public String DisplayName
        {
            get;
            set;
        }
    }
}
