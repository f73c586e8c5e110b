/*
 * Declares a dual COM interface whose single move member takes a tag and a new position.
 */
using System;
using System.Runtime.InteropServices;
namespace FenteVo
{
    /// <summary>
    /// FenteVo.IListMove
    /// </summary>
    [Guid("724e1714-54af-44f2-bd41-373f1153e3af"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IListMove
    {
        void move(string tag, int newPosition);
    }
}
