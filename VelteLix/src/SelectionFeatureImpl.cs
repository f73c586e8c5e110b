using System.Linq;
using VelteLix.Engine;

namespace VelteLix
{
    /// <summary>
    /// This interface defines the selection feature.
    /// </summary>
    public class SelectionFeatureImpl : SelectionImpl, SelectionFeature
    {
  
        /// <summary>
        /// The three identifiers are passed unchanged to the base class and are what the engine
        /// uses to find this object for every forwarded call.
        /// </summary>
        internal SelectionFeatureImpl(int ModelID, int ObjectID, int[] ObjectLocation)
            : base(ModelID, ObjectID, ObjectLocation)
        {
        }

        /** Returns the ancestor model. */
        public SelectionFeature model( string modelTag )
        {
            // Arguments follow the method name as pairs of a type tag and a value; tag 0 marks a
            // string.
            return ( SelectionFeature )APIEngine.RunMethod( this, "model", 0, modelTag );
        }
        
        /** Sets a property to a given value. */
        public PropFeature set( string name, bool value )
        {
            // Tag 3 marks a single boolean and tag 4 a boolean array, so the tag must match the
            // declared parameter type.
            return ( PropFeature )APIEngine.RunMethod( this, "set", 0, name, 3, value );
        }
        
        /** Sets a property to a given value. */
        public PropFeature set( string name, bool[] value )
        {
            // The cast on the result assumes the engine returns an object that implements
            // PropFeature; a different return type throws InvalidCastException here.
            return ( PropFeature )APIEngine.RunMethod( this, "set", 0, name, 4, value );
        }

        /** Sets a property to a given value. */
        public PropFeature set(string name, bool[][] value)
        {
            // Tag 20 marks a jagged boolean matrix, which does not follow the 3 and 4 numbering
            // used for a single boolean and a boolean array.
            return (PropFeature)APIEngine.RunMethod(this, "set", 0, name, 20, value);
        }
        /** Sets a property to a given value. */
        public PropFeature set( string name, double value )
        {
            // Tag 12 marks a double, 13 a double array and 14 a double matrix.
            return ( PropFeature )APIEngine.RunMethod( this, "set", 0, name, 12, value );
        }
        
        /** Sets a property to a given value. */
        public PropFeature set( string name, double[] value )
        {
            return ( PropFeature )APIEngine.RunMethod( this, "set", 0, name, 13, value );
        }

        /// <summary>
        /// Sets a property to a jagged double matrix, sent with tag 14.
        /// </summary>
        public PropFeature set(string name, double[][] value)
        {
            return (PropFeature)APIEngine.RunMethod(this, "set", 0, name, 14, value);
        }
        /** Sets a property to a given value. */
        public PropFeature set( string name, int value )
        {
            // Tag 5 marks an int, 6 an int array and 7 an int matrix; every index argument below
            // is also sent with tag 5.
            return ( PropFeature )APIEngine.RunMethod( this, "set", 0, name, 5, value );
        }

        /** Sets a property to a given value. */
        public PropFeature set(string name, int[] value)
        {
            return (PropFeature)APIEngine.RunMethod(this, "set", 0, name, 6, value);
        }

        /// <summary>
        /// Sets a property to a jagged int matrix, sent with tag 7.
        /// </summary>
        public PropFeature set(string name, int[][] value)
        {
            return (PropFeature)APIEngine.RunMethod(this, "set", 0, name, 7, value);
        }
        /** Sets a property to a given value. */
        public PropFeature set( string name, string value )
        {
            // Tag 0 marks a string, 1 a string array and 2 a string matrix.
            return ( PropFeature )APIEngine.RunMethod( this, "set", 0, name, 0, value );
        }

        /** Sets the property 'name' to the value 'value'. */
        public PropFeature set( string name, string[] value )
        {
            return ( PropFeature )APIEngine.RunMethod( this, "set", 0, name, 1, value );
        }

        /** Sets the property 'name' to the value 'value'. */
        public PropFeature set( string name, string[][] value )
        {
            return ( PropFeature )APIEngine.RunMethod( this, "set", 0, name, 2, value );
        }

        /** Sets the value of a key of a property. */
        public PropFeature setEntry( string name, string key, string value )
        {
            // The property name and the key are both sent as strings, and only the value's tag
            // changes between the setEntry overloads.
            return ( PropFeature )APIEngine.RunMethod( this, "setEntry", 0, name, 0, key, 0, value );
        }
            
        /** Sets the value of a key of a property. */
        public PropFeature setEntry( string name, string key, double value )
        {
            return ( PropFeature )APIEngine.RunMethod( this, "setEntry", 0, name, 0, key, 12, value );
        }

