namespace VelteLix
{
	public interface ConstrFeatureList : GenericModelEntityList<ConstrFeature>
	{
		 void docMarker();
		 void docMarker(string _o1);
		 long timeCreated();
		 long timeModified();
	}
}

