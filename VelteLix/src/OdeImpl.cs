/*
 * Represents an ODE entity whose methods pass their name to APIEngine.RunMethod and cast the
 * reply. Setters return the Ode so calls can be chained. Queries with the same names but fewer
 * arguments return stored strings or string arrays. State names act as keys: ode and descr take a
 * state in order to set or read its entry. state and weak accept either a whole string array or
 * one entry at an integer position.
 */
namespace VelteLix
{
  using VelteLix;
  using VelteLix.Engine;

  public class OdeImpl : ModelEntityImpl, Ode
  {

    internal OdeImpl(int ModelID, int ObjectID
    , int[] ObjectLocation)
      : base(ModelID, ObjectID
      , ObjectLocation)
    { }

    // ========== COMMANDS ==========

    public Ode state (string[] statelist) 
    {
      // A whole string array travels with code 1, unlike the code 0 used for single strings.
      return (Ode) APIEngine.RunMethod(this
      , "state"
      , new object[] { 1, statelist});
    }

    public Ode state (int pos, string state) 
    {
      // The position is sent first, with code 5, ahead of the state name.
      return (Ode) APIEngine.RunMethod(this
      , "state"
      , new object[] { 5, pos , 0, state});
    }

    public Ode ode (string state, string equation) 
    {
      return (Ode) APIEngine.RunMethod(this
      , "ode"
      , new object[] { 0, state , 0, equation});
    }

    public Ode descr (string state, string descr) 
    {
      return (Ode) APIEngine.RunMethod(this
      , "descr"
      , new object[] { 0, state , 0, descr});
    }

    public Ode weak (string[] wlist) 
    {
      return (Ode) APIEngine.RunMethod(this
      , "weak"
      , new object[] { 1, wlist});
    }

    public Ode valueType (string valueType) 
    {
      return (Ode) APIEngine.RunMethod(this
      , "valueType"
      , new object[] { 0, valueType});
    }

    public Ode weak (int pos, string wexpr) 
    {
      return (Ode) APIEngine.RunMethod(this
      , "weak"
      , new object[] { 5, pos , 0, wexpr});
    }


    // ========== QUERIES ==========

    public string[] weak () 
    {
      return (string[]) APIEngine.RunMethod(this
      , "weak"
      , new object[] { });
    }

    public string valueType () 
    {
      return (string) APIEngine.RunMethod(this
      , "valueType"
      , new object[] { });
    }

    public string[] state () 
    {
      return (string[]) APIEngine.RunMethod(this
      , "state"
      , new object[] { });
    }

    public string descr (string state) 
    {
      return (string) APIEngine.RunMethod(this
      , "descr"
      , new object[] { 0, state});
    }

    /// <summary>
    /// This calls the same engine method as the two-argument ode setter. The two are told apart
    /// only by the shorter argument list.
    /// </summary>
    public string ode (string state) 
    {
      return (string) APIEngine.RunMethod(this
      , "ode"
      , new object[] { 0, state});
    }

    public string type () 
    {
      return (string) APIEngine.RunMethod(this
      , "type"
      , new object[] { });
    }

    public Ode type (string type) 
    {
      return (Ode) APIEngine.RunMethod(this
      , "type"
      , new object[] { 0, type});
    }

  }
}
