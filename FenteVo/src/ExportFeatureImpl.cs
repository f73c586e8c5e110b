// This file is auto-generated. Do not edit!
using System;
using System.Reflection;
using System.Runtime.InteropServices;


namespace FenteVo
{

 [ClassInterface(ClassInterfaceType.None)]
 [ComVisible(true)]
    public class ExportFeatureImpl : ExportFeature
    {
        private VelteLix.ExportFeature r;
        internal ExportFeatureImpl(VelteLix.ExportFeature r)
        {
            this.r=r;
        }

        public ExportFeature create(string tag, string oper)
        {
            var _r= r.create(tag, oper);
            ExportFeature __r=new ExportFeatureImpl(_r);
            return __r;

        }

        public ExportFeatureList feature()
        {
            var _r= r.feature();
            ExportFeatureList __r=new ExportFeatureListImpl(_r);
            return __r;

        }

        public ExportFeature get_feature(string tag)
        {
            var _r= r.feature(tag);
            ExportFeature __r=new ExportFeatureImpl(_r);
            return __r;

        }

        public void run()
        {
            r.run();

        }

        /**
        * 
        *         Shows frame
        */
        public void showFrame()
        {
            r.showFrame();

        }

        public string[] getAllowedPropertyValues(string name)
        {
            return ((VelteLix.PropFeature)r).getAllowedPropertyValues(name);
        }

        public bool getBoolean(string name)
        {
            return ((VelteLix.PropFeature)r).getBoolean(name);
        }

        public bool[] getBooleanArray(string name)
        {
            return ((VelteLix.PropFeature)r).getBooleanArray(name);
        }

        public bool[,] getBooleanMatrix(string name)
        {
            var _r = ((VelteLix.PropFeature)r).getBooleanMatrix(name);
            return ConvertUtils.ja2a(_r);
        }

        public double getDouble(string name)
        {
            return ((VelteLix.PropFeature)r).getDouble(name);
        }

        public double[] getDoubleArray(string name)
        {
            return ((VelteLix.PropFeature)r).getDoubleArray(name);
        }

        public double[,] getDoubleMatrix(string name)
        {
            var _r = ((VelteLix.PropFeature)r).getDoubleMatrix(name);
            return ConvertUtils.ja2a(_r);
        }

        public int getEntryKeyIndex(string name, string key)
        {
            return ((VelteLix.PropFeature)r).getEntryKeyIndex(name, key);
        }

        public string[] getEntryKeys(string name)
        {
            return ((VelteLix.PropFeature)r).getEntryKeys(name);
        }

        public int getInt(string name)
        {
            return ((VelteLix.PropFeature)r).getInt(name);
        }

        public int[] getIntArray(string name)
        {
            return ((VelteLix.PropFeature)r).getIntArray(name);
        }

        public int[,] getIntMatrix(string name)
        {
            var _r = ((VelteLix.PropFeature)r).getIntMatrix(name);
            return ConvertUtils.ja2a(_r);
        }

        public string getString([Optional]object o1, [Optional]object o2, [Optional]object o3)
        {
            if ((o1 is string) && (o2 is Missing) && (o3 is Missing))
            {
                return ((VelteLix.PropFeature)r).getString((string)o1);
            }
            else if((o1 is string) && (o2 is string) && (o3 is Missing))
            {
                return ((VelteLix.PropFeature)r).getString((string)o1,(string)o2);
            }
            else if((o1 is string) && (o2 is int || o2 is short) && (o3 is Missing))
            {
                return ((VelteLix.PropFeature)r).getString((string)o1,Convert.ToInt32(o2));
            }
            else if((o1 is string) && (o2 is int || o2 is short) && (o3 is int || o3 is short))
            {
                return ((VelteLix.PropFeature)r).getString((string)o1,Convert.ToInt32(o2),Convert.ToInt32(o3));
            }
            else
                throw new ArgumentException("Invalid argument type for function: ExportFeature.getString");
        }

        public string[] getStringArray(string name)
        {
            return ((VelteLix.PropFeature)r).getStringArray(name);
        }

        public string[,] getStringMatrix(string name)
        {
            var _r = ((VelteLix.PropFeature)r).getStringMatrix(name);
            return ConvertUtils.ja2a(_r);
        }

        public string getType()
        {
            return ((VelteLix.PropFeature)r).getType();
        }

        public string getValueType(string name)
        {
            return ((VelteLix.PropFeature)r).getValueType(name);
        }

        public bool hasProperty(string name)
        {
            return ((VelteLix.PropFeature)r).hasProperty(name);
        }

        public bool hasSelection()
        {
            return ((VelteLix.PropFeature)r).hasSelection();
        }

