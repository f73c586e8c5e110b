/*
 * Serves the results container as a list of result features and as the entry point to dataset,
 * export, numerical, report and table sub-lists. Every member forwards to APIEngine.RunMethod:
 * tagless accessors return a whole sub-list, and tagged ones send the tag after code 0 to get one
 * entry. The list operations (remove, size, tags, get, duplicate, move, clear) work on result
 * features, and create has both a dimension overload and a type overload.
 */
namespace VelteLix
{
    using VelteLix.Engine;

    public class ResultsImpl : ModelEntityImpl, Results, ModelEntity, PrimitiveModelEntity, IListMove
    {
        internal ResultsImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation)
        {
        }

        public ResultFeature create(string tag, int dimension)
        {
            // Sends the dimension after code 5, while the string overload further down sends a
            // type after code 0; both use the operation name create.
            return (ResultFeature) APIEngine.RunMethod(this, "create", new object[] { 0, tag, 5, dimension });
        }

        public ResultParam param()
        {
            // Takes no tag, unlike the paired accessors below, so it returns a single ResultParam.
            return (ResultParam) APIEngine.RunMethod(this, "param", new object[0]);
        }

        public DatasetFeatureList dataset()
        {
            return (DatasetFeatureList) APIEngine.RunMethod(this, "dataset", new object[0]);
        }

        public DatasetFeature dataset(string tag)
        {
            return (DatasetFeature) APIEngine.RunMethod(this, "dataset", new object[] { 0, tag });
        }

        public ExportFeatureList export()
        {
            return (ExportFeatureList) APIEngine.RunMethod(this, "export", new object[0]);
        }

        public ExportFeature export(string tag)
        {
            return (ExportFeature) APIEngine.RunMethod(this, "export", new object[] { 0, tag });
        }

        public NumericalFeatureList numerical()
        {
            return (NumericalFeatureList) APIEngine.RunMethod(this, "numerical", new object[0]);
        }

        public NumericalFeature numerical(string tag)
        {
            return (NumericalFeature) APIEngine.RunMethod(this, "numerical", new object[] { 0, tag });
        }

        public ReportFeatureList report()
        {
            return (ReportFeatureList) APIEngine.RunMethod(this, "report", new object[0]);
        }

        public ReportFeature report(string tag)
        {
            return (ReportFeature) APIEngine.RunMethod(this, "report", new object[] { 0, tag });
        }

        public TableFeatureList table()
        {
            return (TableFeatureList) APIEngine.RunMethod(this, "table", new object[0]);
        }

        public TableFeature table(string tag)
        {
            return (TableFeature) APIEngine.RunMethod(this, "table", new object[] { 0, tag });
        }

        public void remove(string tag)
        {
            // remove, move and clear discard whatever RunMethod returns, so only an exception
            // signals failure.
            APIEngine.RunMethod(this, "remove", new object[] { 0, tag });
        }

        public string uniquetag(string tag)
        {
            return (string) APIEngine.RunMethod(this, "uniquetag", new object[] { 0, tag });
        }

        public int size()
        {
            // The (int) unboxing throws if the reply is null or not a boxed int.
            return (int) APIEngine.RunMethod(this, "size", new object[0]);
        }

        public ResultFeature create(string tag, string type)
        {
            return (ResultFeature) APIEngine.RunMethod(this, "create", new object[] { 0, tag, 0, type });
        }

        public ResultFeature duplicate(string newTag, string tag)
        {
            // Argument order is the new tag first, then the tag of the feature being copied, each
            // after code 0.
            return (ResultFeature) APIEngine.RunMethod(this, "duplicate", new object[] { 0, newTag, 0, tag });
        }

        public string[] tags()
        {
            return (string[]) APIEngine.RunMethod(this, "tags", new object[0]);
        }

        public ResultFeature get(string tag)
        {
            return (ResultFeature) APIEngine.RunMethod(this, "get", new object[] { 0, tag });
        }

        public void move(string tag, int newPosition)
        {
            APIEngine.RunMethod(this, "move", new object[] { 0, tag, 5, newPosition });
        }
		/// <summary>
		/// Passes no argument array, unlike the other parameterless calls here that send new
		/// object[0].
		/// </summary>
		public void clear() {
			APIEngine.RunMethod(this, "clear");
    }
    }
}
