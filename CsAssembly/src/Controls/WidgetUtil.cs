/*
 * Static helpers that turn NIcon, NMenu, NAction and NWidget descriptions into WPF images, menus,
 * element names and commands, and that search or change WPF visual and logical trees. Icon
 * requests go from the public GetImageSource, GetLargeImageSource and GetImage overloads down to
 * ControlsUtil lookups. Plugin URIs are first unpacked from an archive into the icons folder, and
 * NIcon decorations are applied after the base bitmap is loaded. Menu building recurses through
 * NMenu containers and wires each MenuItem click to RunAction, which hands a RunActionCommand to
 * the window's command manager. The static fields cache the default font and system icons after
 * first use, and blocking state is read from and written to attached properties on each widget.
 */
namespace IxteTia.Controls {
	using System;
	using System.Collections.Generic;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using System.Windows.Controls.Ribbon;
	using System.Windows.Documents;
	using System.Linq;
	using System.Windows;
	using System.Windows.Media.Imaging;
	using System.Windows.Media;
	using System.Windows.Interop;
	using System.Windows.Media.TextFormatting;
	using System.Text;
	using System.Text.RegularExpressions;
	using System.IO;

	using RallaVik;
	using Rennetor.Command;
	using Rennetor.NData;
	using MineLia.Util;
	using IxteTia.Bridge;
	using IxteTia.TextRenderer;
	using System.Windows.Input;
    
    
	public class WidgetUtil {

		/// <summary>
		/// Prefix that sends GetImageSource(string, bool, int) into the archive-unpacking branch;
		/// it is stripped before the rest of the name is split on '/'.
		/// </summary>
		private const String PLUGIN_IDENTIFIER = "plugin://";

		public const String QUICKMENU = "quickmenu";

		public static String NOCARDSELECTED = "NO$CARD$SELECTED";

		/// <summary>
		/// Read per widget by SetBlocking: only DEFAULT_NON_BLOCKED widgets pass the call on to
		/// their logical children, while BLOCKED and NON_BLOCKED widgets end the descent at
		/// themselves.
		/// </summary>
		public enum WidgetBlockingMethod {
			DEFAULT_NON_BLOCKED, // Default non-blocked object: Like a panel that's containing many other widgets. Clicking the panel doesn't change it to blocked, but will pass the blocking state on to the child widgets.
			NON_BLOCKED, // Non-blocked, no matter what (at least for now)
			BLOCKED // Block until response is sent from the server
		}

		private static CsFont defaultFont = null;
		/// <summary>
		/// Created on first read and cached for the life of the process, so later changes to the
		/// main window's font size are not picked up. The window's FontSize is truncated to int, so
		/// 12.5 gives 12; with no main window, or a size below 1, the size falls back to 9.
		/// </summary>
		public static CsFont DefaultFont {
			get {
				if( defaultFont == null ) {
					int fontSize = 0;
					if( Application.Current.MainWindow != null ) {
						fontSize = (int) Application.Current.MainWindow.FontSize;
					}
					fontSize = (fontSize > 0) ? fontSize : 9;
					defaultFont = new CsFont( "default", fontSize, CsFont.NORMAL );
				}
				return defaultFont;
			}
		}

		private static ImageSource systemError = null;
		/// <summary>
		/// Converted from the GDI system icon on first read and then reused; SystemWarning below
		/// follows the same pattern.
		/// </summary>
		public static ImageSource SystemError {
			get {
				if( systemError == null ) {
					systemError = makeSystemImage( System.Drawing.SystemIcons.Error );
				}
				return systemError;
			}
		}

		private static ImageSource systemWarning = null;
		public static ImageSource SystemWarning {
			get {
				if( systemWarning == null ) {
					systemWarning = makeSystemImage( System.Drawing.SystemIcons.Warning );
				}
				return systemWarning;
			}
		}

		/// <summary>
		/// Int32Rect.Empty selects the whole icon, so the bitmap keeps the icon's own pixel size.
		/// </summary>
		private static ImageSource makeSystemImage( System.Drawing.Icon systemIcon ) {
			return Imaging.CreateBitmapSourceFromHIcon(
				systemIcon.Handle,
				Int32Rect.Empty,
				BitmapSizeOptions.FromEmptyOptions() );
		}

		/// <summary>
		/// Passes true for useAddIcon.
		/// </summary>
		public static BitmapSource GetImageSource( NIcon icon ) {
			return GetImageSource( icon, true );
		}

		/// <summary>
		/// Returns null both for a null icon and for a name that ControlsUtil cannot resolve, so
		/// decorations are applied only to a bitmap that was actually loaded.
		/// </summary>
		public static BitmapSource GetImageSource( NIcon icon, bool useAddIcon ) {
			if( icon == null ) {
				return null;
			}

			BitmapSource source = GetImageSource( icon.Name, useAddIcon );

			if( source == null ) {
				return null;
			}

			return DecorateImage( source, icon );
		}

		/// <summary>
		/// Decorations are applied in list order, each step working on the previous result, so an
		/// overlay that follows DISABLED is drawn un-greyed over the greyed image. ENABLED,
		/// INACTIVE and PLAIN leave the bitmap unchanged, DISABLED greys it through ControlsUtil,
		/// and every other decoration overlays its own icon at x offset 0.
		/// </summary>
		private static BitmapSource DecorateImage( BitmapSource source, NIcon icon ) {
			BitmapSource result = source;

			foreach( NIcon.Decoration decoration in icon.Decorations() ) {
				switch( decoration ) {
					case NIcon.Decoration.ENABLED:
						break;
					case NIcon.Decoration.DISABLED:
						result = ControlsUtil.GetDisabledImage( result );
						break;
					case NIcon.Decoration.INACTIVE:
						break;
					case NIcon.Decoration.PLAIN:
						break;
					default:
						result = MakeImageOverlay( result, NIcon.DecorationIcon( decoration ), 0, -1 );
						break;
				}
			}
			return result;
		}

		/// <summary>
		/// Draws the source shifted right by sourceXPos and then the overlay icon at the origin, on
		/// a canvas widened by sourceXPos but only as tall as the source, so a taller overlay is
		/// clipped. For example, a 16x16 source with sourceXPos 8 gives a 24x16 bitmap with the
		/// source at x 8 to 24 and the overlay starting at x 0. Rendering at 96 DPI makes pixel
		/// sizes equal device-independent units.
		/// </summary>
		public static BitmapSource MakeImageOverlay( BitmapSource source, string overLayIcon, int sourceXPos, int overLayWidth ) {
			var drawingVisual = new DrawingVisual();
			using( var drawingContext = drawingVisual.RenderOpen() ) {
				drawingContext.DrawImage( source, new Rect( sourceXPos, 0, source.PixelWidth, source.PixelHeight ) );
				BitmapSource barrierImage = GetImageSource( overLayIcon, false, overLayWidth );
				drawingContext.DrawImage( barrierImage, new Rect( 0, 0, barrierImage.PixelWidth, barrierImage.PixelHeight ) );
			}
			var overlay = new RenderTargetBitmap( source.PixelWidth + sourceXPos, source.PixelHeight,
				96.0, 96.0, PixelFormats.Pbgra32 );
			overlay.Render( drawingVisual );
			return overlay;
		}

