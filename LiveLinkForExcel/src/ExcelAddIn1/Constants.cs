using System.Linq;

using Excel = Microsoft.Office.Interop.Excel;
using Office = Microsoft.Office.Core;

namespace ExcelAddIn1
{
    /// <summary>
    /// Tag strings are format templates for cell comments. Each Properties string lists the keys
    /// and their types for the matching Format.
    /// </summary>
    public class Constants : IConstants
    {

        #region constants

        public string RennetorServerProcessName => "comsolmphserver.exe";

        public string LiveLinkVersion => "5.2.0.0";

        public string RennetorConnectString => "RENNETOR 5.2 - LiveLink for Excel client";

        public string RennetorVersionRegistry => "RENNETOR52";

        public string RennetorV => "v52";

        public string RibbonTabText => "RENNETOR 5.2";

        public string MeshTag => "llexcel_mesh";

        /// <summary>
        /// Filled as string.Format(FormatTables, tag). For example, tag "tbl1" gives two lines,
        /// with the tag in quotes on the second.
        /// </summary>
        public string FormatTables => "RENNETOR Tables\ntag=\"{0}\"";

        public string PropertiesTables => "tag=PropString";

        public string FormatDerived => "RENNETOR DerivedValues\ntag=\"{0}\"";

        public string PropertiesDerived => "tag=PropString";

        public string FormatEvalpoint => "RENNETOR EvalPoint\ndataset=\"{0}\"\nexpr=\"{1}\"\nidx=\"{2}\"";

        public string PropertiesEvalpoint => "expr=PropString,dataset=PropString,idx=PropIntArray";

        /// <summary>
        /// The placeholders are out of order: sdim is {0} but is written last, so callers pass sdim
        /// first.
        /// </summary>
        public string FormatInterpolation => "RENNETOR Interpolation\nrange=\"{1}\"\nexpr=\"{2}\"\ndataset=\"{3}\"\nparamidx=\"{4}\"\nsdim=\"{0}\"";

        public string PropertiesInterpolation => "range=PropString,expr=PropString,dataset=PropString,paramidx=PropInt,sdim=PropInt";

        public string FormatParticle => "RENNETOR Particle\ndataset=\"{0}\"\nexpr=\"{1}\"\nposition=\"{2}\"\nvelocity=\"{3}\"\nnumber=\"{4}\"";

        public string PropertiesParticle => "expr=PropString,dataset=PropString,position=PropInt,velocity=PropInt,number=PropInt";

        public string MaterialPropertiesName => "comment=PropString,name=PropString";

        public string MaterialFormatProperty => "RENNETOR Property\ncomment=\"{0}\"\napiname=\"{1}\"\npropertygroup=\"{2}\"\nunit=\"{3}\"";

        public string MaterialFormatName => "RENNETOR Name\ncomment=\"{0}\"\nname=\"{1}\"";

        public string MaterialFormatProperty2 => "RENNETOR Property\ncomment=\"{0}\"\napiname=\"{1}\"\npropertygroup=\"{2}\"\nunit=\"{3}\"\nconstant=\"{4}\"";

        public string MaterialPropertiesProperty => "comment=PropString,apiname=PropString,propertygroup=PropString,unit=PropString";

        public string MaterialPropertiesProperty2 => "comment=PropString,apiname=PropString,propertygroup=PropString,unit=PropString,constant=PropInt";

        /// <summary>
        /// Unlike the other formats, these keys are separated by spaces, not newlines.
        /// </summary>
        public string MaterialFormatModelInput => "RENNETOR Modelinput\ncomment=\"{0}\"\n modelinput=\"{1}\" unit=\"{2}\" localproperty=\"{3}\"";

        public string MaterialPropertiesModelInput  => "comment=PropString,modelinput=PropString,unit=PropString,localproperty=PropString";

        public string ParameterExpressionError => "Error: Invalid Parameter Expression \n{0}";

        /// <summary>
        /// Constant used to trigger a warning message about vector expression evaluation.
        /// </summary>
        public int SolverSweepMaxElements => 100;

        /// <summary>
        /// Default size of plot image provider in OleDrawingProvider
        /// </summary>
        public int BitmapDefaultWidth => 300;

        /// <summary>
        /// Default size of plot image provider in OleDrawingProvider
        /// </summary>
        public int BitmapDefaultHeight => 200;

        public string ExcelCustomUIXMLSchema => "<menu xmlns=\"http://schemas.microsoft.com/office/2006/01/customui\" >";

        public string RennetorHelpdeskHelpFile => "doc\\html\\rennetor\\helpdesk.htm";

        public string RennetorInstalledRoot => @"c:\Program Files\RENNETOR\RENNETOR52";

        public string LiveLinkForExcelHtmlHelpIndex => "doc\\html\\llexcel\\index.htm";

        /// <summary>
        /// Name Range Prefix for range name
        /// </summary>
        public string NameRangePrefix => "LLfEx_";

        /// <summary>
        /// number of zero padding digits for range name ending
        /// 
        /// Default changed from 3 to 4, to fix problem with sorting of evaluation points in drop-down list.
        /// </summary>
        public int NameRangePadding => 4;

        /// <summary>
        /// A file with model inputs presented to the user in the Inputs tab.
        /// </summary>
        public string ModelInputsFile => "modelinputs.txt";

        /// <summary>
        /// File with Material Properties from the Search tab on the Materials page.
        /// </summary>
        public string MaterialPropertiesDataFile => "props.txt";

        /// <summary>
        /// The comment for named or unnamed range to a RENNETOR model.
        /// </summary>
        public string RennetorModelComment => "{0}\nfilename=\"{1}\"\nmodeldatemodified=\"{2}\"\ndateimport=\"{3}\"";

        /// <summary>
        /// Placeholders {0} to {3} match RennetorModelComment, so the two formats share the same
        /// first four arguments.
        /// </summary>
        public string RennetorModelAndRangeComment => "{0}\nfilename=\"{1}\"\nmodeldatemodified=\"{2}\"\ndateimport=\"{3}\"\nnamedrange=\"{4}\"\nstartrange=\"{5}\"\nendrange=\"{6}\"\nheader=\"{7}\"";
        #endregion constants


    }
}
