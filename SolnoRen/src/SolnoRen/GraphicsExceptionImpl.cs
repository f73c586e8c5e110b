/*
 * A serializable graphics exception built from a native exception, copying its messages,
 * parameters, details, files and lines into the base exception.
 */
namespace SolnoRen {
  using RallaVik;
  using System;

  [Serializable()]
  public class GraphicsExceptionImpl : RallaVik.GraphicsException
  {
    public GraphicsExceptionImpl(cscontext3d.ManagedException e)
      : base(e.getMessages(), e.getParams(), e.getDetails(), e.getFiles(), e.getLines())
    { }

    /// <summary>
    /// Lets the exception be rebuilt from serialized data.
    /// </summary>
    protected GraphicsExceptionImpl(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
      : base(info, context)
    {
    }
  }
}
