/*
 * Declares reduced-model operations: string-array getters, lookups by a single name, and void
 * rename and set calls that take only strings.
 */
namespace VelteLix
{
	public interface ReducedModel : ModelEntity
	{
			 string[] getControls();
		 string[] getDescriptions(string[] names);
		 string[] getInternals();
		 string[] getMatrices();
		 string[] getMetadata();
		 string getMetadata(string name);
		 string[] getOutputs();
		 string[] getParameters();
		 string[] getRange(string name);
		 string[] getStates();
		 /// <summary>
		 /// getValues and getDescriptions take an array of names instead of a single name.
		 /// </summary>
		 string[] getValues(string[] names);
		 string[] getVectors();
		 void renameControl(string currentName, string newName);
		 void renameOutput(string currentName, string newName);
		 void setControl(string name, string value);
		 void setOutput(string name, string value);
		 void setParameter(string name, string value);
		 void setState(string name, string value);
}
}
