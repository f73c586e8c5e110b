/*
 * Wraps a VelteLix.PhysicsPkg.MultiphysicsCoupling held in r for COM callers. Each member forwards
 * to r and wraps any returned VelteLix entity in a FenteVo Impl class. The property readers fetch
 * named values, and two-dimensional results pass through ConvertUtils.ja2a to become rectangular
 * arrays. The set and setIndex members take up to four [Optional] object arguments and choose a
 * typed VelteLix overload by testing runtime types in a fixed sequence. In that sequence, Missing
 * marks omitted trailing arguments, Int16 is widened to int, rectangular arrays go through
 * ConvertUtils.a2ja on the way in, and any unmatched combination throws ArgumentException.
 */
using System;
using System.Runtime.InteropServices;
using VelteLix;

namespace FenteVo
{
	/// <summary>
	/// No generated class interface is exposed, so COM clients reach this object only through the
	/// MultiphysicsCoupling interface it implements.
	/// </summary>
	[ComVisible(true), ClassInterface(ClassInterfaceType.None)]
	public class MultiphysicsCouplingImpl : MultiphysicsCoupling
	{
		/// <summary>
		/// The wrapped coupling that every member delegates to. Only the constructor sets it, and
		/// Equals and GetHashCode compare and hash it.
		/// </summary>
		VelteLix.PhysicsPkg.MultiphysicsCoupling r;

		/// <summary>
		/// The argument is stored as given with no null check. A null fails only on the first
		/// member call.
		/// </summary>
		internal MultiphysicsCouplingImpl(VelteLix.PhysicsPkg.MultiphysicsCoupling r)
		{
			this.r = r;
		}

		/// <summary>
		/// The no-argument form wraps the whole feature-info list. get_featureInfo below takes a
		/// tag and wraps a single FeatureInfo, using a separate name instead of an overload.
		/// </summary>
		public FeatureInfoList featureInfo()
		{
			VelteLix.PhysicsPkg.FeatureInfoList apiEntity = r.featureInfo();
			FeatureInfoList comEntity = new FeatureInfoListImpl(apiEntity);

			return comEntity;
		}

		public FeatureInfo get_featureInfo(string tag)
		{
			VelteLix.PhysicsPkg.FeatureInfo apiEntity = r.featureInfo(tag);
			FeatureInfo comEntity = new FeatureInfoImpl(apiEntity);

			return comEntity;
		}

		public string[] getAllowedPropertyValues(string name)
		{
			string[] result = r.getAllowedPropertyValues(name);

			return result;
		}

		public bool getBoolean(string name)
		{
			bool result = r.getBoolean(name);

			return result;
		}

		public string[,] getDblStringArray(string name)
		{
			// r's result is handed to ConvertUtils.ja2a, which yields the rectangular string[,]
			// this member returns. getDoubleMatrix and getStringMatrix convert the same way.
			string[,] result = ConvertUtils.ja2a(r.getDblStringArray(name));

			return result;
		}

		public double[] getDoubleArray(string name)
		{
			double[] result = r.getDoubleArray(name);

			return result;
		}

		public double[,] getDoubleMatrix(string name)
		{
			double[,] result = ConvertUtils.ja2a(r.getDoubleMatrix(name));

			return result;
		}

		public string getString(string name)
		{
			string result = r.getString(name);

			return result;
		}

		public string[] getStringArray(string name)
		{
			string[] result = r.getStringArray(name);

			return result;
		}

		public string[,] getStringMatrix(string name)
		{
			string[,] result = ConvertUtils.ja2a(r.getStringMatrix(name));

			return result;
		}

		public string getValueType(string name)
		{
			string result = r.getValueType(name);

			return result;
		}

		public bool hasProperty(string name)
		{
			bool result = r.hasProperty(name);

			return result;
		}

		public string[] properties()
		{
			string[] result = r.properties();

			return result;
		}

		/// <summary>
		/// A string argument picks r.selection(string), and an omitted argument picks
		/// r.selection(). The two tests cannot both match, so their order does not change the
		/// result; null matches neither and throws.
		/// </summary>
		public LocalSelection selection([Optional] object o1)
		{
			if(o1 is System.String)
			{
				VelteLix.LocalSelection apiEntity = r.selection((string) o1);
				LocalSelection comEntity = new LocalSelectionImpl(apiEntity);

				return comEntity;
			}
			else if(o1 is System.Reflection.Missing)
			{
				VelteLix.LocalSelection apiEntity = r.selection();
				LocalSelection comEntity = new LocalSelectionImpl(apiEntity);

				return comEntity;
			}
		
			throw new System.ArgumentException("Invalid argument type for function: MultiphysicsCoupling.selection");
		}

