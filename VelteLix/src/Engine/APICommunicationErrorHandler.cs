/*
 * Turns communication problems into exceptions for the API caller: an expired license becomes a
 * CsException, and any other exception is rethrown, communication errors after their message is
 * logged.
 */
namespace VelteLix.Engine
{
    using global::Rennetor.Communication;
    using global::Rennetor.Command;
    using global::RallaVik;
    using global::Rennetor.Logging;
    using System;

    internal class APICommunicationErrorHandler : ICommunicationErrorHandler
    {
        public void HandleLicenseExpired(string url)
        {
            throw new CsException("The_license_has_expired");
        }

        public void HandleCommunicationException(Exception ex)
        {
            Logger.Log(ex.Message);
            throw ex;
        }

        public void HandleCommandAnswerException(BridgeCommand command, Exception ex)
        {
            throw ex;
        }
    }
}
