/*
 * Records every CsServerException raised in the current AppDomain through FirstChanceException.
 * The event fires before any catch block runs, so exceptions that are later caught are recorded
 * too. Entries build up until Clear is called.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using RallaVik;
using MineLia;
using MineLia.Controls;
using MineLia.Data;
using System.Runtime.ExceptionServices;

namespace MainWindowInitializer
{
    public class Errors
    {
        public List<CsServerException> ServerExceptions {
            get {
                return serverExceptions;
            }
            // Replacing the list redirects the handler, which always adds to whatever list the
            // property currently holds.
            set {
                serverExceptions = value;
            }
        }

        private List<CsServerException> serverExceptions =
            new List<CsServerException>();

        public Errors()
        {
            // The subscription is not removed here, so each instance keeps recording for as long
            // as the domain lives.
            AppDomain.CurrentDomain.FirstChanceException += 
                new EventHandler<FirstChanceExceptionEventArgs>(CurrentDomain_FirstChanceException); 
        }

        private void CurrentDomain_FirstChanceException(object sender, FirstChanceExceptionEventArgs e)
        {
            // Only CsServerException and its subclasses are stored; all other exceptions are
            // ignored.
            if (e.Exception != null && e.Exception is CsServerException)
            {
                ServerExceptions.Add(e.Exception as CsServerException);
            }
        }

        public void Clear()
        {
            ServerExceptions.Clear();
        }
    }
}
