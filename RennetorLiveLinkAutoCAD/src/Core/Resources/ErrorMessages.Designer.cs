namespace Rennetor.LiveLink.AutoCAD.Core.Resources
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class ErrorMessages
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ErrorMessages()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Rennetor.LiveLink.AutoCAD.Core.Resources.ErrorMessages", typeof(ErrorMessages).Assembly);
                    resourceMan = temp;
                }

                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }

            set
            {
                resourceCulture = value;
            }
        }

        internal static string Error_close_Failed
        {
            get
            {
                return ResourceManager.GetString("Error_close_Failed", resourceCulture);
            }
        }

        internal static string Error_exportModel_No_File_Open
        {
            get
            {
                return ResourceManager.GetString("Error_exportModel_No_File_Open", resourceCulture);
            }
        }

        internal static string Error_exportModel_No_Geometry
        {
            get
            {
                return ResourceManager.GetString("Error_exportModel_No_Geometry", resourceCulture);
            }
        }

        internal static string Error_exportModel_Only_Hidden_Bodies
        {
            get
            {
                return ResourceManager.GetString("Error_exportModel_Only_Hidden_Bodies", resourceCulture);
            }
        }

        internal static string Error_exportModel_Only_Hidden_Components
        {
            get
            {
                return ResourceManager.GetString("Error_exportModel_Only_Hidden_Components", resourceCulture);
            }
        }

        internal static string Error_exportModel2_No_File_Open
        {
            get
            {
                return ResourceManager.GetString("Error_exportModel2_No_File_Open", resourceCulture);
            }
        }

        internal static string Error_getGeomUnit_Failed
        {
            get
            {
                return ResourceManager.GetString("Error_getGeomUnit_Failed", resourceCulture);
            }
        }

        internal static string Error_getParameterInfo_No_Document
        {
            get
            {
                return ResourceManager.GetString("Error_getParameterInfo_No_Document", resourceCulture);
            }
        }

        internal static string Error_openModel_Failed
        {
            get
            {
                return ResourceManager.GetString("Error_openModel_Failed", resourceCulture);
            }
        }

        internal static string Error_quit_Failed
        {
            get
            {
                return ResourceManager.GetString("Error_quit_Failed", resourceCulture);
            }
        }

        internal static string Error_saveModel_Failed
        {
            get
            {
                return ResourceManager.GetString("Error_saveModel_Failed", resourceCulture);
            }
        }

        internal static string Error_setEquations_Failed
        {
            get
            {
                return ResourceManager.GetString("Error_setEquations_Failed", resourceCulture);
            }
        }

        internal static string Error_setEquations_Missing_Parameters
        {
            get
            {
                return ResourceManager.GetString("Error_setEquations_Missing_Parameters", resourceCulture);
            }
        }

        internal static string Error_setEquations_No_Document
        {
            get
            {
                return ResourceManager.GetString("Error_setEquations_No_Document", resourceCulture);
            }
        }
    }
}
