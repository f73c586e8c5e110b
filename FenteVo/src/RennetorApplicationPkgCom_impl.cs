/*
 * Wraps objects from the VelteLix application package in COM-visible classes, so that COM clients
 * reach them through the FenteVo interfaces. Each class holds one wrapped object and forwards
 * every member to it. Results that are themselves model objects come back wrapped in a new FenteVo
 * implementation object. Plain values, strings and one-dimensional arrays pass back unchanged, and
 * two-dimensional values are converted between jagged and rectangular arrays. Methods that COM
 * callers may call with different argument types take untyped optional parameters and choose the
 * underlying overload by testing those types at run time.
 */
namespace FenteVo
{
	using System.Runtime.InteropServices;
	using Util;
	
    // COMVisible implementation classes
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisibleAttribute(true)]
    public class AppFeatureImpl : FenteVo.AppFeature
    {
        /// <summary>
        /// The wrapped object that every member of AppFeatureImpl forwards to. It is also read from
        /// another AppFeatureImpl in Equals.
        /// </summary>
        private VelteLix.ApplicationPkg.AppFeature r;

        /// <summary>
        /// Internal, so only code in this assembly can create these wrappers, such as the methods
        /// here that wrap returned objects. The reference is stored as given, with no null check; a
        /// null here makes the first member call throw.
        /// </summary>
        internal AppFeatureImpl(VelteLix.ApplicationPkg.AppFeature r)
        {
            this.r = r;
        }

        /// <summary>
        /// Each call builds a new AppFeatureImpl around the returned object, so repeated calls give
        /// distinct wrappers that still compare equal through Equals when they wrap the same
        /// object.
        /// </summary>
        public FenteVo.AppFeature create(string tag, string oper) {
            VelteLix.ApplicationPkg.AppFeature URV = r.create(tag, oper);
            FenteVo.AppFeature JRV = new FenteVo.AppFeatureImpl(URV);
            return JRV;
        }

        /// <summary>
        /// Wraps the returned list in an AppFeatureListImpl, so list operations such as get and
        /// copy go through that class's forwarding.
        /// </summary>
        public FenteVo.AppFeatureList feature() {
            VelteLix.ApplicationPkg.AppFeatureList URV = r.feature();
            FenteVo.AppFeatureList JRV = new FenteVo.AppFeatureListImpl(URV);
            return JRV;
        }

        /// <summary>
        /// Exposed as get_feature because the parameterless feature() above already takes the plain
        /// name, while both forward to overloads of feature on the wrapped object.
        /// </summary>
        public FenteVo.AppFeature get_feature(string tag) {
            VelteLix.ApplicationPkg.AppFeature URV = r.feature(tag);
            FenteVo.AppFeature JRV = new FenteVo.AppFeatureImpl(URV);
            return JRV;
        }

        /// <summary>
        /// The action string is passed through unchanged, and nothing is returned to the caller.
        /// </summary>
        public void run(string action) {
            r.run(action);
            
        }

        /// <summary>
        /// From here on, most members reach interfaces that the field's declared type does not
        /// name, by using an as-cast. If the wrapped object does not implement the target
        /// interface, the cast gives null and the call throws NullReferenceException rather than
        /// ArgumentException.
        /// </summary>
        public string[] getAllowedPropertyValues(string name) {
            string[] URV = (r as VelteLix.PropFeature).getAllowedPropertyValues(name);
            return URV;
        }
        
        public bool getBoolean(string name) {
            bool URV = (r as VelteLix.PropFeature).getBoolean(name);
            return URV;
        }
        
        public bool[] getBooleanArray(string name) {
            bool[] URV = (r as VelteLix.PropFeature).getBooleanArray(name);
            return URV;
        }
        
        /// <summary>
        /// The wrapped object returns a jagged bool[][], which ConvertUtils.ja2a turns into the
        /// rectangular bool[,] that this COM interface declares.
        /// </summary>
        public bool[,] getBooleanMatrix(string name) {
            bool[][] URV = (r as VelteLix.PropFeature).getBooleanMatrix(name);
            bool[,] JRV = ConvertUtils.ja2a(URV);
            return JRV;
        }
        
        public double getDouble(string name) {
            double URV = (r as VelteLix.PropFeature).getDouble(name);
            return URV;
        }
        
        public double[] getDoubleArray(string name) {
            double[] URV = (r as VelteLix.PropFeature).getDoubleArray(name);
            return URV;
        }
        
        /// <summary>
        /// Converted to the rectangular double[,] that this interface declares, in the same way as
        /// the bool matrix above.
        /// </summary>
        public double[,] getDoubleMatrix(string name) {
            double[][] URV = (r as VelteLix.PropFeature).getDoubleMatrix(name);
            double[,] JRV = ConvertUtils.ja2a(URV);
            return JRV;
        }
        
        public int getEntryKeyIndex(string name, string key) {
            int URV = (r as VelteLix.PropFeature).getEntryKeyIndex(name, key);
            return URV;
        }
        
        public string[] getEntryKeys(string name) {
            string[] URV = (r as VelteLix.PropFeature).getEntryKeys(name);
            return URV;
        }
        
        public int getInt(string name) {
            int URV = (r as VelteLix.PropFeature).getInt(name);
            return URV;
        }
        
        public int[] getIntArray(string name) {
            int[] URV = (r as VelteLix.PropFeature).getIntArray(name);
            return URV;
        }
        
        /// <summary>
        /// Converted to int[,] in the same way as the other matrix getters.
        /// </summary>
        public int[,] getIntMatrix(string name) {
            int[][] URV = (r as VelteLix.PropFeature).getIntMatrix(name);
            int[,] JRV = ConvertUtils.ja2a(URV);
            return JRV;
        }
        
        /// <summary>
        /// COM callers pass from one to three arguments here, and the code treats
        /// System.Reflection.Missing as an omitted argument. The checks pick among four overloads:
        /// (name), (name, string), (name, index) and (name, index, index). For example,
        /// getString("p", (short)2) takes the third branch and calls getString("p", 2).
        /// </summary>
        public string getString([Optional]object o1, [Optional]object o2, [Optional]object o3) {
            // A string second argument with a third argument present matches none of the branches.
            // For example, ("p", "k", 5) falls through to the exception.
            if (o1 is string && o2 is System.Reflection.Missing && o3 is System.Reflection.Missing)
            {
                string URV = (r as VelteLix.PropFeature).getString((string)o1);
                return URV;
            }
            else if (o1 is string && o2 is string && o3 is System.Reflection.Missing)
            {
                string URV = (r as VelteLix.PropFeature).getString((string)o1, (string)o2);
                return URV;
            }
            else if (o1 is string && (o2 is int || o2 is short) && o3 is System.Reflection.Missing)
            {
                // Both int and short are accepted, and Convert.ToInt32 widens a 16-bit value, so
                // (short)2 and 2 reach the same int overload.
                string URV = (r as VelteLix.PropFeature).getString((string)o1, System.Convert.ToInt32(o2));
                return URV;
            }
            else if (o1 is string && (o2 is int || o2 is short) && (o3 is int || o3 is short))
            {
                // Both index arguments are widened separately, so mixing a short and an int, such
                // as ("p", (short)1, 2), also matches this branch.
                string URV = (r as VelteLix.PropFeature).getString((string)o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3));
                return URV;
            }
            else 
            {
               // Reached when an argument is null, of another type such as long, float or byte, or
               // when a required argument is Missing. The `is` tests are all false for null.
               throw new System.ArgumentException("Invalid argument type for function: AppFeature.getString");
            }
            
        }
        
        public string[] getStringArray(string name) {
            string[] URV = (r as VelteLix.PropFeature).getStringArray(name);
            return URV;
        }
        
        public string[,] getStringMatrix(string name) {
            string[][] URV = (r as VelteLix.PropFeature).getStringMatrix(name);
            string[,] JRV = ConvertUtils.ja2a(URV);
            return JRV;
        }
        
        /// <summary>
        /// Takes no argument and returns the wrapped object's getType result as a string.
        /// </summary>
        public string getType() {
            string URV = (r as VelteLix.PropFeature).getType();
            return URV;
        }
        
        public string getValueType(string name) {
            string URV = (r as VelteLix.PropFeature).getValueType(name);
            return URV;
        }
        
        public bool hasProperty(string name) {
            bool URV = (r as VelteLix.PropFeature).hasProperty(name);
            return URV;
        }
        
        /// <summary>
        /// Forwarded through the PropFeature cast like the other property queries.
        /// </summary>
        public bool hasSelection() {
            bool URV = (r as VelteLix.PropFeature).hasSelection();
            return URV;
        }
        
        /// <summary>
        /// The result is wrapped as PropFeatureImpl, not AppFeatureImpl, so a COM caller continuing
        /// from here sees only the PropFeature interface.
        /// </summary>
        public FenteVo.PropFeature move(string name, int firstIndex, int lastIndex, int newPosition) {
            VelteLix.PropFeature URV = (r as VelteLix.PropFeature).move(name, firstIndex, lastIndex, newPosition);
            FenteVo.PropFeature JRV = new FenteVo.PropFeatureImpl(URV);
            return JRV;
        }
        
        public string[] properties() {
            string[] URV = (r as VelteLix.PropFeature).properties();
            return URV;
        }
        
        public FenteVo.PropFeature remove(string name, int index) {
            VelteLix.PropFeature URV = (r as VelteLix.PropFeature).remove(name, index);
            FenteVo.PropFeature JRV = new FenteVo.PropFeatureImpl(URV);
            return JRV;
        }
        
        /// <summary>
        /// Uses a different cast target, SelectionEntity, from the other selection member below,
        /// which casts to PropFeature and wraps an AbstractSelection instead of a LocalSelection.
        /// </summary>
        public FenteVo.LocalSelection selection() {
            VelteLix.LocalSelection URV = (r as VelteLix.SelectionEntity).selection();
            FenteVo.LocalSelection JRV = new FenteVo.LocalSelectionImpl(URV);
            return JRV;
        }
        
        /// <summary>
        /// Named get_selection so that it does not clash with the parameterless selection() above.
        /// </summary>
        public FenteVo.AbstractSelection get_selection(string name) {
            VelteLix.AbstractSelection URV = (r as VelteLix.PropFeature).selection(name);
            FenteVo.AbstractSelection JRV = new FenteVo.AbstractSelectionImpl(URV);
            return JRV;
        }
        
        /// <summary>
        /// Routes one COM entry point to the typed set overloads. The value's runtime type picks
        /// the branch: string, bool, double, int or short, each as a scalar, a one-dimensional
        /// array or a two-dimensional array. Rectangular arrays go through ConvertUtils.a2ja to
        /// reach the jagged overloads. For example, set("x", 3.0) uses the double overload,
        /// set("x", (short)3) uses the int overload with 3, and set("x", 3L) throws.
        /// </summary>
        public void set([Optional]object o1, [Optional]object o2) {
            // A boxed value keeps its exact type, so the order of these checks never sends a
            // double to the int branch or an int to the double branch. Scalar short is handled,
            // but there is no branch for a short[] array.
            if (o1 is string && o2 is string) 
            {
                (r as VelteLix.PropFeature).set((string)o1, (string)o2);
                
            }
            else if (o1 is string && o2 is string[]) 
     {
                (r as VelteLix.PropFeature).set((string)o1, (string[])o2);
                
            }
            else if (o1 is string && o2 is string[,]) 
     {
                (r as VelteLix.PropFeature).set((string)o1, ConvertUtils.a2ja((string[,])o2));
                
            }
            else if (o1 is string && o2 is bool) 
     {
                (r as VelteLix.PropFeature).set((string)o1, (bool)o2);
                
            }
            else if (o1 is string && o2 is bool[]) 
     {
                (r as VelteLix.PropFeature).set((string)o1, (bool[])o2);
                
            }
            else if (o1 is string && o2 is bool[,]) 
     {
                (r as VelteLix.PropFeature).set((string)o1, ConvertUtils.a2ja((bool[,])o2));
                
            }
            else if (o1 is string && o2 is double) 
     {
                (r as VelteLix.PropFeature).set((string)o1, (double)o2);
                
            }
            else if (o1 is string && o2 is double[]) 
     {
                (r as VelteLix.PropFeature).set((string)o1, (double[])o2);
                
            }
            else if (o1 is string && o2 is double[,]) 
     {
                (r as VelteLix.PropFeature).set((string)o1, ConvertUtils.a2ja((double[,])o2));
                
            }
            else if (o1 is string && (o2 is int || o2 is short)) 
     {
                (r as VelteLix.PropFeature).set((string)o1, System.Convert.ToInt32(o2));
                
            }
            else if (o1 is string && o2 is int[]) 
     {
                (r as VelteLix.PropFeature).set((string)o1, (int[])o2);
                
            }
            else if (o1 is string && o2 is int[,]) 
     {
                (r as VelteLix.PropFeature).set((string)o1, ConvertUtils.a2ja((int[,])o2));
                
            }
            else
     {
                // Thrown when the name is not a string, when the value is null, or when the value
                // has a type not listed above, such as float, long or object[].
                throw new System.ArgumentException("Invalid argument type for function: AppFeature.set");
            }
            
        }
        
        /// <summary>
        /// Calls the typed setEntry overload chosen by the type of o3, once o1 and o2 are both
        /// strings. There is no array branch. For example, ("p", "k", true) takes the bool branch
        /// and (short)4 becomes 4 through the int branch. The result is returned as a PropFeature
        /// wrapper.
        /// </summary>
        public FenteVo.PropFeature setEntry([Optional]object o1, [Optional]object o2, [Optional]object o3) {
            if (o1 is string && o2 is string && o3 is string) 
            {
                VelteLix.PropFeature URV = (r as VelteLix.PropFeature).setEntry((string)o1, (string)o2, (string)o3);
                FenteVo.PropFeature JRV = new FenteVo.PropFeatureImpl(URV);
                return JRV;
            }
            else if (o1 is string && o2 is string && o3 is bool) 
     {
                VelteLix.PropFeature URV = (r as VelteLix.PropFeature).setEntry((string)o1, (string)o2, (bool)o3);
                FenteVo.PropFeature JRV = new FenteVo.PropFeatureImpl(URV);
                return JRV;
            }
            else if (o1 is string && o2 is string && o3 is double) 
     {
                VelteLix.PropFeature URV = (r as VelteLix.PropFeature).setEntry((string)o1, (string)o2, (double)o3);
                FenteVo.PropFeature JRV = new FenteVo.PropFeatureImpl(URV);
                return JRV;
            }
            else if (o1 is string && o2 is string && (o3 is int || o3 is short)) 
     {
                // Widens a short value to int so that both integer widths reach the same overload.
                VelteLix.PropFeature URV = (r as VelteLix.PropFeature).setEntry((string)o1, (string)o2, System.Convert.ToInt32(o3));
                FenteVo.PropFeature JRV = new FenteVo.PropFeatureImpl(URV);
                return JRV;
            }
            else
     {
                // Thrown for a null or unlisted type in any of the three positions, including a
                // Missing third argument.
                throw new System.ArgumentException("Invalid argument type for function: AppFeature.setEntry");
            }
            
        }
        
        /// <summary>
        /// Distinguishes three-argument calls (name, value, index) from four-argument calls (name,
        /// value, index, index) by whether o4 is Missing. For example, setIndex("p", new double[]
        /// {1, 2}, 0) takes the double[] branch, and setIndex("p", 1.5, 0, 1) takes the two-index
        /// double branch.
        /// </summary>
        public FenteVo.PropFeature setIndex([Optional]object o1, [Optional]object o2, [Optional]object o3, [Optional]object o4) {
            // Every single-index branch requires o4 to be Missing. Without that test, a call with
            // a fourth argument would silently drop it.
            if (o1 is string && o2 is string && (o3 is int || o3 is short) && o4 is System.Reflection.Missing) 
            {
                VelteLix.PropFeature URV = (r as VelteLix.PropFeature).setIndex((string)o1, (string)o2, System.Convert.ToInt32(o3));
                FenteVo.PropFeature JRV = new FenteVo.PropFeatureImpl(URV);
                return JRV;
            }
            else if (o1 is string && o2 is string[] && (o3 is int || o3 is short) && o4 is System.Reflection.Missing) 
     {
                // Array values are accepted only with a single index. For example, ("p", new
                // string[] {"a"}, 0, 1) matches no branch and throws.
                VelteLix.PropFeature URV = (r as VelteLix.PropFeature).setIndex((string)o1, (string[])o2, System.Convert.ToInt32(o3));
                FenteVo.PropFeature JRV = new FenteVo.PropFeatureImpl(URV);
                return JRV;
            }
            else if (o1 is string && o2 is bool && (o3 is int || o3 is short) && o4 is System.Reflection.Missing) 
     {
                VelteLix.PropFeature URV = (r as VelteLix.PropFeature).setIndex((string)o1, (bool)o2, System.Convert.ToInt32(o3));
                FenteVo.PropFeature JRV = new FenteVo.PropFeatureImpl(URV);
                return JRV;
            }
            else if (o1 is string && o2 is bool[] && (o3 is int || o3 is short) && o4 is System.Reflection.Missing) 
     {
                VelteLix.PropFeature URV = (r as VelteLix.PropFeature).setIndex((string)o1, (bool[])o2, System.Convert.ToInt32(o3));
                FenteVo.PropFeature JRV = new FenteVo.PropFeatureImpl(URV);
                return JRV;
            }
            else if (o1 is string && o2 is double && (o3 is int || o3 is short) && o4 is System.Reflection.Missing) 
     {
                VelteLix.PropFeature URV = (r as VelteLix.PropFeature).setIndex((string)o1, (double)o2, System.Convert.ToInt32(o3));
                FenteVo.PropFeature JRV = new FenteVo.PropFeatureImpl(URV);
                return JRV;
            }
            else if (o1 is string && o2 is double[] && (o3 is int || o3 is short) && o4 is System.Reflection.Missing) 
     {
                VelteLix.PropFeature URV = (r as VelteLix.PropFeature).setIndex((string)o1, (double[])o2, System.Convert.ToInt32(o3));
                FenteVo.PropFeature JRV = new FenteVo.PropFeatureImpl(URV);
                return JRV;
            }
            else if (o1 is string && (o2 is int || o2 is short) && (o3 is int || o3 is short) && o4 is System.Reflection.Missing) 
     {
                VelteLix.PropFeature URV = (r as VelteLix.PropFeature).setIndex((string)o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3));
                FenteVo.PropFeature JRV = new FenteVo.PropFeatureImpl(URV);
                return JRV;
            }
            else if (o1 is string && o2 is int[] && (o3 is int || o3 is short) && o4 is System.Reflection.Missing) 
     {
                VelteLix.PropFeature URV = (r as VelteLix.PropFeature).setIndex((string)o1, (int[])o2, System.Convert.ToInt32(o3));
                FenteVo.PropFeature JRV = new FenteVo.PropFeatureImpl(URV);
                return JRV;
            }
            else if (o1 is string && o2 is string && (o3 is int || o3 is short) && (o4 is int || o4 is short)) 
     {
                // The two-index forms exist only for scalar string, bool, double and integer
                // values.
                VelteLix.PropFeature URV = (r as VelteLix.PropFeature).setIndex((string)o1, (string)o2, System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
                FenteVo.PropFeature JRV = new FenteVo.PropFeatureImpl(URV);
                return JRV;
            }
            else if (o1 is string && o2 is bool && (o3 is int || o3 is short) && (o4 is int || o4 is short)) 
     {
                VelteLix.PropFeature URV = (r as VelteLix.PropFeature).setIndex((string)o1, (bool)o2, System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
                FenteVo.PropFeature JRV = new FenteVo.PropFeatureImpl(URV);
                return JRV;
            }
            else if (o1 is string && o2 is double && (o3 is int || o3 is short) && (o4 is int || o4 is short)) 
     {
                VelteLix.PropFeature URV = (r as VelteLix.PropFeature).setIndex((string)o1, (double)o2, System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
                FenteVo.PropFeature JRV = new FenteVo.PropFeatureImpl(URV);
                return JRV;
            }
            else if (o1 is string && (o2 is int || o2 is short) && (o3 is int || o3 is short) && (o4 is int || o4 is short)) 
     {
                VelteLix.PropFeature URV = (r as VelteLix.PropFeature).setIndex((string)o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
                FenteVo.PropFeature JRV = new FenteVo.PropFeatureImpl(URV);
                return JRV;
            }
            else
     {
                // Also reached when either index is a type other than int or short, such as a
                // double index.
                throw new System.ArgumentException("Invalid argument type for function: AppFeature.setIndex");
            }
            
        }
        
        /// <summary>
        /// This member and the other ModelEntity setters return a new ModelEntityImpl around the
        /// wrapped object's result, so a chained call continues through ModelEntity and not
        /// AppFeature.
        /// </summary>
        public FenteVo.ModelEntity active(bool flag) {
            VelteLix.ModelEntity URV = (r as VelteLix.ModelEntity).active(flag);
            FenteVo.ModelEntity JRV = new FenteVo.ModelEntityImpl(URV);
            return JRV;
        }
        
        /// <summary>
        /// The getters and setters for the same attribute get distinct COM names, with a get_
        /// prefix on the getter, because a COM interface cannot rely on overloading the way C#
        /// does.
        /// </summary>
        public string get_author() {
            string URV = (r as VelteLix.ModelEntity).author();
            return URV;
        }
        
        public FenteVo.ModelEntity author(string name) {
            VelteLix.ModelEntity URV = (r as VelteLix.ModelEntity).author(name);
            FenteVo.ModelEntity JRV = new FenteVo.ModelEntityImpl(URV);
            return JRV;
        }
        
        public string get_comments() {
            string URV = (r as VelteLix.ModelEntity).comments();
            return URV;
        }
        
        public FenteVo.ModelEntity comments(string comment) {
            VelteLix.ModelEntity URV = (r as VelteLix.ModelEntity).comments(comment);
            FenteVo.ModelEntity JRV = new FenteVo.ModelEntityImpl(URV);
            return JRV;
        }
        
        /// <summary>
        /// Returns the date as the string the wrapped object produces, unchanged.
        /// </summary>
        public string dateCreated() {
            string URV = (r as VelteLix.ModelEntity).dateCreated();
            return URV;
        }
        
        public string dateModified() {
            string URV = (r as VelteLix.ModelEntity).dateModified();
            return URV;
        }
        
        /// <summary>
        /// A single optional argument: when it is omitted (Missing), the parameterless overload
        /// runs; when it is a string, the one-argument overload runs; anything else, null included,
        /// throws.
        /// </summary>
        public string docMarker([Optional]object o1) {
            if (o1 is System.Reflection.Missing) 
            {
                string URV = (r as VelteLix.ModelEntity).docMarker();
                return URV;
            }
            else if (o1 is string) 
     {
                string URV = (r as VelteLix.ModelEntity).docMarker((string)o1);
                return URV;
            }
            else
     {
                throw new System.ArgumentException("Invalid argument type for function: AppFeature.docMarker");
            }
            
        }
        
        /// <summary>
        /// Dispatches between the two help overloads by the same Missing-or-string rule as
        /// docMarker.
        /// </summary>
        public string help([Optional]object o1) {
            if (o1 is System.Reflection.Missing) 
            {
                string URV = (r as VelteLix.ModelEntity).help();
                return URV;
            }
            else if (o1 is string) 
     {
                string URV = (r as VelteLix.ModelEntity).help((string)o1);
                return URV;
            }
            else
     {
                throw new System.ArgumentException("Invalid argument type for function: AppFeature.help");
            }
            
        }
        
        public string icon() {
            string URV = (r as VelteLix.ModelEntity).icon();
            return URV;
        }
        
        public bool isActive() {
            bool URV = (r as VelteLix.ModelEntity).isActive();
            return URV;
        }
        
        public string get_label() {
            string URV = (r as VelteLix.ModelEntity).label();
            return URV;
        }
        
        public FenteVo.ModelEntity label(string label) {
            VelteLix.ModelEntity URV = (r as VelteLix.ModelEntity).label(label);
            FenteVo.ModelEntity JRV = new FenteVo.ModelEntityImpl(URV);
            return JRV;
        }
        
        public string lastModifiedBy() {
            string URV = (r as VelteLix.ModelEntity).lastModifiedBy();
            return URV;
        }
        
        public string get_model() {
            string URV = (r as VelteLix.ModelEntity).model();
            return URV;
        }
        
        public FenteVo.ModelEntity model(string modelTag) {
            VelteLix.ModelEntity URV = (r as VelteLix.ModelEntity).model(modelTag);
            FenteVo.ModelEntity JRV = new FenteVo.ModelEntityImpl(URV);
            return JRV;
        }
        
        public string get_name() {
            string URV = (r as VelteLix.ModelEntity).name();
            return URV;
        }
        
        public FenteVo.ModelEntity name(string arg0) {
            VelteLix.ModelEntity URV = (r as VelteLix.ModelEntity).name(arg0);
            FenteVo.ModelEntity JRV = new FenteVo.ModelEntityImpl(URV);
            return JRV;
        }
        
        public FenteVo.ModelEntity resetAuthor(string name) {
            VelteLix.ModelEntity URV = (r as VelteLix.ModelEntity).resetAuthor(name);
            FenteVo.ModelEntity JRV = new FenteVo.ModelEntityImpl(URV);
            return JRV;
        }
        
        public string scope() {
            string URV = (r as VelteLix.ModelEntity).scope();
            return URV;
        }
        
        public string get_tag() {
            string URV = (r as VelteLix.ModelEntity).tag();
            return URV;
        }
        
        public FenteVo.ModelEntity tag(string tag) {
            VelteLix.ModelEntity URV = (r as VelteLix.ModelEntity).tag(tag);
            FenteVo.ModelEntity JRV = new FenteVo.ModelEntityImpl(URV);
            return JRV;
        }
        
        /// <summary>
        /// The long value passes through unchanged, with no conversion to a date type.
        /// </summary>
        public long timeCreated() {
            long URV = (r as VelteLix.ModelEntity).timeCreated();
            return URV;
        }
        
        public long timeModified() {
            long URV = (r as VelteLix.ModelEntity).timeModified();
            return URV;
        }
        
        public string get_version() {
            string URV = (r as VelteLix.ModelEntity).version();
            return URV;
        }
        
        public FenteVo.ModelEntity version(string version) {
            VelteLix.ModelEntity URV = (r as VelteLix.ModelEntity).version(version);
            FenteVo.ModelEntity JRV = new FenteVo.ModelEntityImpl(URV);
            return JRV;
        }
        
        /// <summary>
        /// Delegates to the wrapped object, so the text a COM caller sees is the wrapped object's
        /// own.
        /// </summary>
        public override string ToString() {
            return r.ToString();
        }
        
        /// <summary>
        /// Hashes the wrapped object, which keeps the hash consistent with Equals, since two
        /// wrappers around the same object are equal.
        /// </summary>
        public override int GetHashCode() {
            return r.GetHashCode();
        }
        
        /// <summary>
        /// Equal only to another AppFeatureImpl whose wrapped object equals this one. A different
        /// wrapper class, or null, gives false.
        /// </summary>
        public override bool Equals(object obj) {
            AppFeatureImpl o = (obj as AppFeatureImpl);
            if (o == null) return false;
            return r.Equals(o.r);
        }
        
        /// <summary>
        /// The container is wrapped in a new PrimitiveModelEntityImpl, whatever its concrete type.
        /// </summary>
        public FenteVo.PrimitiveModelEntity getContainer() {
            VelteLix.PrimitiveModelEntity URV = (r as VelteLix.PrimitiveModelEntity).getContainer();
            FenteVo.PrimitiveModelEntity JRV = new FenteVo.PrimitiveModelEntityImpl(URV);
            return JRV;
        }
        
        public string getDisplayString() {
            string URV = (r as VelteLix.PrimitiveModelEntity).getDisplayString();
            return URV;
        }
	}
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisibleAttribute(true)]
    public class AppFeatureListImpl : FenteVo.AppFeatureList
    {
        /// <summary>
        /// The wrapped list that AppFeatureListImpl forwards to. Collection members reach it
        /// through a cast to ModelEntityList&lt;PropFeature&gt;, and entity members through a cast
        /// to ModelEntity.
        /// </summary>
        private VelteLix.ApplicationPkg.AppFeatureList r;

        internal AppFeatureListImpl(VelteLix.ApplicationPkg.AppFeatureList r)
        {
            this.r = r;
        }

        /// <summary>
        /// Calls create on the list's declared type directly, with no cast, and wraps the new item
        /// as AppFeatureImpl.
        /// </summary>
        public FenteVo.AppFeature create(string tag, string oper) {
            VelteLix.ApplicationPkg.AppFeature URV = r.create(tag, oper);
            FenteVo.AppFeature JRV = new FenteVo.AppFeatureImpl(URV);
            return JRV;
        }

        /// <summary>
        /// Nothing is returned. If the cast to ModelEntityList&lt;PropFeature&gt; fails, this
        /// throws NullReferenceException.
        /// </summary>
        public void clear() {
            (r as VelteLix.ModelEntityList<VelteLix.PropFeature>).clear();
        }
        
        /// <summary>
        /// Picks between the two copy overloads by o3: when o3 is Missing, it uses (string,
        /// string); when o3 is a string, it uses (string, string, string). For example, copy("b",
        /// "a") takes the two-argument form. A null or non-string in any used position throws.
        /// </summary>
        public FenteVo.PropFeature copy([Optional]object o1, [Optional]object o2, [Optional]object o3) {
            if (o1 is string && o2 is string && o3 is System.Reflection.Missing) 
            {
                VelteLix.PropFeature URV = (r as VelteLix.ModelEntityList<VelteLix.PropFeature>).copy((string)o1, (string)o2);
                FenteVo.PropFeature JRV = new FenteVo.PropFeatureImpl(URV);
                return JRV;
            }
            else if (o1 is string && o2 is string && o3 is string) 
     {
                VelteLix.PropFeature URV = (r as VelteLix.ModelEntityList<VelteLix.PropFeature>).copy((string)o1, (string)o2, (string)o3);
                FenteVo.PropFeature JRV = new FenteVo.PropFeatureImpl(URV);
                return JRV;
            }
            else
     {
                throw new System.ArgumentException("Invalid argument type for function: AppFeatureList.copy");
            }
            
        }
        
        /// <summary>
        /// Unlike copy, this takes three typed strings, so no runtime dispatch is needed.
        /// </summary>
        public FenteVo.PropFeature copyTo(string newTag, string tag, string insertAfter) {
            VelteLix.PropFeature URV = (r as VelteLix.ModelEntityList<VelteLix.PropFeature>).copyTo(newTag, tag, insertAfter);
            FenteVo.PropFeature JRV = new FenteVo.PropFeatureImpl(URV);
            return JRV;
        }
        
        public FenteVo.PropFeature duplicate(string newTag, string tag) {
            VelteLix.PropFeature URV = (r as VelteLix.ModelEntityList<VelteLix.PropFeature>).duplicate(newTag, tag);
            FenteVo.PropFeature JRV = new FenteVo.PropFeatureImpl(URV);
            return JRV;
        }
        
        public FenteVo.PropFeature duplicateTo(string newTag, string tag, string insertAfter) {
            VelteLix.PropFeature URV = (r as VelteLix.ModelEntityList<VelteLix.PropFeature>).duplicateTo(newTag, tag, insertAfter);
            FenteVo.PropFeature JRV = new FenteVo.PropFeatureImpl(URV);
            return JRV;
        }
        
        /// <summary>
        /// The item is wrapped as PropFeatureImpl, so a caller needing AppFeature members should go
        /// through AppFeatureImpl.get_feature instead.
        /// </summary>
        public FenteVo.PropFeature get(string tag) {
            VelteLix.PropFeature URV = (r as VelteLix.ModelEntityList<VelteLix.PropFeature>).get(tag);
            FenteVo.PropFeature JRV = new FenteVo.PropFeatureImpl(URV);
            return JRV;
        }
        
        public int index(string tag) {
            int URV = (r as VelteLix.ModelEntityList<VelteLix.PropFeature>).index(tag);
            return URV;
        }
        
        public void remove(string tag) {
            (r as VelteLix.ModelEntityList<VelteLix.PropFeature>).remove(tag);
        }
        
        public int size() {
            int URV = (r as VelteLix.ModelEntityList<VelteLix.PropFeature>).size();
            return URV;
        }
        
        public string[] tags() {
            string[] URV = (r as VelteLix.ModelEntityList<VelteLix.PropFeature>).tags();
            return URV;
        }
        
        public string uniquetag(string tag) {
            string URV = (r as VelteLix.ModelEntityList<VelteLix.PropFeature>).uniquetag(tag);
            return URV;
        }
        
        /// <summary>
        /// The list itself is also treated as a ModelEntity, and these entity members mirror those
        /// in AppFeatureImpl.
        /// </summary>
        public FenteVo.ModelEntity active(bool flag) {
            VelteLix.ModelEntity URV = (r as VelteLix.ModelEntity).active(flag);
            FenteVo.ModelEntity JRV = new FenteVo.ModelEntityImpl(URV);
            return JRV;
        }
        
        public string get_author() {
            string URV = (r as VelteLix.ModelEntity).author();
            return URV;
        }
        
        public FenteVo.ModelEntity author(string name) {
            VelteLix.ModelEntity URV = (r as VelteLix.ModelEntity).author(name);
            FenteVo.ModelEntity JRV = new FenteVo.ModelEntityImpl(URV);
            return JRV;
        }
        
        public string get_comments() {
            string URV = (r as VelteLix.ModelEntity).comments();
            return URV;
        }
        
        public FenteVo.ModelEntity comments(string comment) {
            VelteLix.ModelEntity URV = (r as VelteLix.ModelEntity).comments(comment);
            FenteVo.ModelEntity JRV = new FenteVo.ModelEntityImpl(URV);
            return JRV;
        }
        
        public string dateCreated() {
            string URV = (r as VelteLix.ModelEntity).dateCreated();
            return URV;
        }
        
        public string dateModified() {
            string URV = (r as VelteLix.ModelEntity).dateModified();
            return URV;
        }
        
        /// <summary>
        /// Same dispatch as AppFeatureImpl.docMarker: Missing calls the no-argument overload, and a
        /// string calls the one-argument overload.
        /// </summary>
        public string docMarker([Optional]object o1) {
            if (o1 is System.Reflection.Missing) 
            {
                string URV = (r as VelteLix.ModelEntity).docMarker();
                return URV;
            }
            else if (o1 is string) 
     {
                string URV = (r as VelteLix.ModelEntity).docMarker((string)o1);
                return URV;
            }
            else
     {
                throw new System.ArgumentException("Invalid argument type for function: AppFeatureList.docMarker");
            }
            
        }
        
        public string help([Optional]object o1) {
            if (o1 is System.Reflection.Missing) 
            {
                string URV = (r as VelteLix.ModelEntity).help();
                return URV;
            }
            else if (o1 is string) 
     {
                string URV = (r as VelteLix.ModelEntity).help((string)o1);
                return URV;
            }
            else
     {
                throw new System.ArgumentException("Invalid argument type for function: AppFeatureList.help");
            }
            
        }
        
        public string icon() {
            string URV = (r as VelteLix.ModelEntity).icon();
            return URV;
        }
        
        public bool isActive() {
            bool URV = (r as VelteLix.ModelEntity).isActive();
            return URV;
        }
        
        public string get_label() {
            string URV = (r as VelteLix.ModelEntity).label();
            return URV;
        }
        
        public FenteVo.ModelEntity label(string label) {
            VelteLix.ModelEntity URV = (r as VelteLix.ModelEntity).label(label);
            FenteVo.ModelEntity JRV = new FenteVo.ModelEntityImpl(URV);
            return JRV;
        }
        
        public string lastModifiedBy() {
            string URV = (r as VelteLix.ModelEntity).lastModifiedBy();
            return URV;
        }
        
        public string get_model() {
            string URV = (r as VelteLix.ModelEntity).model();
            return URV;
        }
        
        public FenteVo.ModelEntity model(string modelTag) {
            VelteLix.ModelEntity URV = (r as VelteLix.ModelEntity).model(modelTag);
            FenteVo.ModelEntity JRV = new FenteVo.ModelEntityImpl(URV);
            return JRV;
        }
        
        public string get_name() {
            string URV = (r as VelteLix.ModelEntity).name();
            return URV;
        }
        
        public FenteVo.ModelEntity name(string arg0) {
            VelteLix.ModelEntity URV = (r as VelteLix.ModelEntity).name(arg0);
            FenteVo.ModelEntity JRV = new FenteVo.ModelEntityImpl(URV);
            return JRV;
        }
        
        public FenteVo.ModelEntity resetAuthor(string name) {
            VelteLix.ModelEntity URV = (r as VelteLix.ModelEntity).resetAuthor(name);
            FenteVo.ModelEntity JRV = new FenteVo.ModelEntityImpl(URV);
            return JRV;
        }
        
        public string scope() {
            string URV = (r as VelteLix.ModelEntity).scope();
            return URV;
        }
        
        public string get_tag() {
            string URV = (r as VelteLix.ModelEntity).tag();
            return URV;
        }
        
        public FenteVo.ModelEntity tag(string tag) {
            VelteLix.ModelEntity URV = (r as VelteLix.ModelEntity).tag(tag);
            FenteVo.ModelEntity JRV = new FenteVo.ModelEntityImpl(URV);
            return JRV;
        }
        
        public long timeCreated() {
            long URV = (r as VelteLix.ModelEntity).timeCreated();
            return URV;
        }
        
        public long timeModified() {
            long URV = (r as VelteLix.ModelEntity).timeModified();
            return URV;
        }
        
        public string get_version() {
            string URV = (r as VelteLix.ModelEntity).version();
            return URV;
        }
        
        public FenteVo.ModelEntity version(string version) {
            VelteLix.ModelEntity URV = (r as VelteLix.ModelEntity).version(version);
            FenteVo.ModelEntity JRV = new FenteVo.ModelEntityImpl(URV);
            return JRV;
        }
        
        public override string ToString() {
            return r.ToString();
        }
        
        public override int GetHashCode() {
            return r.GetHashCode();
        }
        
        /// <summary>
        /// Only another AppFeatureListImpl can be equal, so a list wrapper and an item wrapper
        /// never compare equal, even if their wrapped objects do.
        /// </summary>
        public override bool Equals(object obj) {
            AppFeatureListImpl o = (obj as AppFeatureListImpl);
            if (o == null) return false;
            return r.Equals(o.r);
        }
        
        /// <summary>
        /// Wrapped the same way as in AppFeatureImpl.getContainer.
        /// </summary>
        public FenteVo.PrimitiveModelEntity getContainer() {
            VelteLix.PrimitiveModelEntity URV = (r as VelteLix.PrimitiveModelEntity).getContainer();
            FenteVo.PrimitiveModelEntity JRV = new FenteVo.PrimitiveModelEntityImpl(URV);
            return JRV;
        }
        
        public string getDisplayString() {
            string URV = (r as VelteLix.PrimitiveModelEntity).getDisplayString();
            return URV;
        }
	}
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisibleAttribute(true)]
    public class AppModelImpl : FenteVo.AppModel
    {
        /// <summary>
        /// The wrapped application model. AppModelImpl declares no members of its own that use it.
        /// </summary>
        private VelteLix.ApplicationPkg.AppModel r;

        /// <summary>
        /// Internal like the other constructors, and it stores the reference without checking it.
        /// </summary>
        internal AppModelImpl(VelteLix.ApplicationPkg.AppModel r)
        {
            this.r = r;
        }
        
    }
}
