/*
 * Supplies the add-in's fixed text and numbers through the IConstants getters. Each getter returns
 * a literal and keeps no state. Most of the strings are composite format templates whose numbered
 * placeholders are filled by string.Format. Each Format template has a matching Properties string
 * that lists the same keys as comma-separated key=Type pairs. The keys in these pairs are matched
 * by name, not by position, because the two strings often order their keys differently.
 */
namespace Rennetor.LiveLink.Excel.Core
{
	public class Constants : Interfaces.IConstants
	{
		#region IConstants Members

		public string RennetorServerProcessName
		{
			get
			{
				return "comsolmphserver.exe";
			}
		}

		public string LiveLinkVersion
		{
			get
			{
				return "5.2.1.0";
			}
		}

		public string RennetorConnectString
		{
			get
			{
				return "RENNETOR 5.2a - LiveLink" + "\x2122" + " for Excel" + "\x00AE" + " client";
			}
		}

		public string RennetorVersionRegistry
		{
			get
			{
				return "RENNETOR52a";
			}
		}

		/// <summary>
		/// Version in v33, v34, etc format.
		/// </summary>
		public string RennetorV
		{
			get
			{
				return "v52a";
			}
		}

		public string RibbonTabText
		{
			get
			{
				return "RENNETOR 5.2a";
			}
		}

		public string MeshTag
		{
			get
			{
				return "llexcel_mesh";
			}
		}

		public string FormatTables
		{
			get
			{
				// The first line is a fixed header. Each key then follows on its own line after
				// "\n", with its value in double quotes, so {0} becomes the tag text.
				return "RENNETOR Tables" +
					"\ntag=\"{0}\"";
			}
		}

		public string PropertiesTables
		{
			get
			{
				// Declares the type of each key that FormatTables writes. The only such key here
				// is "tag", as a string.
				return "tag=PropString";
			}
		}

		public string FormatDerived
		{
			get
			{
				return "RENNETOR DerivedValues" +
					"\ntag=\"{0}\"";
			}
		}

		public string PropertiesDerived
		{
			get
			{
				return "tag=PropString";
			}
		}

		public string FormatEvalpoint
		{
			get
			{
				return "RENNETOR EvalPoint" +
					"\ndataset=\"{0}\"" +
					"\nexpr=\"{1}\"" +
					"\nidx=\"{2}\"";
			}
		}

		public string PropertiesEvalpoint
		{
			get
			{
				// Only this list uses PropIntArray, so idx carries several integers while its
				// template line shows them as one quoted value.
				return "expr=PropString," +
					"dataset=PropString," +
					"idx=PropIntArray";
			}
		}

		public string FormatInterpolation
		{
			get
			{
				// The placeholder numbers do not follow line order: sdim is {0} but written last.
				// For example, string.Format(FormatInterpolation, 2, "A1:B4", "u", "dset1", 0)
				// puts 2 on the sdim line and "A1:B4" on the range line.
				return "RENNETOR Interpolation" +
					"\nrange=\"{1}\"" +
					"\nexpr=\"{2}\"" +
					"\ndataset=\"{3}\"" +
					"\nparamidx=\"{4}\"" +
					"\nsdim=\"{0}\"";
			}
		}

		public string PropertiesInterpolation
		{
			get
			{
				// Keys are listed in template line order. The sdim key is last here even though
				// its format argument comes first.
				return "range=PropString," +
					"expr=PropString," +
					"dataset=PropString," +
					"paramidx=PropInt," +
					"sdim=PropInt";
			}
		}

		public string FormatParticle
		{
			get
			{
				return "RENNETOR Particle" +
					"\ndataset=\"{0}\"" +
					"\nexpr=\"{1}\"" +
					"\nposition=\"{2}\"" +
					"\nvelocity=\"{3}\"" +
					"\nnumber=\"{4}\"";
			}
		}

		public string PropertiesParticle
		{
			get
			{
				// These three keys are quoted as text in FormatParticle but typed as integers
				// here.
				return "expr=PropString," +
					"dataset=PropString," +
					"position=PropInt," +
					"velocity=PropInt," +
					"number=PropInt";
			}
		}

		public string MaterialPropertiesName
		{
			get
			{
				return "comment=PropString," +
					"name=PropString";
			}
		}

		public string MaterialFormatProperty
		{
			get
			{
				return "RENNETOR Property" +
					"\ncomment=\"{0}\"" +
					"\napiname=\"{1}\"" +
					"\npropertygroup=\"{2}\"" +
					"\nunit=\"{3}\"";
			}
		}

