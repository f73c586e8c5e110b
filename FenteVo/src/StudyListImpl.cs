/*
 * Wraps an inner VelteLix.StudyList for COM callers and passes each member on to it. Creation
 * calls r directly. The other list operations go through its ModelEntityList<VelteLix.Study> view,
 * metadata through VelteLix.ModelEntity, and container and display text through
 * VelteLix.PrimitiveModelEntity. Every study that comes back is wrapped in a new StudyImpl, which
 * in turn hands out StudyFeatureListImpl and StudyFeatureImpl wrappers. A COM caller can thus move
 * from this list to a study and then to its features without seeing a VelteLix type. Optional
 * object parameters are matched to inner overloads by testing for string or Missing arguments.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;


namespace FenteVo
{
    /// <summary>
    /// ClassInterfaceType.None limits what COM sees to the members of the StudyList interface.
    /// </summary>
    [ComVisible(true),ClassInterface(ClassInterfaceType.None)]
    public class StudyListImpl : StudyList
    {
        /// <summary>
        /// The wrapped inner list, set once by the constructor and read by every member.
        /// </summary>
        private VelteLix.StudyList r;
        
        /// <summary>
        /// Internal; the reference is stored as given, with no check.
        /// </summary>
        internal StudyListImpl(VelteLix.StudyList r)
        {
            this.@r = @r;
        }
        
        /// <summary>
        /// Only a string o1 is accepted: create("s1") calls the inner one-argument create and wraps
        /// the result in a StudyImpl. An omitted o1 arrives as Missing, which fails the string
        /// test. So create() with no tag throws ArgumentException, just as null or a number does.
        /// </summary>
        public Study create([Optional] Object o1)
        {
            
            if ((o1 is string))
            {
                
                VelteLix.Study @result;
                @result = @r.create((string) @o1);
                Study @camelResult = (Study) new StudyImpl(@result);
                return @camelResult;
            }
            throw new ArgumentException("Invalid argument type for function: StudyList.create");
        }
        
        public void clear()
        {
            
            (@r as VelteLix.ModelEntityList<VelteLix.Study>).clear();
        }
        
        /// <summary>
        /// Dispatches on argument shape. copy("a", "b") with o3 omitted arrives with o3 as Missing
        /// and uses the two-string inner copy. copy("a", "b", "c") uses the three-string form. Any
        /// other combination throws ArgumentException, including a null in any position or a
        /// missing o2.
        /// </summary>
        public Study copy([Optional] Object o1, [Optional] Object o2, [Optional] Object o3)
        {
            
            if ((o1 is string) && (o2 is string) && (o3 is Missing))
            {
                
                VelteLix.Study @result;
                @result = (@r as VelteLix.ModelEntityList<VelteLix.Study>).copy((string) @o1, (string) @o2);
                Study @camelResult = (Study) new StudyImpl(@result);
                return @camelResult;
            }
            // All three arguments are strings here, and they go to the inner copy in the same
            // order.
            if ((o1 is string) && (o2 is string) && (o3 is string))
            {
                
                VelteLix.Study @result;
                @result = (@r as VelteLix.ModelEntityList<VelteLix.Study>).copy((string) @o1, (string) @o2, (string) @o3);
                Study @camelResult = (Study) new StudyImpl(@result);
                return @camelResult;
            }
            throw new ArgumentException("Invalid argument type for function: StudyList.copy");
        }
        
        /// <summary>
        /// Passes the three tags through unchanged and wraps the copied study.
        /// </summary>
        public Study copyTo(string newTag, string tag, string insertAfter)
        {
            
            VelteLix.Study @result;
            @result = (@r as VelteLix.ModelEntityList<VelteLix.Study>).copyTo(@newTag, @tag, @insertAfter);
            Study @camelResult = (Study) new StudyImpl(@result);
            return @camelResult;
        }
        
        /// <summary>
        /// Two-tag form; duplicateTo below adds the insertAfter tag.
        /// </summary>
        public Study duplicate(string newTag, string tag)
        {
            
            VelteLix.Study @result;
            @result = (@r as VelteLix.ModelEntityList<VelteLix.Study>).duplicate(@newTag, @tag);
            Study @camelResult = (Study) new StudyImpl(@result);
            return @camelResult;
        }
        
        public Study duplicateTo(string newTag, string tag, string insertAfter)
        {
            
            VelteLix.Study @result;
            @result = (@r as VelteLix.ModelEntityList<VelteLix.Study>).duplicateTo(@newTag, @tag, @insertAfter);
            Study @camelResult = (Study) new StudyImpl(@result);
            return @camelResult;
        }
        
        /// <summary>
        /// Wraps whatever the inner get returns. No test for a missing tag is made here.
        /// </summary>
        public Study get(string tag)
        {
            
            VelteLix.Study @result;
            @result = (@r as VelteLix.ModelEntityList<VelteLix.Study>).get(@tag);
            Study @camelResult = (Study) new StudyImpl(@result);
            return @camelResult;
        }
        
        /// <summary>
        /// Returns the inner position value without renumbering it.
        /// </summary>
        public int index(string tag)
        {
            
            return (@r as VelteLix.ModelEntityList<VelteLix.Study>).index(@tag);
        }
        
        /// <summary>
        /// Removes the study in the inner list only. StudyImpl wrappers handed out earlier still
        /// hold their inner studies, because a StudyImpl keeps no link back to this list.
        /// </summary>
        public void remove(string tag)
        {
            
            (@r as VelteLix.ModelEntityList<VelteLix.Study>).remove(@tag);
        }
        
        /// <summary>
        /// Count as reported by the inner list; tags below lists the same entries by tag.
        /// </summary>
        public int size()
        {
            
            return (@r as VelteLix.ModelEntityList<VelteLix.Study>).size();
        }
        
        public string[] tags()
        {
            
            return (@r as VelteLix.ModelEntityList<VelteLix.Study>).tags();
        }
        
        /// <summary>
        /// Passes the candidate tag through and returns the inner list's answer.
        /// </summary>
        public string uniquetag(string tag)
        {
            
            return (@r as VelteLix.ModelEntityList<VelteLix.Study>).uniquetag(@tag);
        }
        
        /// <summary>
        /// Passes the flag through the ModelEntity view. The result is wrapped as a
        /// ModelEntityImpl, so list members are not available on the returned object.
        /// </summary>
        public ModelEntity active(bool flag)
        {
            
            VelteLix.ModelEntity @result;
            @result = (@r as VelteLix.ModelEntity).active(@flag);
            ModelEntity @camelResult = (ModelEntity) new ModelEntityImpl(@result);
            return @camelResult;
        }
        
        /// <summary>
        /// Parameterless read. author(string) below forwards to the inner one-argument form and
        /// wraps its result.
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
        /// Missing selects the inner no-argument docMarker, and a string selects the one-argument
        /// form. Anything else, null included, throws ArgumentException.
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
            throw new ArgumentException("Invalid argument type for function: StudyList.docMarker");
        }
        
        /// <summary>
        /// Same dispatch as docMarker: Missing, then string, otherwise an ArgumentException naming
        /// StudyList.help.
        /// </summary>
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
            throw new ArgumentException("Invalid argument type for function: StudyList.help");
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
        /// Returns the inner long value unchanged; dateCreated gives the inner string form.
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
        /// The text comes from the wrapped list.
        /// </summary>
        public override string ToString()
        {
            
            return (@r as object).ToString();
        }
        
        /// <summary>
        /// The hash is taken from r, so it agrees with Equals below.
        /// </summary>
        public override int GetHashCode()
        {
            
            return (@r as object).GetHashCode();
        }
        
        /// <summary>
        /// Equal when the other object is also a StudyListImpl and the two inner lists are Equal.
        /// Wrapper identity and other wrapper types do not count.
        /// </summary>
        public override bool Equals(Object obj)
        {
            
            StudyListImpl @other = @obj as StudyListImpl;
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
        
        /// <summary>
        /// Display text is read through the PrimitiveModelEntity view rather than the list or
        /// ModelEntity views.
        /// </summary>
        public string getDisplayString()
        {
            
            return (@r as VelteLix.PrimitiveModelEntity).getDisplayString();
        }
    }
}