        public PropFeature move(string name, int firstIndex, int lastIndex, int newPosition)
        {
            var _r= ((VelteLix.PropFeature)r).move(name, firstIndex, lastIndex, newPosition);
            PropFeature __r=new PropFeatureImpl(_r);
            return __r;

        }

        public string[] properties()
        {
            return ((VelteLix.PropFeature)r).properties();
        }

        public PropFeature remove(string name, int index)
        {
            var _r= ((VelteLix.PropFeature)r).remove(name, index);
            PropFeature __r=new PropFeatureImpl(_r);
            return __r;

        }

        public LocalSelection selection()
        {
            var _r= ((VelteLix.SelectionEntity)r).selection();
            LocalSelection __r=new LocalSelectionImpl(_r);
            return __r;

        }

        public AbstractSelection get_selection(string name)
        {
            var _r= ((VelteLix.PropFeature)r).selection(name);
            AbstractSelection __r=new AbstractSelectionImpl(_r);
            return __r;

        }

        public void set([Optional]object o1, [Optional]object o2)
        {
            if ((o1 is string) && (o2 is string))
            {
                ((VelteLix.PropFeature)r).set((string)o1,(string)o2);
                return ;
            }
            else if((o1 is string) && (o2 is string[]))
            {
                ((VelteLix.PropFeature)r).set((string)o1,(string[])o2);
                return ;
            }
            else if((o1 is string) && (o2 is string[,]))
            {
                ((VelteLix.PropFeature)r).set((string)o1,ConvertUtils.a2ja((string[,])o2));
                return ;
            }
            else if((o1 is string) && (o2 is bool))
            {
                ((VelteLix.PropFeature)r).set((string)o1,(bool)o2);
                return ;
            }
            else if((o1 is string) && (o2 is bool[]))
            {
                ((VelteLix.PropFeature)r).set((string)o1,(bool[])o2);
                return ;
            }
            else if((o1 is string) && (o2 is bool[,]))
            {
                ((VelteLix.PropFeature)r).set((string)o1,ConvertUtils.a2ja((bool[,])o2));
                return ;
            }
            else if((o1 is string) && (o2 is double))
            {
                ((VelteLix.PropFeature)r).set((string)o1,(double)o2);
                return ;
            }
            else if((o1 is string) && (o2 is double[]))
            {
                ((VelteLix.PropFeature)r).set((string)o1,(double[])o2);
                return ;
            }
            else if((o1 is string) && (o2 is double[,]))
            {
                ((VelteLix.PropFeature)r).set((string)o1,ConvertUtils.a2ja((double[,])o2));
                return ;
            }
            else if(((o1 is string) && (o2 is int)) || (o2 is short))
            {
                ((VelteLix.PropFeature)r).set((string)o1,Convert.ToInt32(o2));
                return ;
            }
            else if((o1 is string) && (o2 is int[]))
            {
                ((VelteLix.PropFeature)r).set((string)o1,(int[])o2);
                return ;
            }
            else if((o1 is string) && (o2 is int[,]))
            {
                ((VelteLix.PropFeature)r).set((string)o1,ConvertUtils.a2ja((int[,])o2));
                return ;
            }
            else
                throw new ArgumentException("Invalid argument type for function: ExportFeature.set");

        }

        public PropFeature setEntry([Optional]object o1, [Optional]object o2, [Optional]object o3)
        {
            if ((o1 is string) && (o2 is string) && (o3 is string))
            {
                var _r= ((VelteLix.PropFeature)r).setEntry((string)o1,(string)o2,(string)o3);
                PropFeature __r=new PropFeatureImpl(_r);
                return __r;
            }
            else if((o1 is string) && (o2 is string) && (o3 is bool))
            {
                var _r= ((VelteLix.PropFeature)r).setEntry((string)o1,(string)o2,(bool)o3);
                PropFeature __r=new PropFeatureImpl(_r);
                return __r;
            }
            else if((o1 is string) && (o2 is string) && (o3 is double))
            {
                var _r= ((VelteLix.PropFeature)r).setEntry((string)o1,(string)o2,(double)o3);
                PropFeature __r=new PropFeatureImpl(_r);
                return __r;
            }
            else if(((o1 is string) && (o2 is string) && (o3 is int)) || (o3 is short))
            {
                var _r= ((VelteLix.PropFeature)r).setEntry((string)o1,(string)o2,Convert.ToInt32(o3));
                PropFeature __r=new PropFeatureImpl(_r);
                return __r;
            }
            else
                throw new ArgumentException("Invalid argument type for function: ExportFeature.setEntry");
        }

