// This file is auto-generated. Do not edit!
using System;
using System.Reflection;
using System.Runtime.InteropServices;


namespace FenteVo
{

 [ComVisible(true)]
 [ClassInterface(ClassInterfaceType.None)]
    public class ExportFeatureListImpl : ExportFeatureList
    {
        private VelteLix.ExportFeatureList r;
        internal ExportFeatureListImpl(VelteLix.ExportFeatureList r)
        {
            this.r=r;
        }

        public ExportFeature create([Optional]object o1, [Optional]object o2, [Optional]object o3, [Optional]object o4)
        {
            if ((o1 is string) && (o2 is string) && (o3 is Missing) && (o4 is Missing))
            {
                var _r= r.create((string)o1,(string)o2);
                ExportFeature __r=new ExportFeatureImpl(_r);
                return __r;
            }
            else if((o1 is string) && (o2 is string) && (o3 is string) && (o4 is Missing))
            {
                var _r= r.create((string)o1,(string)o2,(string)o3);
                ExportFeature __r=new ExportFeatureImpl(_r);
                return __r;
            }
            else if((o1 is string) && (o2 is string) && (o3 is string) && (o4 is string))
            {
                var _r= r.create((string)o1,(string)o2,(string)o3,(string)o4);
                ExportFeature __r=new ExportFeatureImpl(_r);
                return __r;
            }
            else
                throw new ArgumentException("Invalid argument type for function: ExportFeatureList.create");
        }

        /**
        * 
        *         Runs all features in the list as they are found, in ascending order as specified by the 
        *         tags.
        */
        public void run()
        {
            r.run();

        }

        public void clear()
        {
            ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).clear();

        }