        /** Sets the value of a key of a property. */
        public PropFeature setEntry( string name, string key, int value )
        {
            return ( PropFeature )APIEngine.RunMethod( this, "setEntry", 0, name, 0, key, 5, value );
        }

        /** Sets the value of a key of a property. */
        public PropFeature setEntry( string name, string key, bool value )
        {
            return ( PropFeature )APIEngine.RunMethod( this, "setEntry", 0, name, 0, key, 3, value );
        }

        /** Sets the value of the property at the specified index. */
        public PropFeature setIndex( string name, string value, int index )
        {
            // The value goes before the index, matching the parameter order, and each index is
            // sent as a separate int.
            return ( PropFeature )APIEngine.RunMethod( this, "setIndex", 0, name, 0, value, 5, index );
        }

        /** Sets the value of the property at the specified double index. */
        public PropFeature setIndex( string name, string value, int firstIndex, int secondIndex )
        {
            // Two-index forms send the first and second index as two separate int pairs, in that
            // order.
            return ( PropFeature )APIEngine.RunMethod( this, "setIndex", 0, name, 0, value, 5, firstIndex, 5, secondIndex );
        }

        /** Sets the value of the property at the specified index. */
        public PropFeature setIndex( string name, string[] value, int index )
        {
            return ( PropFeature )APIEngine.RunMethod( this, "setIndex", 0, name, 1, value, 5, index );
        }

        /** Sets the value of the property at the specified index. */
        public PropFeature setIndex( string name, double value, int index )
        {
            return ( PropFeature )APIEngine.RunMethod( this, "setIndex", 0, name, 12, value, 5, index );
        }

        /** Sets the value of the property at the specified double index. */
        public PropFeature setIndex( string name, double value, int firstIndex, int secondIndex )
        {
            return ( PropFeature )APIEngine.RunMethod( this, "setIndex", 0, name, 12, value, 5, firstIndex, 5, secondIndex );
        }

        /** Sets the value of the property at the specified index. */
        public PropFeature setIndex( string name, double[] value, int index )
        {
            return ( PropFeature )APIEngine.RunMethod( this, "setIndex", 0, name, 13, value, 5, index );
        }

        /** Sets the value of the key at the specified index. */
        public PropFeature setIndex(string name, int value, int index)
        {
            return (PropFeature)APIEngine.RunMethod(this, "setIndex", 0, name, 5, value, 5, index);
        }

        /** Sets the value of the key at the specified double index. */
        public PropFeature setIndex(string name, int value, int firstIndex, int secondIndex)
        {
            return (PropFeature)APIEngine.RunMethod(this, "setIndex", 0, name, 5, value, 5, firstIndex, 5, secondIndex);
        }

        /** Sets the value of the key at the specified index. */
        public PropFeature setIndex(string name, int[] value, int index)
        {
            return (PropFeature)APIEngine.RunMethod(this, "setIndex", 0, name, 6, value, 5, index);
        }

        /** Sets the value of the key at the specified index. */
        public PropFeature setIndex( string name, bool value, int index )
        {
            return ( PropFeature )APIEngine.RunMethod( this, "setIndex", 0, name, 3, value, 5, index );
        }

        /** Sets the value of the key at the specified double index. */
        public PropFeature setIndex( string name, bool value, int firstIndex, int secondIndex )
        {
            return ( PropFeature )APIEngine.RunMethod( this, "setIndex", 0, name, 3, value, 5, firstIndex, 5, secondIndex );
        }

        /** Sets the value of the key at the specified index. */
        public PropFeature setIndex( string name, bool[] value, int index )
        {
            return ( PropFeature )APIEngine.RunMethod( this, "setIndex", 0, name, 4, value, 5, index );
        }

        /** Returns the index of a given key. */
        public int getEntryKeyIndex( string name, string key )
        {
            // The engine's result is unboxed straight to int, so any other return type fails the
            // cast.
            return ( int )APIEngine.RunMethod( this, "getEntryKeyIndex", 0, name, 0, key );
        }

        /** Returns the keys of a property. */
        public string[] getEntryKeys( string name )
        {
            return ( string[] )APIEngine.RunMethod( this, "getEntryKeys", 0, name );
        }

        /** Returns the value of an IntArray property. */
        public int[] getIntArray( string name )
        {
            return ( int[] )APIEngine.RunMethod( this, "getIntArray", 0, name );
        }
        
        /** Returns the value of an IntMatrix property. */
        public int[][] getIntMatrix( string name )
        {
            return ( int[][] )APIEngine.RunMethod( this, "getIntMatrix", 0, name );
        }

        /** Returns the value of a boolean property. */
        public bool getBoolean( string name )
        {
            // Unboxing to bool throws if the engine returns null or a value of another type.
            return ( bool )APIEngine.RunMethod( this, "getBoolean", 0, name );
        }

