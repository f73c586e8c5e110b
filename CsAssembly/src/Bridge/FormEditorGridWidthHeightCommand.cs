/*
 * Packages a form-editor grid change as a main-window command carrying the target view container,
 * a width-or-height flag, and the new size.
 */
using Rennetor.Command;

namespace IxteTia.Bridge
{
	public class FormEditorGridWidthHeightCommand : MainWindowCommand
	{
		public FormEditorGridWidthHeightCommand( MainWindow mainWindow, string viewID, bool width, int size )
			: base( mainWindow, BridgeCommand.CommandType.FORMEDITORGRIDCHANGE)
		{
			AddParameter( "ViewContainer", viewID );
			AddParameter( "IsWidth", width);
			AddParameter("Size", size);
		}
	}
}
