/*
 * Exposes a VelteLix.GeomMeasureFinal to COM clients through the GeomMeasureFinal interface by
 * forwarding every call to the wrapped object in r. Numeric results and arrays pass straight
 * through. Selection, entity setters and getContainer wrap their VelteLix results in new
 * MeshSelectionImpl, ModelEntityImpl or PrimitiveModelEntityImpl objects. Entity and container
 * members reach the wrapped object by casting r to VelteLix.ModelEntity or
 * VelteLix.PrimitiveModelEntity, and equality and hashing follow the wrapped object.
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
	/// No class interface is generated for COM, so clients see these members only through
	/// GeomMeasureFinal.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class GeomMeasureFinalImpl: GeomMeasureFinal
	{
	
		/// <summary>
		/// The wrapped object, assigned once in the constructor; all members call through it.
		/// </summary>
		private VelteLix.GeomMeasureFinal r;
	
		/// <summary>
		/// Internal, so only this assembly creates these wrappers, storing the reference as given.
		/// </summary>
		internal GeomMeasureFinalImpl( VelteLix.GeomMeasureFinal r )
		{
			this.r = r;
		}
		public double getBoundaryVolume(  )
		{
			return r.getBoundaryVolume(  );
		}

		/// <summary>
		/// The array from the wrapped object is returned as it is, with no copy or length check
		/// made here; the vertex arrays below behave the same way.
		/// </summary>
		public int[] getNEntities(  )
		{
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

		/// <summary>
		/// The selection is wrapped as a MeshSelectionImpl, and each call yields a new wrapper
		/// around whatever the wrapped object returns.
		/// </summary>
		public MeshSelection selection(  )
		{
			VelteLix.MeshSelection obj = r.selection(  );

			MeshSelection retVal = new MeshSelectionImpl( obj );

			return retVal;

		}
		/// <summary>
		/// Entity setters return the wrapped call's result as a new ModelEntityImpl, which exposes
		/// only the ModelEntity interface, not GeomMeasureFinal.
		/// </summary>
		public ModelEntity active(  bool flag )
		{
			VelteLix.ModelEntity obj = ((VelteLix.ModelEntity)r).active( flag );

			ModelEntity retVal = new ModelEntityImpl( obj );

			return retVal;

		}

		/// <summary>
		/// get_author reads the value; author(name) below sets it and returns the entity handed
		/// back.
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
		/// A COM argument left out arrives as System.Reflection.Missing and selects the no-argument
		/// form, a string selects the one-argument form, and null or any other type throws
		/// ArgumentException.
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


			throw new ArgumentException( "Invalid argument type for function: GeomMeasureFinal.docMarker");
		}
		/// <summary>
		/// Chooses the overload the same way docMarker does.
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


			throw new ArgumentException( "Invalid argument type for function: GeomMeasureFinal.help");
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
			// The hash is taken from the wrapped object so that it stays consistent with Equals.
			return ((object)r).GetHashCode();
		}

		public override bool Equals(object obj)
		{
			// Only another GeomMeasureFinalImpl can be equal; null or any other type, including a
			// different wrapper around the same object, returns false.
			if( !(obj is GeomMeasureFinalImpl) ){
				return false;
			}

			return ((object)r).Equals((object)((GeomMeasureFinalImpl)obj).r);
		}

		public PrimitiveModelEntity getContainer(  )
		{
			// The container is reached through a cast to VelteLix.PrimitiveModelEntity and
			// returned in a new PrimitiveModelEntityImpl.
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
