/*
 * Presents one VelteLix.Results collection to COM clients through a held reference. Feature lists
 * come back from parameterless accessors and single features from get_-prefixed lookups by tag,
 * each inside a wrapper created on that call. Counts, tag arrays and strings are returned
 * unchanged, and equality depends on the wrapped collection.
 */
namespace FenteVo
{
	using System;
	using System.Reflection;
	using System.Runtime.InteropServices;


	/// <summary>
	/// COM-visible wrapper around VelteLix.Results. It follows the same forwarding and
	/// optional-argument dispatch as ResultParamImpl.
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public class ResultsImpl : Results
	{
		/// <summary>
		/// Set only by the constructor, which does not check for null; a null value makes each
		/// member throw NullReferenceException when called.
		/// </summary>
		private VelteLix.Results r;

		internal ResultsImpl(VelteLix.Results r)
		{
			this.r = r;
		}

		public void clear()
		{
			r.clear();
		}

		/// <summary>
		/// Both arguments are required, since an omitted o2 is Missing and matches neither branch.
		/// The second is a string or an integer; short is accepted beside int so 16-bit integers
		/// from COM clients such as VBA work, and Convert.ToInt32 widens them, so short 2 reaches
		/// VelteLix as int 2. A long or double throws.
		/// </summary>
		public ResultFeature create([Optional] object o1, [Optional] object o2)
		{
			if (o1 is string && o2 is string) {
				VelteLix.ResultFeature a0 = r.create((string)o1, (string)o2);
				ResultFeature t0 = new ResultFeatureImpl(a0);
				return t0;
			}
			if (o1 is string && (o2 is int || o2 is short)) {
				VelteLix.ResultFeature a0 = r.create((string)o1, Convert.ToInt32(o2));
				ResultFeature t0 = new ResultFeatureImpl(a0);
				return t0;
			}

			throw new System.ArgumentException("Invalid argument type for function: Results.create");
		}

		/// <summary>
		/// The parameterless form wraps the whole list in a DatasetFeatureListImpl, while
		/// get_dataset wraps one feature found by tag; export, numerical, report and table use the
		/// same pairing.
		/// </summary>
		public DatasetFeatureList dataset()
		{
			VelteLix.DatasetFeatureList a0 = r.dataset();
			DatasetFeatureList t0 = new DatasetFeatureListImpl(a0);
			return t0;
		}

		public DatasetFeature get_dataset(string tag)
		{
			VelteLix.DatasetFeature a0 = r.dataset(tag);
			DatasetFeature t0 = new DatasetFeatureImpl(a0);
			return t0;
		}

		public ResultFeature duplicate(string newTag, string tag)
		{
			VelteLix.ResultFeature a0 = r.duplicate(newTag, tag);
			ResultFeature t0 = new ResultFeatureImpl(a0);
			return t0;
		}

		public ExportFeatureList export()
		{
			VelteLix.ExportFeatureList a0 = r.export();
			ExportFeatureList t0 = new ExportFeatureListImpl(a0);
			return t0;
		}

		public ExportFeature get_export(string tag)
		{
			VelteLix.ExportFeature a0 = r.export(tag);
			ExportFeature t0 = new ExportFeatureImpl(a0);
			return t0;
		}

		public ResultFeature get(string tag)
		{
			VelteLix.ResultFeature a0 = r.get(tag);
			ResultFeature t0 = new ResultFeatureImpl(a0);
			return t0;
		}

		public NumericalFeatureList numerical()
		{
			VelteLix.NumericalFeatureList a0 = r.numerical();
			NumericalFeatureList t0 = new NumericalFeatureListImpl(a0);
			return t0;
		}

		public NumericalFeature get_numerical(string tag)
		{
			VelteLix.NumericalFeature a0 = r.numerical(tag);
			NumericalFeature t0 = new NumericalFeatureImpl(a0);
			return t0;
		}

		/// <summary>
		/// The wrapped result is a ResultParamImpl, the class defined alongside this one.
		/// </summary>
		public ResultParam param()
		{
			VelteLix.ResultParam a0 = r.param();
			ResultParam t0 = new ResultParamImpl(a0);
			return t0;
		}

		public void remove(string tag)
		{
			r.remove(tag);
		}

		public ReportFeatureList report()
		{
			VelteLix.ReportFeatureList a0 = r.report();
			ReportFeatureList t0 = new ReportFeatureListImpl(a0);
			return t0;
		}

		public ReportFeature get_report(string tag)
		{
			VelteLix.ReportFeature a0 = r.report(tag);
			ReportFeature t0 = new ReportFeatureImpl(a0);
			return t0;
		}

		/// <summary>
		/// size, tags and uniquetag hand back VelteLix values with no wrapper.
		/// </summary>
		public int size()
		{
			return r.size();
		}

		public TableFeatureList table()
		{
			VelteLix.TableFeatureList a0 = r.table();
			TableFeatureList t0 = new TableFeatureListImpl(a0);
			return t0;
		}

		public TableFeature get_table(string tag)
		{
			VelteLix.TableFeature a0 = r.table(tag);
			TableFeature t0 = new TableFeatureImpl(a0);
			return t0;
		}

		public string[] tags()
		{
			return r.tags();
		}

		public string uniquetag(string tag)
		{
			return r.uniquetag(tag);
		}

		public ModelEntity active(bool flag)
		{
			VelteLix.ModelEntity a0 = r.active(flag);
			ModelEntity t0 = new ModelEntityImpl(a0);
			return t0;
		}

		public string get_author()
		{
			return r.author();
		}

		public ModelEntity author(string name)
		{
			VelteLix.ModelEntity a0 = r.author(name);
			ModelEntity t0 = new ModelEntityImpl(a0);
			return t0;
		}

		public string get_comments()
		{
			return r.comments();
		}

		public ModelEntity comments(string comment)
		{
			VelteLix.ModelEntity a0 = r.comments(comment);
			ModelEntity t0 = new ModelEntityImpl(a0);
			return t0;
		}

		public string dateCreated()
		{
			return r.dateCreated();
		}

		public string dateModified()
		{
			return r.dateModified();
		}

		/// <summary>
		/// Missing selects the parameterless overload, a string the other one; null or any other
		/// type throws.
		/// </summary>
		public string docMarker([Optional] object o1)
		{
			if (o1 is Missing) {
				return r.docMarker();
			}
			if (o1 is string) {
				return r.docMarker((string)o1);
			}

			throw new System.ArgumentException("Invalid argument type for function: Results.docMarker");
		}

		public string help([Optional] object o1)
		{
			if (o1 is Missing) {
				return r.help();
			}
			if (o1 is string) {
				return r.help((string)o1);
			}

			throw new System.ArgumentException("Invalid argument type for function: Results.help");
		}

		public string icon()
		{
			return r.icon();
		}

		public bool isActive()
		{
			return r.isActive();
		}

		public string get_label()
		{
			return r.label();
		}

		public ModelEntity label(string label)
		{
			VelteLix.ModelEntity a0 = r.label(label);
			ModelEntity t0 = new ModelEntityImpl(a0);
			return t0;
		}

		public string lastModifiedBy()
		{
			return r.lastModifiedBy();
		}

		public string get_model()
		{
			return r.model();
		}

		public ModelEntity model(string modelTag)
		{
			VelteLix.ModelEntity a0 = r.model(modelTag);
			ModelEntity t0 = new ModelEntityImpl(a0);
			return t0;
		}

		public string get_name()
		{
			return r.name();
		}

		public ModelEntity name(string arg0)
		{
			VelteLix.ModelEntity a0 = r.name(arg0);
			ModelEntity t0 = new ModelEntityImpl(a0);
			return t0;
		}

		public ModelEntity resetAuthor(string name)
		{
			VelteLix.ModelEntity a0 = r.resetAuthor(name);
			ModelEntity t0 = new ModelEntityImpl(a0);
			return t0;
		}

		public string scope()
		{
			return r.scope();
		}

		public string get_tag()
		{
			return r.tag();
		}

		public ModelEntity tag(string tag)
		{
			VelteLix.ModelEntity a0 = r.tag(tag);
			ModelEntity t0 = new ModelEntityImpl(a0);
			return t0;
		}

		public long timeCreated()
		{
			return r.timeCreated();
		}

		public long timeModified()
		{
			return r.timeModified();
		}

		public string get_version()
		{
			return r.version();
		}

		public ModelEntity version(string version)
		{
			VelteLix.ModelEntity a0 = r.version(version);
			ModelEntity t0 = new ModelEntityImpl(a0);
			return t0;
		}

		public override string ToString()
		{
			return r.ToString();
		}

		/// <summary>
		/// Hashing the wrapped collection matches Equals, so separately created wrappers of one
		/// collection hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			return r.GetHashCode();
		}

		/// <summary>
		/// Only another ResultsImpl compares equal, by comparing wrapped collections; null or other
		/// types give false.
		/// </summary>
		public override bool Equals(System.Object obj)
		{
			ResultsImpl r2 = obj as ResultsImpl;
			if (r2 == null) {
				return false;
			}
			return r.Equals(r2.r);
		}

		public PrimitiveModelEntity getContainer()
		{
			VelteLix.PrimitiveModelEntity a0 = r.getContainer();
			PrimitiveModelEntity t0 = new PrimitiveModelEntityImpl(a0);
			return t0;
		}

		public string getDisplayString()
		{
			return r.getDisplayString();
		}

		/// <summary>
		/// The position is passed through as given, with no range check in this wrapper.
		/// </summary>
		public void move(string tag, int newPosition)
		{
			r.move(tag, newPosition);
		}
	}
}
