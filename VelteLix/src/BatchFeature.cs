/*
 * A feature that attaches to a study by tag, runs or continues, and holds child features.
 */
namespace VelteLix
{
	public interface BatchFeature : PropFeature
	{
		 void attach(string study);
		 void continueRun();
		 BatchFeature create(string tag, string oper);
		 void detach();
		 BatchFeatureList feature();
		 BatchFeature feature(string tag);
		 void getInitialValue();
		 bool isAttached();
		 void run();
		 string study();
		 void study(string tag);
	}
}
