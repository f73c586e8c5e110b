/*
 * Message contract exposing its type, named string parameters and a tag; disposable.
 */
using System;

namespace RallaVik
{
    public interface IContext3DMessage : IDisposable
    {
        MessageTypeContext3D GetMessageType();
        string GetParameter(string param);
        string GetTag();
    }
}