		/// <summary>
		/// Null or empty names give null instead of a lookup; otherwise the icon is requested at
		/// width 16 without the add variant.
		/// </summary>
		public static BitmapSource GetSmallImageSource( string icon ) {
			if( icon == null || icon.Length == 0 ) {
				return null;
			}
			return GetImageSource( icon, false, 16 );
		}

		/// <summary>
		/// Null or empty names give null; otherwise GetLargeImageToUse chooses both the file name
		/// and the width that is passed on.
		/// </summary>
		public static BitmapSource GetLargeImageSource( string inIcon ) {

			if( inIcon == null || inIcon.Length == 0 ) {
				return null;
			}
			int width;
			string icon = GetLargeImageToUse( inIcon, out width );
			return GetImageSource( icon, false, width );
		}

		/// <summary>
		/// A new NIcon carries the chosen large file name but copies the original decoration
		/// strings, so decorations such as inactive or disabled are still applied to the larger
		/// bitmap.
		/// </summary>
		public static BitmapSource GetLargeImageSource( Rennetor.NData.NIcon inIcon ) {

			if( inIcon == null ) {
				return null;
			}

			string icon = inIcon.Name;
			int width;
			string iconToUse = GetLargeImageToUse( icon, out width );
			
			var icn = new NIcon {Name = iconToUse}; // Preserve inactive status and others
			icn.DecorationStrs.AddRange( inIcon.DecorationStrs);
						
			BitmapSource source = GetImageSource( iconToUse, false, width );
			return source == null ? null : DecorateImage( source, icn );
		}

