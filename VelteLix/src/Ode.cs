/*
 * Declares an ODE entity made of state names, where each state has an equation and a description.
 * It also has weak expressions, a value type and a type. Each setter returns an Ode.
 */
using Rennetor;
using RallaVik;
namespace VelteLix
{
	public interface Ode : ModelEntity, PrimitiveModelEntity, StudyContainer
	{
		 Ode state(string[] statelist);
		 Ode state(int pos, string state);
		 Ode ode(string state, string equation);
		 Ode descr(string state, string descr);
		 Ode weak(string[] wlist);
		 Ode valueType(string valueType);
		 Ode weak(int pos, string wexpr);
		 string[] weak();
		 string valueType();
		 string[] state();
		 string descr(string state);
		 string ode(string state);
		 string type();
		 Ode type(string type);
	}
}
