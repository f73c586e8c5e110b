using System;

namespace IxteTia.XFiles
{
    /// <summary>
    /// Interface that must be implemented by handlers of Model Tree X-file instruction method <c>Select</c>.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Some model tree nodes, e.g., parameters in the parameters tables, are best described as actual nodes and given
    /// instructions on how to become selected, others, e.g., plots in the plot manager, are better described by defining
    /// a handler that implements this interface. This interface also allows to define handlers of plot sets, for
    /// operations like "Select all plots in the set" without specifying selection of every individual plot.
    /// </para>
    /// <para>
    /// This interface has been defined primarily for use by the executables produced by the tutorial update
    /// tool.
    /// </para>
    /// <para>
    /// When a class has been defined implementing this interface, it can be registered with a <c>XMLPlayerContext</c>
    /// instance with the method <c>registerNodeHandler(XNodeSelectHandler)</c> in this class. After being registered,
    /// the new handler will be used automatically by the <c>Select</c> model tree handler code (class
    /// <c>XMLPlayerModelTreeSelect</c>).
    /// </para>
    /// </remarks>
    public abstract class XNodeSelectHandler
    {
        /// <summary>
        /// Used when iterating the tree to determine whether the node should be selected or not.
        /// Is called for every node in the tree, to determine whether it should be selected.
        /// </summary>
        /// <param name="xfileTag"></param>
        public abstract bool doSelect(string xfileTag);

        /// <summary>
        /// Called after the model node has been selected. Typically used for nodes, which do not have an action to perform when
        /// selected via an <c>X-file</c> instruction, but need additional  settings performed to emulate the same result as if that
        /// node had been selected in the Model Tree user interface.
        /// </summary>
        /// <param name="xfileTag"></param>
        public abstract void selectAction(string xfileTag);

        /// <summary>
        /// By default the tree walk also descends into the children of every node.
        /// </summary>
        public virtual bool selectChildren(string xfileTag)
        {
            return true;
        }
    }

    /// <summary>
    /// A dummy node select handler which does absolutely nothing. Will make sure that every possible node in the tree is selected by 
    /// processing through the Model Builder tree during tutorial update.
    /// </summary>
    public class XNodeSelectAllHandler : XNodeSelectHandler
    {
        /// <summary>
        /// Accepting every tag makes the tree walk select every node it reaches.
        /// </summary>
        public override bool doSelect(string xfileTag)
        {
            return true;
        }

        public override void selectAction(string xfileTag)
        {
        }
    }

    /// <summary>
    /// Select handler which selects solver nodes and if exportImages is true, then it exports images of the results. This node select
    /// handler is used during tutorial update of the models and by better updater.
    /// </summary>
    public class XPlotGroupSelectAllHandler : XNodeSelectHandler
    {
        private bool exportImages;
        private String outputFile;
        private X x;

        public XPlotGroupSelectAllHandler()
        {
            exportImages = false;
        }

        public XPlotGroupSelectAllHandler(X x, String outputImageFile)
        {
            exportImages = true;
            outputFile = outputImageFile;
            this.x = x;
        }

        // Select only plots nodes and no child nodes
        public override bool doSelect(string xfileTag)
        {
            // The same prefix test appears in selectChildren: a plot node is selected but its
            // children are not visited, and every other node is skipped itself while its children
            // are still walked.
            return xfileTag.StartsWith("//@result/@feature/@features[key=");
        }

        public override void selectAction(string xfileTag)
        {
            if (exportImages)
            {
                // The plot name is taken between the first two single quotes in the tag, for
                // example "[key='pg1']" gives "pg1". With no quote, IndexOf returns -1 and
                // Substring throws.
                int firstQuote = xfileTag.IndexOf('\'');
                int secondQuote = xfileTag.IndexOf('\'', firstQuote + 1);
                string plotName = xfileTag.Substring(firstQuote + 1, secondQuote - firstQuote - 1);
                // The output file name receives "_" plus the plot name, so each plot gets its own
                // file.
                string outputImageFile = outputFile + "_" + plotName;

                x.action("imagesnapshot");
                XDialog dlg = x.dialog("imagesnapshow");
                dlg.setCombo("target", "file");
                // The file chooser response must be set before the browse button opens the
                // chooser, so that the dialog takes the file name from it.
                x.setFileChooserResponse("save", outputImageFile);
                dlg.clickPushButton("pngfilename_browse");

                // The dialog is looked up again after browsing, before further settings are
                // changed.
                dlg = x.dialog("imagesnapshow");
                dlg.setCheckBorderPanel("options", true);
                dlg.setCheck("lockratio", true);
                dlg.setText("width", "400");
                dlg.clickPushButton("ok");
            }
        }

        public override bool selectChildren(string xfileTag)
        {
            return !xfileTag.StartsWith("//@result/@feature/@features[key=");
        }
    }

}
