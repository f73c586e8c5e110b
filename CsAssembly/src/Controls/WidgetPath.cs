/*
 * Holds data that identifies a widget by view, widget and path tags, together with display options
 * such as card, section, action context and button size. WidgetTag and PathTag are fixed by the
 * constructor, while the other members can be changed later. CardPackToVisible starts as true, and
 * the other flags start as false.
 */
using System.Windows;
using Rennetor.NData;

namespace IxteTia.Controls
{
	//************************************************************************
	// public class WidgetPath
	//************************************************************************
	public class WidgetPath
	{
		//========================================================================
		// public
		//========================================================================
		public bool IsMute { get; set; }
		/// <summary>
		/// Unlike WidgetTag and PathTag, the view tag can be replaced after construction.
		/// </summary>
		public string ViewTag { get; set; }

		//========================================================================
		// public
		//========================================================================
		public string WidgetTag { get; private set; }

		//========================================================================
		// public
		//========================================================================
		public string PathTag { get; private set; }

		//========================================================================
		// public
		//========================================================================
		public string CardTag { get; set; }

		//========================================================================
		// public
		//========================================================================
		public bool CardPackToVisible { get; set; }

		//========================================================================
		// public
		//========================================================================
		public bool SectionCollapsable { get; set; }

		//========================================================================
		// public
		//========================================================================
		public NAction.ActionContextType ActionContext { get; set; }

		//========================================================================
		// public
		//========================================================================
		public bool BigButton { get; set; }


		//========================================================================
		// public WidgetPath(string viewTag, string widgetTag, string pathTag)
		//========================================================================
		public WidgetPath(string viewTag, string widgetTag, string pathTag)
		{
			WidgetTag = widgetTag;
			PathTag = pathTag;
			ViewTag = viewTag;
			// The only default set here; every other flag keeps false and every other tag keeps
			// null.
			CardPackToVisible = true;
		}
	}

}