        /** Returns the value of a boolean array property. */
        public bool[] getBooleanArray( string name )
        {
            return ( bool[] )APIEngine.RunMethod( this, "getBooleanArray", 0, name );
        }

        /** Returns the value of a boolean matrix property. */
        public bool[][] getBooleanMatrix( string name )
        {
            return ( bool[][] )APIEngine.RunMethod( this, "getBooleanMatrix", 0, name );
        }

        /** Returns the value of a double property. */
        public double getDouble( string name )
        {
            // Unboxing to double throws if the engine returns a boxed int or any type other than
            // double.
            return ( double )APIEngine.RunMethod( this, "getDouble", 0, name );
        }

        /** Returns the value of a string property. */
        public string getString( string name )
        {
            return ( string )APIEngine.RunMethod( this, "getString", 0, name );
        }
        
        /** Returns the value of a string property at a single index. */
        public string getString( string name, int index )
        {
            return ( string )APIEngine.RunMethod( this, "getString", 0, name, 5, index );
        }
        
        /** Returns the value of a string property at a double index. */
        public string getString( string name, int firstIndex, int secondIndex )
        {
            return ( string )APIEngine.RunMethod( this, "getString", 0, name, 5, firstIndex, 5, secondIndex );
        }
        
        /** Returns the value of a string property for a given key. */
        public string getString( string name, string key )
        {
            return ( string )APIEngine.RunMethod( this, "getString", 0, name, 0, key );
        }

        /** Returns the value of a double array property. */
        public double[] getDoubleArray( string name )
        {
            return ( double[] )APIEngine.RunMethod( this, "getDoubleArray", 0, name );
        }
        
        /** Returns the value of a double matrix property. */
        public double[][] getDoubleMatrix( string name )
        {
            return ( double[][] )APIEngine.RunMethod( this, "getDoubleMatrix", 0, name );
        }

        /** Returns the value of a string array property. */
        public string[] getStringArray( string name )
        {
            return ( string[] )APIEngine.RunMethod( this, "getStringArray", 0, name );
        }
        
        /** Returns the value of a string matrix property. */
        public string[][] getStringMatrix( string name )
        {
            return ( string[][] )APIEngine.RunMethod( this, "getStringMatrix", 0, name );
        }
        
        /** Returns the value of an integer property. */
        public int getInt( string name )
        {
            return ( int )APIEngine.RunMethod( this, "getInt", 0, name );
        }

        /** Returns the value type of a single-valued custom property. */
        public string getValueType( string name )
        {
            return ( string )APIEngine.RunMethod( this, "getValueType", 0, name );
        }

        /** Returns the feature type ID or the primitive type ID. */
        public string getType()
        {
            // Methods that take no arguments send only the method name, with no type-tag pairs.
            return ( string )APIEngine.RunMethod( this, "getType");
        }

        /** Returns the names of all of the properties. */
        public string[] properties()
        {
            return ( string[] )APIEngine.RunMethod( this, "properties");
        }

        /** Returns a reference to the selection with input tag. */
        public AbstractSelection selection( string name )
        {
            // This overload takes a tag; the one with no arguments returns the local selection
            // instead.
            return ( AbstractSelection )APIEngine.RunMethod( this, "selection", 0, name );
        }

        /** Returns true if the feature has a input. */
        public bool hasSelection()
        {
            return ( bool )APIEngine.RunMethod( this, "hasSelection");
        }

        /** Returns true if the feature stores the property 'name' . */
        public bool hasProperty( string name )
        {
            return ( bool )APIEngine.RunMethod( this, "hasProperty", 0, name );
        }

        /** Removes the property entry 'index' from the property 'name' . */
        public PropFeature remove( string name, int index )
        {
            // The index is sent as an int with tag 5, after the property name.
            return ( PropFeature )APIEngine.RunMethod( this, "remove", 0, name, 5, index );
        }

        /** Moves the property entries to the list position 'new'. */
        public PropFeature move( string name, int firstIndex, int lastIndex, int newPosition )
        {
            // The first index, last index and new position are sent in that order, each as an int.
            return ( PropFeature )APIEngine.RunMethod( this, "move", 0, name, 5, firstIndex, 5, lastIndex, 5, newPosition );
        }

        /** Return the property values that has easy to use alias. */
        public string[] getAllowedPropertyValues( string name )
        {
            return ( string[] )APIEngine.RunMethod( this, "getAllowedPropertyValues", 0, name );
        }

        /** Returns a reference to the local selection of the feature. */
        public LocalSelection selection()
        {
            return ( LocalSelection )APIEngine.RunMethod( this, "selection");
        }

    }
}
