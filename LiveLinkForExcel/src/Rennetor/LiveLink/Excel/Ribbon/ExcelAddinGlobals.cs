/*
 * Gives ribbon code one object for the add-in's shared state and Excel's EnableEvents flag. Each
 * member except IsConnected reads or writes Globals.ThisAddIn or its Application when called, so
 * nothing is cached here and values always match the live add-in.
 */
using System.Diagnostics;
using System.Threading;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    public class ExcelAddinGlobals : IExcelAddinGlobals
    {
        public ThisAddIn ThisAddIn
        {
            get
            {
                return Globals.ThisAddIn;
            }
        }

        public Process RennetorProcess
        {
            get
            {
                return Globals.ThisAddIn.RennetorProcess;
            }

            set
            {
                Globals.ThisAddIn.RennetorProcess = value;
            }
        }

        public Core.Interfaces.IRennetorModels RennetorModels
        {
            get
            {
                return Globals.ThisAddIn.RennetorModels;
            }

            set
            {
                // A value that is not a Core.RennetorModels is stored as null because of the "as"
                // cast.
                Globals.ThisAddIn.RennetorModels = value as Core.RennetorModels;
            }
        }

        public SynchronizationContext SyncContext
        {
            get
            {
                return Globals.ThisAddIn.SyncContext;
            }
        }

        /// <summary>
        /// Send runs the callback synchronously on the add-in's captured context and blocks the
        /// caller until it returns; the callback's state argument is always null.
        /// </summary>
        public void CallContext(SendOrPostCallback callback)
        {
         
                    SyncContext.Send(callback, null);
                
        }

        public ILiveLinkRibbon LiveLinkRibbon
        {
            get
            {
                return Globals.ThisAddIn.LiveLinkRibbon;
            }
        }

        /// <summary>
        /// Unlike the other members, this flag lives only in this instance, so a second
        /// ExcelAddinGlobals starts with false.
        /// </summary>
        public bool IsConnected { get; set; }

        public bool EnableEvents { get
            {
                return ThisAddIn.Application.EnableEvents;
            }
            set
            {
                ThisAddIn.Application.EnableEvents = value;
            }
        }
    }
}
