/*
 * Forwards each call to the static VelteLix.Util.ModelUtil API and returns either plain values or
 * model wrappers. The class keeps no state of its own: the connection and the models addressed by
 * tag live in the static API it calls. Calls that yield a model wrap it in a new
 * RennetorModelService on every call.
 */
using System;

using Rennetor.LiveLink.Excel.Core.Interfaces;

namespace Rennetor.LiveLink.Excel.Core
{
    /// <summary>
    /// Thin wrapper over the static VelteLix.Util.ModelUtil calls, so callers can depend on
    /// IModelUtil instead of the static API.
    /// </summary>
    public class ModelUtility : IModelUtil
    {
        #region Overrides

        public void Connect (String host, Int32 port)
        {
            VelteLix.Util.ModelUtil.connect (host, port);
        }

        public void Connect (String host, Int32 port, String user, String passWord)
        {
            VelteLix.Util.ModelUtil.connect (host, port, user, passWord);
        }

        /// <summary>
        /// passWordIsHashed is passed on unchanged; how a hashed password is handled is left to
        /// ModelUtil.connect.
        /// </summary>
        public void Connect (String host, Int32 port, String user, String passWord, Boolean passWordIsHashed)
        {
            VelteLix.Util.ModelUtil.connect (host, port, user, passWord, passWordIsHashed);
        }

        public void Disconnect ()
        {
            VelteLix.Util.ModelUtil.disconnect ();
        }

        /// <summary>
        /// Each call wraps the returned model in a new RennetorModelService, so two calls for the
        /// same tag give two distinct wrapper objects.
        /// </summary>
        public IRennetorModelService Create (String tag)
        {
            return new RennetorModelService (VelteLix.Util.ModelUtil.create (tag));
        }

        public IRennetorModelService Load (String modeltag, String filename)
        {
            return new RennetorModelService (VelteLix.Util.ModelUtil.load (modeltag, filename));
        }

        public void ShowProgress (Boolean progress)
        {
            VelteLix.Util.ModelUtil.showProgress (progress);
        }

        public void ShowProgress (String filename)
        {
            VelteLix.Util.ModelUtil.showProgress (filename);
        }

        public void ServerDisplay (String message)
        {
            VelteLix.Util.ModelUtil.serverDisplay (message);
        }

        public void Remove (String tag)
        {
            VelteLix.Util.ModelUtil.remove (tag);
        }

        public string[] Tags ()
        {
            return VelteLix.Util.ModelUtil.tags ();
        }

        public string ModelFileName (String tag)
        {
            // Reads the file path straight from the looked-up model, without wrapping it in a
            // RennetorModelService.
            return VelteLix.Util.ModelUtil.model (tag).getFilePath ();
        }

        public IRennetorModelService Model(String modeltag)
        {
            // Like Create and Load, every call returns a new wrapper, even for a tag that was
            // looked up before.
            return new RennetorModelService (VelteLix.Util.ModelUtil.model(modeltag));
        }

        public string ModelName (String tag)
        {
            // The cast to VelteLix.ModelEntity is what gives access to name(); if the returned
            // model is not that type, the cast throws InvalidCastException.
            return ((VelteLix.ModelEntity) VelteLix.Util.ModelUtil.model (tag)).name ();
        }
        #endregion
    }
}
