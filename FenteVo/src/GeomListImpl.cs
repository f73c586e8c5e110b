/*
 * Exposes a VelteLix.GeomList to COM clients through the GeomList interface by forwarding each
 * call to the wrapped object held in r. Calls that return VelteLix objects wrap the result in a
 * new GeomSequenceImpl, ModelEntityImpl or PrimitiveModelEntityImpl, so callers never handle a
 * VelteLix type directly. List, entity, container and move behaviour is reached by casting r at
 * each call to VelteLix.ModelEntityList<VelteLix.GeomSequence>, VelteLix.ModelEntity,
 * VelteLix.PrimitiveModelEntity or VelteLix.IListMove. Methods taking Optional object arguments
 * pick an overload of the wrapped object by testing runtime types. Equality and hashing follow the
 * wrapped object rather than the wrapper.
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
	/// ClassInterfaceType.None stops COM from generating a class interface, so COM clients reach
	/// these members only through the implemented GeomList interface.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class GeomListImpl: GeomList
	{
	
		/// <summary>
		/// The wrapped list, set once by the constructor and never reassigned; every member below
		/// calls through it.
		/// </summary>
		private VelteLix.GeomList r;
	
		/// <summary>
		/// Internal, so only code in this assembly can wrap a VelteLix.GeomList; the reference is
		/// stored as given.
		/// </summary>
		internal GeomListImpl( VelteLix.GeomList r )
		{
			this.r = r;
		}

		/// <summary>
		/// An argument a COM caller leaves out arrives as System.Reflection.Missing, so the
		/// branches below test runtime types in order and the first match wins; when none matches,
		/// an ArgumentException is thrown.
		/// </summary>
		public GeomSequence create( [Optional] object o1, [Optional] object o2, [Optional] object o3 )
		{
			if( o1 is string && o2 is int || o2 is short && o3 is System.Reflection.Missing )       // create
			{
				// Convert.ToInt32 turns a boxed int or short into the int the two-argument create
				// expects; for example "g1" with (short)2 and the third argument omitted calls
				// create("g1", 2).
				VelteLix.GeomSequence obj = r.create( (string)o1, Convert.ToInt32(o2) );

				GeomSequence retVal = new GeomSequenceImpl( obj );

				return retVal;

			}

			// Three strings are passed on unchanged, and this test runs before the string, string,
			// integer case.
			if( o1 is string && o2 is string && o3 is string )                                      // create
			{
				VelteLix.GeomSequence obj = r.create( (string)o1, (string)o2, (string)o3 );

				GeomSequence retVal = new GeomSequenceImpl( obj );

				return retVal;

			}


			if( o1 is string && o2 is string && o3 is int || o3 is short )                          // create
			{
				// Same widening as the first branch, here applied to the third argument so a boxed
				// short reaches the three-argument create as an int.
				VelteLix.GeomSequence obj = r.create( (string)o1, (string)o2, Convert.ToInt32(o3) );

				GeomSequence retVal = new GeomSequenceImpl( obj );

				return retVal;

			}


			throw new ArgumentException( "Invalid argument type for function: GeomList.create");
		}
		/// <summary>
		/// The arrays are handed on by value, so the wrapped call can change their elements but
		/// cannot make the caller's ref variables point at a different array.
		/// </summary>
		public void link(  ref string[] arg0, string arg1, ref string[] arg2 )
		{
			r.link( arg0, arg1, arg2 );
		}

		/// <summary>
		/// As with link, only element changes made by the wrapped load reach the caller's arrays.
		/// </summary>
		public void load(  ref string[] tags, string filename, ref string[] partTagsInFile )
		{
			r.load( tags, filename, partTagsInFile );
		}

		public void run(  )
		{
			r.run(  );
		}

		/// <summary>
		/// List operations cast r to VelteLix.ModelEntityList&lt;VelteLix.GeomSequence&gt;, which
		/// requires r's runtime type to be or derive from that type; the same cast is used by every
		/// list member through uniquetag.
		/// </summary>
		public void clear(  )
		{
			((VelteLix.ModelEntityList<VelteLix.GeomSequence>)r).clear(  );
		}

		public GeomSequence copy( [Optional] object o1, [Optional] object o2, [Optional] object o3 )
		{
			// Two strings with the third argument omitted select the two-argument copy, three
			// strings select the three-argument form, and anything else falls through to the
			// ArgumentException.
			if( o1 is string && o2 is string && o3 is System.Reflection.Missing )       // copy
			{
				VelteLix.GeomSequence obj = ((VelteLix.ModelEntityList<VelteLix.GeomSequence>)r).copy( (string)o1, (string)o2 );

				GeomSequence retVal = new GeomSequenceImpl( obj );

				return retVal;

			}

			if( o1 is string && o2 is string && o3 is string )                                      // copy
			{
				VelteLix.GeomSequence obj = ((VelteLix.ModelEntityList<VelteLix.GeomSequence>)r).copy( (string)o1, (string)o2, (string)o3 );

				GeomSequence retVal = new GeomSequenceImpl( obj );

				return retVal;

			}


			throw new ArgumentException( "Invalid argument type for function: GeomList.copy");
		}
		public GeomSequence copyTo(  string newTag, string tag, string insertAfter )
		{
			VelteLix.GeomSequence obj = ((VelteLix.ModelEntityList<VelteLix.GeomSequence>)r).copyTo( newTag, tag, insertAfter );

			GeomSequence retVal = new GeomSequenceImpl( obj );

			return retVal;

		}

		public GeomSequence duplicate(  string newTag, string tag )
		{
			VelteLix.GeomSequence obj = ((VelteLix.ModelEntityList<VelteLix.GeomSequence>)r).duplicate( newTag, tag );

			GeomSequence retVal = new GeomSequenceImpl( obj );

			return retVal;

		}

		public GeomSequence duplicateTo(  string newTag, string tag, string insertAfter )
		{
			VelteLix.GeomSequence obj = ((VelteLix.ModelEntityList<VelteLix.GeomSequence>)r).duplicateTo( newTag, tag, insertAfter );

			GeomSequence retVal = new GeomSequenceImpl( obj );

			return retVal;

		}

		public GeomSequence get(  string tag )
		{
			VelteLix.GeomSequence obj = ((VelteLix.ModelEntityList<VelteLix.GeomSequence>)r).get( tag );

			// Each call builds a new GeomSequenceImpl, so two lookups of one sequence give
			// distinct wrappers that still compare equal through their own Equals.
			GeomSequence retVal = new GeomSequenceImpl( obj );

			return retVal;

		}

		public int index(  string tag )
		{
			// Returns whatever position the wrapped list reports for tag, with no check or
			// adjustment made here.
			return ((VelteLix.ModelEntityList<VelteLix.GeomSequence>)r).index( tag );
		}

		public void remove(  string tag )
		{
			((VelteLix.ModelEntityList<VelteLix.GeomSequence>)r).remove( tag );
		}

		public int size(  )
		{
			return ((VelteLix.ModelEntityList<VelteLix.GeomSequence>)r).size(  );
		}

		public string[] tags(  )
		{
			return ((VelteLix.ModelEntityList<VelteLix.GeomSequence>)r).tags(  );
		}

		public string uniquetag(  string tag )
		{
			return ((VelteLix.ModelEntityList<VelteLix.GeomSequence>)r).uniquetag( tag );
		}

		/// <summary>
		/// Entity members cast r to VelteLix.ModelEntity, and setters like this one wrap the
		/// returned entity in a new ModelEntityImpl, so the result exposes only the ModelEntity
		/// interface, not GeomList.
		/// </summary>
		public ModelEntity active(  bool flag )
		{
			VelteLix.ModelEntity obj = ((VelteLix.ModelEntity)r).active( flag );

			ModelEntity retVal = new ModelEntityImpl( obj );

			return retVal;

		}

		/// <summary>
		/// Values come in pairs: get_author reads the value, while author(name) sets it and returns
		/// the entity the wrapped call hands back.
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
		/// An omitted argument calls the no-argument form, a string calls the one-argument form,
		/// and null or any other type throws ArgumentException.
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


			throw new ArgumentException( "Invalid argument type for function: GeomList.docMarker");
		}
		/// <summary>
		/// Dispatches on the argument exactly as docMarker does.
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


			throw new ArgumentException( "Invalid argument type for function: GeomList.help");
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
			// Delegates to the wrapped object's own text form.
			return ((object)r).ToString();
		}

		public override int GetHashCode()
		{
			// Hashing comes from the wrapped object, so it agrees with Equals, which also compares
			// wrapped objects.
			return ((object)r).GetHashCode();
		}

		public override bool Equals(object obj)
		{
			// Null or any object that is not a GeomListImpl returns false, even another wrapper
			// type holding the same underlying object.
			if( !(obj is GeomListImpl) ){
				return false;
			}

			return ((object)r).Equals((object)((GeomListImpl)obj).r);
		}

		public PrimitiveModelEntity getContainer(  )
		{
			// Container access casts r to VelteLix.PrimitiveModelEntity and wraps the returned
			// container in a new PrimitiveModelEntityImpl.
			VelteLix.PrimitiveModelEntity obj = ((VelteLix.PrimitiveModelEntity)r).getContainer(  );

			PrimitiveModelEntity retVal = new PrimitiveModelEntityImpl( obj );

			return retVal;

		}

		public string getDisplayString(  )
		{
			return ((VelteLix.PrimitiveModelEntity)r).getDisplayString(  );
		}

		/// <summary>
		/// Moving goes through a cast to VelteLix.IListMove, separate from the list cast used by
		/// the other list members; tag and newPosition are passed on unchanged.
		/// </summary>
		public void move(  string tag, int newPosition )
		{
			((VelteLix.IListMove)r).move( tag, newPosition );
		}


	}
}
