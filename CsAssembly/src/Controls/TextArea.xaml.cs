/*
 * Wraps a text box named TextAreaBox with scroll-to-end, drag-to-resize and read-only handling.
 * ScrollToLastLine scrolls at once when the box is visible, and otherwise sets
 * ScrollToLastLineWhenVisible so that the LayoutUpdated handler can finish the scroll after a
 * later layout pass. Setting IsReadOnly switches a height binding on the box, and MeasureOverride
 * changes the width the control asks for.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace IxteTia.Controls
{
	public partial class TextArea : UserControl
	{
		public TextArea()
		{
			InitializeComponent();
			// Runs after every layout pass and performs a deferred scroll once the box has become
			// visible.
			TextAreaBox.LayoutUpdated += delegate
			{
				if (TextAreaBox.IsVisible)
				{
					if (ScrollToLastLineWhenVisible)
					{
						ScrollToLastLine();
					}
				}
			};
			MaxCharacters = -1;
		}

		public void ScrollToLastLine()
		{
			if (TextAreaBox.IsVisible)
			{
				if (0 < TextAreaBox.LineCount)
				{
					int line = TextAreaBox.LineCount - 1;
					if (TextAreaBox.GetLineLength(line) == 0)
					{
						line--;
					}
					if (line < 0)
					{
						line = 0;
					}
					TextAreaBox.ScrollToLine(line);
				}
				ScrollToLastLineWhenVisible = false;
			}
			else
			{
				ScrollToLastLineWhenVisible = true;
			}
		}

		public int MaxCharacters { get; set; }
		public string PreviousValue { get; set; }
		private bool ScrollToLastLineWhenVisible;

		public bool IsReadOnly
		{
			get
			{
				return TextAreaBox.IsReadOnly;
			}
			set
			{
				bool oldIsReadOnlyValue = TextAreaBox.IsReadOnly;
				TextAreaBox.IsReadOnly = value;
				// OnReadOnlyChanged runs only when the value really changes.
				if (oldIsReadOnlyValue != value)
				{
					OnReadOnlyChanged();
				}
			}
		}

		public bool IsResizerVisible
		{
			get { return (bool)GetValue(IsResizerVisibleProperty); }
			set { SetValue(IsResizerVisibleProperty, value); }
		}

		public static readonly DependencyProperty IsResizerVisibleProperty =
			DependencyProperty.Register("IsResizerVisible", typeof(bool), typeof(TextArea), new
				FrameworkPropertyMetadata(false, new PropertyChangedCallback(ResizerVisibility_Changed)));

		static void ResizerVisibility_Changed(DependencyObject source, DependencyPropertyChangedEventArgs e)
		{
			TextArea textArea = source as TextArea;

			if ((bool)e.NewValue)
			{
				textArea.Resizer.Visibility = Visibility.Visible;
			}
			else
			{
				textArea.Resizer.Visibility = Visibility.Collapsed;
			}
		}

		private void TextBoxThumb_DragDelta(object sender, DragDeltaEventArgs e)
		{
			// A MinHeight of 0 or NaN falls back to 40. With ActualHeight 100 and a drag of -80,
			// the height becomes Max(40, 20) = 40.
			double minAllowedHeight = double.IsNaN(MinHeight) || 0 == MinHeight ? 40 : MinHeight;
			Height = System.Math.Max(minAllowedHeight, ActualHeight + e.VerticalChange);
		}

		public string GetText()
		{
			return TextAreaBox.Text;
		}

		private void OnReadOnlyChanged()
		{
			if (TextAreaBox.IsReadOnly)
			{
				System.Windows.Data.BindingOperations.ClearBinding(TextAreaBox, HeightProperty);
			}
			else
			{
				// While editable, the box's Height follows the ActualHeight of the element named
				// TheControl one way; read-only mode removes that binding.
				System.Windows.Data.Binding binding = new System.Windows.Data.Binding("ActualHeight") { ElementName = "TheControl", Mode = System.Windows.Data.BindingMode.OneWay };
				TextAreaBox.SetBinding(HeightProperty, binding);
			}
		}

		protected override Size MeasureOverride(Size constraint)
		{
			// When read-only, the control reports a desired width of 0 so its text does not widen
			// the surrounding layout; the height is still measured.
			if (TextAreaBox.IsReadOnly)
			{
				Size s = base.MeasureOverride(constraint);
				s.Width = 0;
				return s;
			}
			return base.MeasureOverride(constraint);
		}
	}
}
