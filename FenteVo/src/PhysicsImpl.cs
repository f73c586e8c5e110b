/*
 * Wraps a VelteLix.PhysicsPkg.Physics for COM clients, forwarding each call to the held object r
 * and converting the results into FenteVo wrappers. feature(), featureInfo(), field() and prop()
 * return list wrappers, while their get_ forms take a tag or name and return one wrapped item.
 * create picks one of two wrapped overloads from the runtime types of its Optional Object
 * arguments. Selection, ModelEntity and PrimitiveModelEntity members reach those base types by
 * casting r, and equality and hashing follow r.
 */
using System;
using System.Runtime.InteropServices;
namespace FenteVo
{
    /// <summary>
    /// No class interface is generated, so COM callers use only the Physics interface this class
    /// implements.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class PhysicsImpl : Physics
    {
        /// <summary>
        /// The wrapped physics object that every member forwards to; it is assigned only in the
        /// internal constructor.
        /// </summary>
        private VelteLix.PhysicsPkg.Physics r;
        internal PhysicsImpl(VelteLix.PhysicsPkg.Physics r)
        {
            this.r = r;
        }
        /// <summary>
        /// Omitted arguments arrive as System.Reflection.Missing. So create("a", "b") takes the
        /// two-string overload, and create("a", "b", 1) takes the three-argument one with 1 passed
        /// as an int.
        /// </summary>
        public PhysicsFeature create([OptionalAttribute] Object o1, [OptionalAttribute] Object o2, [OptionalAttribute] Object o3)
        {
            if (o1 is String && o2 is String && o3 is System.Reflection.Missing)
            {
                VelteLix.PhysicsPkg.PhysicsFeature g = r.create((String)o1, (String)o2);
                PhysicsFeature h = new PhysicsFeatureImpl(g);
                return h;
            }
            // A 16-bit integer is accepted as well and widened by Convert.ToInt32, so a short 2
            // reaches r.create as 2.
            if (o1 is String && o2 is String && (o3 is int || o3 is Int16))
            {
                VelteLix.PhysicsPkg.PhysicsFeature i = r.create((String)o1, (String)o2, Convert.ToInt32(o3));
                PhysicsFeature j = new PhysicsFeatureImpl(i);
                return j;
            }
            // Reached for null or non-String first arguments, for fewer than two arguments, or for
            // a third argument that is neither omitted nor an int or Int16, such as a long or
            // double.
            throw new ArgumentException("Invalid argument type for function: Physics.create");
        }
        /// <summary>
        /// Each call wraps the diagram that r returns in a new DiagramImpl.
        /// </summary>
        public Diagram diagram()
        {
            VelteLix.Diagram g = r.diagram();
            Diagram h = new DiagramImpl(g);
            return h;
        }
        /// <summary>
        /// The argument-free form returns a wrapper over the whole feature list, while get_feature
        /// below returns one feature by tag.
        /// </summary>
        public PhysicsFeatureList feature()
        {
            VelteLix.PhysicsPkg.PhysicsFeatureList g = r.feature();
            PhysicsFeatureList h = new PhysicsFeatureListImpl(g);
            return h;
        }
        public PhysicsFeature get_feature(String tag)
        {
            VelteLix.PhysicsPkg.PhysicsFeature g = r.feature(tag);
            PhysicsFeature h = new PhysicsFeatureImpl(g);
            return h;
        }
        /// <summary>
        /// featureInfo follows the same pattern: the whole list here, and a single entry by tag in
        /// get_featureInfo.
        /// </summary>
        public FeatureInfoList featureInfo()
        {
            VelteLix.PhysicsPkg.FeatureInfoList g = r.featureInfo();
            FeatureInfoList h = new FeatureInfoListImpl(g);
            return h;
        }
        public FeatureInfo get_featureInfo(String tag)
        {
            VelteLix.PhysicsPkg.FeatureInfo g = r.featureInfo(tag);
            FeatureInfo h = new FeatureInfoImpl(g);
            return h;
        }
        /// <summary>
        /// Returns the field list when called without an argument; get_field looks up one field by
        /// its name string.
        /// </summary>
        public PhysicsFieldList field()
        {
            VelteLix.PhysicsPkg.PhysicsFieldList g = r.field();
            PhysicsFieldList h = new PhysicsFieldListImpl(g);
            return h;
        }
        public PhysicsField get_field(String field)
        {
            VelteLix.PhysicsPkg.PhysicsField g = r.field(field);
            PhysicsField h = new PhysicsFieldImpl(g);
            return h;
        }
        /// <summary>
        /// geom and getType return the strings from r unchanged.
        /// </summary>
        public String geom()
        {
            return r.geom();
        }
        public String getType()
        {
            return r.getType();
        }
        /// <summary>
        /// prop() returns the property list; get_prop wraps a single property selected by name.
        /// </summary>
        public PhysicsPropList prop()
        {
            VelteLix.PhysicsPkg.PhysicsPropList g = r.prop();
            PhysicsPropList h = new PhysicsPropListImpl(g);
            return h;
        }
        public PhysicsProp get_prop(String propname)
        {
            VelteLix.PhysicsPkg.PhysicsProp g = r.prop(propname);
            PhysicsProp h = new PhysicsPropImpl(g);
            return h;
        }
        /// <summary>
        /// The selection lives on the SelectionEntity base, which is reached by a cast; the result
        /// is wrapped in a new LocalSelectionImpl.
        /// </summary>
        public LocalSelection selection()
        {
            VelteLix.LocalSelection g = ((VelteLix.SelectionEntity)r).selection();
            LocalSelection h = new LocalSelectionImpl(g);
            return h;
        }
        /// <summary>
        /// The ModelEntity members from here on cast r to that base. Setter-style calls return the
        /// entity typed as ModelEntity, through a new ModelEntityImpl, rather than as Physics.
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
        /// An omitted argument calls docMarker() and a String calls docMarker(String); null or
        /// another type throws ArgumentException.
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
            throw new ArgumentException("Invalid argument type for function: Physics.docMarker");
        }
        /// <summary>
        /// Uses the same dispatch as docMarker: omitted selects help(), a String selects
        /// help(String), and anything else throws.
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
            throw new ArgumentException("Invalid argument type for function: Physics.help");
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
        /// Hashing follows r, which keeps it consistent with Equals below.
        /// </summary>
        public override int GetHashCode()
        {
            return r.GetHashCode();
        }
        /// <summary>
        /// Each call above creates fresh wrappers, so equality compares the wrapped objects
        /// instead; null or any non-PhysicsImpl object gives false.
        /// </summary>
        public override bool Equals(Object obj)
        {
            global::FenteVo.PhysicsImpl k = obj as global::FenteVo.PhysicsImpl;
            if (k == null)
            {
                return false;
            }
            return r.Equals(k.r);
        }
        /// <summary>
        /// Casts r to PrimitiveModelEntity and wraps the returned container in a new
        /// PrimitiveModelEntityImpl.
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
