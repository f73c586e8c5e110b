using System.Windows;
using System.Windows.Data;

namespace IxteTia.Controls
{

	/// <summary>
	/// The split arrow is shown only for Arrow and Menu buttons. It is collapsed for Push, Toggle
	/// and Radio.
	/// </summary>
	[ValueConversion(typeof(ToolBarButton.Type), typeof(System.Windows.Visibility))]
	public class ActionTypeToSplitVisibility : IValueConverter
	{

		/// <summary>
		/// Convert the ToolBarButton.Type into a visibility flag for the split box part. 
		/// For ActionType == Type.Arrow & Type.Menu: Visibility = Visible, else Visibility = Collapsed
		/// </summary>
		/// <param name="value">Input value: ToolBarButton.Type</param>
		/// <param name="targetType">Output type: Visibility</param>
		/// <param name="parameter">Ignored</param>
		/// <param name="culture">Ignored</param>
		/// <returns>Visibility</returns>
		public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// The value must be a boxed ToolBarButton.Type. Null or any other type makes this cast
			// throw.
			ToolBarButton.Type actionType = (ToolBarButton.Type)value;
			if (ToolBarButton.Type.Arrow == actionType || ToolBarButton.Type.Menu == actionType)
			{
				return Visibility.Visible;
			}
			else
			{
				return Visibility.Collapsed;
			}
		}

		/// <summary>
		/// Convert a visibility flag back into a ToolBarButton.Type. 
		/// Not implemented
		/// </summary>
		/// <param name="value">Input value: Visibility</param>
		/// <param name="targetType">Output type: ToolBarButton.Type</param>
		/// <param name="parameter">Ignored</param>
		/// <param name="culture">Ignored</param>
		/// <returns>Null</returns>
		public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return null;
		}
	}

	/// <summary>
	/// The border is hidden only for Menu. An Arrow button therefore shows both the split arrow and
	/// the border, while a Menu button shows the arrow without it.
	/// </summary>
	[ValueConversion(typeof(ToolBarButton.Type), typeof(System.Windows.Visibility))]
	public class ActionTypeToSplitBorderVisibility : IValueConverter
	{

		/// <summary>
		/// Convert the ToolBarButton.Type into a visibility flag for the border part. 
		/// For ActionType == Type.Menu: Visibility = Collapsed, else Visibility = Visible
		/// </summary>
		/// <param name="value">Input value: ToolBarButton.Type</param>
		/// <param name="targetType">Output type: Visibility</param>
		/// <param name="parameter">Ignored</param>
		/// <param name="culture">Ignored</param>
		/// <returns>Visibility</returns>
		public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// The same cast rule applies: only a boxed ToolBarButton.Type is accepted.
			ToolBarButton.Type actionType = (ToolBarButton.Type)value;
			if (ToolBarButton.Type.Menu == actionType)
			{
				return Visibility.Collapsed;
			}
			else
			{
				return Visibility.Visible;
			}
		}

		/// <summary>
		/// Convert a visibility flag back into a ToolBarButton.Type. 
		/// Not implemented
		/// </summary>
		/// <param name="value">Input value: Visibility</param>
		/// <param name="targetType">Output type: ToolBarButton.Type</param>
		/// <param name="parameter">Ignored</param>
		/// <param name="culture">Ignored</param>
		/// <returns>Null</returns>
		public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return null;
		}
	}

}
