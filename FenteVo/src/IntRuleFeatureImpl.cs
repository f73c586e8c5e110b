/*
 * Exposes one VelteLix.IntRuleFeature to COM callers, forwarding each member to the object held in
 * its single field. Beyond the entity members shared with the other wrappers, it carries one
 * integer setting, read by get_order and written by order. VelteLix entities that come back are
 * wrapped in new ModelEntityImpl or PrimitiveModelEntityImpl objects, while strings and numbers
 * pass straight through. Equality and hashing follow the wrapped object.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using VelteLix;
namespace FenteVo
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class IntRuleFeatureImpl : IntRuleFeature
    {
        /// <summary>
        /// The wrapped VelteLix rule feature, set once by the constructor and used by every member.
        /// </summary>
        VelteLix.IntRuleFeature r;

        /// <summary>
        /// Internal, so outside callers get instances from IntRuleFeatureListImpl members such as
        /// create and get.
        /// </summary>
        internal IntRuleFeatureImpl(VelteLix.IntRuleFeature r)
        {
            this.r = r;
        }

        //Methods
        /// <summary>
        /// DESCRIPTION:
        ///   Returns the approximation order of the Gauss integration rule.
        /// </summary>
        public int get_order()
        {
            // The int reported by the wrapped rule is returned as is; get_ marks the reading side
            // of the order pair.
            return r.order();
        }

        /// <summary>
        /// DESCRIPTION:
        ///   Sets the approximation order of the Gauss integration rule.
        /// </summary>
        public void order(int gporder)
        {
            // gporder goes to r.order unchanged. Nothing here checks its range, so zero or
            // negative values reach VelteLix as given. Unlike the entity setters below, it returns
            // void, so there is no wrapper to chain from.
            r.order(gporder);
        }

        // CommonMethods
        public ModelEntity active(bool flag)
        {
            // The result is wrapped in a new ModelEntityImpl rather than an IntRuleFeatureImpl,
            // and each setter in this group does the same.
            VelteLix.ModelEntity result = r.active(flag);
            FenteVo.ModelEntity wrapper = new ModelEntityImpl(result);
            return wrapper;
        }

        /// <summary>
        /// Reads through the parameterless r.author(), while author(string) writes the value and
        /// returns a wrapped ModelEntityImpl. comments, label, model, name, tag and version follow
        /// the same pairing.
        /// </summary>
        public string get_author()
        {
            return r.author();
        }

        public ModelEntity author(string name)
        {
            VelteLix.ModelEntity result = r.author(name);
            FenteVo.ModelEntity wrapper = new ModelEntityImpl(result);
            return wrapper;
        }

        public string get_comments()
        {
            return r.comments();
        }

        public ModelEntity comments(string comment)
        {
            VelteLix.ModelEntity result = r.comments(comment);
            FenteVo.ModelEntity wrapper = new ModelEntityImpl(result);
            return wrapper;
        }

        public string dateCreated()
        {
            return r.dateCreated();
        }

        public string dateModified()
        {
            return r.dateModified();
        }

        public string docMarker([Optional] System.Object o1)
        {
            // An omitted argument arrives as System.Reflection.Missing and selects r.docMarker(),
            // and a string selects r.docMarker(string). Any other value, null included, throws
            // ArgumentException naming IntRuleFeature.docMarker.
            if (o1 is System.Reflection.Missing)
                return r.docMarker();
            else if (o1 is string)
                return r.docMarker((string)o1);
            else
                throw new System.ArgumentException("Invalid argument type for function: IntRuleFeature.docMarker");
        }

        public string help([Optional] System.Object o1)
        {
            // Same dispatch as docMarker, made against r.help.
            if (o1 is System.Reflection.Missing)
                return r.help();
            else if (o1 is string)
                return r.help((string)o1);
            else
                throw new System.ArgumentException("Invalid argument type for function: IntRuleFeature.help");
        }

        public string icon()
        {
            return r.icon();
        }

        public bool isActive()
        {
            return r.isActive();
        }

        public string get_label()
        {
            return r.label();
        }

        public ModelEntity label(string label)
        {
            VelteLix.ModelEntity result = r.label(label);
            FenteVo.ModelEntity wrapper = new ModelEntityImpl(result);
            return wrapper;
        }

        public string lastModifiedBy()
        {
            return r.lastModifiedBy();
        }

        public string get_model()
        {
            return r.model();
        }

        public ModelEntity model(string modelTag)
        {
            VelteLix.ModelEntity result = r.model(modelTag);
            FenteVo.ModelEntity wrapper = new ModelEntityImpl(result);
            return wrapper;
        }

        public string get_name()
        {
            return r.name();
        }

        public ModelEntity name(string arg0)
        {
            VelteLix.ModelEntity result = r.name(arg0);
            FenteVo.ModelEntity wrapper = new ModelEntityImpl(result);
            return wrapper;
        }

        public ModelEntity resetAuthor(string name)
        {
            VelteLix.ModelEntity result = r.resetAuthor(name);
            FenteVo.ModelEntity wrapper = new ModelEntityImpl(result);
            return wrapper;
        }

        public string scope()
        {
            return r.scope();
        }

        public string get_tag()
        {
            return r.tag();
        }

        public ModelEntity tag(string tag)
        {
            VelteLix.ModelEntity result = r.tag(tag);
            FenteVo.ModelEntity wrapper = new ModelEntityImpl(result);
            return wrapper;
        }

        public long timeCreated()
        {
            return r.timeCreated();
        }

        public long timeModified()
        {
            return r.timeModified();
        }

        public string get_version()
        {
            return r.version();
        }

        public ModelEntity version(string version)
        {
            VelteLix.ModelEntity result = r.version(version);
            FenteVo.ModelEntity wrapper = new ModelEntityImpl(result);
            return wrapper;
        }

        // MISC
        public override string ToString()
        {
            return r.ToString();
        }
        public override int GetHashCode()
        {
            // The hash comes from the wrapped object, so it stays consistent with Equals below.
            return r.GetHashCode();
        }
        public override bool Equals(object obj)
        {
            // Only another IntRuleFeatureImpl or a derived object passes the as cast. Null and
            // other wrapper types return false, and a match is decided by r.Equals on the two
            // wrapped objects.
            FenteVo.IntRuleFeatureImpl other = obj as FenteVo.IntRuleFeatureImpl;
            if (other == null)
                return false;
            else
                return r.Equals(other.r);
        }
        public PrimitiveModelEntity getContainer()
        {
            // Wraps the container in a new PrimitiveModelEntityImpl on each call.
            VelteLix.PrimitiveModelEntity result = r.getContainer();
            FenteVo.PrimitiveModelEntity wrapper = new PrimitiveModelEntityImpl(result);
            return wrapper;
        }
        public string getDisplayString()
        {
            return r.getDisplayString();
        }
    }
}
