using System;
using System.Reflection;
using System.Runtime.InteropServices;
using VelteLix;

namespace FenteVo
{
    /// <summary>
    /// <p>Provides access to the features under the global <strong>View</strong> node.</p>
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ViewFeatureListImpl : ViewFeatureList
    {
        private VelteLix.ViewFeatureList r;

        /// <summary>
        /// This is internal, so only code inside this assembly wraps library lists. COM clients
        /// receive instances already built.
        /// </summary>
        internal ViewFeatureListImpl(VelteLix.ViewFeatureList r)
        {
            this.r = r;
        }

        /// <summary>
        /// <p>Creates a view feature. </p>
        /// </summary>
        /// <param name="tag">  A string that sets the tag name of the created feature</param>
        /// <param name="type">  A string that specifies the selected view feature</param>
        public ViewFeature create(string tag, string type)
        {
            // The new feature is returned wrapped as a ViewFeature, so COM callers can set
            // properties on it directly without looking it up by tag.
            VelteLix.ViewFeature res = r.create(tag, type);
            ViewFeature ret = new ViewFeatureImpl(res);
            return ret;
        }

        /// <summary>
        /// <p>Removes all the objects in a list. </p>
        /// </summary>
        public void clear()
        {
            r.clear();
        }

        /// <summary>
        /// <p>Copies an object with a given tag. </p>
        /// </summary>
        /// <param name="o1">  <ul><li>An existing tag</li><li>An existing tag</li></ul>
        /// </param>
        /// <param name="o2">  <ul><li>A new tag</li><li>A new tag</li></ul>
        /// </param>
        /// <param name="o3">  Omitted or not used</param>
        public PropFeature copy([Optional] object o1, [Optional] object o2, [Optional] object o3)
        {
            // Both overloads need o1 and o2 as strings. Only the third argument picks between
            // them: Missing means the two-argument overload, and a string means the three-argument
            // one. A null or non-string o3 throws.
            if (o1 is string && o2 is string && o3 is Missing)
            {
                VelteLix.PropFeature res = r.copy((string)o1,(string)o2);
                PropFeature ret = new PropFeatureImpl(res);
                return ret;
            }
            else if (o1 is string && o2 is string && o3 is string)
            {
                VelteLix.PropFeature res = r.copy((string)o1,(string)o2,(string)o3);
                PropFeature ret = new PropFeatureImpl(res);
                return ret;
            }

            // This is reached when o1 or o2 is not a string, which includes omitted or null
            // arguments, or when o3 is neither Missing nor a string.
            throw new System.ArgumentException("Invalid argument type for function: ViewFeatureList.copy");
        }

        /// <summary>
        /// <p>Copies an object with a given tag and saves the copy in the list with a new tag, inserted after a specified tag. This function replaces the <code>copy()</code> function. </p>
        /// </summary>
        /// <param name="newTag">  A new tag</param>
        /// <param name="tag">  A current tag</param>
        /// <param name="insertAfter">  An existing tag or empty string</param>
        public PropFeature copyTo(string newTag, string tag, string insertAfter)
        {
            // insertAfter is passed on unchanged. How an empty string is handled is left to the
            // library.
            VelteLix.PropFeature res = r.copyTo(newTag, tag, insertAfter);
            PropFeature ret = new PropFeatureImpl(res);
            return ret;
        }

        /// <summary>
        /// <p>Duplicates an object with a given tag in the list. </p>
        /// </summary>
        /// <param name="newTag">  A tag name</param>
        /// <param name="tag">  An existing tag</param>
        public PropFeature duplicate(string newTag, string tag)
        {
            VelteLix.PropFeature res = r.duplicate(newTag, tag);
            PropFeature ret = new PropFeatureImpl(res);
            return ret;
        }

        /// <summary>
        /// <p>Duplicates an object with a given tag in the list and inserts the duplication after the tag specified or first. </p>
        /// </summary>
        /// <param name="newTag">  A tag name</param>
        /// <param name="tag">  An existing tag</param>
        /// <param name="insertAfter">  An existing tag or empty string</param>
        public PropFeature duplicateTo(string newTag, string tag, string insertAfter)
        {
            VelteLix.PropFeature res = r.duplicateTo(newTag, tag, insertAfter);
            PropFeature ret = new PropFeatureImpl(res);
            return ret;
        }

        /// <summary>
        /// <p>Gets an item with a given tag name. </p>
        /// </summary>
        /// <param name="tag">  A tag name</param>
        public PropFeature get(string tag)
        {
            // Items are wrapped as PropFeature, not ViewFeature. Code that needs the view-specific
            // members has to get the feature through create instead.
            VelteLix.PropFeature res = r.get(tag);
            PropFeature ret = new PropFeatureImpl(res);
            return ret;
        }

        /// <summary>
        /// <p>Gets the index of the item referred by a tag. </p>
        /// </summary>
        /// <param name="tag">  A tag name</param>
        public int index(string tag)
        {
            return r.index(tag);
        }

        /// <summary>
        /// <p>Removes an item with a given tag name. </p>
        /// </summary>
        /// <param name="tag">  A tag name</param>
        public void remove(string tag)
        {
            r.remove(tag);
        }

        /// <summary>
        /// <p>Gets the number of items in a list. </p>
        /// </summary>
        public int size()
        {
            return r.size();
        }

        /// <summary>
        /// <p>Gets the tags of a list of objects. </p>
        /// </summary>
        public string[] tags()
        {
            return r.tags();
        }

        /// <summary>
        /// <p>Gets a tag that is based on a given tag but is unique within a feature list. </p>
        /// </summary>
        /// <param name="tag">  A tag name</param>
        public string uniquetag(string tag)
        {
            return r.uniquetag(tag);
        }

        /// <summary>
        /// <p>Specifies whether an entity stored in a model is active or inactive. </p>
        /// </summary>
        /// <param name="flag">  A flag with <code>true</code> for active and <code>false</code> for inactive state</param>
        public ModelEntity active(bool flag)
        {
            VelteLix.ModelEntity res = r.active( flag);
            ModelEntity ret = new ModelEntityImpl(res);
            return ret;
        }

        /// <summary>
        /// <p>Returns the author of the data stored with a model node. </p>
        /// </summary>
        public string get_author()
        {
            return r.author();
        }

        /// <summary>
        /// <p>Sets the author of the data stored with a model node. </p>
        /// </summary>
        public ModelEntity author(string name)
        {
            VelteLix.ModelEntity res = r.author( name);
            ModelEntity ret = new ModelEntityImpl(res);
            return ret;
        }

        /// <summary>
        /// <p>Returns comments associated with a model node. </p>
        /// </summary>
        public string get_comments()
        {
            return r.comments();
        }

        /// <summary>
        /// <p>Sets comments associated with a model node. </p>
        /// </summary>
        public ModelEntity comments(string comment)
        {
            VelteLix.ModelEntity res = r.comments( comment);
            ModelEntity ret = new ModelEntityImpl(res);
            return ret;
        }

        /// <summary>
        /// <p>Returns the date the node was created. </p>
        /// </summary>
        public string dateCreated()
        {
            return r.dateCreated();
        }

        /// <summary>
        /// <p>Returns the date the sequence was modified. </p>
        /// </summary>
        public string dateModified()
        {
            return r.dateModified();
        }

        /// <summary>
        /// <p>Returns the documentation marker. </p>
        /// </summary>
        /// <param name="o1">  Omitted or not used</param>
        public string docMarker([Optional] object o1)
        {
            // An omitted argument arrives as Missing, which selects the parameterless overload. A
            // string is passed on, and any other type, including null, throws.
            if (o1 is Missing)
            {
                return r.docMarker();
            }
            else if (o1 is string)
            {
                return r.docMarker((string)o1);
            }

            throw new System.ArgumentException("Invalid argument type for function: ViewFeatureList.docMarker");
        }

        /// <summary>
        /// <p>Returns a web help URL from a node tag. </p>
        /// </summary>
        /// <param name="o1">  Omitted or not used</param>
        public string help([Optional] object o1)
        {
            if (o1 is Missing)
            {
                return r.help();
            }
            else if (o1 is string)
            {
                return r.help((string)o1);
            }

            throw new System.ArgumentException("Invalid argument type for function: ViewFeatureList.help");
        }

        /// <summary>
        /// <p>Returns name of the folder icon. </p>
        /// </summary>
        public string icon()
        {
            return r.icon();
        }

        /// <summary>
        /// <p>Returns <code>true</code> if the sequence is active; returns <code>false</code> otherwise. </p>
        /// </summary>
        public bool isActive()
        {
            return r.isActive();
        }

        /// <summary>
        /// <p>Returns the label that appears in the model builder tree. </p>
        /// </summary>
        public string get_label()
        {
            return r.label();
        }

        /// <summary>
        /// <p>Specifies the label that appears in the model builder tree. </p>
        /// </summary>
        public ModelEntity label(string label)
        {
            VelteLix.ModelEntity res = r.label( label);
            ModelEntity ret = new ModelEntityImpl(res);
            return ret;
        }

        /// <summary>
        /// <p>Returns the name of the last person or company that created or edited a node. </p>
        /// </summary>
        public string lastModifiedBy()
        {
            return r.lastModifiedBy();
        }

        /// <summary>
        /// <p>Returns a pointer to a parent model. </p>
        /// </summary>
        public string get_model()
        {
            return r.model();
        }

        /// <summary>
        /// <p>Sets a pointer to a parent model. </p>
        /// </summary>
        /// <param name="modelTag">  A reference model tag</param>
        public ModelEntity model(string modelTag)
        {
            VelteLix.ModelEntity res = r.model( modelTag);
            ModelEntity ret = new ModelEntityImpl(res);
            return ret;
        }

        /// <summary>
        /// <p>Returns the name of section. </p>
        /// </summary>
        public string get_name()
        {
            return r.name();
        }

        /// <summary>
        /// <p>Sets the name of section. </p>
        /// </summary>
        public ModelEntity name(string arg0)
        {
            VelteLix.ModelEntity res = r.name( arg0);
            ModelEntity ret = new ModelEntityImpl(res);
            return ret;
        }

        /// <summary>
        /// <p>Resets the author string. </p>
        /// </summary>
        public ModelEntity resetAuthor(string name)
        {
            VelteLix.ModelEntity res = r.resetAuthor( name);
            ModelEntity ret = new ModelEntityImpl(res);
            return ret;
        }

        /// <summary>
        /// <p>Returns the active scope level. </p>
        /// </summary>
        public string scope()
        {
            return r.scope();
        }

        /// <summary>
        /// <p>Returns the tag pointing to an existing model node in the model tree. </p>
        /// </summary>
        public string get_tag()
        {
            return r.tag();
        }

        /// <summary>
        /// <p>Sets a tag. </p>
        /// </summary>
        public ModelEntity tag(string tag)
        {
            VelteLix.ModelEntity res = r.tag( tag);
            ModelEntity ret = new ModelEntityImpl(res);
            return ret;
        }

        /// <summary>
        /// <p>Returns the time the node was created.</p>
        /// </summary>
        public long timeCreated()
        {
            return r.timeCreated();
        }

        /// <summary>
        /// <p>Returns the time the node was modified.</p>
        /// </summary>
        public long timeModified()
        {
            return r.timeModified();
        }

        /// <summary>
        /// <p>Returns a string containing the version number. </p>
        /// </summary>
        public string get_version()
        {
            return r.version();
        }

        /// <summary>
        /// <p>Sets a string containing the version number. </p>
        /// </summary>
        public ModelEntity version(string version)
        {
            VelteLix.ModelEntity res = r.version( version);
            ModelEntity ret = new ModelEntityImpl(res);
            return ret;
        }

        /// <summary>
        /// ToString, GetHashCode and Equals defer to the wrapped library list, so separate wrappers
        /// around the same list behave as equal.
        /// </summary>
        public override string ToString()
        {
            return r.ToString();
        }

        public override int GetHashCode()
        {
            return r.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // Equality depends on the wrapped list, not on the wrapper instance. A null value or a
            // different wrapper type returns false.
            ViewFeatureListImpl that = obj as ViewFeatureListImpl;
            if (that == null)
            {
                return false;
            }
            return r.Equals(that.r);
        }


        /// <summary>
        /// <p>Returns an object containing a pointer to the parent of this object.  For example, this can be a model or server object. An example of using server object: mpObj.getContainer where mpObj is a Java object created by <code>mphtensor(x)</code>. </p>
        /// </summary>
        public PrimitiveModelEntity getContainer()
        {
            VelteLix.PrimitiveModelEntity res = r.getContainer();
            PrimitiveModelEntity ret = new PrimitiveModelEntityImpl(res);
            return ret;
        }

        /// <summary>
        /// <p>Returns a string to be shown in the model builder tree node identifying the object. </p>
        /// </summary>
        public string getDisplayString()
        {
            return r.getDisplayString();
        }

        /// <summary>
        /// <p>Moves the item in the position informed by index <code>pos1</code> to the position informed by index <code>pos2</code>. </p>
        /// </summary>
        /// <param name="tag">  A tag name</param>
        /// <param name="newPosition">  An index</param>
        public void move(string tag, int newPosition)
        {
            r.move(tag, newPosition);
        }
    }
}
