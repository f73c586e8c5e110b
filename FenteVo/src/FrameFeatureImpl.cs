/*
 * Presents a VelteLix frame feature to COM clients, forwarding each call to the inner feature in
 * r. The feature-specific members come in pairs: get_coorddof, get_coordexpr, get_refframe,
 * get_sorder and get_type read the values. The same-named methods take a new value and return the
 * inner result as a new FrameFeatureImpl, so feature setters can be chained. coorddof and
 * coordexpr accept either a string array or an integer with a string, chosen by the runtime
 * argument types. selection wraps the inner selection in LocalSelectionImpl, and the shared entity
 * setters return ModelEntityImpl.
 */
using System;
using VelteLix;

namespace FenteVo
{
	#region Wrapper

	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class FrameFeatureImpl : FrameFeature
	{
		/// <summary>
		/// Every member reads this inner feature, which the constructor assigns once.
		/// </summary>
		private VelteLix.FrameFeature r = null;

		internal FrameFeatureImpl(VelteLix.FrameFeature r)
		{
			this.r = r;
		}

		#region Methods

		public string[] get_coorddof()
		{
			return r.coorddof();
		}

		/// <summary>
		/// Both parameters are objects so that one COM method can stand for two inner overloads. An
		/// omitted o2 arrives as System.Reflection.Missing.
		/// </summary>
		public FrameFeature coorddof([System.Runtime.InteropServices.Optional]object o1, [System.Runtime.InteropServices.Optional]object o2)
		{
			// A string array with o2 omitted goes whole to the array overload, e.g. coorddof(new[]
			// {"a", "b"}).
			if (o1 is string[] && o2 is System.Reflection.Missing)
			{
				VelteLix.FrameFeature modelEnt_0 = r.coorddof((string[])o1);
				FrameFeature modelEnt = new FrameFeatureImpl(modelEnt_0);
				return modelEnt;
			}
			else if (o1 is int || (o1 is short && o2 is string))
			{
				// An int, or a short paired with a string, lands here. Convert.ToInt32 widens a
				// COM short such as 2 to int 2 before the inner call, and o2 is cast to string.
				VelteLix.FrameFeature modelEnt_1 = r.coorddof(Convert.ToInt32(o1), (string)o2);
				FrameFeature modelEnt_2 = new FrameFeatureImpl(modelEnt_1);
				return modelEnt_2;
			}
			// Reached for anything else, such as a string first argument or a short without a
			// string second argument.
			throw new System.ArgumentException("Invalid argument type for function: FrameFeature.coorddof");
		}

		public string[] get_coordexpr()
		{
			return r.coordexpr();
		}

		public FrameFeature coordexpr([System.Runtime.InteropServices.Optional]object o1, [System.Runtime.InteropServices.Optional]object o2)
		{
			if (o1 is string[] && o2 is System.Reflection.Missing)
			{
				VelteLix.FrameFeature modelEnt_0 = r.coordexpr((string[])o1);
				FrameFeature modelEnt = new FrameFeatureImpl(modelEnt_0);
				return modelEnt;
			}
			else if (o1 is int || (o1 is short && o2 is string))
			{
				// Same dispatch as coorddof: a short from a COM client, say 1, is converted to int
				// 1 before the inner coordexpr call.
				VelteLix.FrameFeature modelEnt_1 = r.coordexpr(Convert.ToInt32(o1), (string)o2);
				FrameFeature modelEnt_2 = new FrameFeatureImpl(modelEnt_1);
				return modelEnt_2;
			}
			throw new System.ArgumentException("Invalid argument type for function: FrameFeature.coordexpr");
		}

		public string get_refframe()
		{
			return r.refframe();
		}

		public FrameFeature refframe(string frameTag)
		{
			VelteLix.FrameFeature modelEnt_0 = r.refframe(frameTag);
			FrameFeature modelEnt = new FrameFeatureImpl(modelEnt_0);
			return modelEnt;
		}

		public int get_sorder()
		{
			return r.sorder();
		}

		/// <summary>
		/// Returns a FrameFeatureImpl rather than a ModelEntity, so a caller can chain another
		/// feature setter, such as refframe, on the result of sorder(2).
		/// </summary>
		public FrameFeature sorder(int order)
		{
			VelteLix.FrameFeature modelEnt_0 = r.sorder(order);
			FrameFeature modelEnt = new FrameFeatureImpl(modelEnt_0);
			return modelEnt;
		}

		public string get_type()
		{
			return r.type();
		}

		public FrameFeature type(string type)
		{
			VelteLix.FrameFeature modelEnt_0 = r.type(type);
			FrameFeature modelEnt = new FrameFeatureImpl(modelEnt_0);
			return modelEnt;
		}

		/// <summary>
		/// The inner selection is wrapped in a new LocalSelectionImpl on every call.
		/// </summary>
		public LocalSelection selection()
		{
			VelteLix.LocalSelection localSel_0 = r.selection();
			LocalSelection localSel = new LocalSelectionImpl(localSel_0);
			return localSel;
		}

		/// <summary>
		/// Shared entity setters like this one return a ModelEntityImpl, so after them only the
		/// common entity members are reachable, not coorddof or sorder.
		/// </summary>
		public ModelEntity active(bool flag)
		{
			VelteLix.ModelEntity modelEnt_0 = r.active(flag);
			ModelEntity modelEnt = new ModelEntityImpl(modelEnt_0);
			return modelEnt;
		}

		public string get_author()
		{
			return r.author();
		}

		public ModelEntity author(string name)
		{
			VelteLix.ModelEntity modelEnt_0 = r.author(name);
			ModelEntity modelEnt = new ModelEntityImpl(modelEnt_0);
			return modelEnt;
		}

		public string get_comments()
		{
			return r.comments();
		}

		public ModelEntity comments(string comment)
		{
			VelteLix.ModelEntity modelEnt_0 = r.comments(comment);
			ModelEntity modelEnt = new ModelEntityImpl(modelEnt_0);
			return modelEnt;
		}

		public string dateCreated()
		{
			return r.dateCreated();
		}

		public string dateModified()
		{
			return r.dateModified();
		}

		public string docMarker([System.Runtime.InteropServices.Optional]object o1)
		{
			if (o1 is System.Reflection.Missing)
			{
				return r.docMarker();
			}
			else if (o1 is string)
			{
				return r.docMarker((string)o1);
			}
			throw new System.ArgumentException("Invalid argument type for function: FrameFeature.docMarker");
		}

		/// <summary>
		/// An omitted argument uses the parameterless inner help and a string goes to the
		/// one-argument form. Null or any other type throws ArgumentException.
		/// </summary>
		public string help([System.Runtime.InteropServices.Optional]object o1)
		{
			if (o1 is System.Reflection.Missing)
			{
				return r.help();
			}
			else if (o1 is string)
			{
				return r.help((string)o1);
			}
			throw new System.ArgumentException("Invalid argument type for function: FrameFeature.help");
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
			VelteLix.ModelEntity modelEnt_0 = r.label(label);
			ModelEntity modelEnt = new ModelEntityImpl(modelEnt_0);
			return modelEnt;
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
			VelteLix.ModelEntity modelEnt_0 = r.model(modelTag);
			ModelEntity modelEnt = new ModelEntityImpl(modelEnt_0);
			return modelEnt;
		}

		public string get_name()
		{
			return r.name();
		}

		public ModelEntity name(string arg0)
		{
			VelteLix.ModelEntity modelEnt_0 = r.name(arg0);
			ModelEntity modelEnt = new ModelEntityImpl(modelEnt_0);
			return modelEnt;
		}

		public ModelEntity resetAuthor(string name)
		{
			VelteLix.ModelEntity modelEnt_0 = r.resetAuthor(name);
			ModelEntity modelEnt = new ModelEntityImpl(modelEnt_0);
			return modelEnt;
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
			VelteLix.ModelEntity modelEnt_0 = r.tag(tag);
			ModelEntity modelEnt = new ModelEntityImpl(modelEnt_0);
			return modelEnt;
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
			VelteLix.ModelEntity modelEnt_0 = r.version(version);
			ModelEntity modelEnt = new ModelEntityImpl(modelEnt_0);
			return modelEnt;
		}

		public override string ToString()
		{
			return r.ToString();
		}

		public override int GetHashCode()
		{
			return r.GetHashCode();
		}

		/// <summary>
		/// Equal only to another FrameFeatureImpl whose inner feature equals this one's by
		/// r.Equals. GetHashCode hashes the same r, so the two agree.
		/// </summary>
		public override bool Equals(object obj)
		{
			var other = obj as FrameFeatureImpl;

			if (other == null)
				return false;

			return r.Equals(other.r);
		}

		/// <summary>
		/// Returns the container wrapped as a PrimitiveModelEntityImpl, built fresh on each call.
		/// </summary>
		public PrimitiveModelEntity getContainer()
		{
			VelteLix.PrimitiveModelEntity primitiveModelEnt_0 = r.getContainer();
			PrimitiveModelEntity primitiveModelEnt = new PrimitiveModelEntityImpl(primitiveModelEnt_0);
			return primitiveModelEnt;
		}

		public string getDisplayString()
		{
			return r.getDisplayString();
		}
		#endregion
	}
	#endregion
}
