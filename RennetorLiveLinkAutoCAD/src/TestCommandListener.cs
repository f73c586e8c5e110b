/*
 * Holds one static instance that carries the current ITestAutomation object and announces each
 * assignment to it. Setting Commands stores the value, then raises NewCommandInstance with empty
 * arguments, even for null or the same object, so handlers can read Commands. The private
 * constructor leaves Instance as the only way to obtain it.
 */
namespace Rennetor.LiveLink.AutoCAD
{
    using System;
    using System.ComponentModel.Composition;
    using Rennetor.LiveLink.AutoCAD.Interfaces;

    [PartMetadata("RennetorVersion", "5.1")]
    public class TestCommandListener : ITestCommandListener
    {
        private static readonly ITestCommandListener _Instance = new TestCommandListener();
        private ITestAutomation _Commands;

        private TestCommandListener()
        {
        }

        public event EventHandler NewCommandInstance;

        /// <summary>
        /// Gets the assemby singleton
        /// </summary>
        public static ITestCommandListener Instance
        {
            get
            {
                return _Instance;
            }
        }

        public ITestAutomation Commands
        {
            get
            {
                return _Commands;
            }

            set
            {
                _Commands = value;

                if (NewCommandInstance != null)
                {
                    NewCommandInstance(this, EventArgs.Empty);
                }
            }
        }
    }
}