        public PropFeature copy([Optional]object o1, [Optional]object o2, [Optional]object o3)
        {
            if ((o1 is string) && (o2 is string) && (o3 is Missing))
            {
                var _r= ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).copy((string)o1,(string)o2);
                PropFeature __r=new PropFeatureImpl(_r);
                return __r;
            }
            else if((o1 is string) && (o2 is string) && (o3 is string))
            {
                var _r= ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).copy((string)o1,(string)o2,(string)o3);
                PropFeature __r=new PropFeatureImpl(_r);
                return __r;
            }
            else
                throw new ArgumentException("Invalid argument type for function: ExportFeatureList.copy");
        }

        public PropFeature copyTo(string newTag, string tag, string insertAfter)
        {
            var _r= ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).copyTo(newTag,tag,insertAfter);
            PropFeature __r=new PropFeatureImpl(_r);
            return __r;

        }

        public PropFeature duplicate(string newTag, string tag)
        {
            var _r= ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).duplicate(newTag,tag);
            PropFeature __r=new PropFeatureImpl(_r);
            return __r;

        }

        /**
        * 
        *         Duplicates the item with the tag tag <code>tag</code> and places the copy with the new 
        *         tag <code>newTag</code> after the item with the tag <code>insertAfter</code>.
        * @param newTag
        *        the new tag
        * @param tag
        *        the tag
        * @param insertAfter
        *        the insert-after tag
        */
        public PropFeature duplicateTo(string newTag, string tag, string insertAfter)
        {
            var _r= ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).duplicateTo(newTag,tag,insertAfter);
            PropFeature __r=new PropFeatureImpl(_r);
            return __r;

        }

        public PropFeature get(string tag)
        {
            var _r= ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).get(tag);
            PropFeature __r=new PropFeatureImpl(_r);
            return __r;

        }

        public int index(string tag)
        {
            return ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).index(tag);
        }

        public void remove(string tag)
        {
            ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).remove(tag);

        }

        public int size()
        {
            return ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).size();
        }

        public string[] tags()
        {
            return ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).tags();
        }

        public string uniquetag(string tag)
        {
            return ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).uniquetag(tag);
        }

        public ModelEntity active(bool flag)
        {
            var _r= ((VelteLix.ModelEntity)r).active(flag);
            ModelEntity __r=new ModelEntityImpl(_r);
            return __r;

        }

        public string get_author()
        {
            return ((VelteLix.ModelEntity)r).author();
        }

        public ModelEntity author(string name)
        {
            var _r= ((VelteLix.ModelEntity)r).author(name);
            ModelEntity __r=new ModelEntityImpl(_r);
            return __r;

        }

        public string get_comments()
        {
            return ((VelteLix.ModelEntity)r).comments();
        }

        public ModelEntity comments(string comment)
        {
            var _r= ((VelteLix.ModelEntity)r).comments(comment);
            ModelEntity __r=new ModelEntityImpl(_r);
            return __r;

        }

        public string dateCreated()
        {
            return ((VelteLix.ModelEntity)r).dateCreated();
        }

        public string dateModified()
        {
            return ((VelteLix.ModelEntity)r).dateModified();
        }

        /**
        * 
        *         Returns a marker (or <code>null</code>) that is used optionally to label entities in 
        *         the documentation. The <code>marker</code> tag sets the documentation marker for this 
        *         model entity (feature, selection, material, or physics interface). Only features 
        *         can be added to the documentation for the section of the build settings called Other 
        *         Nodes.
        * @param marker
        *        a string marker (default: <code>null</code>)
        */
        public string docMarker([Optional]object o1)
        {
            if (o1 is Missing)
            {
                return ((VelteLix.ModelEntity)r).docMarker();
            }
            else  if (o1 is string)
            {
                return ((VelteLix.ModelEntity)r).docMarker((string)o1);
            }
            else
                throw new ArgumentException("Invalid argument type for function: ExportFeatureList.docMarker");
        }

        public string help([Optional]object o1)
        {
            if (o1 is Missing)
            {
                return ((VelteLix.ModelEntity)r).help();
            }
            else  if (o1 is string)
            {
                return ((VelteLix.ModelEntity)r).help((string)o1);
            }
            else
                throw new ArgumentException("Invalid argument type for function: ExportFeatureList.help");
        }

        public string icon()
        {
            return ((VelteLix.ModelEntity)r).icon();
        }

        public bool isActive()
        {
            return ((VelteLix.ModelEntity)r).isActive();
        }

        public string get_label()
        {
            return ((VelteLix.ModelEntity)r).label();
        }

        public ModelEntity label(string label)
        {
            var _r= ((VelteLix.ModelEntity)r).label(label);
            ModelEntity __r=new ModelEntityImpl(_r);
            return __r;

        }

        public string lastModifiedBy()
        {
            return ((VelteLix.ModelEntity)r).lastModifiedBy();
        }

        public string get_model()
        {
            return ((VelteLix.ModelEntity)r).model();
        }

        public ModelEntity model(string modelTag)
        {
            var _r= ((VelteLix.ModelEntity)r).model(modelTag);
            ModelEntity __r=new ModelEntityImpl(_r);
            return __r;

        }

        public string get_name()
        {
            return ((VelteLix.ModelEntity)r).name();
        }

        public ModelEntity name(string arg0)
        {
            var _r= ((VelteLix.ModelEntity)r).name(arg0);
            ModelEntity __r=new ModelEntityImpl(_r);
            return __r;

        }

        /**
        * 
        *         Redefines the author of this model entity (feature, selection, material, or physics 
        *          interface). Use this method to overwrite a server authentication name with a more 
        *         descriptive name. This command also sets the time stamp for this change.
        * @param name
        *        the author
        */
        public ModelEntity resetAuthor(string name)
        {
            var _r= ((VelteLix.ModelEntity)r).resetAuthor(name);
            ModelEntity __r=new ModelEntityImpl(_r);
            return __r;

        }

        public string scope()
        {
            return ((VelteLix.ModelEntity)r).scope();
        }

        public string get_tag()
        {
            return ((VelteLix.ModelEntity)r).tag();
        }

        public ModelEntity tag(string tag)
        {
            var _r= ((VelteLix.ModelEntity)r).tag(tag);
            ModelEntity __r=new ModelEntityImpl(_r);
            return __r;

        }

        public long timeCreated()
        {
            return ((VelteLix.ModelEntity)r).timeCreated();
        }

        public long timeModified()
        {
            return ((VelteLix.ModelEntity)r).timeModified();
        }

        public string get_version()
        {
            return ((VelteLix.ModelEntity)r).version();
        }

        public ModelEntity version(string version)
        {
            var _r= ((VelteLix.ModelEntity)r).version(version);
            ModelEntity __r=new ModelEntityImpl(_r);
            return __r;

        }

        public override String ToString()
        {
            return ((Object)r).ToString();
        }

        public override int GetHashCode()
        {
            return ((Object)r).GetHashCode();
        }

        public override bool Equals(Object obj)
        {
        ExportFeatureListImpl rImpl=obj as ExportFeatureListImpl;
        if (rImpl == null)
            return false;
        else
            return ((Object)r).Equals((Object)(rImpl.r));
        }

        public PrimitiveModelEntity getContainer()
        {
            var _r= ((VelteLix.PrimitiveModelEntity)r).getContainer();
            PrimitiveModelEntity __r=new PrimitiveModelEntityImpl(_r);
            return __r;

        }

        public string getDisplayString()
        {
            return ((VelteLix.PrimitiveModelEntity)r).getDisplayString();
        }

        public void move(string tag, int newPosition)
        {
            ((VelteLix.IListMove)r).move(tag,newPosition);

        }
    }
}