		/// <summary>
		/// Each branch requires every unused trailing argument to be Missing, so the argument count
		/// is part of the match. For example, set("x", (short)3) fails the String, array, Boolean
		/// and Double tests on o2, then matches the Int32-or-Int16 branch. There Convert.ToInt32
		/// turns it into 3 and r.set(string, int) is called. Types listed in no branch, such as
		/// Int64, Single or Byte, and null in any position, reach the final ArgumentException.
		/// </summary>
		public void set([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4)
		{
			// Two-argument forms: a name followed by one value of type string, string[],
			// string[,], bool, double, double[], double[,], int or int[].
			if(o1 is System.String && o2 is System.String && o3 is System.Reflection.Missing && o4 is System.Reflection.Missing)
			{
				r.set((string) o1, (string) o2);
			}
			else if(o1 is System.String && o2 is System.String[] && o3 is System.Reflection.Missing && o4 is System.Reflection.Missing)
			{
				r.set((string) o1, (string[]) o2);
			}
			else if(o1 is System.String && o2 is System.String[,] && o3 is System.Reflection.Missing && o4 is System.Reflection.Missing)
			{
				// A rectangular string[,] is converted by ConvertUtils.a2ja into the type r.set's
				// matrix overload accepts. The double[,] and int[,] branches do the same.
				r.set((string) o1, ConvertUtils.a2ja((string[,]) o2));
			}
			else if(o1 is System.String && o2 is System.Boolean && o3 is System.Reflection.Missing && o4 is System.Reflection.Missing)
			{
				r.set((string) o1, (bool) o2);
			}
			else if(o1 is System.String && o2 is System.Double && o3 is System.Reflection.Missing && o4 is System.Reflection.Missing)
			{
				r.set((string) o1, (double) o2);
			}
			else if(o1 is System.String && o2 is System.Double[] && o3 is System.Reflection.Missing && o4 is System.Reflection.Missing)
			{
				r.set((string) o1, (double[]) o2);
			}
			else if(o1 is System.String && o2 is System.Double[,] && o3 is System.Reflection.Missing && o4 is System.Reflection.Missing)
			{
				r.set((string) o1, ConvertUtils.a2ja((double[,]) o2));
			}
			else if(o1 is System.String && (
						o2 is System.Int32 || o2 is System.Int16
				    ) && o3 is System.Reflection.Missing && o4 is System.Reflection.Missing)
			{
				 // Int16 is tested alongside Int32 so that a short argument still reaches the int
				 // overload after Convert.ToInt32 widens it. A value of 5 as a short arrives as
				 // the int 5.
				 r.set((string) o1, System.Convert.ToInt32(o2));
			}
			else if(o1 is System.String && o2 is System.Int32[] && o3 is System.Reflection.Missing && o4 is System.Reflection.Missing)
			{
				r.set((string) o1, (int[]) o2);
			}
			else if(o1 is System.String && o2 is System.Int32[,] && o3 is System.Reflection.Missing && o4 is System.Reflection.Missing)
			{
				r.set((string) o1, ConvertUtils.a2ja((int[,]) o2));
			}
			else if(o1 is System.String && (
						o2 is System.Int32 || o2 is System.Int16
				    ) && o3 is System.String && o4 is System.Reflection.Missing)
			{
				 // Three-argument forms begin with a name and an integer. The third argument may
				 // be a string, string[], double, double[], integer or int[]; no bool or matrix
				 // form exists at this length.
				 r.set((string) o1, System.Convert.ToInt32(o2), (string) o3);
			}
			else if(o1 is System.String && (
						o2 is System.Int32 || o2 is System.Int16
				    ) && o3 is System.String[] && o4 is System.Reflection.Missing)
			{
				r.set((string) o1, System.Convert.ToInt32(o2), (string[]) o3);
			}
			else if(o1 is System.String && (
						o2 is System.Int32 || o2 is System.Int16
				    ) && o3 is System.Double && o4 is System.Reflection.Missing)
			{
				r.set((string) o1, System.Convert.ToInt32(o2), (double) o3);
			}
			else if(o1 is System.String && (
						o2 is System.Int32 || o2 is System.Int16
				    ) && o3 is System.Double[] && o4 is System.Reflection.Missing)
			{
				r.set((string) o1, System.Convert.ToInt32(o2), (double[]) o3);
			}
			else if(o1 is System.String && (
						o2 is System.Int32 || o2 is System.Int16
				    ) && (
						o3 is System.Int32 || o3 is System.Int16
				    ) && o4 is System.Reflection.Missing)
			{
				 // Both o2 and o3 are integers and o4 is omitted. The four-argument integer
				 // branches below need o4 present, so they cannot catch this call.
				 r.set((string) o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3));
			}
			else if(o1 is System.String && (
						o2 is System.Int32 || o2 is System.Int16
				    ) && o3 is System.Int32[] && o4 is System.Reflection.Missing)
			{
				r.set((string) o1, System.Convert.ToInt32(o2), (int[]) o3);
			}
			else if(o1 is System.String && (
						o2 is System.Int32 || o2 is System.Int16
				    ) && (
						o3 is System.Int32 || o3 is System.Int16
				    ) && o4 is System.String)
			{
				 // Four-argument forms: a name, two integers, then a string, double or integer. An
				 // array in the fourth position matches nothing and throws.
				 r.set((string) o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3), (string) o4);
			}
			else if(o1 is System.String && (
						o2 is System.Int32 || o2 is System.Int16
				    ) && (
						o3 is System.Int32 || o3 is System.Int16
				    ) && o4 is System.Double)
			{
				 r.set((string) o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3), (double) o4);
			}
			else if(o1 is System.String && (
						o2 is System.Int32 || o2 is System.Int16
				    ) && (
						o3 is System.Int32 || o3 is System.Int16
				    ) && (
						o4 is System.Int32 || o4 is System.Int16
				    ))
			{
				// Last accepted form. Anything not matched above, including an argument given
				// after an omitted one, falls to the else and throws ArgumentException.
				r.set((string) o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
			}
			else
		
				throw new System.ArgumentException("Invalid argument type for function: MultiphysicsCoupling.set");
		}

