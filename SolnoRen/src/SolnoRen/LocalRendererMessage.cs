/*
 * Base for messages coming from the native renderer, with a factory that maps each native message
 * type to its managed subclass. Each subclass passes its own LocalRendererMessageType through the
 * protected constructor.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media.Media3D;
using System.Windows.Threading;

using RallaVik;
using Rennetor.Logging;
using Rennetor.Custom;

using cscontext3d;
using System.CodeDom.Compiler;

namespace SolnoRen
{
    public class LocalRendererMessage : ILocalRendererMessage
    {
        public static LocalRendererMessage Create(ManagedLocalRendererMessage managedMessage)
        {
            // Three native types are recognised: context3d, exception and status bar.
            if (managedMessage.getMessageType() == ManagedLocalRendererMessageType.CONTEXT3D_MESSAGE_TYPE)
            {
                return new Context3DMessage(managedMessage as ManagedContext3dMessage);
            }
            else if (managedMessage.getMessageType() == ManagedLocalRendererMessageType.EXCEPTION_MESSAGE_TYPE)
            {
                return new ExceptionMessage(managedMessage as ManagedExceptionMessage);
            }
            else if (managedMessage.getMessageType() == ManagedLocalRendererMessageType.STATUS_BAR_MESSAGE_TYPE)
            {
                return new StatusBarDataMessage(managedMessage as ManagedStatusBarDataMessage);
            }
            // Any other type throws instead of returning null, so callers never get an untyped
            // message.
            throw new ArgumentException("Unknown ManagedLocalRendererMessage type.");
        }

        protected LocalRendererMessage(LocalRendererMessageType messageType)
        {
            this.LocalRendererMessageType = messageType;
        }

        public LocalRendererMessageType LocalRendererMessageType { get; set; }
    }
}
