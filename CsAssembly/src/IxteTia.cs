namespace IxteTia
{
    using System;
    using System.Windows;
    using Rennetor.Command;
    using Rennetor.Communication;
    using IxteTia.Bridge;
    using System.Windows.Controls;
    using SolnoRen;
    using Xceed.Wpf.AvalonDock.Layout;
    using IxteTia.Help;
    using IxteTia.FormEditor;
    using Controls;
    using Rennetor.NData;
    using Controls.DragDrop;
    
    /// <summary>
    /// Enum shows the single/multiple application mode type.
    /// </summary>
    public enum ApplicationWindowMode 
    {
        /// <summary>
        /// Single mode application could only create one model.
        /// </summary>
        SINGLE,


        /// <summary>
        /// Multiple mode application could create mulitple models.
        /// </summary>
        MULTIPLE,
    }


    /// <summary>
    /// Represents one dimension of the position of a snapping control.
    /// The value of Coord is the coordinate of the location described by
    /// PositionLocation (e.g., Center). The details of PositionLocation are
    /// defined in the documentation of that enum.
    /// </summary>
    public struct SnapPosition
    {
        /// <summary>
        /// The control whose edge or center this position describes.
        /// </summary>
        public System.Windows.FrameworkElement Control;

        /// <summary>
        /// Coordinate of the point picked by PositionLocation, on one axis only.
        /// </summary>
        public double Coord;

        public SnapPositionLocation PositionLocation;
    }


    /// <summary>
    /// Result of snapping one coordinate: IsSnap tells whether SnapLineCoord applies to Coord.
    /// </summary>
    public struct SnapInfo
    {
        public double Coord;

        public double SnapLineCoord;

        public bool IsSnap;
    }

    public enum SnapPositionLocation
    {
        /// <summary>
        /// For x, it is the left margin. For y, it is the top margin.
        /// </summary>
        BASE,

        CENTER,

        /// <summary>
        /// For x, it is the right margin. For y, it is the bottom margin.
        /// </summary>
        OPPOSITE
    }


    /// <summary>
    /// Whether snapping is applied while moving a control or while resizing it.
    /// </summary>
    public enum SnapType
    {
        MOVE,

        RESIZE
    }



    /// <summary>
    /// Types of resizing.
    /// </summary>
    public enum ResizeType
    {
        /// <summary>
        /// Values name the edge or corner being dragged; OFF means no resize is in progress.
        /// </summary>
        TOP_LEFT,

        TOP_RIGHT,

        BOTTOM_LEFT,

        BOTTOM_RIGHT,

        LEFT,

        RIGHT,

        TOP,

        BOTTOM,

        OFF      
    }

    /// <summary>
    /// How a highlight request changes the selection state of a control.
    /// </summary>
    public enum HightLightControlAction
    {
        SELECT,

        DESELECT,

        TOGGLE
    }

    /// <summary>
    /// Outcome of a connect-window apply: success, server busy, or the dialog should close.
    /// </summary>
    public enum ApplyResult
    {
        OK,

        SERVER_BUSY,

        CLOSEDIALOG
    }


    /// <summary>
    /// Interface for an IO object for renderer
    /// </summary>
    public interface IRendererMessageHandler
    {
        /// <summary>
        /// Pulls the next incoming message from the renderer.
        /// </summary>
        RendererMessage GetNextRendererMessage();

        void SendRendererMessage(RendererMessage message);
    }
	
    /// <summary>
    /// Interface to handle what communicator should do if an exception happened.
    /// </summary>
    public interface IRendererApplicationCommunicator : IRendererExceptionHandler
    {
        void SendRendererMessage(RendererMessage message);

        void HandleStatusBarDataUpdate(StatusBarDataMessage dataMessage);
    }
    
    /// <summary>
    /// Interface to handle exceptions thrown by a specific renderer application.
    /// </summary>
    public interface IRendererExceptionHandler
    {
        /// <summary>
        /// Lower-case name is the member name implementers must use, so it cannot be renamed alone.
        /// </summary>
        void handleException(System.Exception exception);
    }

    public interface IProgressListener
    {
        void ProgressUpdate(NProgressInfo info);
    }

    public interface IConnectWindowApplyOperation
    {
        /// <summary>
        /// Port is passed as a string, and encryption selects a secure connection for this apply.
        /// </summary>
        ApplyResult Apply(ConnectWindow connectWindow, IBridgeCommandManager mgr, string host,
                string port, string basePath, bool encryption);
    }
}

namespace IxteTia.Bridge
{
    using System;

    /// <summary>
    /// Interface for a bridge dialog to be coupled to a bridge response object
    /// </summary>
    public interface IBridgeDialogResponse
    {
        /// <summary>
        /// Builds the command that sends the dialog's answer back for this main window.
        /// </summary>
        DialogResponseCommand GetResponseCommand(MainWindow mainWindow);
        
        Exception GetException();
    }
}