		/// <summary>
		/// Chooses the file for a large icon and its width from the files present under the icons
		/// root. Names already ending in "_32.png" are returned as they are, width 32, or 40 for
		/// "chevron_32.png". Otherwise, for "save.png" at IconSizeModifier 1.0, the checks run
		/// save_32.png, save_64.png, save_add_32.png, save_add_64.png, then save_add.png at width
		/// 24, and finally save.png at width 32 even if it does not exist. When the modifier is
		/// above 1.0, each "_64" file is tried before its "_32" file.
		/// </summary>
		private static string GetLargeImageToUse( string inIcon, out int width ) {
			string iconToUse;
			string imageFallbackToUse = null;
			width = 32;
			if( inIcon.EndsWith( "_32.png" ) ) {
				if( inIcon.EndsWith( "chevron_32.png" ) ) {
					width = 40;
				}
				return inIcon;
			}

			string orgFallback;
			// An "_add" name is reduced to its base name for the search, and the original "_add"
			// name becomes the second candidate and the last-resort fallback.
			if( inIcon.EndsWith( "_add.png" ) ) {
				orgFallback = inIcon;
				inIcon = inIcon.Replace( "_add.png", ".png" );
			} else {
				orgFallback = inIcon.Replace( ".png", "_add.png" );
			}
			// The base name is tried first; a break on the first file found ends the search for
			// both candidates.
			foreach( string icon in new[] { inIcon, orgFallback } ) {
				string oldStyleIcon = icon.Replace( ".png", "_32.png" );

				// Check if there is a highres image
				if( ControlsUtil.IconSizeModifier > 1.0 ) {
					string newStyleHiRes = icon.Replace( ".png", "_64.png" );

					if( File.Exists( SystemUtil.GetIconsRoot() + @"\" + newStyleHiRes ) ) {
						imageFallbackToUse = newStyleHiRes;
						break;
					}
				}

				if( File.Exists( SystemUtil.GetIconsRoot() + @"\" + oldStyleIcon ) ) {
					imageFallbackToUse = oldStyleIcon;
					break;
				}

				if( ControlsUtil.IconSizeModifier <= 1.0 ) {
					string newStyleHiRes = icon.Replace( ".png", "_64.png" );

					if( File.Exists( SystemUtil.GetIconsRoot() + @"\" + newStyleHiRes ) ) {
						imageFallbackToUse = newStyleHiRes;
						break;
					}
				}
			}

			// No "_32" or "_64" file was found: the plain "_add" file is used at width 24 when it
			// exists, and otherwise the base name at width 32 is left for ControlsUtil to resolve.
			if( imageFallbackToUse == null ) {
				if( File.Exists( SystemUtil.GetIconsRoot() + @"\" + orgFallback ) ) {
					imageFallbackToUse = orgFallback;
					width = 24;
				} else {
					imageFallbackToUse = inIcon;
					width = 32;
				}
			}

			iconToUse = imageFallbackToUse;
			return iconToUse;
		}

		public static BitmapSource GetImageSource( String icon ) {
			return ControlsUtil.GetImageSource( icon );
		}

		/// <summary>
		/// Application clients get a 32-pixel server logo, and all other modes get the small logo
		/// at its default size.
		/// </summary>
		public static BitmapSource GetSmallLogo() {
			if( SystemUtil.IsApplicationClient() ) {
				return GetImageSource( "rennetor_server_32.png", 32 );
			}
			return GetImageSource( "rennetor_small.png" );
		}

		public static BitmapSource GetImageSource( string icon, bool showAdd ) {
			return ControlsUtil.GetImageSource( icon, showAdd );
		}

		public static BitmapSource GetImageSource( string icon, bool showAdd, int iconWidth ) {
			if( icon.StartsWith( PLUGIN_IDENTIFIER ) ) {
				// Icon should have the following format to the right of the prefix:
				//		<pluginID>/path/myicons/subfolder/subfolder/myicon.png
				icon = icon.Substring( PLUGIN_IDENTIFIER.Length ); // First remove the protocol, so that the rest is relative:
				// Paths are converted to OS-specific version below
				string[] segments = icon.Split( '/' );
				if( segments.Length >= 3 ) {
					// Recursively extracts subfolders in the jar to target folder:
					string[] sourcePath = new string[segments.Length - 2];
					// sourcePath drops the plugin id in front and the file name at the end,
					// leaving the folder path inside the archive.
					Array.Copy( segments, 1, sourcePath, 0, sourcePath.Length );
					string pluginsFolder = SystemUtil.GetCsRoot() + '/' + "plugins/";
					string archivePath = pluginsFolder + segments[0] + "_1.0.0.jar";
					string iconsFolder = SystemUtil.GetIconsRoot() + '/';
					string targetFolder = iconsFolder + String.Join( "/", segments.Take( segments.Length - 1 ) );
					// All three resolved paths must stay under their base folders; a URI whose
					// ".." segments lead out of the plugins or icons folder raises
					// ArgumentException before anything is unpacked.
					if( !IsWithinFolder( pluginsFolder, archivePath )
						|| !IsWithinFolder( iconsFolder, targetFolder )
						|| !IsWithinFolder( iconsFolder, iconsFolder + String.Join( "/", segments ) ) ) {
						throw new ArgumentException( "Invalid format of plugin URI." );
					}
					int error = ResourceUnpacker.CopyFromArchive(
						archivePath,
						targetFolder,
						String.Join( "/", sourcePath ), 0 );

					if( error != 0 ) {
						throw new CsException( "Error when unpacking resources. Error code: " + error );
					}

					icon = String.Join( @"\", segments );
				} else {
					throw new ArgumentException( "Invalid format of plugin URI." );
				}
			}

			return ControlsUtil.GetImageSource( icon, showAdd, iconWidth );
		}

		/// <summary>
		/// Both paths are made absolute so that "." and ".." segments are resolved before
		/// comparing. A trailing separator is added to the base so that a sibling such as "icons2"
		/// does not match the prefix "icons". The comparison ignores case.
		/// </summary>
		private static bool IsWithinFolder( string baseFolder, string path ) {
			string fullBase = Path.GetFullPath( baseFolder );
			if( !fullBase.EndsWith( Path.DirectorySeparatorChar.ToString() ) ) {
				fullBase += Path.DirectorySeparatorChar;
			}
			return Path.GetFullPath( path ).StartsWith( fullBase, StringComparison.OrdinalIgnoreCase );
		}

		public static BitmapImage GetImageSource( string icon, int width ) {
			return ControlsUtil.GetImageSource( icon, width );
		}

		/// <summary>
		/// Gives a 16x16 Image, widened to 24 for "_add" icons, with the source loaded at its
		/// default size.
		/// </summary>
		public static Image GetImage( string icon ) {
			int width = 16;
			if( icon.EndsWith( "_add.png" ) ) {
				width = 24;
			}

			return new Image {
				Width = width,
				Height = 16,
				Source = GetImageSource( icon )
			};
		}

		/// <summary>
		/// Unlike the string overload, an INACTIVE decoration also widens the image to 24, and the
		/// source goes through the decorating NIcon path with add icons on.
		/// </summary>
		public static Image GetImage( NIcon icon ) {
			int width = 16;
			if( icon.Name.EndsWith( "_add.png" ) || icon.Decorations().Contains( NIcon.Decoration.INACTIVE ) ) {
				width = 24;
			}

			return new Image {
				Width = width,
				Height = 16,
				Source = GetImageSource( icon )
			};
		}

		/// <summary>
		/// Sets the same 16 or 24 by 16 size as GetImage, then assigns DisablableSource.
		/// </summary>
		public static void UpdateDisablableImage( DisablableImage image, String icon, Boolean showAdd ) {
			int width = 16;
			if( icon.EndsWith( "_add.png" ) ) {
				width = 24;
			}

			image.Width = width;
			image.Height = 16;
			image.DisablableSource = GetImageSource( icon, showAdd );
		}

		/// <summary>
		/// Only the "_add" suffix widens this one; an INACTIVE decoration does not, unlike
		/// GetImage(NIcon).
		/// </summary>
		public static void UpdateDisablableImage( DisablableImage image, NIcon icon, Boolean showAdd ) {
			int width = 16;
			if( icon.Name.EndsWith( "_add.png" ) ) {
				width = 24;
			}

			image.Width = width;
			image.Height = 16;
			image.DisablableSource = GetImageSource( icon, showAdd );
		}

		/// <summary>
		/// Passes true for showAdd.
		/// </summary>
		public static DisablableImage GetDisablableImage( String icon ) {
			return GetDisablableImage( icon, true );
		}

		public static DisablableImage GetDisablableImage( String icon, Boolean showAdd ) {
			var image = new DisablableImage();
			UpdateDisablableImage( image, icon, showAdd );
			return image;
		}

		public static DisablableImage GetDisablableImage( NIcon icon, Boolean showAdd ) {
			var image = new DisablableImage();
			UpdateDisablableImage( image, icon, showAdd );
			return image;
		}

		/// <summary>
		/// Control and Panel each declare their own Background property with no shared base type,
		/// which is why this overload and the Panel one below repeat the same body. The adjuster
		/// from GetBgImageBrush is registered so the brush is resized with the element.
		/// </summary>
		public static void ApplyBgImageBrush(Control element, String icon, Brush bgColor, BgImageHorizontalMode horMode, BgImageVerticalMode verMode) {
			var brushInfo = GetBgImageBrush(icon, bgColor, horMode, verMode);
			element.Background = brushInfo.Item1;
			NWidgetToWpf.BgImageInfoHolder.SetSizeChangedHandler(element, brushInfo.Item2);
		}
		
		public static void ApplyBgImageBrush(Panel element, String icon, Brush bgColor, BgImageHorizontalMode horMode, BgImageVerticalMode verMode) {
			var brushInfo = GetBgImageBrush(icon, bgColor, horMode, verMode);
			element.Background = brushInfo.Item1;
			NWidgetToWpf.BgImageInfoHolder.SetSizeChangedHandler(element, brushInfo.Item2);
		}

		/// <summary>
		/// Builds a VisualBrush whose tile is a Grid holding the image, plus an adjuster that
		/// resizes that tile. On a non-FILL axis the adjuster makes the tile as large as the
		/// element, so the image appears once at the chosen alignment. On a FILL axis the tile
		/// keeps the image's size, so TileMode.Tile repeats the image along that axis. For example,
		/// a 50x20 image on a 200x100 element with LEFT and FILL gives a 200x20 tile with the image
		/// at its left, repeated down the element.
		/// </summary>
		public static Tuple<Brush, Action<double, double>> GetBgImageBrush(String icon, Brush bgColor, BgImageHorizontalMode horMode, BgImageVerticalMode verMode) {
			var brush = new VisualBrush();
			var source = GetImageSource(icon, -1);
			brush.Stretch = Stretch.None;
			brush.TileMode = TileMode.Tile;

			var bgImage = new Image();
			bgImage.Source = source;
			bgImage.Stretch = Stretch.Fill;
			bgImage.Width = source.Width;
			bgImage.Height = source.Height;

			var bgBase = new Grid();
			var cd = new ColumnDefinition();
			cd.Width = new GridLength( 1, GridUnitType.Star );
			bgBase.ColumnDefinitions.Add( cd );
			var rd = new RowDefinition();
			rd.Height = new GridLength( 1, GridUnitType.Star );
			bgBase.RowDefinitions.Add( rd );

			Grid.SetColumn( bgImage, 0 );
			Grid.SetRow( bgImage, 0 );

			if (horMode == BgImageHorizontalMode.LEFT) {
				bgImage.HorizontalAlignment = HorizontalAlignment.Left;
			} else if( horMode == BgImageHorizontalMode.CENTER ) {
				bgImage.HorizontalAlignment = HorizontalAlignment.Center;
			} else if( horMode == BgImageHorizontalMode.RIGHT ) {
				bgImage.HorizontalAlignment = HorizontalAlignment.Right;
			} else if (horMode == BgImageHorizontalMode.FILL) {
				// Clearing the explicit width lets Stretch alignment size the image to the Grid,
				// which for FILL keeps the image's width.
				bgImage.ClearValue(FrameworkElement.WidthProperty);
				bgImage.HorizontalAlignment = HorizontalAlignment.Stretch;
			}
			
			if ( verMode == BgImageVerticalMode.TOP ) {
				bgImage.VerticalAlignment = VerticalAlignment.Top;
			} else if (verMode == BgImageVerticalMode.CENTER) {
				bgImage.VerticalAlignment = VerticalAlignment.Center;
			} else if( verMode == BgImageVerticalMode.BOTTOM ) {
				bgImage.VerticalAlignment = VerticalAlignment.Bottom;
			} else if( verMode == BgImageVerticalMode.FILL ) {
				bgImage.ClearValue(FrameworkElement.HeightProperty);
				bgImage.VerticalAlignment = VerticalAlignment.Stretch;
			}

			// A null colour becomes transparent, so only the image shows over whatever lies behind
			// the element.
			bgBase.Background = bgColor != null ? bgColor : Brushes.Transparent; 
			bgBase.Children.Add( bgImage );
			
			brush.Visual = bgBase;
			bgBase.Width = source.Width;
			bgBase.Height = source.Height;
			// Absolute units make the viewport size one tile in element units instead of a
			// fraction of the element.
			brush.Viewport = new Rect(0, 0, bgBase.Width, bgBase.Height);
			brush.ViewportUnits = BrushMappingMode.Absolute;

			// Expected to be called with the element's new width and height; a FILL axis keeps its
			// image-sized tile, and the viewport is reset to match the Grid.
			Action<double, double> adjuster = delegate (double width, double height) {
				if (horMode != BgImageHorizontalMode.FILL) {
					bgBase.Width = width;
				}
				if (verMode != BgImageVerticalMode.FILL) {
					bgBase.Height = height;
				}
				brush.Viewport = new Rect(0, 0, bgBase.Width, bgBase.Height);
			};

			return new Tuple<Brush, Action<double, double>>(brush, adjuster);
		}
		
		/// <summary>
		/// Expands every ancestor TreeViewItem up the logical Parent chain, stopping at the first
		/// parent that is not a TreeViewItem; the given item's own expansion state is left as it
		/// was.
		/// </summary>
		public static void RevealNode( TreeViewItem treeItem ) {
			while( treeItem.Parent != null && treeItem.Parent is TreeViewItem ) {
				( (TreeViewItem)treeItem.Parent ).IsExpanded = true;
				treeItem = (TreeViewItem)treeItem.Parent;
			}
		}

		/// <summary>
		/// Passes false for modelBuilder.
		/// </summary>
		public static bool GetContextMenu( MainWindow mainWindow, ContextMenu menu, NMenu nMenu, string viewTag ) {
			return GetContextMenu( mainWindow, menu, nMenu, viewTag, false );
		}

		/// <summary>
		/// Rebuilds the menu from scratch each time and reports whether any top-level entry is
		/// Visible, so a caller can avoid opening a menu whose items are all collapsed.
		/// </summary>
		public static bool GetContextMenu( MainWindow mainWindow, ContextMenu menu, NMenu nMenu, string viewTag, bool modelBuilder ) {
			menu.Items.Clear();
			AddMenuItems( mainWindow, nMenu, menu, viewTag, modelBuilder );

			bool foundVisibleItem = false;
			foreach (UIElement subItem in menu.Items) {
				if (subItem.Visibility == Visibility.Visible) {
					foundVisibleItem = true;
					break;
				}
			}
			return foundVisibleItem;
		}

		/// <summary>
		/// Only items aimed at the GUI are shown. A separator is emitted only after something was
		/// added since the previous one and only when it is not the container's last entry, which
		/// prevents leading or doubled separators. NMenuSection contents are merged into the same
		/// menu, while non-empty NMenu entries become nested MenuItems built recursively. Empty
		/// menus and sections are skipped.
		/// </summary>
		internal static void AddMenuItems( MainWindow mainWindow, NMenuItemContainer nMenu, ItemsControl menu, string viewTag, bool modelBuilder ) {
			bool addedStuffToLastSeparator = false;
			foreach( NMenuItem nMenuItem in nMenu.Items ) {
				if( nMenuItem.IsTargetGUI() ) {
					if( nMenuItem is NMenuSeparator ) {
						if( addedStuffToLastSeparator == true && nMenuItem != nMenu.Items.Last() ) {
							Separator separator = new Separator();
							separator.Style = (Style)mainWindow.MainView.TryFindResource( "MenuSeparator" );
							menu.Items.Add( separator );
							addedStuffToLastSeparator = false;
						}
					} else if( nMenuItem is NAction ) {
						// The click handler below closes over this copy, with the menu's view tag
						// set on it.
						NAction action = ( (NAction)nMenuItem ).GetCopy();
						action.ViewTag = viewTag;
						MenuItem item = new MenuItem();
						item.Tag = new WidgetPath( "maincoretoolbar", action.Tag, action.Tag );
						item.Name = GetWidgetName( action, nMenu.FullName, action );
						
						SetupMenuItem( item, action );
						// Arguments are collected at click time, so they reflect the current table
						// selection. Marking the event handled keeps the bubbling Click from also
						// reaching enclosing submenu items.
						item.Click += delegate( object s, RoutedEventArgs e ) {
							RunAction( mainWindow, action.Tag, action.ViewTag, action.Context, action.WidgetPathTag, null, action.IsBlocking, GetArguments( mainWindow, action ), true, modelBuilder, null, null, false );
							e.Handled = true;
						};
						menu.Items.Add( item );
						addedStuffToLastSeparator = true;
					} else if( nMenuItem is NMenu && ( (NMenu)nMenuItem ).Items.Count() > 0 ) {
						MenuItem subItem = new MenuItem();
						subItem.Header = ( (NMenu)nMenuItem ).Text;
						String uiTag = ( (NMenu)nMenuItem ).FullName;
						subItem.Name = GetWidgetName( uiTag );
						subItem.Tag = new WidgetPath( "maincoretoolbar", uiTag, uiTag );
						menu.Items.Add( subItem );
						AddMenuItems( mainWindow, (NMenu)nMenuItem, subItem, viewTag, modelBuilder );
						// Enabled state and visibility are set after the children are built, from
						// the NMenu's own flags.
						subItem.IsEnabled = ( nMenuItem as NMenu ).IsEnabled;
						if( ( nMenuItem as NMenu ).IsVisible ) {
							subItem.Visibility = Visibility.Visible;
						} else {
							subItem.Visibility = Visibility.Collapsed;
						}
						addedStuffToLastSeparator = true;
					} else if( nMenuItem is NMenuSection && ( (NMenuSection)nMenuItem ).Items.Count() > 0 ) {
						AddMenuItems( mainWindow, (NMenuItemContainer)nMenuItem, menu, viewTag, modelBuilder );
						addedStuffToLastSeparator = true;
					}
				}
			}
			// A separator can still end up last when every item after it was skipped, for example
			// items not aimed at the GUI or empty submenus, so it is removed here.
			if( menu.Items.Count > 0 && menu.Items.GetItemAt( menu.Items.Count - 1 ) is Separator ) {
				menu.Items.RemoveAt( menu.Items.Count - 1 );
			}
		}

		/// <summary>
		/// Passes no text wrapping and add icons on.
		/// </summary>
		public static MenuItem SetupMenuItem( MenuItem item, NAction action ) {
			return SetupMenuItem(item, action, false, true);
		}

		/// <summary>
		/// RibbonApplicationMenuItem and RibbonApplicationSplitMenuItem both derive from
		/// RibbonMenuItem, so they must be tested first. They always use add icons and show the
		/// accelerator as a tooltip, other ribbon items follow useAddIcons, and plain MenuItems get
		/// an Image control. Toggle and radio actions become checkable, and IsChecked is only ever
		/// set to true, never cleared.
		/// </summary>
		public static MenuItem SetupMenuItem( MenuItem item, NAction action, Boolean wrapText, Boolean useAddIcons ) {

			if( action.AcceleratorDescription != null ) {
				item.InputGestureText = action.AcceleratorDescription;
			}
			if( wrapText ) {
				var menuTextBlock = new TextBlock();
				menuTextBlock.TextWrapping = System.Windows.TextWrapping.Wrap;
				menuTextBlock.Text = action.Text;
				item.Header = menuTextBlock;
			} else {
				item.Header = action.Text;
			}
			if( action.Icon != null ) {
				if( item is RibbonApplicationMenuItem || item is RibbonApplicationSplitMenuItem ) {
					( item as RibbonMenuItem ).ImageSource = GetImageSource( action.Icon );
					item.ToolTip = action.AcceleratorDescription;
				} else if( item is RibbonMenuItem ) {
					( item as RibbonMenuItem ).ImageSource = GetImageSource( action.Icon, useAddIcons );
				} else {
					item.Icon = GetImage( action.Icon );
				}
			}
			switch( action.GetActionType() ) {
				case NAction.ActionType.TOGGLE:
				case NAction.ActionType.RADIO:
					item.IsCheckable = true;
					if( action.IsSelected ) {
						item.IsChecked = true;
					}
					break;
			}
			item.IsEnabled = action.IsEnabled;
			if( action.IsVisible ) {
				item.Visibility = Visibility.Visible;
			} else {
				item.Visibility = Visibility.Collapsed;
			}
			return item;
		}

		/// <summary>
		/// Replaces any existing context menu. For text inputs and buttons the menu opens below the
		/// element instead of at the mouse pointer.
		/// </summary>
		public static void AddContextMenu( FrameworkElement element ) {
			element.ContextMenu = new ContextMenu();
			if (element is TextBox || element is TextArea || element is StyledTextArea || element is NonGrowingTextBox || element is ButtonBase)
			{
				element.ContextMenu.PlacementTarget = element;
				element.ContextMenu.Placement = PlacementMode.Bottom;
			}
		}

		public static string GetWidgetName( WidgetPath path ) {
			if( path == null ) {
				return null;
			}
			return GetWidgetName( path.PathTag );
		}

		/// <summary>
		/// Turns a tag into a valid WPF element name. '.' and '/' become '_', '-' and '+' become
		/// "_minus_" and "_plus_", and any other character outside ASCII letters and digits becomes
		/// '_'. A name that does not start with a letter gets a leading '_'. For example, "a.b-c"
		/// gives "a_b_minus_c", "3d" gives "_3d", "_x" gives "__x" and "" gives "_". A null tag
		/// gives null.
		/// </summary>
		public static string GetWidgetName( string tag )
		{
			if (tag != null)
			{
				String name = tag.Replace('.', '_').Replace('/', '_').Replace("-", "_minus_").Replace("+", "_plus_");
				name = Regex.Replace(name, "[^a-zA-Z0-9]", "_");
				if (name.Length == 0 || !Char.IsLetter(name[0]))
				{
					name = "_" + name;
				}
				return name;
			}
			return null;
		}

		/// <summary>
		/// The four parts are joined without separators before sanitizing, so different splits of
		/// the same text give the same name.
		/// </summary>
		public static string GetWidgetName( NAction nAction, string nMenuFullName, NMenuItem nMenuItem ) {
			return GetWidgetName( nAction.Context + nAction.WidgetTag + nMenuFullName + nMenuItem.Tag );
		}

		/// <summary>
		/// Prefix, then the combo box's own Name, then the sanitized item tag; GetListItemName
		/// below builds list item names the same way.
		/// </summary>
		public static string GetComboItemName( string nComboTag, ComboBox comboBox ) {
			return "wpfcomboitem" + comboBox.Name + GetWidgetName( nComboTag );
		}

		/// <summary>
		/// Returns null when the Tag is not a WidgetPath; otherwise PathTag and ViewTag are joined
		/// with no separator.
		/// </summary>
		public static string GetWidgetFullPathTag( FrameworkElement control ) {
			WidgetPath path = control.Tag as WidgetPath;
			if( path == null ) {
				return null;
			}
			return path.PathTag + path.ViewTag;
		}

		public static string GetListItemName( string nListBoxTag, ListBox listBox ) {
			return "wpflistitem" + listBox.Name + GetWidgetName( nListBoxTag );
		}

		/// <summary>
		/// RequestedArguments is a bit set: 1 adds the table's selected column, 2 the active view,
		/// 4 the selected row, always in that order. For example, 5 gives [column, row]. Zero or a
		/// negative value returns null instead of an empty array. The view is taken from
		/// ViewManager, falling back to an open dialog window registered under the same view tag,
		/// and the table is found by the sanitized WidgetPathTag name.
		/// </summary>
		public static string[] GetArguments( MainWindow mainWindow, NAction action ) {
			string[] arguments = null;
			if( action.RequestedArguments > 0 ) {
				List<string> args = new List<string>();

				if( ( action.RequestedArguments & 1 ) != 0 ) {
					Grid view = mainWindow.ViewManager.GetView( action.ViewTag );
					if( view == null ) {
						DialogViewWindow dialogWindow;
						if (mainWindow.DialogViewManager.Windows.TryGetValue(action.ViewTag, out dialogWindow))
						{
							view = dialogWindow.Content as Grid;
						}
					}
					Table table = (Table)FindLogicalNode( view, GetWidgetName( action.WidgetPathTag ) );
					args.Add( table.TableGrid.SelectedColumn.ToString() );
				}
				if( ( action.RequestedArguments & 2 ) != 0 ) {
					args.Add( mainWindow.MainView.GetActiveView() );
				}
				if( ( action.RequestedArguments & 4 ) != 0 ) {
					Grid view = mainWindow.ViewManager.GetView( action.ViewTag );
					if( view == null ) {
						DialogViewWindow dialogWindow;
						if (mainWindow.DialogViewManager.Windows.TryGetValue(action.ViewTag, out dialogWindow))
						{
							view = dialogWindow.Content as Grid;
						}
					}
					Table table = (Table)FindLogicalNode( view, GetWidgetName( action.WidgetPathTag ) );
					args.Add( table.TableGrid.SelectedRow.ToString() );
				}
				arguments = args.ToArray();
			}
			return arguments;
		}

		/// <summary>
		/// Walks visual parents only, so the result is null for an element whose visual root is not
		/// a Window, such as content hosted in a popup.
		/// </summary>
		public static Window GetParentWindow( DependencyObject child ) {
			DependencyObject parent = VisualTreeHelper.GetParent( child );
			if( parent == null ) {
				return null;
			}

			var parentWindow = parent as Window;
			if( parentWindow != null ) {
				return parentWindow;
			} else {
				return GetParentWindow( parent );
			}
		}

		/// <summary>
		/// At each step the visual parent is preferred and the logical parent is used only when
		/// there is none, so the walk can cross from a visual root into its logical owner. The
		/// starting element itself is never tested, and null is returned when no ancestor matches.
		/// </summary>
		public static T GetParentOfType<T>( DependencyObject child ) where T : DependencyObject {
			DependencyObject parent = VisualTreeHelper.GetParent( child );
			if( parent == null ) {
				parent = LogicalTreeHelper.GetParent( child );
			}
			if( parent == null ) {
				return default( T );
			}

            T typedParent = parent as T;
            if( typedParent != null ) {
                return typedParent;
            } else {
                return GetParentOfType<T>( parent );
            }
        }

        /// <summary>
        /// Walks visual parents only, collecting every match from nearest to farthest; the starting
        /// element is not included.
        /// </summary>
        public static List<T> GetAllParentsOfType<T>( DependencyObject child ) where T : DependencyObject {
            Func<DependencyObject, List<T>, List<T>> impl = null;
            impl = delegate ( DependencyObject childArg, List<T> accum ) {

                DependencyObject parent = VisualTreeHelper.GetParent( childArg );
                if( parent == null ) {
                    return accum;
                }

                var typedParent = parent as T;
                if( typedParent != null ) {
                    accum.Add( typedParent );
                }

                return impl( parent, accum );

            };
            return impl( child, new List<T>() );
            
        }

        /// <summary>
        /// Depth-first pre-order over the visual tree, so matches nested inside other matches are
        /// also returned, each parent before its descendants.
        /// </summary>
        public static List<T> GetAllVisualChildrenOfType<T>( DependencyObject obj ) where T : DependencyObject {
			List<T> children = new List<T>();
			for( int i = 0; i < VisualTreeHelper.GetChildrenCount( obj ); i++ ) {
				var child = VisualTreeHelper.GetChild( obj, i );
				if( child != null ) {
					if( child is T ) {
						children.Add( child as T );
					}
					children.AddRange( GetAllVisualChildrenOfType<T>( child ) );
				}
			}
			return children;
		}

		/// <summary>
		/// Gets all the child LogicalTree nodes of a given dependency object.
		/// </summary>
		/// <typeparam name="T">The type of the return value. Any dependency object general enough to suport this.</typeparam>
		/// <param name="obj">A dependency object.</param>
		/// <returns>A set of descendant values (not including this object itself) that can be cast to the provided type, T.</returns>
		public static IEnumerable<T> GetAllChildrenOfType<T>( DependencyObject obj ) where T : DependencyObject {
			// The list holds all direct matches first and then each child's descendants in turn,
			// so it is not in pure depth-first order. Logical children that are not
			// DependencyObjects, such as plain strings, are skipped during the recursion.
			List<T> children = new List<T>();

			// Direct children of the correct (general enough) type
			var children0 = LogicalTreeHelper.GetChildren( obj );
			children.AddRange( children0.OfType<T>() );

			foreach( var child in LogicalTreeHelper.GetChildren( obj ) ) {
				if( child is DependencyObject ) {
					children.AddRange( GetAllChildrenOfType<T>( (DependencyObject)child ) );

				}
			}

			return children;
		}

		/// <summary>
		/// Check whether a dependency object (purportedly) child is a logical child of a given dependency object.
		/// </summary>
		/// <param name="child">the child (we think)</param>
		/// <param name="parent">the suspected parent</param>
		/// <returns>True if the object (or a transitive parent of it) is a logical child of the suspected parent, false otherwise.</returns>
		public static bool IsLogicalChildOf( DependencyObject child, DependencyObject parent ) {
			// Also returns true when child is parent itself. A MultiTreeViewItem with no logical
			// parent continues the walk through its ParentView.
			while( child != null && !Object.Equals( child, parent ) ) {
				DependencyObject parentOfChild = LogicalTreeHelper.GetParent( child );
				if( parentOfChild == null && child is MultiTreeViewItem ) {
					var child2 = child as MultiTreeViewItem;
					parentOfChild = child2.ParentView;
				}
				child = parentOfChild;
			}
			return child != null;
		}

		/// <summary>
		/// Check whether a dependency object (purportedly) child is a visual child of a given dependency object.
		/// </summary>
		/// <param name="child">the child (we think)</param>
		/// <param name="parent">the suspected parent</param>
		/// <returns>True if the object (or a transitive parent of it) is a visual child of the suspected parent, false otherwise.</returns>
		public static bool IsVisualChildOf( DependencyObject child, DependencyObject parent ) {
			// Same walk as IsLogicalChildOf but over visual parents, with the same
			// MultiTreeViewItem fallback and the same true result when child equals parent.
			for( DependencyObject parentOfChild = null;
					child != null && !Object.Equals( child, parent );
					child = parentOfChild ) {
				parentOfChild = VisualTreeHelper.GetParent( child );
				if( parentOfChild == null && child is MultiTreeViewItem ) {
					var child2 = child as MultiTreeViewItem;
					parentOfChild = child2.ParentView;
				}
			}
			return child != null;
		}

		/// <summary>
		/// Runs a blocking, focus-taking action with no view, context, widget, menu context or
		/// arguments.
		/// </summary>
		public static void RunAction( MainWindow mainWindow, string actionTag ) {
			RunAction( mainWindow, actionTag, null, null, null, null, true, null, true, false, null, null, false );
		}

		public static void RunXAction( MainWindow mainWindow, String actionTag ) {
			RunXAction( mainWindow, actionTag, null );
		}

		public static void RunXAction(MainWindow mainWindow, String actionTag, String xContext) {
			RunXAction(mainWindow, actionTag, xContext, null);
		}
		
		/// <summary>
		/// The context is matched without regard to case, and only LOCAL and MATERIAL are kept,
		/// with everything else becoming DEFAULT. For example, "material" gives "MATERIAL" and
		/// "other" gives "DEFAULT". The command is flagged with isX set to true.
		/// </summary>
		public static void RunXAction( MainWindow mainWindow, string actionTag, string xContext, string menuContext ) {
			string context = "DEFAULT";
			if (xContext != null) {
				xContext = xContext.ToUpperInvariant();
				if (xContext == "LOCAL" || xContext == "MATERIAL") {
					context = xContext;
				}
			}
			RunAction( mainWindow, actionTag, null, context, null, menuContext, true, null, true, false, null, null, true );
		}

		public static void RunAction( MainWindow mainWindow, string actionTag, string viewTag, string context, string widgetTag, string menuContext ) {
			RunAction( mainWindow, actionTag, viewTag, context, widgetTag, menuContext, true, null, true, false, null, null, false );
		}

        /// <summary>
        /// When isFocusable is set, MainWindow.TriggerFocusLost runs before the command is built,
        /// with undo and redo flagged separately. revertAction is handed to NoSendAfterError, and
        /// prepareAction may adjust the command before the command manager runs it.
        /// </summary>
        public static void RunAction( MainWindow mainWindow, string actionTag, string viewTag, string context, string widgetTag, string menuContext, bool isBlocking, string[] arguments, bool isFocusable, bool modelBuilder, Action revertAction, Action<BridgeCommand> prepareAction, bool isX = false ) {
			if( isFocusable ) {
				mainWindow.TriggerFocusLost( true, isUndoRedo( actionTag ) );
			}
			var bridgeManager = mainWindow.CommandManager;
			var bridgeCommand = new RunActionCommand( mainWindow, actionTag, viewTag, context, widgetTag, menuContext, isBlocking, arguments, modelBuilder, isX );
			bridgeCommand.NoSendAfterError( revertAction );
			if (prepareAction != null) {
				prepareAction.Invoke(bridgeCommand);
			}
			bridgeManager.Run( bridgeCommand );
        }

		/// <summary>
		/// Records the command as running on the control and clears that record once the command
		/// has been processed. This replaces any AfterProcessedAction already set on the command.
		/// </summary>
		public static void preventDoubleClick(Control control, BridgeCommand cmd, MainWindow mainWindow) {
			AttachedProperties.SetRunningButtonCommand(control, cmd, mainWindow);
			cmd.AfterProcessedAction = delegate() { AttachedProperties.ClearRunningButtonCommand(control, mainWindow); };
		}

		private static bool isUndoRedo(String actionTag) {
			return actionTag == "undo" || actionTag == "redo";
		}

		/// <summary>
		/// Replaces the current selection with the text and places the caret after it. For example,
		/// "abcdef" with SelectionStart 2 and length 2, inserting "X", gives "abXef" with the caret
		/// at 3. The caret is set only after Text is assigned, because assigning Text moves the
		/// selection.
		/// </summary>
		public static void InsertText( String text, TextBox textBox ) {
			textBox.Focus();
			int selectionStart = textBox.SelectionStart;
			String fullText = textBox.Text;
			fullText = fullText.Remove( selectionStart, textBox.SelectionLength );
			fullText = fullText.Insert( selectionStart, text );
			textBox.Text = fullText;
			textBox.SelectionStart = selectionStart + text.Length;
		}

        /// <summary>
        /// Includes toolbar buttons in the search.
        /// </summary>
        public static FrameworkElement FindVisualNode( DependencyObject parent, string name ) {
			return FindVisualNode( parent, name, true );
        }
		
		/// <summary>
		/// Depth-first over the visual tree, matching on WidgetPath.WidgetTag and accepting only
		/// elements that are currently visible. When toolbar buttons are excluded, a matching
		/// ToolBarButton is passed over and so is any match found inside its subtree, and the
		/// search moves on to the next sibling.
		/// </summary>
		public static FrameworkElement FindVisualNode( DependencyObject parent, string name, bool includeToolbarButtons ) {
			var count = VisualTreeHelper.GetChildrenCount( parent );
			for( int i = 0; i < count; i++ ) {
				var child = VisualTreeHelper.GetChild( parent, i ) as FrameworkElement;
				if( child != null ) {
					WidgetPath path = child.Tag as WidgetPath;
					if( path != null && path.WidgetTag == name && child.IsVisible ) {
						if (!(child is ToolBarButton) || includeToolbarButtons) {
							return child;
						}
					}
					var c = FindVisualNode( child, name, includeToolbarButtons );
					if( c != null ) {
						if (!(child is ToolBarButton) || includeToolbarButtons) {
							return c;
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Depth-first search of the visual tree by Name; the first element with the exact name
		/// wins.
		/// </summary>
		public static object GetChildControl( DependencyObject parent, string controlName ) {
			object child = null;
			int count = VisualTreeHelper.GetChildrenCount( parent );
			for( int i = 0; i < count; i++ ) {
				child = VisualTreeHelper.GetChild( parent, i );
				if( ( child as DependencyObject ).GetValue( FrameworkElement.NameProperty ).ToString() == controlName ) {
					return child;
				}
				child = GetChildControl( child as DependencyObject, controlName );
				if( child != null ) {
					return child;
				}
			}
			return null;
		}

		/// <summary>
		/// Gets any descendant control with a given control tag in the Tag field.
		/// </summary>
		/// <param name="parent">Parent to scan (non-recursively)</param>
		/// <param name="controlTag">Control widget tag/name to scan for (recursively)</param>
		/// <returns>The first control found with the given tag, null if no control was found.</returns>
		public static FrameworkElement GetChildControlByTag( DependencyObject parent, string controlTag ) {
			// Depth-first over the visual tree, matching on WidgetPath.WidgetTag. Collapsed
			// elements and everything below them are skipped, while Hidden elements are still
			// searched.
			int count = VisualTreeHelper.GetChildrenCount( parent );
			for( int i = 0; i < count; i++ ) {
				FrameworkElement result = VisualTreeHelper.GetChild( parent, i ) as FrameworkElement;
				if( result != null && result.Visibility != System.Windows.Visibility.Collapsed ) {
					if( result.Tag is WidgetPath && ( result.Tag as WidgetPath ).WidgetTag == controlTag ) {
						return result;
					}
					result = GetChildControlByTag( result, controlTag );
					if( result != null ) {
						return result;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Returns null when no logical descendant has that Name or when the match is not a
		/// FrameworkElement.
		/// </summary>
		public static FrameworkElement FindLogicalNode( DependencyObject parent, string name ) {
			return LogicalTreeHelper.FindLogicalNode( parent, name ) as FrameworkElement;
		}

		/// <summary>
		/// Prints an XML tree to visually walk the logcial tree.
		/// </summary>
		/// <param name="parent">The starting node</param>
		/// <param name="level">Current level (initially 0)</param>
		public static void PrintLogicalTreeAsXaml( FrameworkElement parent, int level ) {
			if( parent == null ) {
				return;
			}

			StringBuilder pad = new StringBuilder();
			for( int i = 0; i < level; i++ ) {
				pad.Append( " " );
			}
			String padding = pad.ToString();

			Console.Write( padding + "<" + parent.GetType().Name
							+ " HorizontalAlignment=\"" + parent.HorizontalAlignment + "\""
							+ " VerticalAlignment=\"" + parent.VerticalAlignment + "\"" );
			if (parent.Visibility != Visibility.Visible) {
				Console.Write( " Visibility=\"" + parent.Visibility + "\"" );
			}
			Console.Write(" Grid.Column=\"" + Grid.GetColumn( parent ) + "\""
							+ " Grid.Row=\"" + Grid.GetRow( parent ) + "\""
							+ " Margin=\"" + parent.Margin + "\"" );

			if( parent is ScrollViewer ) {
				ScrollViewer scroller = parent as ScrollViewer;
				Console.Write( " HorizontalScrollBarVisibility=\"" + scroller.HorizontalScrollBarVisibility + "\""
								+ " VerticalScrollBarVisibility=\"" + scroller.VerticalScrollBarVisibility + "\"" );
			}

			Console.WriteLine( ">" );

			if( parent is Grid ) {
				Grid grid = ( parent as Grid );
				if( grid.ColumnDefinitions.Count > 0 ) {
					Console.WriteLine( padding + " <Grid.ColumnDefinitions>" );
					foreach( var colDef in grid.ColumnDefinitions ) {
						Console.WriteLine( padding + "  <ColumnDefinition Width=\"" + colDef.Width + "\"/>" );
					}
					Console.WriteLine( padding + " </Grid.ColumnDefinitions>" );
				}
				if( grid.RowDefinitions.Count > 0 ) {
					Console.WriteLine( padding + " <Grid.RowDefinitions>" );
					foreach( var rowDef in grid.RowDefinitions ) {
						Console.WriteLine( padding + "  <RowDefinition Height=\"" + rowDef.Height + "\"/>" );
					}
					Console.WriteLine( padding + " </Grid.RowDefinitions>" );
				}
			}

			foreach( var child in LogicalTreeHelper.GetChildren( parent ) ) {
				if( child is FrameworkElement ) {
					PrintLogicalTreeAsXaml( child as FrameworkElement, level + 1 );
				}
			}

			Console.WriteLine( padding + "</" + parent.GetType().Name + ">" );
		}

		/// <summary>
		/// Prints an XML tree to visually walk the logcial tree.
		/// </summary>
		/// <param name="parent">The starting node</param>
		/// <param name="pathTag">Config path, or widget tag</param>
		/// <param name="level">Current level (initially 0)</param>
		private static void PrintLogicalTree( FrameworkElement parent, bool pathTag, int level ) {
			if( parent == null ) {
				return;
			}
			for( int i = 0; i < level; i++ ) {
				Console.Write( " " );
			}
			if( pathTag ) {
				Console.WriteLine( parent.Name );
				if( parent.Tag is WidgetPath ) {
					Console.WriteLine( ( (WidgetPath)parent.Tag ).PathTag );
				}
			} else {
				if( parent.Tag is WidgetPath ) {
					Console.WriteLine( ( (WidgetPath)parent.Tag ).WidgetTag );
				}
			}
			foreach( var child in LogicalTreeHelper.GetChildren( parent ) ) {
				if( child is FrameworkElement ) {
					PrintLogicalTree( child as FrameworkElement, pathTag, level + 1 );
				}
			}
		}

		/// <summary>
		/// Removing and re-adding puts the adorner after those added earlier in the same layer, so
		/// it is drawn on top of them.
		/// </summary>
		public static void AdornerToTopmostAdorner( Adorner adorner ) {
			UIElement adornedElement = adorner.AdornedElement;
			AdornerLayer layer = AdornerLayer.GetAdornerLayer( adornedElement );
			layer.Remove( adorner );
			layer.Add( adorner );
		}

		public static void DisposeWebBrowsers( FrameworkElement control ) {
		}

		/// <summary>
		/// value true means interactive and false means blocked. A DEFAULT_NON_BLOCKED widget at
		/// top level is kept interactive, passes the call to each logical child with topLevel
		/// false, and marks TabPane or Section as SemiBlocked while blocked. A NON_BLOCKED widget
		/// is only re-enabled at top level, and code areas are told about the state at any depth. A
		/// BLOCKED widget takes the value directly. For example, blocking a panel that holds a
		/// BLOCKED button leaves the panel enabled and disables the button.
		/// </summary>
		internal static void SetBlocking( DependencyObject widget, bool value, bool setEnableState, bool setHitTestAvailability, bool topLevel ) {
			WidgetBlockingMethod blockingMethod = AttachedProperties.GetWidgetBlockingMethod( widget );
			switch( blockingMethod ) {
				case WidgetBlockingMethod.DEFAULT_NON_BLOCKED:
					if( topLevel ) {
						SetBlocked( widget, true, setEnableState, setHitTestAvailability );
					}
					foreach( var child in LogicalTreeHelper.GetChildren( widget ).OfType<DependencyObject>() ) {
						SetBlocking( child, value, setEnableState, setHitTestAvailability, false );
					}

					if( widget is TabPane ) {
						TabPane tabPane = widget as TabPane;
						tabPane.SemiBlocked = !value;
					} else if( widget is Section ) {
						Section section = widget as Section;
						section.SemiBlocked = !value;
					}
					break;
				case WidgetBlockingMethod.NON_BLOCKED:
					if( topLevel ) {
						if( value ) {
							SetBlocked( widget, true, setEnableState, setHitTestAvailability );
						}
					}
					if( widget is ICodeArea ) {
						ICodeArea codeArea = widget as ICodeArea;
						codeArea.SetBlocked( !value );
					}
					break;
				case WidgetBlockingMethod.BLOCKED:
					SetBlocked( widget, value, setEnableState, setHitTestAvailability );
					break;
			}
		}
		
		/// <summary>
		/// Hit testing follows value directly. Enabled state is value AND the stored original
		/// state, so unblocking does not enable a widget that was disabled before blocking.
		/// </summary>
		private static void SetBlocked( DependencyObject widget, bool value, bool setEnableState, bool setHitTestAvailability ) {
			if( setHitTestAvailability && widget is FrameworkElement ) {
				( (FrameworkElement)widget ).IsHitTestVisible = value;
			}
			if( setEnableState ) {
				Boolean originalEnabledState = (Boolean)AttachedProperties.GetWidgetSetEnabledState( widget );
				if( widget is FrameworkElement ) {
					( (FrameworkElement)widget ).IsEnabled = ( value ) && originalEnabledState;
				} else if( widget is FrameworkContentElement ) {
					( (FrameworkContentElement)widget ).IsEnabled = ( value ) && originalEnabledState;
				}
			}
		}

		/// <summary>
		/// A null string means DEFAULT_NON_BLOCKED for actions and widgets, but GetBlockingMethod
		/// below maps null to BLOCKED. Enum.Parse is case-sensitive and throws ArgumentException
		/// for a name that is not a member.
		/// </summary>
		public static WidgetBlockingMethod GetActionWidgetBlockingMethod( NAction nAction ) {
			if( nAction.WidgetBlockingMethodStr == null ) return WidgetBlockingMethod.DEFAULT_NON_BLOCKED;
			return (WidgetBlockingMethod)Enum.Parse( typeof( WidgetBlockingMethod ), nAction.WidgetBlockingMethodStr );
		}

		public static WidgetBlockingMethod GetWidgetBlockingMethod( NWidget nWidget ) {
			if( nWidget.BlockingMethodStr == null ) return WidgetBlockingMethod.DEFAULT_NON_BLOCKED;
			return (WidgetBlockingMethod)Enum.Parse( typeof( WidgetBlockingMethod ), nWidget.BlockingMethodStr );
		}

		public static WidgetBlockingMethod GetBlockingMethod( String widgetBlockingMethod ) {
			if( widgetBlockingMethod == null ) return WidgetBlockingMethod.BLOCKED;
			
			return (WidgetBlockingMethod)Enum.Parse( typeof( WidgetBlockingMethod ), widgetBlockingMethod );
		}


		/// <summary>
		/// Moving keyboard focus to focusControl makes the current element lose focus, so its
		/// focus-lost handling runs. When restoreFocus is set, focus returns to that element, and a
		/// TextBox gets back the selection it had before, since refocusing can change it.
		/// </summary>
		internal static void TriggerFocusLost( Control focusControl, bool restoreFocus ) {
			FrameworkElement focusedElement = Keyboard.FocusedElement as FrameworkElement;
			Keyboard.Focus( focusControl );
			if( focusedElement != null ) {
				if( restoreFocus ) {
					try {
						int selectionStart = 0;
						int selectionLength = 0;
						if( focusedElement is TextBox ) {
							TextBox textbox = focusedElement as TextBox;
							selectionStart = textbox.SelectionStart;
							selectionLength = textbox.SelectionLength;
						}
						Keyboard.Focus( focusedElement );
						if( focusedElement is TextBox ) {
							TextBox textbox = focusedElement as TextBox;
							textbox.SelectionStart = selectionStart;
							textbox.SelectionLength = selectionLength;
						}
					} catch( NullReferenceException ) {
					}
				}
			}

		}

	}
}
