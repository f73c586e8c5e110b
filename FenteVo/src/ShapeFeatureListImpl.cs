/*
 * Exposes a VelteLix.ShapeFeatureList to COM clients by wrapping it and forwarding calls to the
 * object held in r. Only create is called on ShapeFeatureList directly. The list operations cast r
 * to ModelEntityList<ShapeFeature>, and the entity and container members cast it to ModelEntity or
 * PrimitiveModelEntity. Each ShapeFeature handed out is wrapped in a new ShapeFeatureImpl through
 * that class's internal constructor, and entity setters return a new ModelEntityImpl. Members with
 * Optional Object parameters choose an overload by runtime type and reject other combinations with
 * ArgumentException.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;


using Debug = System.Diagnostics.Debug;

namespace FenteVo
{
    /// <summary>
    /// As with ShapeFeatureImpl, COM clients reach this type only through the ShapeFeatureList
    /// interface, because no class interface is generated.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class ShapeFeatureListImpl : ShapeFeatureList
    {
        /// <summary>
        /// The wrapped list, assigned only by the constructor; ToString, GetHashCode and Equals
        /// delegate to it.
        /// </summary>
        private VelteLix.ShapeFeatureList r;

        // CTOR
        internal ShapeFeatureListImpl(VelteLix.ShapeFeatureList r)
        {
            // There is no null check, so a null list is stored and the first forwarded call throws
            // NullReferenceException.
            this.r = r;
        }

        // METHODS
        
        public ShapeFeature create(string tag, string sfname)
        {
            // Called without a cast because create is declared on VelteLix.ShapeFeatureList. The
            // result is wrapped for COM in a new ShapeFeatureImpl.
            VelteLix.ShapeFeature ret0 = this.r.create(tag, sfname);
            ShapeFeature ret = new ShapeFeatureImpl(ret0);
            return ret;

        }

        /// <summary>
        /// This and the other list operations cast r to
        /// ModelEntityList&lt;VelteLix.ShapeFeature&gt;; if the wrapped object does not implement
        /// it, the cast throws InvalidCastException.
        /// </summary>
        public void clear()
        {
            ((VelteLix.ModelEntityList<VelteLix.ShapeFeature>)this.r).clear();
        }

        public ShapeFeature copy(
            // Optional Parameters
            [Optional] Object _object1, 
            [Optional] Object _object2, 
            [Optional] Object _object3)
        {
            // The third argument decides the form. copy("a", "b") has a Missing third argument and
            // uses the two-string overload, and copy("a", "b", "c") uses the three-string
            // overload. A null or non-string in any position throws ArgumentException.
            if (_object1 is string && _object2 is string && _object3 is Missing)
            {
                VelteLix.ShapeFeature ret0 = ((VelteLix.ModelEntityList<VelteLix.ShapeFeature>)this.r).copy( (string)_object1, (string)_object2);
                ShapeFeature ret = new ShapeFeatureImpl(ret0);
                return ret;

            }
            else if (_object1 is string && _object2 is string && _object3 is string)
            {
                VelteLix.ShapeFeature ret0 = ((VelteLix.ModelEntityList<VelteLix.ShapeFeature>)this.r).copy( (string)_object1, (string)_object2, (string)_object3);
                ShapeFeature ret = new ShapeFeatureImpl(ret0);
                return ret;

            }
            else
            {
                throw new System.ArgumentException("Invalid argument type for function: ShapeFeatureList.copy");
            }
        }

        public ShapeFeature copyTo(string newTag, string tag, string insertAfter)
        {
            // The parameters are typed strings, so no runtime dispatch is needed; COM supplies all
            // three.
            VelteLix.ShapeFeature ret0 = ((VelteLix.ModelEntityList<VelteLix.ShapeFeature>)this.r).copyTo(newTag, tag, insertAfter);
            ShapeFeature ret = new ShapeFeatureImpl(ret0);
            return ret;

        }

        public ShapeFeature duplicate(string newTag, string tag)
        {
            VelteLix.ShapeFeature ret0 = ((VelteLix.ModelEntityList<VelteLix.ShapeFeature>)this.r).duplicate(newTag, tag);
            ShapeFeature ret = new ShapeFeatureImpl(ret0);
            return ret;

        }

        public ShapeFeature duplicateTo(string newTag, string tag, string insertAfter)
        {
            VelteLix.ShapeFeature ret0 = ((VelteLix.ModelEntityList<VelteLix.ShapeFeature>)this.r).duplicateTo(newTag, tag, insertAfter);
            ShapeFeature ret = new ShapeFeatureImpl(ret0);
            return ret;

        }

        public ShapeFeature get(string tag)
        {
            // A new ShapeFeatureImpl is built on every call, so two calls of get("x") return
            // distinct objects. These compare equal through Equals when the wrapped features are
            // equal.
            VelteLix.ShapeFeature ret0 = ((VelteLix.ModelEntityList<VelteLix.ShapeFeature>)this.r).get(tag);
            ShapeFeature ret = new ShapeFeatureImpl(ret0);
            return ret;

        }

        public int index(string tag)
        {
            // The index comes straight from the underlying list, with no conversion or range
            // handling in this method.
            return ((VelteLix.ModelEntityList<VelteLix.ShapeFeature>)this.r).index(tag);
        }

        public void remove(string tag)
        {
            ((VelteLix.ModelEntityList<VelteLix.ShapeFeature>)this.r).remove(tag);
        }

        public int size()
        {
            return ((VelteLix.ModelEntityList<VelteLix.ShapeFeature>)this.r).size();
        }

        public string[] tags()
        {
            return ((VelteLix.ModelEntityList<VelteLix.ShapeFeature>)this.r).tags();
        }

        public string uniquetag(string tag)
        {
            return ((VelteLix.ModelEntityList<VelteLix.ShapeFeature>)this.r).uniquetag(tag);
        }

        public ModelEntity active(bool flag)
        {
            // Returns a new ModelEntityImpl around the result rather than this list wrapper, so
            // chained calls lose the list members.
            VelteLix.ModelEntity ret0 = ((VelteLix.ModelEntity)this.r).active(flag);
            ModelEntity ret = new ModelEntityImpl(ret0);
            return ret;

        }

        public string get_author()
        {
            // The no-argument author overload is the getter; author(name) below is the setter, and
            // the other get_ members follow the same pairing.
            return ((VelteLix.ModelEntity)this.r).author();
        }

        public ModelEntity author(string name)
        {
            VelteLix.ModelEntity ret0 = ((VelteLix.ModelEntity)this.r).author(name);
            ModelEntity ret = new ModelEntityImpl(ret0);
            return ret;

        }

        public string get_comments()
        {
            return ((VelteLix.ModelEntity)this.r).comments();
        }

        public ModelEntity comments(string comment)
        {
            VelteLix.ModelEntity ret0 = ((VelteLix.ModelEntity)this.r).comments(comment);
            ModelEntity ret = new ModelEntityImpl(ret0);
            return ret;

        }

        public string dateCreated()
        {
            return ((VelteLix.ModelEntity)this.r).dateCreated();
        }

        public string dateModified()
        {
            return ((VelteLix.ModelEntity)this.r).dateModified();
        }

        public string docMarker(
            // Optional Parameters
            [Optional] Object _object1)
        {
            // Missing selects the no-argument overload and a string selects the one-string
            // overload. Null or any other type throws ArgumentException.
            if (_object1 is Missing)
            {
                return ((VelteLix.ModelEntity)this.r).docMarker();
            }
            else if (_object1 is string)
            {
                return ((VelteLix.ModelEntity)this.r).docMarker( (string)_object1);
            }
            else
            {
                throw new System.ArgumentException("Invalid argument type for function: ShapeFeatureList.docMarker");
            }
        }

        public string help(
            // Optional Parameters
            [Optional] Object _object1)
        {
            // The dispatch is the same as in docMarker: Missing or a string, and nothing else.
            if (_object1 is Missing)
            {
                return ((VelteLix.ModelEntity)this.r).help();
            }
            else if (_object1 is string)
            {
                return ((VelteLix.ModelEntity)this.r).help( (string)_object1);
            }
            else
            {
                throw new System.ArgumentException("Invalid argument type for function: ShapeFeatureList.help");
            }
        }

        public string icon()
        {
            return ((VelteLix.ModelEntity)this.r).icon();
        }

        public Boolean isActive()
        {
            return ((VelteLix.ModelEntity)this.r).isActive();
        }

        public string get_label()
        {
            return ((VelteLix.ModelEntity)this.r).label();
        }

        public ModelEntity label(string label)
        {
            VelteLix.ModelEntity ret0 = ((VelteLix.ModelEntity)this.r).label(label);
            ModelEntity ret = new ModelEntityImpl(ret0);
            return ret;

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
            VelteLix.ModelEntity ret0 = ((VelteLix.ModelEntity)this.r).model(modelTag);
            ModelEntity ret = new ModelEntityImpl(ret0);
            return ret;

        }

        public string get_name()
        {
            return ((VelteLix.ModelEntity)this.r).name();
        }

        public ModelEntity name(string arg0)
        {
            VelteLix.ModelEntity ret0 = ((VelteLix.ModelEntity)this.r).name(arg0);
            ModelEntity ret = new ModelEntityImpl(ret0);
            return ret;

        }

        public ModelEntity resetAuthor(string name)
        {
            VelteLix.ModelEntity ret0 = ((VelteLix.ModelEntity)this.r).resetAuthor(name);
            ModelEntity ret = new ModelEntityImpl(ret0);
            return ret;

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
            VelteLix.ModelEntity ret0 = ((VelteLix.ModelEntity)this.r).tag(tag);
            ModelEntity ret = new ModelEntityImpl(ret0);
            return ret;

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
            VelteLix.ModelEntity ret0 = ((VelteLix.ModelEntity)this.r).version(version);
            ModelEntity ret = new ModelEntityImpl(ret0);
            return ret;

        }

        // OBJECT METHODS

        public override string ToString()
        {
            return this.r.ToString();
        }

        public override int GetHashCode()
        {
            // Delegating to the wrapped list keeps hash codes consistent with Equals.
            return this.r.GetHashCode();
        }

        public override bool Equals(Object obj)
        {
            // The local r is the other wrapper and hides the field, so r.r is that wrapper's list.
            // Null and objects of other types compare unequal.
            ShapeFeatureListImpl r = obj as ShapeFeatureListImpl;
            if (r == null)
            {
                return false;
            }

            return this.r.Equals(r.r);
        }

        public PrimitiveModelEntity getContainer()
        {
            // The container is reached through a cast to PrimitiveModelEntity and wrapped in a new
            // PrimitiveModelEntityImpl on each call.
            VelteLix.PrimitiveModelEntity ret0 = ((VelteLix.PrimitiveModelEntity)this.r).getContainer();
            PrimitiveModelEntity ret = new PrimitiveModelEntityImpl(ret0);
            return ret;
        }

        public string getDisplayString()
        {
            return ((VelteLix.PrimitiveModelEntity)this.r).getDisplayString();
        }
    }
}