		public string MaterialFormatName
		{
			get
			{
				return "RENNETOR Name" +
					"\ncomment=\"{0}\"" +
					"\nname=\"{1}\"";
			}
		}

		public string MaterialFormatProperty2
		{
			get
			{
				// Keeps the same {0} to {3} as MaterialFormatProperty and adds constant as {4}.
				// Callers can therefore pass the same four values plus one more.
				return "RENNETOR Property" +
					"\ncomment=\"{0}\"" +
					"\napiname=\"{1}\"" +
					"\npropertygroup=\"{2}\"" +
					"\nunit=\"{3}\"" +
					"\nconstant=\"{4}\"";
			}
		}

		public string MaterialPropertiesProperty
		{
			get
			{
				return "comment=PropString," +
					"apiname=PropString," +
					"propertygroup=PropString," +
					"unit=PropString";
			}
		}

		public string MaterialPropertiesProperty2
		{
			get
			{
				return "comment=PropString," +
					"apiname=PropString," +
					"propertygroup=PropString," +
					"unit=PropString," +
					"constant=PropInt";
			}
		}

		public string MaterialFormatModelInput
		{
			get
			{
				// Unlike the other templates, the second line holds three keys separated by spaces
				// and starts with a space. It is not one key per line.
				return "RENNETOR Modelinput" +
					"\ncomment=\"{0}\"" +
					"\n modelinput=\"{1}\" unit=\"{2}\" localproperty=\"{3}\"";
			}
		}

		public string MaterialPropertiesModelInput
		{
			get
			{
				return "comment=PropString," +
					"modelinput=PropString," +
					"unit=PropString," +
					"localproperty=PropString";
			}
		}

		public string ParameterExpressionError
		{
			get
			{
				// The failing expression goes into {0} on a new line below the message.
				return "Error: Invalid Parameter Expression \n{0}";
			}
		}

		public int SolverSweepMaxElements 
		{
			get
			{
				return 100;
			}
		}

		public int BitmapDefaultWidth
		{
			get
			{
				return 300;
			}
		}

		public int BitmapDefaultHeight
		{
			get
			{
				return 200;
			}
		}

		public string ExcelCustomUIXMLSchema
		{
			get
			{
				return "<menu xmlns=\"http://schemas.microsoft.com/office/2006/01/customui\" >";
			}
		}

		public string RennetorHelpdeskHelpFile
		{
			get
			{
				return @"doc\html\rennetor\helpdesk.htm";
			}
		}

		public string RennetorInstalledRoot
		{
			get
			{
				return @"c:\Program Files\RENNETOR\RENNETOR52a";
			}
		}

		public string LiveLinkForExcelHtmlHelpIndex
		{
			get
			{
				return @"doc\html\llexcel\index.htm";
			}
		}

		public string NameRangePrefix
		{
			get
			{
				return "LLfEx_";
			}
		}
		public int NameRangePadding
		{
			get
			{
				return 4;
			}
		}

		public string ModelInputsFile
		{
			get
			{
				return "modelinputs.txt";
			}
		}

		public string MaterialPropertiesDataFile
		{
			get
			{
				return "props.txt";
			}
		}

		public string RennetorModelComment
		{
			get
			{
				// {0} fills the whole first line with no key of its own. The three keyed lines
				// follow it.
				return "{0}" +
					"\nfilename=\"{1}\"" +
					"\nmodeldatemodified=\"{2}\"" +
					"\ndateimport=\"{3}\"";
			}
		}

		public string RennetorModelAndRangeComment
		{
			get
			{
				// This extends RennetorModelComment by keeping arguments {0} to {3} unchanged and
				// appending the range keys as {4} to {7}.
				return "{0}" + 
                    "\nfilename=\"{1}\"" +
					"\nmodeldatemodified=\"{2}\"" +
					"\ndateimport=\"{3}\"" +
					"\nnamedrange=\"{4}\"" +
                    "\nstartrange=\"{5}\"" +
                    "\nendrange=\"{6}\"" +
                    "\nheader=\"{7}\"";
			}
		}

		public string RennetorOnlineDocumentation
		{
			get	{
				// {0} takes a version string; RennetorV supplies one in the "v52a" form.
				return @"https://doc.rennetor.com/{0}/docserver/doc";
			}
		}

		#endregion

	}
}
