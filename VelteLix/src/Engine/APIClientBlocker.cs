/*
 * Implements the client-blocking callback as a no-op, so every block or unblock request for a
 * command is ignored.
 */
namespace VelteLix.Engine
{
    using global::Rennetor.Communication;
    using Rennetor.Command;

    internal class APIClientBlocker : IClientBlocker
    {
        public void Block(BridgeCommand command, bool block)
        {
        }
    }
}
