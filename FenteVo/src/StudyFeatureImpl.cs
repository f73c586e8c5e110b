namespace FenteVo
{
    using System;
    using System.Runtime.InteropServices;
    using System.Reflection;
    using VelteLix;

    /// <summary>
    /// A .NET COM interface for the model entity that makes it call the underlying model object
    /// in the normal .NET environment.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class StudyFeatureImpl : StudyFeature
    {
        /// <summary>
        /// The wrapped feature. Equals and GetHashCode both depend on it, so it is assigned once
        /// here and not changed.
        /// </summary>
        private VelteLix.StudyFeature r;


        /// <exclude />
        internal StudyFeatureImpl(VelteLix.StudyFeature r)
        {
            this.r = r;
        }
        
        /// <summary>
        /// This method returns true if the physics feature is active and false
        /// otherwise.
        /// </summary>
        /// <param name="physics">Tag name for the physics interface</param>
        /// <returns>Boolean true/false</returns>
        public bool get_activate(string physics)
        {
            // The getter takes the physics tag and returns only the state. The two-argument
            // activate below is the setter.
            return r.activate(physics);
        }
       
        /// <summary>
        /// This method activates the physics interface physics.
        /// </summary>
        /// <param name="physics">Tag name for the physics interface</param>
        /// <param name="state">The activate state; true or false.</param>
        /// <returns>
        /// An instance of this class; the object itself.
        /// </returns>
        public StudyFeature activate(string physics,
                                     bool state)
        { 
            // The setter returns a new wrapper around whatever the underlying call returns, not
            // this instance.
            VelteLix.StudyFeature temp = r.activate(physics, state);
            StudyFeature result = new StudyFeatureImpl(temp);
            return result;
        }
       
        /// <summary>
        /// This method returns the discretization method string.
        /// </summary>
        /// <param name="physics">Tag name for the physics interface</param>
        /// <returns>Reference to the discretization method string</returns>
        public string get_discretization(string physics)
        {
            return r.discretization(physics);
        }
       
        /// <summary>
        /// This method sets the discretization method.
        /// </summary>
        /// <param name="physics">Tag name for the physics interface</param>
        /// <param name="disc">Tag name of the discretization method.</param>
        /// <returns>
        /// An instance of this class; the object itself.
        /// </returns>
        public StudyFeature discretization(string physics,
                                           string disc)
        { 
            VelteLix.StudyFeature temp = r.discretization(physics, disc);
            StudyFeature result = new StudyFeatureImpl(temp);
            return result;
        }
       
        /// <summary>
        /// This method returns the mesh tag.
        /// </summary>
        /// <param name="geom">Tag name for the geometry.</param>
        /// <returns>Mesh tag string</returns>
        public string get_mesh(string geom)
        {
            return r.mesh(geom);
        }
       
        /// <summary>
        /// This method sets the mesh tag for this study.
        /// </summary>
        /// <param name="geom">Tag name for the geometry.</param>
        /// <param name="mesh">Tag name of the mesh</param>
        /// <returns>
        /// An instance of this class; the object itself.
        /// </returns>
        public StudyFeature mesh(string geom,
                                 string mesh)
        { 
            VelteLix.StudyFeature temp = r.mesh(geom, mesh);
            StudyFeature result = new StudyFeatureImpl(temp);
            return result;
        }
       
        /// <summary>
        /// This method gets the model entity list containing the multigrid levels
        /// as entities.
        /// </summary>
        /// <returns>The function return type</returns>
        public MultigridLevelList mglevel()
        {
            // Returns a list wrapper. get_mglevel(string) below fetches a single level by its tag
            // instead.
            VelteLix.MultigridLevelList temp = r.mglevel();
            MultigridLevelList result = new MultigridLevelListImpl(temp);
            return result;
        }
       
        /// <summary>
        /// This method gets the multigrid level with the specified name. This
        /// method is particularly useful if the level number needs to be calculated
        /// within the calling code.
        /// </summary>
        /// <param name="level">The level tag number.</param>
        /// <returns>The function return type</returns>
        public MultigridLevel get_mglevel(string level)
        {
            VelteLix.MultigridLevel temp = r.mglevel(level);
            MultigridLevel result = new MultigridLevelImpl(temp);
            return result;
        }
       
        /// <summary>
        /// This method gets the type of the class.
        /// </summary>
        /// <returns>The function return type</returns>
        public string type()
        { 
            return r.type();
        }
       
        /// <summary>
        /// This interface function gets the allowed values for the property with
        /// the name name.
        /// </summary>
        /// <param name="name">The name of the property.</param>
        /// <exception cref="VelteLix::APIException">
        /// Thrown if the property does not exist or if it has no property values.
        /// </exception>
        /// <exception cref="VelteLix::ConversionException">
        /// Thrown if the value cannot be converted into the desired resulting
        /// type.
        /// </exception>
        /// <returns>The function return type</returns>
        public string[] getAllowedPropertyValues(string name)
        { 
            return r.getAllowedPropertyValues(name);
        }
       
        /// <summary>
        /// This interface function gets the boolean value for the property with
        /// the name name.
        /// </summary>
        /// <param name="name">The name of the property.</param>
        /// <exception cref="VelteLix::APIException">
        /// Thrown if the property does not exist or if it is not a boolean type.
        /// </exception>
        /// <exception cref="VelteLix::ConversionException">
        /// Thrown if the value cannot be converted into the desired resulting
        /// type.
        /// </exception>
        /// <returns>The function return type</returns>
        public bool getBoolean(string name)
        { 
            return r.getBoolean(name);
        }
       
        /// <summary>
        /// This interface function gets the boolean array value for the property
        /// with the name name.
        /// </summary>
        /// <param name="name">The name of the property.</param>
        /// <exception cref="VelteLix::APIException">
        /// Thrown if the property does not exist or if it is not a boolean type.
        /// </exception>
        /// <exception cref="VelteLix::ConversionException">
        /// Thrown if the value cannot be converted into the desired resulting
        /// type.
        /// </exception>
        /// <returns>The function return type</returns>
        public bool[] getBooleanArray(string name)
        { 
            return r.getBooleanArray(name);
        }

        /// <summary>
        /// This interface function gets the boolean matrix value for the property
        /// with the name name.
        /// </summary>
        /// <param name="name">The name of the property.</param>
        /// <exception cref="VelteLix::APIException">
        /// Thrown if the property does not exist or if it is not a boolean type.
        /// </exception>
        /// <exception cref="VelteLix::ConversionException">
        /// Thrown if the value cannot be converted into the desired resulting
        /// type.
        /// </exception>
        /// <returns>The function return type</returns>
        public bool[,] getBooleanMatrix(string name)
        {
            // The underlying API returns the matrix in a form that ConvertUtils.ja2a turns into a
            // rectangular bool[,] for COM callers.
            return ConvertUtils.ja2a(r.getBooleanMatrix(name));
        }
        /// <summary>
        /// This interface function gets the double value for the property with
        /// the name name.
        /// </summary>
        /// <param name="name">The name of the property.</param>
        /// <exception cref="VelteLix::APIException">
        /// Thrown if the property does not exist or if it is not a double type.
        /// </exception>
        /// <exception cref="VelteLix::ConversionException">
        /// Thrown if the value cannot be converted into the desired resulting
        /// type.
        /// </exception>
        /// <returns>The function return type</returns>
        public double getDouble(string name)
        { 
            return r.getDouble(name);
        }

        /// <summary>
        /// This interface function gets the double array value for the property
        /// with the name name.
        /// </summary>
        /// <param name="name">The name of the property.</param>
        /// <exception cref="VelteLix::APIException">
        /// Thrown if the property does not exist or if the property is not a double
        /// array type.
        /// </exception>
        /// <exception cref="VelteLix::ConversionException">
        /// Thrown if the value cannot be converted into the desired resulting
        /// type.
        /// </exception>
        /// <returns>The function return type</returns>
        public double[] getDoubleArray(string name)
        { 
            return r.getDoubleArray(name);
        }

        /// <summary>
        /// This interface function gets the double matrix value for the property
        /// with the name name.
        /// </summary>
        /// <param name="name">The name of the property.</param>
        /// <exception cref="VelteLix::APIException">
        /// Thrown if the property does not exist or if the property is not a double
        /// array type.
        /// </exception>
        /// <exception cref="VelteLix::ConversionException">
        /// Thrown if the value cannot be converted into the desired resulting
        /// type.
        /// </exception>
        /// <returns>The function return type</returns>
        public double[,] getDoubleMatrix(string name)
        {
            // Converted through ConvertUtils.ja2a into a rectangular double[,], as for the other
            // matrix getters.
            return ConvertUtils.ja2a(r.getDoubleMatrix(name));
        }
       
        /// <summary>
        /// This interface function gets the index of the specified key for the
        /// complex entry with the name name. If the property does not exist, the
        /// key does not exist, or it is not an entry property, then -1 is returned.
        /// </summary>
        /// <param name="name">The name of the property.</param>
        /// <param name="key">The key for which to find the index.</param>
        /// <returns>The function return type</returns>
        public int getEntryKeyIndex(string name,
                                    string key)
        { 
            return r.getEntryKeyIndex(name, key);
        }
       
        /// <summary>
        /// This interface function gets the keys of the complex entry with the
        /// name name. If the property does not exist, this function gets a null.
        /// If it is not an entry type, then it gets an empty string array.
        /// </summary>
        /// <param name="name">The name of the property.</param>
        /// <returns>The function return type</returns>
        public string[] getEntryKeys(string name)
        { 
            return r.getEntryKeys(name);
        }
       
        /// <summary>
        /// This interface function gets the int value for the property with the
        /// name name.
        /// </summary>
        /// <param name="name">The name of the property.</param>
        /// <exception cref="VelteLix::APIException">
        /// Thrown if the property does not exist or if it is not an int type.
        /// </exception>
        /// <exception cref="VelteLix::ConversionException">
        /// Thrown if the value cannot be converted into the desired resulting
        /// type.
        /// </exception>
        /// <returns>The function return type</returns>
        public int getInt(string name)
        { 
            return r.getInt(name);
        }
       
        /// <summary>
        /// This interface function gets the int array value for the property with
        /// the name name.
        /// </summary>
        /// <param name="name">The name of the property.</param>
        /// <exception cref="VelteLix::APIException">Thrown if the property does not exist or if the property is not an integer array type.</exception>
        /// <exception cref="VelteLix::ConversionException">Thrown if the value cannot be converted into the desired resulting type.</exception>
        /// <returns>The function return type</returns>
        public int[] getIntArray(string name)
        { 
            return r.getIntArray(name);
        }

        /// <summary>
        /// This interface function gets the int matrix value for the property with
        /// the name name.
        /// </summary>
        /// <param name="name">The name of the property.</param>
        /// <exception cref="VelteLix::APIException">Thrown if the property does not exist or if the property is not an integer array type.</exception>
        /// <exception cref="VelteLix::ConversionException">Thrown if the value cannot be converted into the desired resulting type.</exception>
        /// <returns>The function return type</returns>
        public int[,] getIntMatrix(string name)
        {
            // Converted through ConvertUtils.ja2a into a rectangular int[,].
            return ConvertUtils.ja2a(r.getIntMatrix(name));
        }
        /// <summary>
        /// An overloaded function with four function-specifications that gets
        /// the string value for the property with the given name.
        /// </summary>
        /// <param name="o1">First argument of the function</param>
        /// <param name="o2">Second argument of the function</param>
        /// <param name="o3">Third argument of the function</param>
        /// <returns>The function return type</returns>
        public string getString([Optional] Object o1, [Optional] Object o2, [Optional] Object o3)
        {
            // Name only. Both trailing arguments must be omitted.
            if (o1 is string && o2 is Missing && o3 is Missing) {
                return r.getString((string)o1);
            }
            // Second argument a string. The third must be omitted, because no (string, string,
            // index) form exists.
            if (o1 is string && o2 is string && o3 is Missing) {
                return r.getString((string)o1, (string)o2);
            }
            // Int16 is widened through Convert.ToInt32. Int64, byte and floating values match no
            // branch.
            if ((o1 is string) && (o2 is int || o2 is System.Int16) && o3 is Missing) {
                return r.getString((string)o1, Convert.ToInt32(o2));
            }
            // Both indices may independently be int or Int16, and each is widened to Int32 before
            // the call.
            if ((o1 is string) && (o2 is int || o2 is System.Int16) && (o3 is int || o3 is System.Int16)) {
                return r.getString((string)o1, Convert.ToInt32(o2), Convert.ToInt32(o3));
            }
            // Also reached when o1 is null or omitted, since every branch requires o1 to be a
            // string.
            throw new System.ArgumentException("Invalid argument type for function: StudyFeature.getString");
        }

        /// <summary>
        /// This interface function gets the string array value for the property
        /// with the name name.
        /// </summary>
        /// <param name="name">The name of the property.</param>
        /// <exception cref="VelteLix::APIException">Thrown if the property does not exist or if the property is not a String array type.</exception>
        /// <exception cref="VelteLix::ConversionException">Thrown if the value cannot be converted into the desired resulting type.</exception>
        /// <returns>The function return type</returns>
        public string[] getStringArray(string name)
        { 
            return r.getStringArray(name);
        }

        /// <summary>
        /// This interface function gets the string matrix value for the property
        /// with the name name.
        /// </summary>
        /// <param name="name">The name of the property.</param>
        /// <exception cref="VelteLix::APIException">Thrown if the property does not exist or if the property is not a String array type.</exception>
        /// <exception cref="VelteLix::ConversionException">Thrown if the value cannot be converted into the desired resulting type.</exception>
        /// <returns>The function return type</returns>
        public string[,] getStringMatrix(string name)
        {
            // Converted through ConvertUtils.ja2a into a rectangular string[,].
            return ConvertUtils.ja2a(r.getStringMatrix(name));
        }
       
        /// <summary>
        /// This interface function gets the class type.
        /// </summary>
        /// <returns>The function return type</returns>
        public string getType()
        { 
            return r.getType();
        }
       
        /// <summary>
        /// This interface function gets the value type for the property with the
        /// name name.
        /// </summary>
        /// <param name="name">The name of the property.</param>
        /// <returns>The function return type</returns>
        public string getValueType(string name)
        { 
            return r.getValueType(name);
        }
       
        /// <summary>
        /// This interface function returns true if the property with the name name
        /// exists and false if not.
        /// </summary>
        /// <param name="name">The name of the property.</param>
        /// <returns>The function return type</returns>
        public bool hasProperty(string name)
        { 
            return r.hasProperty(name);
        }
       
        /// <summary>
        /// This interface function returns true if there is a selection present
        /// and false if not.
        /// </summary>
        /// <returns>The function return type</returns>
        public bool hasSelection()
        { 
            return r.hasSelection();
        }
       
        /// <summary>
        /// This interface function moves the items with index from firstIndex
        /// to lastIndex to a new position newPosition. firstIndex and lastIndex
        /// are counted starting from zero. firstIndex and lastIndex are included
        /// in the move. Negative values for firstIndex and lastIndex make firstIndex
        /// and lastIndex count from the end of the property list with -1 being
        /// the last entry. -2 then refers to the second to last entry and so on.
        /// If negative values of firstIndex and lastIndex are used the same item
        /// can be moved several times by successive commands. If negative values
        /// for newPosition is used the item is moved to position which is easier
        /// to access.
        /// </summary>
        /// <param name="name">The name of the property.</param>
        /// <param name="firstIndex">First index of the range to move.</param>
        /// <param name="lastIndex">Last index of the range to move.</param>
        /// <param name="newPosition">New position.</param>
        /// <exception cref="VelteLix::APIException">
        /// Thrown if the property does not exist or of not multiple or complex
        /// type.
        /// </exception>
        /// <returns>The function return type</returns>
        public PropFeature move(string name,
                                int firstIndex,
                                int lastIndex,
                                int newPosition)
        {
            // Returned as a PropFeature wrapper rather than a StudyFeature, so chained calls lose
            // the study-specific members.
            VelteLix.PropFeature temp = r.move(name, firstIndex, lastIndex, newPosition);
            PropFeature result = new PropFeatureImpl(temp);
            return result;
        }
       
        /// <summary>
        /// This interface function gets a string array of the properties of this
        /// feature. If there are no properties, a zero-length string array is
        /// returned.
        /// </summary>
        /// <returns>The function return type</returns>
        public string[] properties()
        { 
            return r.properties();
        }
       
        /// <summary>
        /// This interface function removes the item with the index index in the
        /// multiple property with the name name.
        /// </summary>
        /// <param name="name">The name of the property.</param>
        /// <param name="index">Index of item to remove.</param>
        /// <exception cref="VelteLix::APIException">
        /// Thrown if the property does not exist or if the property is not a multiple
        /// or a complex type.
        /// </exception>
        /// <returns>The function return type</returns>
        public PropFeature remove(string name,
                                  int index)
        {
            VelteLix.PropFeature temp = r.remove(name, index);
            PropFeature result = new PropFeatureImpl(temp);
            return result;
        }
        /// <summary>
        /// This method returns the selection instance that contains the underlying
        /// geometric entities (the boundaries, edges, points, domains, subdomains,
        /// or selection in the geometric scene) to use in the definitions of the
        /// physics interface. This method will return null if no selection has
        /// been made. Once a selection has been made this method will return
        /// either a selection instance or the <code>geometry()</code> method of
        /// <code>selection</code> will return null if one or more problems occur
        /// when extracting the geometry entities.
        /// </summary>
        /// <returns><code>selection</code> instance</returns>
        public LocalSelection selection()
        {
            // Always wraps the returned value, including when the underlying call returns no
            // selection.
            VelteLix.LocalSelection temp = r.selection();
            LocalSelection result = new LocalSelectionImpl(temp);
            return result;
        }
       
        /// <summary>
        /// This interface function returns the selection instance that contains
        /// the underlying geometric entities (the boundaries, edges, points, domains,
        /// or selection in the geometric scene) that are specified (if needed)
        /// in the feature prop for searching for certain selection names. The
        /// method will return null if no selection has been made. Once a selection
        /// has been made this method will return either a selection instance or
        /// the <code>geometry()</code> method of <code>selection</code> will
        /// return null if one or more problems occur when extracting the geometry
        /// entities.
        /// </summary>
        /// <param name="name">The name of the parameter.</param>
        /// <returns><code>selection</code> instance</returns>
        public AbstractSelection get_selection(string name)
        {
            VelteLix.AbstractSelection temp = r.selection(name);
            AbstractSelection result = new AbstractSelectionImpl(temp);
            return result;
        }
       
        /// <summary>
        /// An overloaded function with 12 function-specifications that sets the
        /// value of the property with the given name.
        /// </summary>
        /// <param name="o1">First argument of the function</param>
        /// <param name="o2">Second argument of the function</param>
        public void set([Optional] Object o1, [Optional] Object o2)
        {
            // A null value fails every "is" test below and is rejected rather than forwarded.
            if(o1 is string && o2 is string)
            {
                r.set((string)o1, (string)o2);
                return;
            }
            if(o1 is string && o2 is string[])
            {
                r.set((string)o1, (string[])o2);
                return;
            }
            // Two-dimensional arrays are converted through ConvertUtils.a2ja into the form the
            // underlying overload takes. One-dimensional arrays go through unchanged.
            if(o1 is string && o2 is string[,])
            {
                r.set((string)o1, ConvertUtils.a2ja((string[,])o2));
                return;
            }
            // A boxed bool never matches the int test further down, so the order of the bool and
            // int branches does not matter.
            if(o1 is string && o2 is bool)
            {
                r.set((string)o1, (bool)o2);
                return;
            }
            if(o1 is string && o2 is bool[])
            {
                r.set((string)o1, (bool[])o2);
                return;
            }
            if(o1 is string && o2 is bool[,])
            {
                r.set((string)o1, ConvertUtils.a2ja((bool[,])o2));
                return;
            }
            if(o1 is string && o2 is double)
            {
                r.set((string)o1, (double)o2);
                return;
            }
            if(o1 is string && o2 is double[])
            {
                r.set((string)o1, (double[])o2);
                return;
            }
            if(o1 is string && o2 is double[,])
            {
                r.set((string)o1, ConvertUtils.a2ja((double[,])o2));
                return;
            }
            // Int16 is widened to Int32 with Convert.ToInt32, so a 16-bit value 7 is stored as the
            // int 7.
            if(o1 is string && (o2 is int || o2 is System.Int16))
            {
                r.set((string)o1, Convert.ToInt32(o2));
                return;
            }
            // Only int[] matches here. A short[] is not widened and falls through to the
            // exception.
            if(o1 is string && o2 is int[])
            {
                r.set((string)o1, (int[])o2);
                return;
            }
            if(o1 is string && o2 is int[,])
            {
                r.set((string)o1, ConvertUtils.a2ja((int[,])o2));
                return;
            }
            // Reached for null, omitted or unsupported value types. Nothing is written to the
            // property in that case.
            throw new System.ArgumentException("Invalid argument type for function: StudyFeature.set");
        }
       
        /// <summary>
        /// This interface function sets the value for the key key of the complex
        /// entry with the name name to value. If the entry and/or the key does
        /// not exist, then they are appended.
        /// </summary>
        /// <param name="o1">First argument of the function</param>
        /// <param name="o2">Second argument of the function</param>
        /// <param name="o3">Third argument of the function</param>
        /// <returns>The function return type</returns>
        public PropFeature setEntry([Optional] Object o1, 
                                    [Optional] Object o2,
                                    [Optional] Object o3)
        {
            if (o1 is string && o2 is string && o3 is string) {
                VelteLix.PropFeature temp = r.setEntry((string)o1, (string)o2, (string)o3);
                PropFeature result = new PropFeatureImpl(temp);
                return result;
            }
            if (o1 is string && o2 is string && o3 is bool) {
                VelteLix.PropFeature temp = r.setEntry((string)o1, (string)o2, (bool)o3);
                PropFeature result = new PropFeatureImpl(temp);
                return result;
            }
            // Only an exact double matches. A float or decimal value is rejected.
            if (o1 is string && o2 is string && o3 is double) {
                VelteLix.PropFeature temp = r.setEntry((string)o1, (string)o2, (double)o3);
                PropFeature result = new PropFeatureImpl(temp);
                return result;
            }
            // Int16 keys are widened so that 16-bit integers from COM clients reach the int
            // overload.
            if (o1 is string && o2 is string && (o3 is int || o3 is System.Int16)) {
                VelteLix.PropFeature temp = r.setEntry((string)o1, (string)o2, Convert.ToInt32(o3));
                PropFeature result = new PropFeatureImpl(temp);
                return result;
            }
            throw new System.ArgumentException("Invalid argument type for function: StudyFeature.setEntry");
        }

        /// <summary>
        /// Sets the index pos in the array-property name. It can either be a single
        /// value or an array of values: int-, bool-, double- or strings.
        /// </summary>
        /// <param name="o1">First argument of the function</param>
        /// <param name="o2">Second argument of the function</param>
        /// <param name="o3">Third argument of the function</param>
        /// <param name="o4">Fourth argument of the function</param>
        /// <returns>The function return type</returns>
        public PropFeature setIndex([Optional] Object o1, 
                                    [Optional] Object o2,
                                    [Optional] Object o3,
                                    [Optional] Object o4
                               )
        {
            // A string value with one index. If o4 is present, this branch is skipped and the
            // four-argument string branch is tried later.
            if (o1 is string && o2 is string && (o3 is int || o3 is System.Int16) && o4 is Missing) {
                VelteLix.PropFeature temp = r.setIndex((string)o1, (string)o2, Convert.ToInt32(o3));
                PropFeature result = new PropFeatureImpl(temp);
                return result;
            }
            // Array values are only supported with a single index. A string[] with two indices
            // matches no branch and is rejected.
            if (o1 is string && o2 is string[] && (o3 is int || o3 is System.Int16) && o4 is Missing) {
                VelteLix.PropFeature temp = r.setIndex((string)o1, (string[])o2, Convert.ToInt32(o3));
                PropFeature result = new PropFeatureImpl(temp);
                return result;
            }
            if (o1 is string && o2 is bool && (o3 is int || o3 is System.Int16) && o4 is Missing) {
                VelteLix.PropFeature temp = r.setIndex((string)o1, (bool)o2, Convert.ToInt32(o3));
                PropFeature result = new PropFeatureImpl(temp);
                return result;
            }
            if (o1 is string && o2 is bool[] && (o3 is int || o3 is System.Int16) && o4 is Missing) {
                VelteLix.PropFeature temp = r.setIndex((string)o1, (bool[])o2, Convert.ToInt32(o3));
                PropFeature result = new PropFeatureImpl(temp);
                return result;
            }
            if (o1 is string && o2 is double && (o3 is int || o3 is System.Int16) && o4 is Missing) {
                VelteLix.PropFeature temp = r.setIndex((string)o1, (double)o2, Convert.ToInt32(o3));
                PropFeature result = new PropFeatureImpl(temp);
                return result;
            }
            if (o1 is string && o2 is double[] && (o3 is int || o3 is System.Int16) && o4 is Missing) {
                VelteLix.PropFeature temp = r.setIndex((string)o1, (double[])o2, Convert.ToInt32(o3));
                PropFeature result = new PropFeatureImpl(temp);
                return result;
            }
            // An integer value and an integer index may each be int or Int16. Both are widened, so
            // (name, (short)3, 2) calls setIndex(name, 3, 2).
            if (o1 is string && (o2 is int || o2 is System.Int16) && (o3 is int || o3 is System.Int16) && o4 is Missing) {
                VelteLix.PropFeature temp = r.setIndex((string)o1, Convert.ToInt32(o2), Convert.ToInt32(o3));
                PropFeature result = new PropFeatureImpl(temp);
                return result;
            }
            if (o1 is string && o2 is int[] && (o3 is int || o3 is System.Int16) && o4 is Missing) {
                VelteLix.PropFeature temp = r.setIndex((string)o1, (int[])o2, Convert.ToInt32(o3));
                PropFeature result = new PropFeatureImpl(temp);
                return result;
            }
            // Two indices with a scalar string value. Each index is widened separately.
            if (o1 is string && o2 is string && (o3 is int || o3 is System.Int16) && (o4 is int || o4 is System.Int16)) {
                VelteLix.PropFeature temp = r.setIndex((string)o1, (string)o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
                PropFeature result = new PropFeatureImpl(temp);
                return result;
            }
            if (o1 is string && o2 is bool && (o3 is int || o3 is System.Int16) && (o4 is int || o4 is System.Int16)) {
                VelteLix.PropFeature temp = r.setIndex((string)o1, (bool)o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
                PropFeature result = new PropFeatureImpl(temp);
                return result;
            }
            if (o1 is string && o2 is double && (o3 is int || o3 is System.Int16) && (o4 is int || o4 is System.Int16)) {
                VelteLix.PropFeature temp = r.setIndex((string)o1, (double)o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
                PropFeature result = new PropFeatureImpl(temp);
                return result;
            }
            // All three numeric arguments are widened. Any long among them makes the call fall
            // through to the exception.
            if (o1 is string && (o2 is int || o2 is System.Int16) && (o3 is int || o3 is System.Int16) && (o4 is int || o4 is System.Int16)) {
                VelteLix.PropFeature temp = r.setIndex((string)o1, Convert.ToInt32(o2), Convert.ToInt32(o3), Convert.ToInt32(o4));
                PropFeature result = new PropFeatureImpl(temp);
                return result;
            }
            // Reached when o1 is not a string, any argument is null, or an index is not int or
            // Int16.
            throw new System.ArgumentException("Invalid argument type for function: StudyFeature.setIndex");
        }
       
        /// <summary>
        /// This interface function sets the activation of model entity to flag
        /// true or false.
        /// </summary>
        /// <param name="flag">
        /// A boolean value corresponding to the on (true) for off (false).
        /// </param>
        /// <returns>The function return type</returns>
        public ModelEntity active(bool flag)
        {
            // The result is wrapped as ModelEntity, so the StudyFeature-specific members are not
            // reachable on the returned object.
            VelteLix.ModelEntity temp = r.active(flag);
            ModelEntity result = new ModelEntityImpl(temp);
            return result;
        }
       
        /// <summary>
        /// This method gets the author of the model entity.
        /// </summary>
        /// <returns>The function return type</returns>
        public string get_author()
        {
            return r.author();
        }
       
        /// <summary>
        /// This method sets the author of the model entity.
        /// </summary>
        /// <returns>The function return type</returns>
        public ModelEntity author(string name)
        {
            VelteLix.ModelEntity temp = r.author(name);
            ModelEntity result = new ModelEntityImpl(temp);
            return result;
        }
       
        /// <summary>
        /// This method gets the comments belonging to the model entity.
        /// </summary>
        /// <returns>The function return type</returns>
        public string get_comments()
        {
            return r.comments();
        }
       
        /// <summary>
        /// This method sets a comment to a model entity. Setting the comment
        /// resets the dateModified to the current date and time. Use the readOnly
        /// command to freeze the model entity if needed.
        /// </summary>
        /// <param name="comment">
        /// A text string representing the model entity method.
        /// </param>
        /// <returns>The function return type</returns>
        public ModelEntity comments(string comment)
        {
            VelteLix.ModelEntity temp = r.comments(comment);
            ModelEntity result = new ModelEntityImpl(temp);
            return result;
        }
       
        /// <summary>
        /// This method gets the date the model entity was created.
        /// </summary>
        /// <returns>The function return type</returns>
        public string dateCreated()
        {
            return r.dateCreated();
        }
       
        /// <summary>
        /// This method gets the date when the model entity was last modified.
        /// </summary>
        /// <returns>The function return type</returns>
        public string dateModified()
        {
            return r.dateModified();
        }
        /// <summary>
        /// This interface function selects the complete document marker. The function
        /// docMarker("text") selects and places the text in the document marker.
        /// </summary>
        /// <param name="o1">First argument of the function</param>
        /// <returns>The function return type</returns>
        public string docMarker([Optional] Object o1)
        {
            // An omitted argument selects the parameterless overload. An explicit null is
            // rejected.
            if(o1 is Missing)
                return r.docMarker();
            if(o1 is string)
                return r.docMarker((string)o1);

            throw new System.ArgumentException("Invalid argument type for function: StudyFeature.docMarker");
        }

        /// <summary>
        /// This interface function opens a context-sensitive help. If no string
        /// is used, then the general help index is opened. Specifying an empty
        /// string will open the model tree search, if implemented for the class.
        /// </summary>
        /// <param name="o1">First argument of the function</param>
        /// <returns>The function return type</returns>
        public string help([Optional] Object o1)
        {
            // Same dispatch as docMarker: omitted or string only.
            if(o1 is Missing)
                return r.help();
            if(o1 is string)
                return r.help((string)o1);

            throw new System.ArgumentException("Invalid argument type for function: StudyFeature.help");
        }
       
        /// <summary>
        /// This interface function returns the complete path (relative to the
        /// installation) of the icon of the object.
        /// </summary>
        /// <returns>The function return type</returns>
        public string icon()
        { 
            return r.icon();
        }
       
        /// <summary>
        /// This interface function returns true if the expression is active and
        /// otherwise false.
        /// </summary>
        /// <returns>The function return type</returns>
        public bool isActive()
        { 
            return r.isActive();
        }
       
        /// <summary>
        /// This method returns the label of the expression.
        /// </summary>
        /// <returns>The function return type</returns>
        public string get_label()
        {
            return r.label();
        }
       
        /// <summary>
        /// This method sets the label of the expression.
        /// </summary>
        /// <returns>The function return type</returns>
        public ModelEntity label(string label)
        {
            VelteLix.ModelEntity temp = r.label(label);
            ModelEntity result = new ModelEntityImpl(temp);
            return result;
        }
       
        /// <summary>
        /// This method gets the person that modified the model entity last.
        /// </summary>
        /// <returns>The function return type</returns>
        public string lastModifiedBy()
        {
            return r.lastModifiedBy();
        }
       
        /// <summary>
        /// This method gets the model tag.
        /// </summary>
        /// <returns>The function return type</returns>
        public string get_model()
        {
            return r.model();
        }
       
        /// <summary>
        /// This method sets the model tag.
        /// </summary>
        /// <returns>The function return type</returns>
        public ModelEntity model(string modelTag)
        {
            VelteLix.ModelEntity temp = r.model(modelTag);
            ModelEntity result = new ModelEntityImpl(temp);
            return result;
        }
       
        /// <summary>
        /// This method returns a model entity name. This is not the object name.
        /// </summary>
        /// <returns>The function return type</returns>
        public string get_name()
        {
            return r.name();
        }
       
        /// <summary>
        /// This method sets the model entity name.
        /// </summary>
        /// <returns>The function return type</returns>
        public ModelEntity name(string arg0)
        {
            VelteLix.ModelEntity temp = r.name(arg0);
            ModelEntity result = new ModelEntityImpl(temp);
            return result;
        }
       
        /// <summary>
        /// This method resets the author field for a this model entity to the
        /// empty string. This also sets the readOnly state to false.
        /// </summary>
        /// <returns>The function return type</returns>
        public ModelEntity resetAuthor(string name)
        {
            VelteLix.ModelEntity temp = r.resetAuthor(name);
            ModelEntity result = new ModelEntityImpl(temp);
            return result;
        }
       
        /// <summary>
        /// This method returns the scope of the model entity. If the model entity
        /// was created in a model, its scope is equal to the tag of the model.
        /// </summary>
        /// <returns>The function return type</returns>
        public string scope()
        { 
            return r.scope();
        }
       
        /// <summary>
        /// This method gets the tag of the model entity in its scope. The tag is
        /// an internal name that is used only for reference and can safely be
        /// changed at any time with the setter method. There is no internal check
        /// for uniqueness when it comes to tags. Use the method uniquetag to
        /// create a unique tag name.
        /// </summary>
        /// <returns>The function return type</returns>
        public string get_tag()
        {
            return r.tag();
        }
       
        /// <summary>
        /// This method sets the tag of the model entity in its scope. The tag is
        /// an internal name that is used only for reference and can safely be
        /// changed at any time with the setter method. There is no internal check
        /// for uniqueness when it comes to tags. Use the method uniquetag to
        /// create a unique tag name.
        /// </summary>
        /// <returns>The function return type</returns>
        public ModelEntity tag(string tag)
        {
            VelteLix.ModelEntity temp = r.tag(tag);
            ModelEntity result = new ModelEntityImpl(temp);
            return result;
        }
       
        /// <summary>
        /// This method gets the time the model entity was created.
        /// </summary>
        /// <returns>The function return type</returns>
        public long timeCreated()
        { 
            return r.timeCreated();
        }
       
        /// <summary>
        /// This method gets the time when the model entity was last modified.
        /// </summary>
        /// <returns>The function return type</returns>
        public long timeModified()
        { 
            return r.timeModified();
        }
       
        /// <summary>
        /// This method returns the version of the model entity.
        /// </summary>
        /// <returns>The function return type</returns>
        public string get_version()
        {
            return r.version();
        }
       
        /// <summary>
        /// This method sets the version of the model entity.
        /// </summary>
        /// <returns>The function return type</returns>
        public ModelEntity version(string version)
        {
            VelteLix.ModelEntity temp = r.version(version);
            ModelEntity result = new ModelEntityImpl(temp);
            return result;
        }
       
        /// <exclude />
        override public string ToString()
        {
            // Delegates to the wrapped feature.
            return r.ToString();
        }
       
        /// <exclude />
        override public int GetHashCode()
        {
            // Matches Equals, which also compares the wrapped features.
            return r.GetHashCode();
        }
       
        /// <exclude />
        override public bool Equals(object obj)
        {
            // Only another StudyFeatureImpl can be equal. A PropFeature or ModelEntity wrapper of
            // the same underlying object compares unequal.
            StudyFeatureImpl sobj = obj as StudyFeatureImpl;
            if (sobj == null)
                return false;
            // Two wrappers are equal when they wrap equal underlying features. This matters
            // because every setter returns a new wrapper.
            return (r.Equals(sobj.r));
        }
       
        /// <exclude />
        public PrimitiveModelEntity getContainer()
        {
            // The container is exposed only as the primitive entity interface, whatever its actual
            // type.
            VelteLix.PrimitiveModelEntity temp = r.getContainer();
            PrimitiveModelEntity result = new PrimitiveModelEntityImpl(temp);
            return result;
        }
       
        /// <summary>
        /// Gets a string representation of this object.
        /// </summary>
        /// <returns>
        /// A string representation of this object.
        /// </returns>
        public string getDisplayString()
        {
            return r.getDisplayString();
        }
    }
}
