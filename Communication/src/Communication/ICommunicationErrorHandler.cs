/*
 * Error callbacks for a license-expired URL, general communication exceptions, and exceptions tied
 * to a BridgeCommand.
 */
using System;

namespace Rennetor.Communication {
    public interface ICommunicationErrorHandler {
        void HandleLicenseExpired(String url);        
        void HandleCommunicationException(Exception ex);
        void HandleCommandAnswerException(Rennetor.Command.BridgeCommand command, Exception ex);
    }
}
