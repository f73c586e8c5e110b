/*
 * Wraps a VelteLix.PhysicsPkg.PhysicsField for COM clients, forwarding every call to the held
 * object r and converting the results back into FenteVo types. String, bool and long results pass
 * through unchanged. Each returned VelteLix entity is wrapped in a fresh FenteVo wrapper, so one
 * underlying entity can be reached through many wrapper instances. Methods with optional arguments
 * take Object parameters and pick an overload of the wrapped object by the runtime types they
 * receive. Equality and hashing follow r, so wrappers over equal entities compare equal.
 */
using System;
using System.Runtime.InteropServices;
namespace FenteVo
{
    /// <summary>
    /// With ClassInterfaceType.None no class interface is generated, so COM callers reach these
    /// members only through the PhysicsField interface the class implements.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class PhysicsFieldImpl : PhysicsField
    {
        /// <summary>
        /// The wrapped entity that every member forwards to; it is assigned only in the internal
        /// constructor, so only code in this assembly creates these wrappers.
        /// </summary>
        private VelteLix.PhysicsPkg.PhysicsField r;
        internal PhysicsFieldImpl(VelteLix.PhysicsPkg.PhysicsField r)
        {
            this.r = r;
        }
        public String[] get_component()
        {
            return r.component();
        }
        /// <summary>
        /// An omitted Optional Object argument arrives as System.Reflection.Missing, so the
        /// argument types select the overload: component(new[] {"u"}) with o2 omitted takes the
        /// first branch, and component(2, "u") takes the second.
        /// </summary>
        public PhysicsField component([OptionalAttribute] Object o1, [OptionalAttribute] Object o2)
        {
            if (o1 is String[] && o2 is System.Reflection.Missing)
            {
                VelteLix.PhysicsPkg.PhysicsField g = r.component((String[])o1);
                PhysicsField h = new PhysicsFieldImpl(g);
                return h;
            }
            // Int16 is accepted alongside int so that callers passing a 16-bit integer are served
            // too; Convert.ToInt32 widens either, so a short 3 reaches r.component as 3.
            if ((o1 is int || o1 is Int16) && o2 is String)
            {
                VelteLix.PhysicsPkg.PhysicsField i = r.component(Convert.ToInt32(o1), (String)o2);
                PhysicsField j = new PhysicsFieldImpl(i);
                return j;
            }
            // Reached for null, for a long or double first argument, for a String[] followed by a
            // second argument, or for any other combination not matched above.
            throw new ArgumentException("Invalid argument type for function: PhysicsField.component");
        }
        public String get_field()
        {
            return r.field();
        }
        /// <summary>
        /// The entity returned by r.field(name) is wrapped in a new PhysicsFieldImpl, which is a
        /// different instance from this one.
        /// </summary>
        public PhysicsField field(String name)
        {
            VelteLix.PhysicsPkg.PhysicsField g = r.field(name);
            PhysicsField h = new PhysicsFieldImpl(g);
            return h;
        }
        /// <summary>
        /// The members from here on reach the VelteLix.ModelEntity base by casting r. Setter-style
        /// calls such as this one wrap the returned entity in ModelEntityImpl, so the caller gets a
        /// ModelEntity rather than a PhysicsField view.
        /// </summary>
        public ModelEntity active(bool flag)
        {
            VelteLix.ModelEntity g = ((VelteLix.ModelEntity)r).active(flag);
            ModelEntity h = new ModelEntityImpl(g);
            return h;
        }
        public String get_author()
        {
            return ((VelteLix.ModelEntity)r).author();
        }
        public ModelEntity author(String name)
        {
            VelteLix.ModelEntity g = ((VelteLix.ModelEntity)r).author(name);
            ModelEntity h = new ModelEntityImpl(g);
            return h;
        }
        public String get_comments()
        {
            return ((VelteLix.ModelEntity)r).comments();
        }
        public ModelEntity comments(String comment)
        {
            VelteLix.ModelEntity g = ((VelteLix.ModelEntity)r).comments(comment);
            ModelEntity h = new ModelEntityImpl(g);
            return h;
        }
        public String dateCreated()
        {
            return ((VelteLix.ModelEntity)r).dateCreated();
        }
        public String dateModified()
        {
            return ((VelteLix.ModelEntity)r).dateModified();
        }
        /// <summary>
        /// With the argument omitted the no-argument docMarker is called, and with a String the
        /// one-argument form is called; null or any other type throws ArgumentException.
        /// </summary>
        public String docMarker([OptionalAttribute] Object o1)
        {
            if (o1 is System.Reflection.Missing)
            {
                return ((VelteLix.ModelEntity)r).docMarker();
            }
            if (o1 is String)
            {
                return ((VelteLix.ModelEntity)r).docMarker((String)o1);
            }
            throw new ArgumentException("Invalid argument type for function: PhysicsField.docMarker");
        }
        /// <summary>
        /// Uses the same dispatch as docMarker: an omitted argument selects help(), a String
        /// selects help(String), and anything else throws.
        /// </summary>
        public String help([OptionalAttribute] Object o1)
        {
            if (o1 is System.Reflection.Missing)
            {
                return ((VelteLix.ModelEntity)r).help();
            }
            if (o1 is String)
            {
                return ((VelteLix.ModelEntity)r).help((String)o1);
            }
            throw new ArgumentException("Invalid argument type for function: PhysicsField.help");
        }
        public String icon()
        {
            return ((VelteLix.ModelEntity)r).icon();
        }
        public bool isActive()
        {
            return ((VelteLix.ModelEntity)r).isActive();
        }
        public String get_label()
        {
            return ((VelteLix.ModelEntity)r).label();
        }
        public ModelEntity label(String label)
        {
            VelteLix.ModelEntity g = ((VelteLix.ModelEntity)r).label(label);
            ModelEntity h = new ModelEntityImpl(g);
            return h;
        }
        public String lastModifiedBy()
        {
            return ((VelteLix.ModelEntity)r).lastModifiedBy();
        }
        public String get_model()
        {
            return ((VelteLix.ModelEntity)r).model();
        }
        public ModelEntity model(String modelTag)
        {
            VelteLix.ModelEntity g = ((VelteLix.ModelEntity)r).model(modelTag);
            ModelEntity h = new ModelEntityImpl(g);
            return h;
        }
        public String get_name()
        {
            return ((VelteLix.ModelEntity)r).name();
        }
        public ModelEntity name(String arg0)
        {
            VelteLix.ModelEntity g = ((VelteLix.ModelEntity)r).name(arg0);
            ModelEntity h = new ModelEntityImpl(g);
            return h;
        }
        public ModelEntity resetAuthor(String name)
        {
            VelteLix.ModelEntity g = ((VelteLix.ModelEntity)r).resetAuthor(name);
            ModelEntity h = new ModelEntityImpl(g);
            return h;
        }
        public String scope()
        {
            return ((VelteLix.ModelEntity)r).scope();
        }
        public String get_tag()
        {
            return ((VelteLix.ModelEntity)r).tag();
        }
        public ModelEntity tag(String tag)
        {
            VelteLix.ModelEntity g = ((VelteLix.ModelEntity)r).tag(tag);
            ModelEntity h = new ModelEntityImpl(g);
            return h;
        }
        public long timeCreated()
        {
            return ((VelteLix.ModelEntity)r).timeCreated();
        }
        public long timeModified()
        {
            return ((VelteLix.ModelEntity)r).timeModified();
        }
        public String get_version()
        {
            return ((VelteLix.ModelEntity)r).version();
        }
        public ModelEntity version(String version)
        {
            VelteLix.ModelEntity g = ((VelteLix.ModelEntity)r).version(version);
            ModelEntity h = new ModelEntityImpl(g);
            return h;
        }
        public override String ToString()
        {
            return r.ToString();
        }
        /// <summary>
        /// Delegating to r keeps hashing consistent with Equals below, which also compares the
        /// wrapped entities.
        /// </summary>
        public override int GetHashCode()
        {
            return r.GetHashCode();
        }
        /// <summary>
        /// Wrappers are created anew on each call, so two wrappers over the same entity are
        /// different references. This compares r instead, and any object that is not a
        /// PhysicsFieldImpl, including null, gives false.
        /// </summary>
        public override bool Equals(Object obj)
        {
            global::FenteVo.PhysicsFieldImpl k = obj as global::FenteVo.PhysicsFieldImpl;
            if (k == null)
            {
                return false;
            }
            return r.Equals(k.r);
        }
        /// <summary>
        /// Reaches the PrimitiveModelEntity base by a cast and wraps the container it returns in a
        /// new PrimitiveModelEntityImpl.
        /// </summary>
        public PrimitiveModelEntity getContainer()
        {
            VelteLix.PrimitiveModelEntity g = ((VelteLix.PrimitiveModelEntity)r).getContainer();
            PrimitiveModelEntity h = new PrimitiveModelEntityImpl(g);
            return h;
        }
        public String getDisplayString()
        {
            return ((VelteLix.PrimitiveModelEntity)r).getDisplayString();
        }
    }
}
