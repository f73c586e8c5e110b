/*
 * Exposes a VelteLix.MeshStatistics object to COM clients by wrapping it and forwarding its calls
 * to it. Methods with an optional object parameter choose the underlying overload at run time: an
 * omitted argument arrives as Missing, a string selects the overload that takes one, and any other
 * value raises ArgumentException. Calls that return an underlying entity hand back a new wrapper
 * (MeshStatisticsImpl, ModelEntityImpl, LocalSelectionImpl or PrimitiveModelEntityImpl) around
 * that result, so wrappers are never cached or shared. The entity-level members cast the wrapped
 * object to VelteLix.ModelEntity, SelectionEntity or PrimitiveModelEntity before calling it.
 * ToString, hashing and equality go through the wrapped object rather than the wrapper.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace FenteVo
{
	/// <summary>
	/// ClassInterfaceType.None stops COM from generating a class interface, so COM clients reach
	/// these members only through the implemented MeshStatistics interface.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class MeshStatisticsImpl : MeshStatistics
	{
		/// <summary>
		/// The wrapped object, assigned once in the constructor and never reassigned, so every
		/// member works on the same instance.
		/// </summary>
		private VelteLix.MeshStatistics r;

		/// <summary>
		/// Internal, so only code in this assembly can create a wrapper; the argument is stored
		/// exactly as given.
		/// </summary>
		internal MeshStatisticsImpl(VelteLix.MeshStatistics r)
		{
			this.r = r;
		}

		public int getMaxDimension(string type)
		{
			return this.r.getMaxDimension(type);
		}

		public double getMaxGrowthRate()
		{
			return this.r.getMaxGrowthRate();
		}

		public double getMaxVolume([Optional] object o1)
		{
			// COM passes Missing.Value for an omitted optional argument, which selects the
			// parameterless overload; a null argument is neither Missing nor a string, so it falls
			// through to the ArgumentException.
			if (o1 is Missing)
			{
				return this.r.getMaxVolume();
			}
			if (o1 is string)
			{
				return this.r.getMaxVolume((string)o1);
			}
			throw new ArgumentException("Invalid argument type for function: MeshStatistics.getMaxVolume");
		}

		public double getMeanGrowthRate()
		{
			return this.r.getMeanGrowthRate();
		}

		public double getMeanQuality([Optional] object o1)
		{
			// Same dispatch as getMaxVolume: an omitted argument calls the no-argument overload, a
			// string calls the overload taking that string.
			if (o1 is Missing)
			{
				return this.r.getMeanQuality();
			}
			if (o1 is string)
			{
				return this.r.getMeanQuality((string)o1);
			}
			throw new ArgumentException("Invalid argument type for function: MeshStatistics.getMeanQuality");
		}

		public double getMinQuality([Optional] object o1)
		{
			if (o1 is Missing)
			{
				return this.r.getMinQuality();
			}
			if (o1 is string)
			{
				return this.r.getMinQuality((string)o1);
			}
			throw new ArgumentException("Invalid argument type for function: MeshStatistics.getMinQuality");
		}

		public double getMinVolume([Optional] object o1)
		{
			if (o1 is Missing)
			{
				return this.r.getMinVolume();
			}
			if (o1 is string)
			{
				return this.r.getMinVolume((string)o1);
			}
			throw new ArgumentException("Invalid argument type for function: MeshStatistics.getMinVolume");
		}

		public int getNumElem([Optional] object o1)
		{
			// The count comes back as int from either overload; a non-string, non-missing argument
			// throws before the underlying object is touched.
			if (o1 is Missing)
			{
				return this.r.getNumElem();
			}
			if (o1 is string)
			{
				return this.r.getNumElem((string)o1);
			}
			throw new ArgumentException("Invalid argument type for function: MeshStatistics.getNumElem");
		}

		public int getNumVertex()
		{
			return this.r.getNumVertex();
		}

		public int[] getQualityDistr([Optional] object o1, [Optional] object o2)
		{
			if (o1 is int || o1 is short && o2 is Missing)
			{
				// Convert.ToInt32 widens a short to int, so a COM caller passing a 16-bit or a
				// 32-bit integer reaches the same one-argument overload.
				return this.r.getQualityDistr(Convert.ToInt32(o1));
			}
			if (o1 is string && o2 is int || o2 is short)
			{
				// The string in o1 and the count in o2 go to the two-argument overload in that
				// order, with the count widened by Convert.ToInt32.
				return this.r.getQualityDistr((string)o1, Convert.ToInt32(o2));
			}
			throw new ArgumentException("Invalid argument type for function: MeshStatistics.getQualityDistr");
		}

		public string getQualityMeasure()
		{
			return this.r.getQualityMeasure();
		}

		public string[] getTypeDescriptions()
		{
			return this.r.getTypeDescriptions();
		}

		public string[] getTypes()
		{
			return this.r.getTypes();
		}

		public double getVolume([Optional] object o1)
		{
			// Same Missing-or-string dispatch as the other optional-argument methods.
			if (o1 is Missing)
			{
				return this.r.getVolume();
			}
			if (o1 is string)
			{
				return this.r.getVolume((string)o1);
			}
			throw new ArgumentException("Invalid argument type for function: MeshStatistics.getVolume");
		}

		public bool isComplete()
		{
			return this.r.isComplete();
		}

		public bool isEmpty()
		{
			return this.r.isEmpty();
		}

		public MeshStatistics setQualityMeasure(string measure)
		{
			// The statistics object returned by the underlying call is wrapped in a new
			// MeshStatisticsImpl instead of returning this, so the caller gets whatever object
			// setQualityMeasure returns.
			VelteLix.MeshStatistics meshStatistic = this.r.setQualityMeasure(measure);
			MeshStatistics meshStatisticsImpl = new MeshStatisticsImpl(meshStatistic);
			return meshStatisticsImpl;
		}

		public LocalSelection selection()
		{
			// The wrapped object is cast to VelteLix.SelectionEntity; if it does not implement
			// that type, the cast throws InvalidCastException.
			VelteLix.LocalSelection localSelection = ((VelteLix.SelectionEntity)this.r).selection();
			LocalSelection localSelectionImpl = new LocalSelectionImpl(localSelection);
			return localSelectionImpl;
		}

		public ModelEntity active(bool flag)
		{
			// The returned entity is wrapped in a plain ModelEntityImpl, so a chained call
			// continues without the statistics methods of this wrapper.
			VelteLix.ModelEntity modelEntity = ((VelteLix.ModelEntity)this.r).active(flag);
			ModelEntity modelEntityImpl = new ModelEntityImpl(modelEntity);
			return modelEntityImpl;
		}

		/// <summary>
		/// get_ methods call the parameterless getter overloads, while the unprefixed method of the
		/// same name passes a value and returns a wrapped entity.
		/// </summary>
		public string get_author()
		{
			return ((VelteLix.ModelEntity)this.r).author();
		}

		public ModelEntity author(string name)
		{
			VelteLix.ModelEntity modelEntity = ((VelteLix.ModelEntity)this.r).author(name);
			ModelEntity modelEntityImpl = new ModelEntityImpl(modelEntity);
			return modelEntityImpl;
		}

		public string get_comments()
		{
			return ((VelteLix.ModelEntity)this.r).comments();
		}

		public ModelEntity comments(string comment)
		{
			VelteLix.ModelEntity modelEntity = ((VelteLix.ModelEntity)this.r).comments(comment);
			ModelEntity modelEntityImpl = new ModelEntityImpl(modelEntity);
			return modelEntityImpl;
		}

		public string dateCreated()
		{
			return ((VelteLix.ModelEntity)this.r).dateCreated();
		}

		public string dateModified()
		{
			return ((VelteLix.ModelEntity)this.r).dateModified();
		}

		public string docMarker([Optional] object o1)
		{
			// An omitted argument calls the parameterless docMarker; a string is passed through;
			// anything else throws ArgumentException.
			if (o1 is Missing)
			{
				return ((VelteLix.ModelEntity)this.r).docMarker();
			}
			if (o1 is string)
			{
				return ((VelteLix.ModelEntity)this.r).docMarker((string)o1);
			}
			throw new ArgumentException("Invalid argument type for function: MeshStatistics.docMarker");
		}

		public string help([Optional] object o1)
		{
			if (o1 is Missing)
			{
				return ((VelteLix.ModelEntity)this.r).help();
			}
			if (o1 is string)
			{
				return ((VelteLix.ModelEntity)this.r).help((string)o1);
			}
			throw new ArgumentException("Invalid argument type for function: MeshStatistics.help");
		}

		public string icon()
		{
			return ((VelteLix.ModelEntity)this.r).icon();
		}

		public bool isActive()
		{
			return ((VelteLix.ModelEntity)this.r).isActive();
		}

		public string get_label()
		{
			return ((VelteLix.ModelEntity)this.r).label();
		}

		public ModelEntity label(string label)
		{
			VelteLix.ModelEntity modelEntity = ((VelteLix.ModelEntity)this.r).label(label);
			ModelEntity modelEntityImpl = new ModelEntityImpl(modelEntity);
			return modelEntityImpl;
		}

		public string lastModifiedBy()
		{
			return ((VelteLix.ModelEntity)this.r).lastModifiedBy();
		}

		public string get_model()
		{
			return ((VelteLix.ModelEntity)this.r).model();
		}

		public ModelEntity model(string modelTag)
		{
			VelteLix.ModelEntity modelEntity = ((VelteLix.ModelEntity)this.r).model(modelTag);
			ModelEntity modelEntityImpl = new ModelEntityImpl(modelEntity);
			return modelEntityImpl;
		}

		public string get_name()
		{
			return ((VelteLix.ModelEntity)this.r).name();
		}

		public ModelEntity name(string arg0)
		{
			VelteLix.ModelEntity modelEntity = ((VelteLix.ModelEntity)this.r).name(arg0);
			ModelEntity modelEntityImpl = new ModelEntityImpl(modelEntity);
			return modelEntityImpl;
		}

		public ModelEntity resetAuthor(string name)
		{
			VelteLix.ModelEntity modelEntity = ((VelteLix.ModelEntity)this.r).resetAuthor(name);
			ModelEntity modelEntityImpl = new ModelEntityImpl(modelEntity);
			return modelEntityImpl;
		}

		public string scope()
		{
			return ((VelteLix.ModelEntity)this.r).scope();
		}

		public string get_tag()
		{
			return ((VelteLix.ModelEntity)this.r).tag();
		}

		public ModelEntity tag(string tag)
		{
			VelteLix.ModelEntity modelEntity = ((VelteLix.ModelEntity)this.r).tag(tag);
			ModelEntity modelEntityImpl = new ModelEntityImpl(modelEntity);
			return modelEntityImpl;
		}

		public long timeCreated()
		{
			return ((VelteLix.ModelEntity)this.r).timeCreated();
		}

		public long timeModified()
		{
			return ((VelteLix.ModelEntity)this.r).timeModified();
		}

		public string get_version()
		{
			return ((VelteLix.ModelEntity)this.r).version();
		}

		public ModelEntity version(string version)
		{
			VelteLix.ModelEntity modelEntity = ((VelteLix.ModelEntity)this.r).version(version);
			ModelEntity modelEntityImpl = new ModelEntityImpl(modelEntity);
			return modelEntityImpl;
		}

		public override string ToString()
		{
			// Text comes from the wrapped object, so two wrappers around the same object print the
			// same.
			return ((object)this.r).ToString();
		}

		public override int GetHashCode()
		{
			// Hashing the wrapped object keeps GetHashCode consistent with Equals, which also
			// compares the wrapped objects.
			return ((object)this.r).GetHashCode();
		}

		public override bool Equals(object obj)
		{
			// The as-cast makes any argument that is not a MeshStatisticsImpl compare unequal,
			// including null and a ModelEntityImpl around the same underlying object.
			MeshStatisticsImpl meshStatisticsImpl = obj as MeshStatisticsImpl;
			if (meshStatisticsImpl == null)
			{
				return false;
			}
			return ((object)this.r).Equals(meshStatisticsImpl.r);
		}

		public PrimitiveModelEntity getContainer()
		{
			// The cast to VelteLix.PrimitiveModelEntity throws InvalidCastException if the wrapped
			// object lacks that type; the container is returned inside a new
			// PrimitiveModelEntityImpl.
			VelteLix.PrimitiveModelEntity primitiveModelEntity = ((VelteLix.PrimitiveModelEntity)this.r).getContainer();
			PrimitiveModelEntity primitiveModelEntityImpl = new PrimitiveModelEntityImpl(primitiveModelEntity);
			return primitiveModelEntityImpl;
		}

		public string getDisplayString()
		{
			return ((VelteLix.PrimitiveModelEntity)this.r).getDisplayString();
		}
	}
}