        public PropFeature setIndex([Optional]object o1, [Optional]object o2, [Optional]object o3, [Optional]object o4)
        {
            if ((o1 is string) && (o2 is string) && (o3 is int || o3 is short) && (o4 is Missing))
            {
                var _r= ((VelteLix.PropFeature)r).setIndex((string)o1,(string)o2,Convert.ToInt32(o3));
                PropFeature __r=new PropFeatureImpl(_r);
                return __r;
            }
            else if((o1 is string) && (o2 is string[]) && (o3 is int || o3 is short) && (o4 is Missing))
            {
                var _r= ((VelteLix.PropFeature)r).setIndex((string)o1,(string[])o2,Convert.ToInt32(o3));
                PropFeature __r=new PropFeatureImpl(_r);
                return __r;
            }
            else if((o1 is string) && (o2 is bool) && (o3 is int || o3 is short) && (o4 is Missing))
            {
                var _r= ((VelteLix.PropFeature)r).setIndex((string)o1,(bool)o2,Convert.ToInt32(o3));
                PropFeature __r=new PropFeatureImpl(_r);
                return __r;
            }
            else if((o1 is string) && (o2 is bool[]) && (o3 is int || o3 is short) && (o4 is Missing))
            {
                var _r= ((VelteLix.PropFeature)r).setIndex((string)o1,(bool[])o2,Convert.ToInt32(o3));
                PropFeature __r=new PropFeatureImpl(_r);
                return __r;
            }
            else if((o1 is string) && (o2 is double) && (o3 is int || o3 is short) && (o4 is Missing))
            {
                var _r= ((VelteLix.PropFeature)r).setIndex((string)o1,(double)o2,Convert.ToInt32(o3));
                PropFeature __r=new PropFeatureImpl(_r);
                return __r;
            }
            else if((o1 is string) && (o2 is double[]) && (o3 is int || o3 is short) && (o4 is Missing))
            {
                var _r= ((VelteLix.PropFeature)r).setIndex((string)o1,(double[])o2,Convert.ToInt32(o3));
                PropFeature __r=new PropFeatureImpl(_r);
                return __r;
            }
            else if((o1 is string) && (o2 is int || o2 is short) && (o3 is int || o3 is short) && (o4 is Missing))
            {
                var _r= ((VelteLix.PropFeature)r).setIndex((string)o1,Convert.ToInt32(o2),Convert.ToInt32(o3));
                PropFeature __r=new PropFeatureImpl(_r);
                return __r;
            }
            else if((o1 is string) && (o2 is int[]) && (o3 is int || o3 is short) && (o4 is Missing))
            {
                var _r= ((VelteLix.PropFeature)r).setIndex((string)o1,(int[])o2,Convert.ToInt32(o3));
                PropFeature __r=new PropFeatureImpl(_r);
                return __r;
            }
            else if((o1 is string) && (o2 is string) && (o3 is int || o3 is short) && (o4 is int || o4 is short))
            {
                var _r= ((VelteLix.PropFeature)r).setIndex((string)o1,(string)o2,Convert.ToInt32(o3),Convert.ToInt32(o4));
                PropFeature __r=new PropFeatureImpl(_r);
                return __r;
            }
            else if((o1 is string) && (o2 is bool) && (o3 is int || o3 is short) && (o4 is int || o4 is short))
            {
                var _r= ((VelteLix.PropFeature)r).setIndex((string)o1,(bool)o2,Convert.ToInt32(o3),Convert.ToInt32(o4));
                PropFeature __r=new PropFeatureImpl(_r);
                return __r;
            }
            else if((o1 is string) && (o2 is double) && (o3 is int || o3 is short) && (o4 is int || o4 is short))
            {
                var _r= ((VelteLix.PropFeature)r).setIndex((string)o1,(double)o2,Convert.ToInt32(o3),Convert.ToInt32(o4));
                PropFeature __r=new PropFeatureImpl(_r);
                return __r;
            }
            else if((o1 is string) && (o2 is int || o2 is short) && (o3 is int || o3 is short) && (o4 is int || o4 is short))
            {
                var _r= ((VelteLix.PropFeature)r).setIndex((string)o1,Convert.ToInt32(o2),Convert.ToInt32(o3),Convert.ToInt32(o4));
                PropFeature __r=new PropFeatureImpl(_r);
                return __r;
            }
            else
                throw new ArgumentException("Invalid argument type for function: ExportFeature.setIndex");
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
                throw new ArgumentException("Invalid argument type for function: ExportFeature.docMarker");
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
                throw new ArgumentException("Invalid argument type for function: ExportFeature.help");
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
        ExportFeatureImpl rImpl=obj as ExportFeatureImpl;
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

    }
}
