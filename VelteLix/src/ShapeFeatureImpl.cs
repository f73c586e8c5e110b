using VelteLix.Engine;

namespace VelteLix
{
    /// <summary>
    /// Represents a shape feature.
    /// </summary>
    public class ShapeFeatureImpl : ModelEntityImpl, ShapeFeature
    {

        /// <summary>
        /// This class derives from ModelEntityImpl instead of PropFeatureImpl, so it only offers
        /// the string, string array and int accessors shown here.
        /// </summary>
        internal ShapeFeatureImpl(int ModelID, int ObjectID, int[] ObjectLocation)
            : base(ModelID, ObjectID, ObjectLocation)
        {
        }

        /// <summary>
        /// Returns the engine's result for "shape" as a string and passes no arguments.
        /// </summary>
        public string shape()
        {
            return (string)APIEngine.RunMethod(this, "shape");
        }

        /** Returns the names of all properties that have nonempty values that have been set. */
        public string[] properties()
        {
            return (string[])APIEngine.RunMethod(this, "properties");
        }
        /** Set a property to a string value. Properties are identified using a case insensitive string, where extra white spaces are ignored. */
        public ShapeFeature set( string name, string value )
        {
            // The set overloads return the feature itself typed as ShapeFeature, so calls can be
            // chained.
            return ( ShapeFeature )APIEngine.RunMethod( this, "set", 0, name, 0, value );
        }

        /** Set a string array property to a value. Properties are identified using a case insensitive string, where extra white spaces are ignored. */
        public ShapeFeature set( string name, string[] value )
        {
            return ( ShapeFeature )APIEngine.RunMethod( this, "set", 0, name, 1, value );
        }
        /** Set a property to a integer value. Properties are identified using a case insensitive string, where extra white spaces are ignored. */
        public ShapeFeature set( string name, int value )
        {
            // The int value is sent with tag 5, the same tag the other wrappers use for ints.
            return ( ShapeFeature )APIEngine.RunMethod( this, "set", 0, name, 5, value );
        }


       /** Returns the value of a string property. */
        public string getString( string name )
        {
            return ( string )APIEngine.RunMethod( this, "getString", 0, name );
        }

        /** Returns the value of a string array property. */
        public string[] getStringArray( string name )
        {
            return ( string[] )APIEngine.RunMethod( this, "getStringArray", 0, name );
        }
        /** Returns the value of an integer property. */
        public int getInt( string name )
        {
            // Unboxing to int throws if the engine returns null or a value of another type.
            return ( int )APIEngine.RunMethod( this, "getInt", 0, name );
        }

        /** Returns the value type of a single-valued custom property. */
        public string getValueType( string name )
        {
            return ( string )APIEngine.RunMethod( this, "getValueType", 0, name );
        }

    }
}
