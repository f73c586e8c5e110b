/*
 * Wraps an inner VelteLix.Study for COM callers and passes each member on to it. Study-specific
 * members such as run, continueRun and the solver-sequence calls go straight to r. Metadata
 * members reach r through its VelteLix.ModelEntity view, and container and display text through
 * VelteLix.PrimitiveModelEntity. Inner objects that come back are wrapped anew on every call:
 * single features as StudyFeatureImpl, the feature collection as StudyFeatureListImpl, and
 * metadata results as ModelEntityImpl. The field r is the only state, so every value reported is
 * read from the inner study at call time.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;


namespace FenteVo
{
    /// <summary>
    /// With ClassInterfaceType.None, COM callers see only the members of the Study interface.
    /// </summary>
    [ComVisible(true),ClassInterface(ClassInterfaceType.None)]
    public class StudyImpl : Study
    {
        /// <summary>
        /// The wrapped study, assigned once in the constructor; there is no other field.
        /// </summary>
        private VelteLix.Study r;
        
        /// <summary>
        /// Internal; StudyListImpl creates these around studies returned by its create, copy,
        /// duplicate and get members.
        /// </summary>
        internal StudyImpl(VelteLix.Study r)
        {
            this.@r = @r;
        }
        
        /// <summary>
        /// No try/catch is used here or in run and runNoGen below, so any exception the inner study
        /// throws reaches the COM caller unchanged.
        /// </summary>
        public void continueRun()
        {
            
            @r.continueRun();
        }
        
        /// <summary>
        /// Creates the feature on the inner study and wraps it in a new StudyFeatureImpl.
        /// </summary>
        public StudyFeature create(string tag, string type)
        {
            
            VelteLix.StudyFeature @result;
            @result = @r.create(@tag, @type);
            StudyFeature @camelResult = (StudyFeature) new StudyFeatureImpl(@result);
            return @camelResult;
        }
        
        public void createAutoSequences(string type)
        {
            
            @r.createAutoSequences(@type);
        }
        
        /// <summary>
        /// Wraps the whole feature collection in a StudyFeatureListImpl. Each call builds a new
        /// wrapper, so compare results with Equals, which looks at the inner list, rather than by
        /// reference.
        /// </summary>
        public StudyFeatureList feature()
        {
            
            VelteLix.StudyFeatureList @result;
            @result = @r.feature();
            StudyFeatureList @camelResult = (StudyFeatureList) new StudyFeatureListImpl(@result);
            return @camelResult;
        }
        
        /// <summary>
        /// Single-feature lookup: the argument, named study here, is handed unchanged to the inner
        /// one-argument feature. The get_ prefix keeps this name apart from the parameterless
        /// feature() above.
        /// </summary>
        public StudyFeature get_feature(string study)
        {
            
            VelteLix.StudyFeature @result;
            @result = @r.feature(@study);
            StudyFeature @camelResult = (StudyFeature) new StudyFeatureImpl(@result);
            return @camelResult;
        }
        
        /// <summary>
        /// Returns the inner long value. get_getLastComputationTime below instead passes a format
        /// to the inner string overload.
        /// </summary>
        public long getLastComputationTime()
        {
            
            return @r.getLastComputationTime();
        }
        
        public string get_getLastComputationTime(string format)
        {
            
            return @r.getLastComputationTime(@format);
        }
        
        /// <summary>
        /// Returns the inner array as is; the wrapper does not copy or filter it.
        /// </summary>
        public string[] getSolverSequences(string type)
        {
            
            return @r.getSolverSequences(@type);
        }
        
        /// <summary>
        /// Reads the flag that setStoreSolution below passes to the inner study.
        /// </summary>
        public bool isStoreSolution()
        {
            
            return @r.isStoreSolution();
        }
        
        public void run()
        {
            
            @r.run();
        }
        
        public void runNoGen()
        {
            
            @r.runNoGen();
        }
        
        public void setStoreSolution(bool store)
        {
            
            @r.setStoreSolution(@store);
        }
        
        /// <summary>
        /// Forwards the type unchanged; createAutoSequences above takes the same kind of argument.
        /// </summary>
        public void showAutoSequences(string type)
        {
            
            @r.showAutoSequences(@type);
        }
        
        /// <summary>
        /// Passes the flag through the ModelEntity view and wraps the result in a ModelEntityImpl,
        /// not a StudyImpl, so study members are not available on the returned object.
        /// </summary>
        public ModelEntity active(bool flag)
        {
            
            VelteLix.ModelEntity @result;
            @result = (@r as VelteLix.ModelEntity).active(@flag);
            ModelEntity @camelResult = (ModelEntity) new ModelEntityImpl(@result);
            return @camelResult;
        }
        
        /// <summary>
        /// Parameterless read; author(string) below forwards to the inner one-argument form and
        /// wraps what it returns.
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
        /// An omitted o1 arrives as Missing and selects the inner no-argument docMarker, and a
        /// string selects the one-argument form. Anything else throws, null and non-string values
        /// included. help uses the same rule.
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
            throw new ArgumentException("Invalid argument type for function: Study.docMarker");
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
            throw new ArgumentException("Invalid argument type for function: Study.help");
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
        /// The text comes from the wrapped study, not from the wrapper.
        /// </summary>
        public override string ToString()
        {
            
            return (@r as object).ToString();
        }
        
        /// <summary>
        /// The hash is taken from r to stay consistent with Equals below.
        /// </summary>
        public override int GetHashCode()
        {
            
            return (@r as object).GetHashCode();
        }
        
        /// <summary>
        /// Two StudyImpl instances are equal when their inner studies are Equal. So a study fetched
        /// twice from StudyListImpl.get gives two wrapper objects that still compare equal. Objects
        /// of any other type are unequal.
        /// </summary>
        public override bool Equals(Object obj)
        {
            
            StudyImpl @other = @obj as StudyImpl;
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
    }
}
