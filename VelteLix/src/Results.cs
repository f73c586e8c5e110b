/*
 * Gives access to datasets, exports, numerical features, reports and tables, each as a list or by
 * tag, along with a result parameter section. It carries its own list members and creates result
 * features by tag, with either a type string or an int dimension.
 */
using Rennetor;
using RallaVik;
namespace VelteLix
{
	/// This interface represents the Results node in a model builder tree.
	public interface Results : ModelEntity, PrimitiveModelEntity, IListMove
	{
		 ResultFeature create(string tag, int dimension);
		 ResultParam param();
		 DatasetFeatureList dataset();
		 DatasetFeature dataset(string tag);
		 ExportFeatureList export();
		 ExportFeature export(string tag);
		 NumericalFeatureList numerical();
		 NumericalFeature numerical(string tag);
		 ReportFeatureList report();
		 ReportFeature report(string tag);
		 TableFeatureList table();
		 TableFeature table(string tag);
		 void remove(string tag);
		 string uniquetag(string tag);
		 int size();
		 ResultFeature create(string tag, string type);
		 ResultFeature duplicate(string newTag, string tag);
		 string[] tags();
		 ResultFeature get(string tag);
		 void clear();
	}
}
