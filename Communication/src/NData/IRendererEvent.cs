/*
 * Disposable event that fills itself from a byte array through Deserialize.
 */
using System;

namespace Rennetor.NData {
    public interface IRendererEvent : IDisposable {

        void Deserialize(byte[] data);
    }
}
