/*
 * A toggle button for toolbars whose click behaviour depends on ButtonType. The optional template
 * part PART_split tracks whether the mouse is over the split arrow, and a click there opens the
 * menu instead of clicking the button. Opening a menu raises OpenMenu first and then shows
 * ContextMenu if one is set, so handlers can prepare the menu before it opens. The Up and Down
 * keys also open the menu.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace IxteTia.Controls
{
	/// <summary>
	/// Templates may supply PART_split; without it, the arrow tracking is simply absent.
	/// </summary>
	[TemplatePart(Name = PART_split, Type = typeof(System.Windows.UIElement))]
	public class ToolBarButton : ToggleButton
	{
		//========================================================================
		// public
		// Type
		//========================================================================
		public enum Type { Arrow, Menu, Push, Toggle, Radio };

		//========================================================================
		// public
		// event PropertyChangedEventHandler OpenMenu
		//========================================================================
		public event PropertyChangedEventHandler OpenMenu;

		//========================================================================
		// protected
		// bool IsMouseOverArrow
		//========================================================================
		protected bool IsMouseOverArrow { get; private set; }

		//========================================================================
		// public
		// Type ButtonType                    GetSet
		//========================================================================
		public Type ButtonType
		{
			// Backed by ButtonTypeProperty, whose default is Push.
			get { return (Type)GetValue(ButtonTypeProperty); }
			set { SetValue(ButtonTypeProperty, value); }
		}


		//========================================================================
		// public
		// BitmapSource Icon                  GetSet;
		//========================================================================
		public BitmapSource Icon
		{
			get { return (BitmapSource)GetValue(IconProperty); }
			set { SetValue(IconProperty, value); }
		}


		//========================================================================
		// public
		// String Text                        GetSet
		//========================================================================
		public string Text
		{
			get { return (string)GetValue(TextProperty); }
			set { SetValue(TextProperty, value); }
		}


		//========================================================================
		// public
		// BitmapSource SplitImage            GetSet
		//========================================================================
		public BitmapSource SplitImage
		{
			get { return (BitmapSource)GetValue(SplitImageProperty); }
			set { SetValue(SplitImageProperty, value); }
		}

		//========================================================================
		// public
		// bool ReturnAfterCompletion         GetSet
		//========================================================================
		public bool ReturnAfterCompletion { get; set; }

		//========================================================================
		// public
		// FrameworkElement ReturnAddress	  GetSet
		//========================================================================
		public FrameworkElement ReturnAddress { get; set; }

		//========================================================================
		// public
		// ForceText                          GetSet
		//========================================================================
		public bool ForceText { get; set; }


		//************************************************************************
		// public ToolBarButton()
		//************************************************************************
		public ToolBarButton()
		{
			// Set as a local value, which in WPF takes precedence over any style setter for
			// SplitImage.
			SplitImage = WidgetUtil.GetImageSource("chevron_center.png");
		}


		//************************************************************************
		// public void OnApplyTemplate()
		//************************************************************************
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			// The as-cast yields null if the part is missing or is not a UIElement; then
			// IsMouseOverArrow stays false and clicks always take the normal path.
			splitArrow = GetTemplateChild(PART_split) as System.Windows.UIElement;
			if (null != splitArrow)
			{
				splitArrow.MouseEnter += new MouseEventHandler((s, e) => { IsMouseOverArrow = true; });
				splitArrow.MouseLeave += new MouseEventHandler((s, e) =>
					{
						IsMouseOverArrow = false;
						// For Arrow buttons, leaving the arrow detaches ContextMenu. The next
						// openMenu can only show a menu if one is set again, before or during
						// OpenMenu.
						if (Type.Arrow.Equals(ButtonType))
						{
							ContextMenu = null;
						}
					});
			}
		}


		//************************************************************************
		// protected void OnClick()
		//************************************************************************
		protected override void OnClick()
		{
			// Returning before base.OnClick skips the toggle, the Click event and any command, so
			// an arrow click only opens the menu.
			if (IsMouseOverArrow)
			{
				openMenu();
				return;
			}

			base.OnClick();

			// Toggle has no case and keeps the state flipped by base.OnClick.
			switch (ButtonType)
			{
				// Arrow and Push undo the toggle so the button never stays latched.
				case Type.Arrow: IsChecked = false; break;
				case Type.Menu:
					// Menu opens its menu and then unchecks, acting as a momentary press.
					openMenu();
					IsChecked = false;
					break;
				// Forcing true means a second click on a checked Radio button cannot uncheck it.
				// Unchecking the other buttons in a group is not done here.
				case Type.Radio: IsChecked = true; break;
				case Type.Push: IsChecked = false; break;
			}
		}


		//************************************************************************
		// private void openMenu()
		//************************************************************************
		private void openMenu()
		{
			if (null != OpenMenu)
			{
				// Raised before the menu opens, so subscribers can still assign or fill
				// ContextMenu.
				OpenMenu(this, new PropertyChangedEventArgs("OpenMenu"));
			}
			if (null != ContextMenu)
			{
				ContextMenu.IsOpen = true;
			}
		}

		//========================================================================
		// protected void OnKeyDown(KeyEventArgs e)
		//========================================================================
		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (null != e)
			{
				// Up and Down are consumed and open the menu. All other keys, and a null argument,
				// go to the base handler.
				if (Key.Down == e.Key || Key.Up == e.Key)
				{
					openMenu();
					e.Handled = true;
					return;
				}
			}
			base.OnKeyDown(e);
		}

		#region dependency properties
		//========================================================================
		// public
		// static ButtonType Property         GetSet
		//========================================================================
		public static readonly DependencyProperty ButtonTypeProperty =
			DependencyProperty.Register("ButtonType", typeof(Type), typeof(ToolBarButton),
			new UIPropertyMetadata(Type.Push));


		//========================================================================
		// public
		// static Icon Property               GetSet
		//========================================================================
		public static readonly DependencyProperty IconProperty =
			DependencyProperty.Register("Icon", typeof(BitmapSource), typeof(ToolBarButton),
			new UIPropertyMetadata(null));


		//========================================================================
		// public
		// static Text Property               GetSet
		//========================================================================
		public static readonly DependencyProperty TextProperty =
			DependencyProperty.Register("Text", typeof(string), typeof(ToolBarButton),
			new UIPropertyMetadata(null));

		//========================================================================
		// public
		// static SplitImageProperty Property  GetSet
		//========================================================================
		public static readonly DependencyProperty SplitImageProperty =
			DependencyProperty.Register("SplitImage", typeof(BitmapSource), typeof(ToolBarButton),
			new UIPropertyMetadata(null));
		#endregion

		//========================================================================
		// private const string PART_split;
		//========================================================================
		private const string PART_split = "PART_split";

		/// <summary>
		/// Template element for the split arrow, found in OnApplyTemplate; it is null when the
		/// template has no such part.
		/// </summary>
		private System.Windows.UIElement splitArrow;
	}
}
