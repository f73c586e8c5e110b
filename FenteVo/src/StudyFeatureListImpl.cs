/*
 * Exposes a feature list to COM callers by wrapping an inner VelteLix.StudyFeatureList and passing
 * every member on to it. The single field r is the only state. Each call reaches r either directly
 * or through an `as` view of it: ModelEntityList<VelteLix.PropFeature> for list operations,
 * VelteLix.ModelEntity for metadata, VelteLix.PrimitiveModelEntity for container and display text,
 * and VelteLix.IListMove for reordering. Inner objects that come back are wrapped in new
 * StudyFeatureImpl, PropFeatureImpl, ModelEntityImpl or PrimitiveModelEntityImpl instances, so
 * callers see no VelteLix types. Members with [Optional] object parameters pick an inner overload
 * by testing which arguments are strings and which are Missing.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;


namespace FenteVo
{
    /// <summary>
    /// ClassInterfaceType.None means COM sees only the members of the implemented StudyFeatureList
    /// interface; no class interface is generated for the concrete type.
    /// </summary>
    [ComVisible(true),ClassInterface(ClassInterfaceType.None)]
    public class StudyFeatureListImpl : StudyFeatureList
    {
        /// <summary>
        /// The wrapped inner list, set once by the constructor and never reassigned here. Every
        /// member reads through it, including Equals and GetHashCode, so the wrapper reports the
        /// inner list's state at call time.
        /// </summary>
        private VelteLix.StudyFeatureList r;
        
        /// <summary>
        /// Internal, so only this assembly makes these wrappers, for example StudyImpl.feature
        /// around the list it gets from its inner study. The reference is stored as given, with no
        /// check.
        /// </summary>
        internal StudyFeatureListImpl(VelteLix.StudyFeatureList r)
        {
            this.@r = @r;
        }
        
        /// <summary>
        /// Calls the inner list's own create directly, with no cast, and wraps the new feature in a
        /// StudyFeatureImpl. Each call yields a fresh wrapper object.
        /// </summary>
        public StudyFeature create(string tag, string type)
        {
            
            VelteLix.StudyFeature @result;
            @result = @r.create(tag, type);
            StudyFeature @camelResult = (StudyFeature) new StudyFeatureImpl(@result);
            return @camelResult;
        }
        
        /// <summary>
        /// Goes through the ModelEntityList&lt;VelteLix.PropFeature&gt; view of r, as every list
        /// member below does. If r did not implement that interface, the `as` cast would give null
        /// and the call would throw NullReferenceException.
        /// </summary>
        public void clear()
        {
            
            (@r as VelteLix.ModelEntityList<VelteLix.PropFeature>).clear();
        }
        
        /// <summary>
        /// Picks the inner overload from the argument types. copy("a", "b") leaves o3 as Missing,
        /// which is what COM and C# pass for an omitted [Optional] object, so it takes the
        /// two-string form. copy("a", "b", "c") takes the three-string form. Any other shape
        /// reaches the ArgumentException, such as a single string or a number.
        /// </summary>
        public PropFeature copy([Optional] Object o1, [Optional] Object o2, [Optional] Object o3)
        {
            
            // An omitted o3 arrives as Missing, not null, so the two-argument case has to test for
            // Missing explicitly.
            if ((o1 is string) && (o2 is string) && (o3 is Missing))
            {
                
                VelteLix.PropFeature @result;
                @result = (@r as VelteLix.ModelEntityList<VelteLix.PropFeature>).copy((string) @o1, (string) @o2);
                PropFeature @camelResult = (PropFeature) new PropFeatureImpl(@result);
                return @camelResult;
            }
            // Here all three arguments are strings, and all three are passed to the inner copy in
            // order.
            if ((o1 is string) && (o2 is string) && (o3 is string))
            {
                
                VelteLix.PropFeature @result;
                @result = (@r as VelteLix.ModelEntityList<VelteLix.PropFeature>).copy((string) @o1, (string) @o2, (string) @o3);
                PropFeature @camelResult = (PropFeature) new PropFeatureImpl(@result);
                return @camelResult;
            }
            // A null argument also ends here, because null fails the `is string` test and never
            // reaches the inner list.
            throw new ArgumentException("Invalid argument type for function: StudyFeatureList.copy");
        }
        
        /// <summary>
        /// Passes the three tags through unchanged. The result is wrapped as a PropFeatureImpl, the
        /// same way copy's result is.
        /// </summary>
        public PropFeature copyTo(string newTag, string tag, string insertAfter)
        {
            
            VelteLix.PropFeature @result;
            @result = (@r as VelteLix.ModelEntityList<VelteLix.PropFeature>).copyTo(@newTag, @tag, @insertAfter);
            PropFeature @camelResult = (PropFeature) new PropFeatureImpl(@result);
            return @camelResult;
        }
        
        /// <summary>
        /// Two-tag form; duplicateTo below adds the insertAfter tag.
        /// </summary>
        public PropFeature duplicate(string newTag, string tag)
        {
            
            VelteLix.PropFeature @result;
            @result = (@r as VelteLix.ModelEntityList<VelteLix.PropFeature>).duplicate(@newTag, @tag);
            PropFeature @camelResult = (PropFeature) new PropFeatureImpl(@result);
            return @camelResult;
        }
        
        public PropFeature duplicateTo(string newTag, string tag, string insertAfter)
        {
            
            VelteLix.PropFeature @result;
            @result = (@r as VelteLix.ModelEntityList<VelteLix.PropFeature>).duplicateTo(
                @newTag, 
                @tag, 
                @insertAfter
            );
            PropFeature @camelResult = (PropFeature) new PropFeatureImpl(@result);
            return @camelResult;
        }
        
        /// <summary>
        /// The inner result is wrapped exactly as returned, whatever it is. The wrapper itself does
        /// not test whether a feature with this tag exists.
        /// </summary>
        public PropFeature get(string tag)
        {
            
            VelteLix.PropFeature @result;
            @result = (@r as VelteLix.ModelEntityList<VelteLix.PropFeature>).get(@tag);
            PropFeature @camelResult = (PropFeature) new PropFeatureImpl(@result);
            return @camelResult;
        }
        
        /// <summary>
        /// Returns the inner list's position value unchanged; no renumbering happens here.
        /// </summary>
        public int index(string tag)
        {
            
            return (@r as VelteLix.ModelEntityList<VelteLix.PropFeature>).index(@tag);
        }
        
        /// <summary>
        /// The removal happens only in the inner list. PropFeatureImpl wrappers handed out earlier
        /// keep their own inner references.
        /// </summary>
        public void remove(string tag)
        {
            
            (@r as VelteLix.ModelEntityList<VelteLix.PropFeature>).remove(@tag);
        }
        
        public int size()
        {
            
            return (@r as VelteLix.ModelEntityList<VelteLix.PropFeature>).size();
        }
        
        public string[] tags()
        {
            
            return (@r as VelteLix.ModelEntityList<VelteLix.PropFeature>).tags();
        }
        
        /// <summary>
        /// Forwards the candidate tag and returns the inner list's answer as is.
        /// </summary>
        public string uniquetag(string tag)
        {
            
            return (@r as VelteLix.ModelEntityList<VelteLix.PropFeature>).uniquetag(@tag);
        }
        
        /// <summary>
        /// Passes the flag to r through its ModelEntity view and wraps what comes back in a plain
        /// ModelEntityImpl. The returned object therefore exposes only ModelEntity members, not
        /// this wrapper's list members.
        /// </summary>
        public ModelEntity active(bool flag)
        {
            
            VelteLix.ModelEntity @result;
            @result = (@r as VelteLix.ModelEntity).active(@flag);
            ModelEntity @camelResult = (ModelEntity) new ModelEntityImpl(@result);
            return @camelResult;
        }
        
        /// <summary>
        /// Calls the parameterless author of the inner entity. The one-argument author(string)
        /// below forwards to the inner one-argument form instead.
        /// </summary>
        public string get_author()
        {
            
            return (@r as VelteLix.ModelEntity).author();
        }
        
        public ModelEntity author(string name)
        {
            
            VelteLix.ModelEntity @result;
            @result = (@r as VelteLix.ModelEntity).author(@name);
            ModelEntity @camelResult = (ModelEntity) new ModelEntityImpl(@result);
            return @camelResult;
        }
        
        public string get_comments()
        {
            
            return (@r as VelteLix.ModelEntity).comments();
        }
        
        public ModelEntity comments(string comment)
        {
            
            VelteLix.ModelEntity @result;
            @result = (@r as VelteLix.ModelEntity).comments(@comment);
            ModelEntity @camelResult = (ModelEntity) new ModelEntityImpl(@result);
            return @camelResult;
        }
        
        public string dateCreated()
        {
            
            return (@r as VelteLix.ModelEntity).dateCreated();
        }
        
        public string dateModified()
        {
            
            return (@r as VelteLix.ModelEntity).dateModified();
        }
        
        /// <summary>
        /// An omitted o1 (Missing) uses the inner no-argument docMarker, and a string uses the
        /// one-argument form. Anything else throws ArgumentException, null included. help below
        /// uses the same dispatch.
        /// </summary>
        public string docMarker([Optional] Object o1)
        {
            
            if ((o1 is Missing))
            {
                
                return (@r as VelteLix.ModelEntity).docMarker();
            }
            if ((o1 is string))
            {
                
                return (@r as VelteLix.ModelEntity).docMarker((string) @o1);
            }
            throw new ArgumentException("Invalid argument type for function: StudyFeatureList.docMarker");
        }
        
        public string help([Optional] Object o1)
        {
            
            if ((o1 is Missing))
            {
                
                return (@r as VelteLix.ModelEntity).help();
            }
            if ((o1 is string))
            {
                
                return (@r as VelteLix.ModelEntity).help((string) @o1);
            }
            throw new ArgumentException("Invalid argument type for function: StudyFeatureList.help");
        }
        
        public string icon()
        {
            
            return (@r as VelteLix.ModelEntity).icon();
        }
        
        public bool isActive()
        {
            
            return (@r as VelteLix.ModelEntity).isActive();
        }
        
        public string get_label()
        {
            
            return (@r as VelteLix.ModelEntity).label();
        }
        
        public ModelEntity label(string label)
        {
            
            VelteLix.ModelEntity @result;
            @result = (@r as VelteLix.ModelEntity).label(@label);
            ModelEntity @camelResult = (ModelEntity) new ModelEntityImpl(@result);
            return @camelResult;
        }
        
        public string lastModifiedBy()
        {
            
            return (@r as VelteLix.ModelEntity).lastModifiedBy();
        }
        
        public string get_model()
        {
            
            return (@r as VelteLix.ModelEntity).model();
        }
        
        public ModelEntity model(string modelTag)
        {
            
            VelteLix.ModelEntity @result;
            @result = (@r as VelteLix.ModelEntity).model(@modelTag);
            ModelEntity @camelResult = (ModelEntity) new ModelEntityImpl(@result);
            return @camelResult;
        }

        public string get_name()
        {
            
            return (@r as VelteLix.ModelEntity).name();
        }
        
        public ModelEntity name(string arg0)
        {
            
            VelteLix.ModelEntity @result;
            @result = (@r as VelteLix.ModelEntity).name(@arg0);
            ModelEntity @camelResult = (ModelEntity) new ModelEntityImpl(@result);
            return @camelResult;
        }
        
        public ModelEntity resetAuthor(string name)
        {
            
            VelteLix.ModelEntity @result;
            @result = (@r as VelteLix.ModelEntity).resetAuthor(@name);
            ModelEntity @camelResult = (ModelEntity) new ModelEntityImpl(@result);
            return @camelResult;
        }
        
        public string scope()
        {
            
            return (@r as VelteLix.ModelEntity).scope();
        }

        public string get_tag()
        {
            
            return (@r as VelteLix.ModelEntity).tag();
        }
        
        public ModelEntity tag(string tag)
        {
            
            VelteLix.ModelEntity @result;
            @result = (@r as VelteLix.ModelEntity).tag(@tag);
            ModelEntity @camelResult = (ModelEntity) new ModelEntityImpl(@result);
            return @camelResult;
        }
        
        /// <summary>
        /// Returns the inner long value unchanged; dateCreated above returns the inner string form
        /// instead.
        /// </summary>
        public long timeCreated()
        {
            
            return (@r as VelteLix.ModelEntity).timeCreated();
        }
        
        public long timeModified()
        {
            
            return (@r as VelteLix.ModelEntity).timeModified();
        }

        public string get_version()
        {
            
            return (@r as VelteLix.ModelEntity).version();
        }
        
        public ModelEntity version(string version)
        {
            
            VelteLix.ModelEntity @result;
            @result = (@r as VelteLix.ModelEntity).version(@version);
            ModelEntity @camelResult = (ModelEntity) new ModelEntityImpl(@result);
            return @camelResult;
        }
        
        /// <summary>
        /// The text comes from the wrapped object, so two wrappers around one inner list print the
        /// same.
        /// </summary>
        public override string ToString()
        {
            
            return (@r as object).ToString();
        }
        
        /// <summary>
        /// The hash is taken from r, matching Equals below, so wrappers that are equal by Equals
        /// share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            
            return (@r as object).GetHashCode();
        }
        
        /// <summary>
        /// Equality follows the wrapped object, not wrapper identity. Two instances made by
        /// separate StudyImpl.feature() calls are equal when their inner lists are Equal. A wrapper
        /// of any other type is unequal, even one around the same inner object.
        /// </summary>
        public override bool Equals(Object obj)
        {
            
            StudyFeatureListImpl @other = @obj as StudyFeatureListImpl;
            if ((@other == null))
            {
                
                return false;
            }
            return (@r as object).Equals(@other.r);
        }
        
        /// <summary>
        /// Reads the container through the PrimitiveModelEntity view and wraps it in a new
        /// PrimitiveModelEntityImpl.
        /// </summary>
        public PrimitiveModelEntity getContainer()
        {
            
            VelteLix.PrimitiveModelEntity @result;
            @result = (@r as VelteLix.PrimitiveModelEntity).getContainer();
            PrimitiveModelEntity @camelResult = (PrimitiveModelEntity) new PrimitiveModelEntityImpl(@result);
            return @camelResult;
        }
        
        public string getDisplayString()
        {
            
            return (@r as VelteLix.PrimitiveModelEntity).getDisplayString();
        }
        
        /// <summary>
        /// Reordering uses another view, VelteLix.IListMove. The tag and the position pass through
        /// unchanged.
        /// </summary>
        public void move(string tag, int newPosition)
        {
            
            (@r as VelteLix.IListMove).move(@tag, @newPosition);
        }
    }
}