		/// <summary>
		/// Like set, but each accepted form ends in one or two integers, and the ParameterEntity
		/// that r returns comes back wrapped. The tests run in the order written, and the first
		/// match wins.
		/// </summary>
		public ParameterEntity setIndex([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4)
		{
			if(o1 is System.String && o2 is System.String && (
						o3 is System.Int32 || o3 is System.Int16
				    ) && o4 is System.Reflection.Missing)
			{
				// The shortest forms are name, value and one integer, where the value may be a
				// string, string[], bool, double, double[], int or int[]. A null value throws.
				VelteLix.ParameterEntity apiEntity = r.setIndex((string) o1, (string) o2, System.Convert.ToInt32(o3));
				ParameterEntity comEntity = new ParameterEntityImpl(apiEntity);

				return comEntity;
			}
			else if(o1 is System.String && o2 is System.String[] && (
						o3 is System.Int32 || o3 is System.Int16
				    ) && o4 is System.Reflection.Missing)
			{
				VelteLix.ParameterEntity apiEntity = r.setIndex((string) o1, (string[]) o2, System.Convert.ToInt32(o3));
				ParameterEntity comEntity = new ParameterEntityImpl(apiEntity);

				return comEntity;
			}
			else if(o1 is System.String && o2 is System.Boolean && (
						o3 is System.Int32 || o3 is System.Int16
				    ) && o4 is System.Reflection.Missing)
			{
				VelteLix.ParameterEntity apiEntity = r.setIndex((string) o1, (bool) o2, System.Convert.ToInt32(o3));
				ParameterEntity comEntity = new ParameterEntityImpl(apiEntity);

				return comEntity;
			}
			else if(o1 is System.String && o2 is System.Double && (
						o3 is System.Int32 || o3 is System.Int16
				    ) && o4 is System.Reflection.Missing)
			{
				// setIndex("p", 2.0, 0) has a Double o2, so it lands here. setIndex("p", 2, 0) has
				// an Int32 o2 and lands in the integer branch below instead, so the type of the
				// literal decides which r.setIndex overload runs.
				VelteLix.ParameterEntity apiEntity = r.setIndex((string) o1, (double) o2, System.Convert.ToInt32(o3));
				ParameterEntity comEntity = new ParameterEntityImpl(apiEntity);

				return comEntity;
			}
			else if(o1 is System.String && o2 is System.Double[] && (
						o3 is System.Int32 || o3 is System.Int16
				    ) && o4 is System.Reflection.Missing)
			{
				VelteLix.ParameterEntity apiEntity = r.setIndex((string) o1, (double[]) o2, System.Convert.ToInt32(o3));
				ParameterEntity comEntity = new ParameterEntityImpl(apiEntity);

				return comEntity;
			}
			else if(o1 is System.String && (
						o2 is System.Int32 || o2 is System.Int16
				    ) && (
						o3 is System.Int32 || o3 is System.Int16
				    ) && o4 is System.Reflection.Missing)
			{
				VelteLix.ParameterEntity apiEntity = r.setIndex((string) o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3));
				ParameterEntity comEntity = new ParameterEntityImpl(apiEntity);

				return comEntity;
			}
			else if(o1 is System.String && o2 is System.Int32[] && (
						o3 is System.Int32 || o3 is System.Int16
				    ) && o4 is System.Reflection.Missing)
			{
				VelteLix.ParameterEntity apiEntity = r.setIndex((string) o1, (int[]) o2, System.Convert.ToInt32(o3));
				ParameterEntity comEntity = new ParameterEntityImpl(apiEntity);

				return comEntity;
			}
			else if(o1 is System.String && o2 is System.String && (
						o3 is System.Int32 || o3 is System.Int16
				    ) && (
						o4 is System.Int32 || o4 is System.Int16
				    ))
			{
				// Four-argument forms add a second integer and exist only for string, double and
				// integer values. An array or bool with two integers throws.
				VelteLix.ParameterEntity apiEntity = r.setIndex((string) o1, (string) o2, System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
				ParameterEntity comEntity = new ParameterEntityImpl(apiEntity);

				return comEntity;
			}
			else if(o1 is System.String && o2 is System.Double && (
						o3 is System.Int32 || o3 is System.Int16
				    ) && (
						o4 is System.Int32 || o4 is System.Int16
				    ))
			{
				VelteLix.ParameterEntity apiEntity = r.setIndex((string) o1, (double) o2, System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
				ParameterEntity comEntity = new ParameterEntityImpl(apiEntity);

				return comEntity;
			}
			else if(o1 is System.String && (
						o2 is System.Int32 || o2 is System.Int16
				    ) && (
						o3 is System.Int32 || o3 is System.Int16
				    ) && (
						o4 is System.Int32 || o4 is System.Int16
				    ))
			{
				VelteLix.ParameterEntity apiEntity = r.setIndex((string) o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
				ParameterEntity comEntity = new ParameterEntityImpl(apiEntity);

				return comEntity;
			}
		
			// Reached by any combination that none of the branches above accepted, for example a
			// Single value or a null argument.
			throw new System.ArgumentException("Invalid argument type for function: MultiphysicsCoupling.setIndex");
		}

		/// <summary>
		/// The setters in this group, including author, comments, label, model, name, tag and
		/// version, each wrap r's returned ModelEntity in a fresh ModelEntityImpl. Their get_
		/// counterparts return r's value directly.
		/// </summary>
		public ModelEntity active(bool flag)
		{
			VelteLix.ModelEntity apiEntity = r.active(flag);
			ModelEntity comEntity = new ModelEntityImpl(apiEntity);

			return comEntity;
		}

		public string get_author()
		{
			string result = r.author();

			return result;
		}

		public ModelEntity author(string name)
		{
			VelteLix.ModelEntity apiEntity = r.author(name);
			ModelEntity comEntity = new ModelEntityImpl(apiEntity);

			return comEntity;
		}

		public string get_comments()
		{
			string result = r.comments();

			return result;
		}

		public ModelEntity comments(string comment)
		{
			VelteLix.ModelEntity apiEntity = r.comments(comment);
			ModelEntity comEntity = new ModelEntityImpl(apiEntity);

			return comEntity;
		}

		public string dateCreated()
		{
			string result = r.dateCreated();

			return result;
		}

		public string dateModified()
		{
			string result = r.dateModified();

			return result;
		}

		public string docMarker([Optional] object o1)
		{
			// With no argument, r.docMarker() is called, and a string uses the one-string
			// overload. Null or any other type throws; help below follows the same rule.
			if(o1 is System.Reflection.Missing)
			{
				string result = r.docMarker();

				return result;
			}
			else if(o1 is System.String)
			{
				string result = r.docMarker((string) o1);

				return result;
			}
		
			throw new System.ArgumentException("Invalid argument type for function: MultiphysicsCoupling.docMarker");
		}

		public string help([Optional] object o1)
		{
			if(o1 is System.Reflection.Missing)
			{
				string result = r.help();

				return result;
			}
			else if(o1 is System.String)
			{
				string result = r.help((string) o1);

				return result;
			}
		
			throw new System.ArgumentException("Invalid argument type for function: MultiphysicsCoupling.help");
		}

		public string icon()
		{
			string result = r.icon();

			return result;
		}

		public bool isActive()
		{
			bool result = r.isActive();

			return result;
		}

		public string get_label()
		{
			string result = r.label();

			return result;
		}

		public ModelEntity label(string label)
		{
			VelteLix.ModelEntity apiEntity = r.label(label);
			ModelEntity comEntity = new ModelEntityImpl(apiEntity);

			return comEntity;
		}

		public string lastModifiedBy()
		{
			string result = r.lastModifiedBy();

			return result;
		}

		public string get_model()
		{
			string result = r.model();

			return result;
		}

		public ModelEntity model(string modelTag)
		{
			VelteLix.ModelEntity apiEntity = r.model(modelTag);
			ModelEntity comEntity = new ModelEntityImpl(apiEntity);

			return comEntity;
		}

		public string get_name()
		{
			string result = r.name();

			return result;
		}

		public ModelEntity name(string arg0)
		{
			VelteLix.ModelEntity apiEntity = r.name(arg0);
			ModelEntity comEntity = new ModelEntityImpl(apiEntity);

			return comEntity;
		}

		public ModelEntity resetAuthor(string name)
		{
			VelteLix.ModelEntity apiEntity = r.resetAuthor(name);
			ModelEntity comEntity = new ModelEntityImpl(apiEntity);

			return comEntity;
		}

		public string scope()
		{
			string result = r.scope();

			return result;
		}

		public string get_tag()
		{
			string result = r.tag();

			return result;
		}

		public ModelEntity tag(string tag)
		{
			VelteLix.ModelEntity apiEntity = r.tag(tag);
			ModelEntity comEntity = new ModelEntityImpl(apiEntity);

			return comEntity;
		}

		public long timeCreated()
		{
			long result = r.timeCreated();

			return result;
		}

		public long timeModified()
		{
			long result = r.timeModified();

			return result;
		}

		public string get_version()
		{
			string result = r.version();

			return result;
		}

		public ModelEntity version(string version)
		{
			VelteLix.ModelEntity apiEntity = r.version(version);
			ModelEntity comEntity = new ModelEntityImpl(apiEntity);

			return comEntity;
		}

		public override string ToString()
		{
			string result = r.ToString();

			return result;
		}

		/// <summary>
		/// The hash comes from r, matching Equals below, so wrappers around equal couplings hash
		/// alike.
		/// </summary>
		public override int GetHashCode()
		{
			int result = r.GetHashCode();

			return result;
		}

		public override bool Equals(object obj)
		{
			// Null and non-MultiphysicsCouplingImpl arguments return false here, before the cast.
			// Otherwise the two wrapped couplings decide equality.
			if(!(obj is MultiphysicsCouplingImpl))
			{
				return false;
			}
			MultiphysicsCouplingImpl other = (MultiphysicsCouplingImpl) obj;
			bool equal = r.Equals(other.r);

			return equal;
		}

		public PrimitiveModelEntity getContainer()
		{
			VelteLix.PrimitiveModelEntity apiEntity = r.getContainer();
			PrimitiveModelEntity comEntity = new PrimitiveModelEntityImpl(apiEntity);

			return comEntity;
		}

		public string getDisplayString()
		{
			string result = r.getDisplayString();

			return result;
		}

		/// <summary>
		/// hasParam and param forward the name or call to r as given, and return r's answer
		/// unchanged.
		/// </summary>
		public bool hasParam(string pname)
		{
			bool result = r.hasParam(pname);

			return result;
		}

		public string[] param()
		{
			string[] result = r.param();

			return result;
		}
	}
}
