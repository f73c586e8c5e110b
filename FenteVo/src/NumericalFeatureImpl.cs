/*
 * Exposes an engine numerical feature to COM by forwarding each member to the engine object held
 * in r. Evaluation calls such as run, setResult and appendResult pass straight through. The data
 * getters route engine results through ConvertUtils.ja2a to return rectangular arrays, and
 * setInterpolationCoordinates converts the other way with a2ja. Property access casts r to
 * PropFeature, metadata to ModelEntity, and the selection to SelectionEntity or PropFeature.
 * Overloaded methods take Object parameters, test each argument's runtime type in a fixed order,
 * and either call the first matching engine overload or throw ArgumentException.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace FenteVo
{
    /// <summary>
    /// ClassInterfaceType.None means COM clients see only the FenteVo.NumericalFeature interface
    /// the class implements, not an automatically generated class interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class NumericalFeatureImpl : FenteVo.NumericalFeature
    {
        /// <summary>
        /// Internal, so only this assembly creates wrappers. The engine feature is stored as given
        /// and shared by every member.
        /// </summary>
        internal NumericalFeatureImpl(VelteLix.NumericalFeature r)
        {
            this.r = r;
        }


        /// <summary>
        /// appendResult, run and setResult forward with no arguments or return values, and no
        /// exception from the engine is caught here.
        /// </summary>
        public void appendResult()
        {
            r.appendResult();
        }


        /// <summary>
        /// The returned engine list is wrapped in a new NumericalFeatureListImpl.
        /// </summary>
        public NumericalFeatureList feature()
        {
            VelteLix.NumericalFeatureList retVal = ((VelteLix.NumericalFeature)r).feature();
            FenteVo.NumericalFeatureList retValToComp = new NumericalFeatureListImpl(retVal);
            return retValToComp;
        }


        /// <summary>
        /// The engine result is passed through ConvertUtils.ja2a, and its output is the double[,]
        /// returned here. getData, getElements, getImagData and the getImag and getReal overloads
        /// return their data the same way.
        /// </summary>
        public double[,] getCoordinates()
        {
            return FenteVo.ConvertUtils.ja2a(r.getCoordinates());
        }


        /// <summary>
        /// expressionIndex is passed on without a range check here; the engine decides which values
        /// are valid.
        /// </summary>
        public double[,] getData(int expressionIndex)
        {
            return FenteVo.ConvertUtils.ja2a(r.getData(expressionIndex));
        }


        public int[,] getElements()
        {
            return FenteVo.ConvertUtils.ja2a(r.getElements());
        }


        /// <summary>
        /// The order of the tests matters. An omitted first argument selects the parameterless
        /// getImag, whatever the other two hold. An int or short on its own selects the index form,
        /// two bools select the flag form, and two bools followed by an int or short select the
        /// three-argument form. For example, getImag(true, false, (short)1) fails the first three
        /// tests and calls getImag(true, false, 1). Mixed shapes, such as an int followed by a
        /// bool, throw ArgumentException.
        /// </summary>
        public double[,] getImag([Optional] Object o1, [Optional] Object o2, [Optional] Object o3)
        {
            if(o1 is Missing)
            {
                return FenteVo.ConvertUtils.ja2a(r.getImag());
            }
            else if((o1 is int || o1 is short) && o2 is Missing && o3 is Missing)
            {
                return FenteVo.ConvertUtils.ja2a(r.getImag(System.Convert.ToInt32(o1)));
            }
            else if(o1 is bool && o2 is bool && o3 is Missing)
            {
                return FenteVo.ConvertUtils.ja2a(r.getImag((bool)o1, (bool)o2));
            }
            else if(o1 is bool && o2 is bool && (o3 is int || o3 is short))
            {
                return FenteVo.ConvertUtils.ja2a(r.getImag((bool)o1, (bool)o2, System.Convert.ToInt32(o3)));
            }
            else
            {
                throw new System.ArgumentException("Invalid argument type for function: NumericalFeature.getImag");
            }
        }


        public double[,] getImagData(int expressionIndex)
        {
            return FenteVo.ConvertUtils.ja2a(r.getImagData(expressionIndex));
        }


        /// <summary>
        /// Missing selects the overload with no index. An int or short is widened with
        /// Convert.ToInt32 for the indexed form. A long or double throws even when its value would
        /// fit in an int.
        /// </summary>
        public int getNData([Optional] Object o1)
        {
            if(o1 is Missing)
            {
                return r.getNData();
            }
            else if(o1 is int || o1 is short)
            {
                return r.getNData(System.Convert.ToInt32(o1));
            }
            else
            {
                throw new System.ArgumentException("Invalid argument type for function: NumericalFeature.getNData");
            }
        }


        /// <summary>
        /// A bool on its own selects getReal(bool) and an int or short on its own selects
        /// getReal(int); both tests require o2 to be Missing, so they cannot overlap. A bool
        /// followed by an int or short reaches the two-argument form: getReal(false, (short)3)
        /// calls getReal(false, 3). As in getImag, an omitted first argument selects the
        /// parameterless form whatever o2 holds.
        /// </summary>
        public double[,] getReal([Optional] Object o1, [Optional] Object o2)
        {
            if(o1 is Missing)
            {
                return FenteVo.ConvertUtils.ja2a(r.getReal());
            }
            else if(o1 is bool && o2 is Missing)
            {
                return FenteVo.ConvertUtils.ja2a(r.getReal((bool)o1));
            }
            else if((o1 is int || o1 is short) && o2 is Missing)
            {
                return FenteVo.ConvertUtils.ja2a(r.getReal(System.Convert.ToInt32(o1)));
            }
            else if(o1 is bool && (o2 is int || o2 is short))
            {
                return FenteVo.ConvertUtils.ja2a(r.getReal((bool)o1, System.Convert.ToInt32(o2)));
            }
            else
            {
                throw new System.ArgumentException("Invalid argument type for function: NumericalFeature.getReal");
            }
        }


        /// <summary>
        /// Unlike the two-dimensional getters, this one-dimensional result is returned without any
        /// ConvertUtils conversion.
        /// </summary>
        public int[] getVertexElements()
        {
            return r.getVertexElements();
        }


        /// <summary>
        /// Dispatches like getNData: Missing selects the parameterless form, and an int or short
        /// selects the indexed form after widening.
        /// </summary>
        public bool isComplex([Optional] Object o1)
        {
            if(o1 is Missing)
            {
                return r.isComplex();
            }
            else if(o1 is int || o1 is short)
            {
                return r.isComplex(System.Convert.ToInt32(o1));
            }
            else
            {
                throw new System.ArgumentException("Invalid argument type for function: NumericalFeature.isComplex");
            }
        }


        public void run()
        {
            r.run();
        }


        /// <summary>
        /// The array is taken by ref but never reassigned here; its contents go through
        /// ConvertUtils.a2ja before reaching the engine.
        /// </summary>
        public void setInterpolationCoordinates(ref double[,] value)
        {
            r.setInterpolationCoordinates(FenteVo.ConvertUtils.a2ja(value));
        }


        public void setResult()
        {
            r.setResult();
        }


        /// <summary>
        /// The property getters from here through getType are reached through a PropFeature cast.
        /// Scalar and one-dimensional results are returned directly.
        /// </summary>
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


        /// <summary>
        /// Matrix properties, here and in getDoubleMatrix, getIntMatrix and getStringMatrix, pass
        /// through ConvertUtils.ja2a to come back as rectangular arrays.
        /// </summary>
        public bool[,] getBooleanMatrix(string name)
        {
            return FenteVo.ConvertUtils.ja2a(((VelteLix.PropFeature)r).getBooleanMatrix(name));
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
            return FenteVo.ConvertUtils.ja2a(((VelteLix.PropFeature)r).getDoubleMatrix(name));
        }


        /// <summary>
        /// Both the property name and the key are forwarded unchanged, and the engine's index is
        /// returned as is.
        /// </summary>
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
            return FenteVo.ConvertUtils.ja2a(((VelteLix.PropFeature)r).getIntMatrix(name));
        }


        /// <summary>
        /// The first argument is the property name and must be a string. The rest pick the overload
        /// by count and type: nothing, a second string, one int or short, or two of them. For
        /// example, getString("p", 2) calls the engine's getString("p", 2), while getString("p", 2,
        /// "x") matches no branch and throws.
        /// </summary>
        public string getString([Optional] Object o1, [Optional] Object o2, [Optional] Object o3)
        {
            if(o1 is string && o2 is Missing && o3 is Missing)
            {
                return ((VelteLix.PropFeature)r).getString((string)o1);
            }
            else if(o1 is string && o2 is string && o3 is Missing)
            {
                return ((VelteLix.PropFeature)r).getString((string)o1, (string)o2);
            }
            else if(o1 is string && (o2 is int || o2 is short) && o3 is Missing)
            {
                return ((VelteLix.PropFeature)r).getString((string)o1, System.Convert.ToInt32(o2));
            }
            else if(o1 is string && (o2 is int || o2 is short) && (o3 is int || o3 is short))
            {
                return ((VelteLix.PropFeature)r).getString((string)o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3));
            }
            else
            {
                throw new System.ArgumentException("Invalid argument type for function: NumericalFeature.getString");
            }
        }


        public string[] getStringArray(string name)
        {
            return ((VelteLix.PropFeature)r).getStringArray(name);
        }


        public string[,] getStringMatrix(string name)
        {
            return FenteVo.ConvertUtils.ja2a(((VelteLix.PropFeature)r).getStringMatrix(name));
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


        /// <summary>
        /// The engine result is wrapped as PropFeatureImpl rather than NumericalFeatureImpl, so
        /// chained calls continue through the PropFeature interface; remove below does the same.
        /// </summary>
        public PropFeature move(string name, int firstIndex, int lastIndex, int newPosition)
        {
            VelteLix.PropFeature retVal = ((VelteLix.PropFeature)r).move(name, firstIndex, lastIndex, newPosition);
            FenteVo.PropFeature retValToComp = new PropFeatureImpl(retVal);
            return retValToComp;
        }


        public string[] properties()
        {
            return ((VelteLix.PropFeature)r).properties();
        }


        public PropFeature remove(string name, int index)
        {
            VelteLix.PropFeature retVal = ((VelteLix.PropFeature)r).remove(name, index);
            FenteVo.PropFeature retValToComp = new PropFeatureImpl(retVal);
            return retValToComp;
        }


        /// <summary>
        /// The parameterless selection goes through a SelectionEntity cast and is wrapped as
        /// LocalSelectionImpl. The named form below goes through PropFeature and is wrapped as
        /// AbstractSelectionImpl.
        /// </summary>
        public LocalSelection selection()
        {
            VelteLix.LocalSelection retVal = ((VelteLix.SelectionEntity)r).selection();
            FenteVo.LocalSelection retValToComp = new LocalSelectionImpl(retVal);
            return retValToComp;
        }


        public AbstractSelection get_selection(string name)
        {
            VelteLix.AbstractSelection retVal = ((VelteLix.PropFeature)r).selection(name);
            FenteVo.AbstractSelection retValToComp = new AbstractSelectionImpl(retVal);
            return retValToComp;
        }


        /// <summary>
        /// The value's runtime type picks the engine overload. Accepted are string, bool, double
        /// and int-or-short scalars, their one-dimensional arrays, and their two-dimensional
        /// arrays, which first pass through ConvertUtils.a2ja. For example, set("p", new double[,]
        /// { { 1, 2 } }) reaches the double[,] branch. A float, long, decimal, short[] or jagged
        /// array matches no test and throws ArgumentException, as does a null value, since `is` is
        /// false for null.
        /// </summary>
        public void set([Optional] Object o1, [Optional] Object o2)
        {
            if(o1 is string && o2 is string)
            {
                ((VelteLix.PropFeature)r).set((string)o1, (string)o2);
            }
            else if(o1 is string && o2 is string[])
            {
                ((VelteLix.PropFeature)r).set((string)o1, (string[])o2);
            }
            else if(o1 is string && o2 is string[,])
            {
                ((VelteLix.PropFeature)r).set((string)o1, FenteVo.ConvertUtils.a2ja((string[,])o2));
            }
            else if(o1 is string && o2 is bool)
            {
                ((VelteLix.PropFeature)r).set((string)o1, (bool)o2);
            }
            else if(o1 is string && o2 is bool[])
            {
                ((VelteLix.PropFeature)r).set((string)o1, (bool[])o2);
            }
            else if(o1 is string && o2 is bool[,])
            {
                ((VelteLix.PropFeature)r).set((string)o1, FenteVo.ConvertUtils.a2ja((bool[,])o2));
            }
            else if(o1 is string && o2 is double)
            {
                ((VelteLix.PropFeature)r).set((string)o1, (double)o2);
            }
            else if(o1 is string && o2 is double[])
            {
                ((VelteLix.PropFeature)r).set((string)o1, (double[])o2);
            }
            else if(o1 is string && o2 is double[,])
            {
                ((VelteLix.PropFeature)r).set((string)o1, FenteVo.ConvertUtils.a2ja((double[,])o2));
            }
            else if(o1 is string && (o2 is int || o2 is short))
            {
                ((VelteLix.PropFeature)r).set((string)o1, System.Convert.ToInt32(o2));
            }
            else if(o1 is string && o2 is int[])
            {
                ((VelteLix.PropFeature)r).set((string)o1, (int[])o2);
            }
            else if(o1 is string && o2 is int[,])
            {
                ((VelteLix.PropFeature)r).set((string)o1, FenteVo.ConvertUtils.a2ja((int[,])o2));
            }
            else
            {
                // Also reached when the name is not a string, because every branch first requires
                // o1 to be a string.
                throw new System.ArgumentException("Invalid argument type for function: NumericalFeature.set");
            }
        }


        /// <summary>
        /// The name and key must both be strings. The third argument's type picks the string, bool,
        /// double or int overload, with short widened to int. Arrays are not accepted here and
        /// throw.
        /// </summary>
        public PropFeature setEntry([Optional] Object o1, [Optional] Object o2, [Optional] Object o3)
        {
            if(o1 is string && o2 is string && o3 is string)
            {
                VelteLix.PropFeature retVal = ((VelteLix.PropFeature)r).setEntry((string)o1, (string)o2, (string)o3);
                FenteVo.PropFeature retValToComp = new PropFeatureImpl(retVal);
                return retValToComp;
            }
            else if(o1 is string && o2 is string && o3 is bool)
            {
                VelteLix.PropFeature retVal = ((VelteLix.PropFeature)r).setEntry((string)o1, (string)o2, (bool)o3);
                FenteVo.PropFeature retValToComp = new PropFeatureImpl(retVal);
                return retValToComp;
            }
            else if(o1 is string && o2 is string && o3 is double)
            {
                VelteLix.PropFeature retVal = ((VelteLix.PropFeature)r).setEntry((string)o1, (string)o2, (double)o3);
                FenteVo.PropFeature retValToComp = new PropFeatureImpl(retVal);
                return retValToComp;
            }
            else if(o1 is string && o2 is string && (o3 is int || o3 is short))
            {
                VelteLix.PropFeature retVal = ((VelteLix.PropFeature)r).setEntry((string)o1, (string)o2, System.Convert.ToInt32(o3));
                FenteVo.PropFeature retValToComp = new PropFeatureImpl(retVal);
                return retValToComp;
            }
            else
            {
                throw new System.ArgumentException("Invalid argument type for function: NumericalFeature.setEntry");
            }
        }


        /// <summary>
        /// Whether the fourth argument is Missing splits the forms. In the three-argument forms o2
        /// may be a scalar or a one-dimensional array. In the four-argument forms o2 must be a
        /// string, bool, double or int scalar, and both indices must be int or short. For example,
        /// setIndex("p", 2.5, (short)1) calls setIndex("p", 2.5, 1), while setIndex("p", new int[]
        /// { 1 }, 0, 1) throws because no four-argument branch takes an array.
        /// </summary>
        public PropFeature setIndex([Optional] Object o1, [Optional] Object o2, [Optional] Object o3, [Optional] Object o4)
        {
            if(o1 is string && o2 is string && (o3 is int || o3 is short) && o4 is Missing)
            {
                VelteLix.PropFeature retVal = ((VelteLix.PropFeature)r).setIndex((string)o1, (string)o2, System.Convert.ToInt32(o3));
                FenteVo.PropFeature retValToComp = new PropFeatureImpl(retVal);
                return retValToComp;
            }
            else if(o1 is string && o2 is string[] && (o3 is int || o3 is short) && o4 is Missing)
            {
                VelteLix.PropFeature retVal = ((VelteLix.PropFeature)r).setIndex((string)o1, (string[])o2, System.Convert.ToInt32(o3));
                FenteVo.PropFeature retValToComp = new PropFeatureImpl(retVal);
                return retValToComp;
            }
            else if(o1 is string && o2 is bool && (o3 is int || o3 is short) && o4 is Missing)
            {
                VelteLix.PropFeature retVal = ((VelteLix.PropFeature)r).setIndex((string)o1, (bool)o2, System.Convert.ToInt32(o3));
                FenteVo.PropFeature retValToComp = new PropFeatureImpl(retVal);
                return retValToComp;
            }
            else if(o1 is string && o2 is bool[] && (o3 is int || o3 is short) && o4 is Missing)
            {
                VelteLix.PropFeature retVal = ((VelteLix.PropFeature)r).setIndex((string)o1, (bool[])o2, System.Convert.ToInt32(o3));
                FenteVo.PropFeature retValToComp = new PropFeatureImpl(retVal);
                return retValToComp;
            }
            else if(o1 is string && o2 is double && (o3 is int || o3 is short) && o4 is Missing)
            {
                VelteLix.PropFeature retVal = ((VelteLix.PropFeature)r).setIndex((string)o1, (double)o2, System.Convert.ToInt32(o3));
                FenteVo.PropFeature retValToComp = new PropFeatureImpl(retVal);
                return retValToComp;
            }
            else if(o1 is string && o2 is double[] && (o3 is int || o3 is short) && o4 is Missing)
            {
                VelteLix.PropFeature retVal = ((VelteLix.PropFeature)r).setIndex((string)o1, (double[])o2, System.Convert.ToInt32(o3));
                FenteVo.PropFeature retValToComp = new PropFeatureImpl(retVal);
                return retValToComp;
            }
            else if(o1 is string && (o2 is int || o2 is short) && (o3 is int || o3 is short) && o4 is Missing)
            {
                VelteLix.PropFeature retVal = ((VelteLix.PropFeature)r).setIndex((string)o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3));
                FenteVo.PropFeature retValToComp = new PropFeatureImpl(retVal);
                return retValToComp;
            }
            else if(o1 is string && o2 is int[] && (o3 is int || o3 is short) && o4 is Missing)
            {
                VelteLix.PropFeature retVal = ((VelteLix.PropFeature)r).setIndex((string)o1, (int[])o2, System.Convert.ToInt32(o3));
                FenteVo.PropFeature retValToComp = new PropFeatureImpl(retVal);
                return retValToComp;
            }
            else if(o1 is string && o2 is string && (o3 is int || o3 is short) && (o4 is int || o4 is short))
            {
                VelteLix.PropFeature retVal = ((VelteLix.PropFeature)r).setIndex((string)o1, (string)o2, System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
                FenteVo.PropFeature retValToComp = new PropFeatureImpl(retVal);
                return retValToComp;
            }
            else if(o1 is string && o2 is bool && (o3 is int || o3 is short) && (o4 is int || o4 is short))
            {
                VelteLix.PropFeature retVal = ((VelteLix.PropFeature)r).setIndex((string)o1, (bool)o2, System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
                FenteVo.PropFeature retValToComp = new PropFeatureImpl(retVal);
                return retValToComp;
            }
            else if(o1 is string && o2 is double && (o3 is int || o3 is short) && (o4 is int || o4 is short))
            {
                VelteLix.PropFeature retVal = ((VelteLix.PropFeature)r).setIndex((string)o1, (double)o2, System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
                FenteVo.PropFeature retValToComp = new PropFeatureImpl(retVal);
                return retValToComp;
            }
            else if(o1 is string && (o2 is int || o2 is short) && (o3 is int || o3 is short) && (o4 is int || o4 is short))
            {
                VelteLix.PropFeature retVal = ((VelteLix.PropFeature)r).setIndex((string)o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
                FenteVo.PropFeature retValToComp = new PropFeatureImpl(retVal);
                return retValToComp;
            }
            else
            {
                throw new System.ArgumentException("Invalid argument type for function: NumericalFeature.setIndex");
            }
        }


        /// <summary>
        /// From here on, the metadata setters return the engine ModelEntity wrapped as
        /// ModelEntityImpl, so the result no longer exposes the NumericalFeature members.
        /// </summary>
        public ModelEntity active(bool flag)
        {
            VelteLix.ModelEntity retVal = ((VelteLix.ModelEntity)r).active(flag);
            FenteVo.ModelEntity retValToComp = new ModelEntityImpl(retVal);
            return retValToComp;
        }


        /// <summary>
        /// The get_ prefix keeps this parameterless read apart from the same-named setter that
        /// takes a value.
        /// </summary>
        public string get_author()
        {
            return ((VelteLix.ModelEntity)r).author();
        }


        public ModelEntity author(string name)
        {
            VelteLix.ModelEntity retVal = ((VelteLix.ModelEntity)r).author(name);
            FenteVo.ModelEntity retValToComp = new ModelEntityImpl(retVal);
            return retValToComp;
        }


        public string get_comments()
        {
            return ((VelteLix.ModelEntity)r).comments();
        }


        public ModelEntity comments(string comment)
        {
            VelteLix.ModelEntity retVal = ((VelteLix.ModelEntity)r).comments(comment);
            FenteVo.ModelEntity retValToComp = new ModelEntityImpl(retVal);
            return retValToComp;
        }


        public string dateCreated()
        {
            return ((VelteLix.ModelEntity)r).dateCreated();
        }


        public string dateModified()
        {
            return ((VelteLix.ModelEntity)r).dateModified();
        }


        /// <summary>
        /// An omitted argument selects the parameterless form and a string selects the one-argument
        /// form. Any other type, including null, throws; help below follows the same rule.
        /// </summary>
        public string docMarker([Optional] Object o1)
        {
            if(o1 is Missing)
            {
                return ((VelteLix.ModelEntity)r).docMarker();
            }
            else if(o1 is string)
            {
                return ((VelteLix.ModelEntity)r).docMarker((string)o1);
            }
            else
            {
                throw new System.ArgumentException("Invalid argument type for function: NumericalFeature.docMarker");
            }
        }


        public string help([Optional] Object o1)
        {
            if(o1 is Missing)
            {
                return ((VelteLix.ModelEntity)r).help();
            }
            else if(o1 is string)
            {
                return ((VelteLix.ModelEntity)r).help((string)o1);
            }
            else
            {
                throw new System.ArgumentException("Invalid argument type for function: NumericalFeature.help");
            }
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
            VelteLix.ModelEntity retVal = ((VelteLix.ModelEntity)r).label(label);
            FenteVo.ModelEntity retValToComp = new ModelEntityImpl(retVal);
            return retValToComp;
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
            VelteLix.ModelEntity retVal = ((VelteLix.ModelEntity)r).model(modelTag);
            FenteVo.ModelEntity retValToComp = new ModelEntityImpl(retVal);
            return retValToComp;
        }


        public string get_name()
        {
            return ((VelteLix.ModelEntity)r).name();
        }


        public ModelEntity name(string arg0)
        {
            VelteLix.ModelEntity retVal = ((VelteLix.ModelEntity)r).name(arg0);
            FenteVo.ModelEntity retValToComp = new ModelEntityImpl(retVal);
            return retValToComp;
        }


        public ModelEntity resetAuthor(string name)
        {
            VelteLix.ModelEntity retVal = ((VelteLix.ModelEntity)r).resetAuthor(name);
            FenteVo.ModelEntity retValToComp = new ModelEntityImpl(retVal);
            return retValToComp;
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
            VelteLix.ModelEntity retVal = ((VelteLix.ModelEntity)r).tag(tag);
            FenteVo.ModelEntity retValToComp = new ModelEntityImpl(retVal);
            return retValToComp;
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
            VelteLix.ModelEntity retVal = ((VelteLix.ModelEntity)r).version(version);
            FenteVo.ModelEntity retValToComp = new ModelEntityImpl(retVal);
            return retValToComp;
        }


        /// <summary>
        /// The cast to object calls the engine feature's own ToString.
        /// </summary>
        public override string ToString()
        {
            return ((object)r).ToString();
        }


        /// <summary>
        /// Hashing and Equals both defer to the wrapped engine object, so separate wrappers around
        /// one feature compare equal and hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return ((VelteLix.ModelEntity)r).GetHashCode();
        }


        /// <summary>
        /// Anything that is not a NumericalFeatureImpl gives false, including null or a wrapper of
        /// another type around the same engine object.
        /// </summary>
        public override bool Equals(object obj)
        {
            FenteVo.NumericalFeatureImpl implObj = obj as FenteVo.NumericalFeatureImpl;
            if(implObj == null)
            {
                return false;
            }
            return ((VelteLix.ModelEntity)r).Equals(implObj.r);
        }


        /// <summary>
        /// The engine container is wrapped as PrimitiveModelEntityImpl; getDisplayString below
        /// returns the engine's string unchanged.
        /// </summary>
        public PrimitiveModelEntity getContainer()
        {
            VelteLix.PrimitiveModelEntity retVal = ((VelteLix.PrimitiveModelEntity)r).getContainer();
            FenteVo.PrimitiveModelEntity retValToComp = new PrimitiveModelEntityImpl(retVal);
            return retValToComp;
        }


        public string getDisplayString()
        {
            return ((VelteLix.PrimitiveModelEntity)r).getDisplayString();
        }


        /// <summary>
        /// The wrapped engine feature, set once by the constructor and cast in each member to the
        /// type that declares the call.
        /// </summary>
        private VelteLix.NumericalFeature r; 
    }
}
