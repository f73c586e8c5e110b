/*
 * Exposes a VelteLix.GeomMeasure to COM clients through the GeomMeasure interface, forwarding each
 * call to the object held in r. Volumes, entity counts and vertex arrays are returned straight
 * from the wrapped object. Selection, entity setters and getContainer wrap their results in new
 * GeomObjectSelectionImpl, ModelEntityImpl or PrimitiveModelEntityImpl objects. Entity and
 * container members cast r to VelteLix.ModelEntity or VelteLix.PrimitiveModelEntity, and Equals
 * and GetHashCode defer to the wrapped object.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;
using System.Reflection;
namespace FenteVo
{
	/// <summary>
	/// With ClassInterfaceType.None, COM builds no class interface, so clients use these members
	/// only through GeomMeasure.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class GeomMeasureImpl: GeomMeasure
	{
	
		/// <summary>
		/// The wrapped measurement, set once by the constructor and used by every member.
		/// </summary>
		private VelteLix.GeomMeasure r;
	
		/// <summary>
		/// Internal, so wrappers are made only inside this assembly; the given reference is kept as
		/// is.
		/// </summary>
		internal GeomMeasureImpl( VelteLix.GeomMeasure r )
		{
			this.r = r;
		}
		public double getBoundaryVolume(  )
		{
			return r.getBoundaryVolume(  );
		}

		public int[] getNEntities(  )
		{
			// Arrays come back exactly as the wrapped object returns them, with no copying or
			// checking in this method or the vertex methods below.
			return r.getNEntities(  );
		}

		public double getVolume(  )
		{
			return r.getVolume(  );
		}

		public double[] getVtxCoord(  )
		{
			return r.getVtxCoord(  );
		}

		public double[] getVtxDistance(  )
		{
			return r.getVtxDistance(  );
		}

		public GeomObjectSelection selection(  )
		{
			// Unlike the mesh variant, the selection here is wrapped as a GeomObjectSelectionImpl,
			// and each call creates a new wrapper.
			VelteLix.GeomObjectSelection obj = r.selection(  );

			GeomObjectSelection retVal = new GeomObjectSelectionImpl( obj );

			return retVal;

		}
		public ModelEntity active(  bool flag )
		{
			// The entity returned by a setter is wrapped in a new ModelEntityImpl and so exposes
			// only ModelEntity, not GeomMeasure.
			VelteLix.ModelEntity obj = ((VelteLix.ModelEntity)r).active( flag );

			ModelEntity retVal = new ModelEntityImpl( obj );

			return retVal;

		}

		/// <summary>
		/// get_author reads the value; the author(name) overload below writes it and returns the
		/// wrapped call's entity.
		/// </summary>
		public string get_author(  )
		{
			return ((VelteLix.ModelEntity)r).author(  );
		}
		public ModelEntity author(  string name )
		{
			VelteLix.ModelEntity obj = ((VelteLix.ModelEntity)r).author( name );

			ModelEntity retVal = new ModelEntityImpl( obj );

			return retVal;

		}

		public string get_comments(  )
		{
			return ((VelteLix.ModelEntity)r).comments(  );
		}
		public ModelEntity comments(  string comment )
		{
			VelteLix.ModelEntity obj = ((VelteLix.ModelEntity)r).comments( comment );

			ModelEntity retVal = new ModelEntityImpl( obj );

			return retVal;

		}

		public string dateCreated(  )
		{
			return ((VelteLix.ModelEntity)r).dateCreated(  );
		}

		public string dateModified(  )
		{
			return ((VelteLix.ModelEntity)r).dateModified(  );
		}

		/// <summary>
		/// An omitted argument, passed by COM as System.Reflection.Missing, calls the no-argument
		/// form; a string calls the one-argument form; null or other types throw ArgumentException.
		/// </summary>
		public string docMarker( [Optional] object o1 )
		{
			if( o1 is System.Reflection.Missing  )       // docMarker
			{
				return ((VelteLix.ModelEntity)r).docMarker(  );

			}

			if( o1 is string  )                                      // docMarker
			{
				return ((VelteLix.ModelEntity)r).docMarker( (string)o1 );

			}


			throw new ArgumentException( "Invalid argument type for function: GeomMeasure.docMarker");
		}
		/// <summary>
		/// Selects the overload by the same rule as docMarker.
		/// </summary>
		public string help( [Optional] object o1 )
		{
			if( o1 is System.Reflection.Missing  )       // help
			{
				return ((VelteLix.ModelEntity)r).help(  );

			}

			if( o1 is string  )                                      // help
			{
				return ((VelteLix.ModelEntity)r).help( (string)o1 );

			}


			throw new ArgumentException( "Invalid argument type for function: GeomMeasure.help");
		}
		public string icon(  )
		{
			return ((VelteLix.ModelEntity)r).icon(  );
		}

		public bool isActive(  )
		{
			return ((VelteLix.ModelEntity)r).isActive(  );
		}

		public string get_label(  )
		{
			return ((VelteLix.ModelEntity)r).label(  );
		}
		public ModelEntity label(  string label )
		{
			VelteLix.ModelEntity obj = ((VelteLix.ModelEntity)r).label( label );

			ModelEntity retVal = new ModelEntityImpl( obj );

			return retVal;

		}

		public string lastModifiedBy(  )
		{
			return ((VelteLix.ModelEntity)r).lastModifiedBy(  );
		}

		public string get_model(  )
		{
			return ((VelteLix.ModelEntity)r).model(  );
		}
		public ModelEntity model(  string modelTag )
		{
			VelteLix.ModelEntity obj = ((VelteLix.ModelEntity)r).model( modelTag );

			ModelEntity retVal = new ModelEntityImpl( obj );

			return retVal;

		}

		public string get_name(  )
		{
			return ((VelteLix.ModelEntity)r).name(  );
		}
		public ModelEntity name(  string arg0 )
		{
			VelteLix.ModelEntity obj = ((VelteLix.ModelEntity)r).name( arg0 );

			ModelEntity retVal = new ModelEntityImpl( obj );

			return retVal;

		}

		public ModelEntity resetAuthor(  string name )
		{
			VelteLix.ModelEntity obj = ((VelteLix.ModelEntity)r).resetAuthor( name );

			ModelEntity retVal = new ModelEntityImpl( obj );

			return retVal;

		}

		public string scope(  )
		{
			return ((VelteLix.ModelEntity)r).scope(  );
		}

		public string get_tag(  )
		{
			return ((VelteLix.ModelEntity)r).tag(  );
		}
		public ModelEntity tag(  string tag )
		{
			VelteLix.ModelEntity obj = ((VelteLix.ModelEntity)r).tag( tag );

			ModelEntity retVal = new ModelEntityImpl( obj );

			return retVal;

		}

		public long timeCreated(  )
		{
			return ((VelteLix.ModelEntity)r).timeCreated(  );
		}

		public long timeModified(  )
		{
			return ((VelteLix.ModelEntity)r).timeModified(  );
		}

		public string get_version(  )
		{
			return ((VelteLix.ModelEntity)r).version(  );
		}
		public ModelEntity version(  string version )
		{
			VelteLix.ModelEntity obj = ((VelteLix.ModelEntity)r).version( version );

			ModelEntity retVal = new ModelEntityImpl( obj );

			return retVal;

		}

		public override string ToString()
		{
			return ((object)r).ToString();
		}

		public override int GetHashCode()
		{
			// The hash is taken from the wrapped object, matching Equals, which compares wrapped
			// objects.
			return ((object)r).GetHashCode();
		}

		public override bool Equals(object obj)
		{
			// Null or anything other than a GeomMeasureImpl returns false, even when it wraps the
			// same underlying object.
			if( !(obj is GeomMeasureImpl) ){
				return false;
			}

			return ((object)r).Equals((object)((GeomMeasureImpl)obj).r);
		}

		public PrimitiveModelEntity getContainer(  )
		{
			// Casts r to VelteLix.PrimitiveModelEntity and wraps the container it returns in a new
			// PrimitiveModelEntityImpl.
			VelteLix.PrimitiveModelEntity obj = ((VelteLix.PrimitiveModelEntity)r).getContainer(  );

			PrimitiveModelEntity retVal = new PrimitiveModelEntityImpl( obj );

			return retVal;

		}

		public string getDisplayString(  )
		{
			return ((VelteLix.PrimitiveModelEntity)r).getDisplayString(  );
		}


	}
}
