namespace FenteVo
{
    using System;
    using System.Runtime.InteropServices;
    using System.Reflection;
    using VelteLix;

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class SolverSequenceListImpl : SolverSequenceList
    {
        /// <summary>
        /// The wrapped object that every member forwards to. Equality and hash code are taken from
        /// it, so it is set once in the constructor and never reassigned.
        /// </summary>
        private VelteLix.SolverSequenceList r;

        /// <exclude />
        internal SolverSequenceListImpl(VelteLix.SolverSequenceList r)
        {
            this.r = r;
        }

        /// <summary>
        /// This interface function creates a new item model entity of the
        /// specified type. The argument type creates an item of the specified
        /// class feature type. The argument tag allows the specification of the
        /// tag on creation. The argument type also allows the argument insertAfter
        /// which, if not specified, defaults to the current item. An unspecified
        /// tag creates a unique tag.
        /// </summary>
        /// <param name="o1">First argument of the function</param>
        /// <param name="o2">Second argument of the function</param>
        /// <param name="o3">Third argument of the function</param>
        /// <returns>The function return type</returns>
        public SolverSequence create([Optional] Object o1, 
                                     [Optional] Object o2,
                                     [Optional] Object o3)
        {
            // One tag only. The two trailing arguments must both be omitted. Passing a value for
            // the third argument while omitting the second matches no branch and is rejected.
            if (o1 is string && o2 is Missing && o3 is Missing) {
                VelteLix.SolverSequence temp = r.create((string)o1);
                SolverSequence result = new SolverSequenceImpl(temp);
                return result;
            }
            // Two strings with the third omitted select the two-argument overload. A null string
            // fails the "is string" test and falls through to the exception.
            if (o1 is string && o2 is string && o3 is Missing) {
                VelteLix.SolverSequence temp = r.create((string)o1, (string)o2);
                SolverSequence result = new SolverSequenceImpl(temp);
                return result;
            }
            // All three arguments must be strings. A mixed call such as (string, Missing, string)
            // is not treated as a default and falls through.
            if (o1 is string && o2 is string && o3 is string) {
                VelteLix.SolverSequence temp = r.create((string)o1, (string)o2, (string)o3);
                SolverSequence result = new SolverSequenceImpl(temp);
                return result;
            }

            // Reached for null arguments, non-string values or an unsupported combination of
            // omitted arguments. The underlying create is never called in that case.
            throw new System.ArgumentException("Invalid argument type for function: SolverSequenceList.create");
        }
       
        /// <summary>
        /// This interface function runs the sequence list.
        /// </summary>
        public void run()
        { 
            r.run();
        }
       
        /// <summary>
        /// This interface function removes all items from the item model entity.
        /// </summary>
        public void clear()
        { 
            r.clear();
        }
       
        /// <summary>
        /// This interface function makes a copy of an existing item. The copy
        /// can also be given a new tag on creation. The tag parameter allows
        /// the insertion of the copy after the item with the specified tag.
        /// </summary>
        /// <param name="o1">First argument of the function</param>
        /// <param name="o2">Second argument of the function</param>
        /// <param name="o3">Third argument of the function</param>
        /// <returns>The function return type</returns>
        public SolverSequence copy([Optional] Object o1, 
                                   [Optional] Object o2,
                                   [Optional] Object o3)
        {
            // Two strings with the third omitted select the two-argument copy overload.
            if (o1 is string && o2 is string && o3 is Missing) {
                VelteLix.SolverSequence temp = r.copy((string)o1, (string)o2);
                SolverSequence result = new SolverSequenceImpl(temp);
                return result;
            }
            // Three strings select the three-argument copy overload.
            if (o1 is string && o2 is string && o3 is string) {
                VelteLix.SolverSequence temp = r.copy((string)o1, (string)o2, (string)o3);
                SolverSequence result = new SolverSequenceImpl(temp);
                return result;
            }

            // A single string, a null or any non-string argument ends here without touching the
            // list.
            throw new System.ArgumentException("Invalid argument type for function: SolverSequenceList.copy");
        }
       
        /// <summary>
        /// This interface function makes a copy of an existing item. The copy
        /// is inserted after the item with the specified relative tag.
        /// </summary>
        /// <param name="newTag">
        /// Tag name for the new copied item. This tag name is generated
        /// automatically if newTag is empty
        /// </param>
        /// <param name="tag">Tag name for the item that needs to be copied.</param>
        /// <param name="insertAfter">
        /// Relative tag reference for insertion after.
        /// </param>
        /// <returns>The function return type</returns>
        public SolverSequence copyTo(string newTag,
                                     string tag,
                                     string insertAfter)
        { 
            // Each call returns a fresh wrapper, so callers must compare results with Equals
            // rather than by reference.
            VelteLix.SolverSequence temp = r.copyTo(newTag, tag, insertAfter);
            SolverSequence result = new SolverSequenceImpl(temp);
            return result;
        }
       
        /// <summary>
        /// This interface function duplicates an existing item. The duplicate is
        /// inserted directly after the original item.
        /// </summary>
        /// <param name="newTag">
        /// Tag name for the new duplicated item. This tag name is generated
        /// automatically if newTag is empty.
        /// </param>
        /// <param name="tag">
        /// Tag name for the item that needs to be duplicated.
        /// </param>
        /// <returns>The function return type</returns>
        public SolverSequence duplicate(string newTag,
                                        string tag)
        { 
            VelteLix.SolverSequence temp = r.duplicate(newTag, tag);
            SolverSequence result = new SolverSequenceImpl(temp);
            return result;
        }
       
        /// <summary>
        /// This interface function duplicates an existing item. The duplicated
        /// item is inserted after the item with the specified relative tag.
        /// </summary>
        /// <param name="newTag">
        /// Tag name for the new duplicated item. This tag name is generated
        /// automatically if newTag is empty
        /// </param>
        /// <param name="tag">
        /// Tag name for the item that needs to be duplicated.
        /// </param>
        /// <param name="insertAfter">
        ///  Relative tag reference for insertion after.
        /// </param>
        /// <returns>The function return type</returns>
        public SolverSequence duplicateTo(string newTag,
                                          string tag,
                                          string insertAfter)
        { 
            VelteLix.SolverSequence temp = r.duplicateTo(newTag, tag, insertAfter);
            SolverSequence result = new SolverSequenceImpl(temp);
            return result;
        }
       
        /// <summary>
        /// This interface function returns the item specified by the tag.
        /// </summary>
        /// <param name="tag">Tag name of the item to get.</param>
        /// <returns>The function return type</returns>
        public SolverSequence get(string tag)
        { 
            // The returned wrapper is new on every call. Two get calls with the same tag give
            // distinct wrappers that still compare equal through Equals.
            VelteLix.SolverSequence temp = r.get(tag);
            SolverSequence result = new SolverSequenceImpl(temp);
            return result;
        }
       
        /// <summary>
        /// This interface function returns index in the item array for the item
        /// with tag tag.
        /// </summary>
        /// <param name="tag">Tag name of the item get the index from.</param>
        /// <returns>The function return type</returns>
        public int index(string tag)
        { 
            return r.index(tag);
        }
       
        /// <summary>
        /// This interface function removes an item with the specified tag.
        /// </summary>
        /// <param name="tag">Tag name of the item to remove.</param>
        public void remove(string tag)
        { 
            r.remove(tag);
        }
       
        /// <summary>
        /// This interface function returns the number of items in the item array.
        /// </summary>
        /// <returns>The function return type</returns>
        public int size()
        { 
            return r.size();
        }
       
        /// <summary>
        /// This interface function returns the tags of the items in the list.
        /// </summary>
        /// <returns>The function return type</returns>
        public string[] tags()
        { 
            return r.tags();
        }
       
        /// <summary>
        /// This interface function returns unique tag name based on the previously
        /// entered tag.
        /// </summary>
        /// <param name="tag">Previously entered tag name.</param>
        /// <returns>The function return type</returns>
        public string uniquetag(string tag)
        { 
            return r.uniquetag(tag);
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
            // The result is wrapped as the general ModelEntity interface, not as this list type,
            // so chained calls only see ModelEntity members.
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
            // The getter is exposed under a separate name because the setter author(string)
            // already takes the plain name on the COM interface.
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
            // An omitted argument selects the parameterless overload. An explicit null is neither
            // Missing nor a string and is rejected.
            if(o1 is Missing)
                return r.docMarker();
            if(o1 is string)
                return r.docMarker((string)o1);

            throw new System.ArgumentException("Invalid argument type for function: SolverSequenceList.docMarker");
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
            // Same dispatch as docMarker. Omitted means the parameterless overload; a string,
            // including an empty one, is passed through unchanged.
            if(o1 is Missing)
                return r.help();
            if(o1 is string)
                return r.help((string)o1);

            throw new System.ArgumentException("Invalid argument type for function: SolverSequenceList.help");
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
            // Delegates to the wrapped object so the text matches what the underlying API reports.
            return r.ToString();
        }
       
        /// <exclude />
        override public int GetHashCode()
        {
            // Hash code comes from the wrapped object to stay consistent with Equals, which also
            // compares wrapped objects.
            return r.GetHashCode();
        }
       
        /// <exclude />
        override public bool Equals(object obj)
        {
            // Only another SolverSequenceListImpl can be equal. A different wrapper type around
            // the same underlying object returns false.
            SolverSequenceListImpl sobj = obj as SolverSequenceListImpl;
            if (sobj == null)
                return false;
            // Compares the wrapped objects, so two separate wrappers of the same underlying list
            // are equal.
            return (r.Equals(sobj.r));
        }
       
        /// <exclude />
        public PrimitiveModelEntity getContainer()
        {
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
