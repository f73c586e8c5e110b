using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;


namespace RallaVik
{
  /// <summary>
  /// An implementation of CsException that also contains extra fields such as details, files, and lines.
  /// </summary>
  [Serializable()]
  public class GraphicsException : CsException
  {
    /// <summary>
    /// These lists are set only by the detailed constructor. The other constructors leave them
    /// null.
    /// </summary>
    public List<string> Details {get; private set;}
    public List<string> Files { get; private set; }
    public List<string> Lines { get; private set; }


    /// <summary>
    /// The parameterless constructor passes an empty message instead of null.
    /// </summary>
    public GraphicsException() : base("") { }

    public GraphicsException(String message)
      : base(message)
    {
    }

    public GraphicsException(String message, Exception inner)
      : base(message, inner)
    {
    }
    public GraphicsException(List<string> messages, List<List<Tuple<string, string>>> parameterPairs,
                             List<string> details, List<string> files, List<string> lines) :
                             base(messages, parameterPairs)
    {
      Details = details;
      Files = files;
      Lines = lines;
    }

    // A constructor needed for serialization when 
    // exception propagates from a remoting server to the client.
    protected GraphicsException(System.Runtime.Serialization.SerializationInfo info,
        System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
  }
}
