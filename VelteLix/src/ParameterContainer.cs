using Rennetor;
using RallaVik;
namespace VelteLix
{
	/// Interface for all ModelEntity classes that can have functions and parameters
	public interface ParameterContainer
	{
		 /// <summary>
		 /// Lists parameter names and checks whether one is present.
		 /// </summary>
		 bool hasParam(string pname);
		 string[] param();
	}
}
