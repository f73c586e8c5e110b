/*
 * Holds what Bootstrapper.ComposeLiveLink fills by passing an instance to ComposeParts over a
 * DirectoryCatalog of the loader folder; any failed import surfaces as a CompositionException,
 * which the bootstrapper logs and rethrows.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Rennetor.LiveLink.AutoCAD.Bridge;
using Rennetor.LiveLink.AutoCAD.Interfaces;

namespace Rennetor.LiveLink.AutoCAD.Loader
{
    public class CompositionRoot
    {
        // you can declare as many imports as you want for a given operation

        [ImportMany]
        public IEnumerable<BridgeOperations> Bridges
        {
            get;
            set;
        }

        /// <summary>
        /// Exactly one export must match, or composition fails.
        /// </summary>
        [Import]
        public IDwgOperations DwgOperations
        {
            get; 
            set;
        }

        [Import]
        public ITransactionManager TransactionManager
        {
            get;
            set;
        }

        [Import]
        public IStateManager StateManager
        {
            get;
            set;
        }

        [Import]
        public IResource ErrorResources
        {
            get;
            set;
        }

        /// <summary>
        /// Left null when no export exists, though two or more still fail.
        /// </summary>
        [Import(AllowDefault = true)]
        public ITestAutomation TestCommands
        {
            get; 
            set;
        }

        
    }
}
