/*
 * One call that takes a BridgeCommand and a boolean block flag.
 */
using System;

namespace Rennetor.Communication {
    public interface IClientBlocker {
        void Block(Rennetor.Command.BridgeCommand command, Boolean block);
    }
}
