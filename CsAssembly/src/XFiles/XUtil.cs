/*
 * Helpers for X-file runs: rewriting EMF-style node URIs into database paths when the model is
 * database-backed, saving images of a UI element, the main window or the screen, and collecting
 * compile results from the application editor. The snapshot helpers run their capture inside
 * player.Execute, so the drawing work happens on the main window dispatcher and any exception is
 * rethrown through the player.
 */
using RallaVik;
using MineLia;
using System;
using System.Text.RegularExpressions;
using System.Text;
using System.Windows;
using System.Drawing.Imaging;
using System.IO;

namespace IxteTia.XFiles
{
	public class XUtil
	{
		private static readonly Regex uriPattern = new Regex("/@[a-zA-Z]+\\[key='([^']+)'\\]");

		/// <summary>
		/// Translates emf object names to database versions by replacing "xxx[key='name']/@value" with "xxx/name".
		/// </summary>
		/// <param name="emfURIs">EMF object names encoded in URIs</param>
		/// <returns>The input array with the result of the translation</returns>
		public static string[] TranslateEMFURIs(string[] emfURIs)
		{
			// Outside database mode the same array instance is returned, not a translated copy.
			if (!SystemUtil.IsDBModel())
			{
				return emfURIs;
			}

			string[] res = new string [emfURIs.Length];
			for (int i = 0; i < res.Length; i++)
			{
				res[i] = TranslateEMFURI(emfURIs[i]);
			}
			return res;
		}

		public static string TranslateEMFURI(string emfURI)
		{
			if (!SystemUtil.IsDBModel())
			{
				return emfURI;
			}

			// Every /@value occurrence is removed before the key pattern runs. Traced example:
			// //@geom/@geoms[key='geom1']/@value/@feature/@features[key='blk1']/@value becomes
			// //@geom/@geoms[key='geom1']/@feature/@features[key='blk1'], then
			// //@geom/geom1/@feature/blk1, then //geom/geom1/feature/blk1, and finally
			// /geom/geom1/feature/blk1.
			emfURI = emfURI.Replace("/@value", "");
			emfURI = uriPattern.Replace(emfURI, "/$1");

			emfURI = emfURI.Replace("@", ""); // Remove leading @
			// Only the first // is collapsed; later double slashes stay.
			emfURI = new Regex("//").Replace(emfURI, "/", 1); // Remove leading /

			return emfURI;
		}

        internal static void SaveTestErrorSnapshot(XPlayer player, IMainWindowView mainView, XInfo xInfo)
        {
            // Skipped unless the property holds something other than false (in any letter case)
            // and a test class is set.
            if (SystemUtil.GetProperty("cs.tsaveerrorfigs", "false").Equals("false", StringComparison.InvariantCultureIgnoreCase) || xInfo.TestClass == null)
            {
                return;
            }
            try
            {
                // A null element sends SaveSnapshot to the main view, or to the whole screen when
                // the view is also null; a failure is logged instead of rethrown so it cannot hide
                // the test error.
                SaveSnapshot(player,
                    mainView,
                    null,
                    xInfo.getErrorFigFilePath());
            }
            catch (Exception se)
            {
                Rennetor.Logging.Logger.Log("Failed to save error snapshot: '" + se.Message + "'.");
            }
        }

        internal static void SaveSnapshot(XPlayer player, IMainWindowView mainView, FrameworkElement frameworkElement, String filePath)
        {
            ImageFormat imageFormat = ImageFormat.Png;
            string extension = Path.GetExtension(filePath);
            // The extension picks the format: a.jpg or a.JPEG gives JPEG and a.bmp gives BMP; no
            // extension gives a.png, and any other extension, such as a.gif, is swapped for .png.
            if (extension == null || extension == "")
            {
                filePath += ".png";
            } else if (".jpg".Equals(extension, StringComparison.InvariantCultureIgnoreCase) ||
               ".jpeg".Equals(extension, StringComparison.InvariantCultureIgnoreCase))
            {
                imageFormat = ImageFormat.Jpeg;
            }
            else if (".bmp".Equals(extension, StringComparison.InvariantCultureIgnoreCase))
            {
                imageFormat = ImageFormat.Bmp;
            }
            else
            {
                filePath = filePath.Substring(0, filePath.Length - extension.Length) + ".png";
            }

            // Capture source priority: the given element first, then the main view, then the
            // screen.
            if (frameworkElement != null)
            {
                SaveFrameworkElement(player, frameworkElement, filePath, imageFormat);
            }
            else if (mainView != null)
            {
                SaveMainWindowSnapshot(player, mainView, filePath, imageFormat);
            }
            else
            {
                SaveScreenSnapshot(player, filePath, imageFormat);
            }
        }

        internal static void SaveScreenSnapshot(XPlayer player, string filePath, ImageFormat imageFormat)
        {
            player.Execute(new System.Action(delegate
            {
                // Bounds of the screen containing point (0,0), captured from that origin.
                var bounds = System.Windows.Forms.Screen.GetBounds(System.Drawing.Point.Empty);
                using (var bitmap = new System.Drawing.Bitmap(bounds.Width, bounds.Height))
                {
                    using (var g = System.Drawing.Graphics.FromImage(bitmap))
                    {
                        g.CopyFromScreen(System.Drawing.Point.Empty, System.Drawing.Point.Empty, bounds.Size);
                    }
                    bitmap.Save(filePath, imageFormat);
                }
            }));
        }

        internal static void SaveMainWindowSnapshot(XPlayer player, IMainWindowView mainView, string filePath, ImageFormat imageFormat)
        {
            player.Execute(new System.Action(delegate
            {
                // CopyFromScreen copies whatever pixels are visible, so the window is activated
                // first to bring it to the front; its coordinates are truncated to int.
                mainView.Activate();
                System.Drawing.Rectangle bounds = new System.Drawing.Rectangle((int)mainView.GetLeft(), (int)mainView.GetTop(), (int)mainView.GetWidth(), (int)mainView.GetHeight());

                using (var bitmap = new System.Drawing.Bitmap(bounds.Width, bounds.Height))
                {
                    using (var g = System.Drawing.Graphics.FromImage(bitmap))
                    {
                        g.CopyFromScreen(new System.Drawing.Point(bounds.Left, bounds.Top), System.Drawing.Point.Empty, bounds.Size);
                    }
                    bitmap.Save(filePath, imageFormat);
                }
            }));
        }

        internal static void SaveFrameworkElement(XPlayer player, FrameworkElement frameworkElement, string filePath, ImageFormat imageFormat)
        {
            player.Execute(new System.Action(delegate
            {
                int inWidth = (int)frameworkElement.ActualWidth;
                int inHeight = (int)frameworkElement.ActualHeight;

                // Renders the WPF element at 96 DPI into a bitmap of its actual size.
                System.Windows.Media.Imaging.RenderTargetBitmap rtb =
                    new System.Windows.Media.Imaging.RenderTargetBitmap(inWidth, inHeight,
                        96,
                        96,
                        System.Windows.Media.PixelFormats.Pbgra32);
                rtb.Render(frameworkElement);

                System.Windows.Media.Imaging.BmpBitmapEncoder imageEncoder =
                    new System.Windows.Media.Imaging.BmpBitmapEncoder();

                // The frame is encoded as BMP into memory so System.Drawing can load it and save
                // it in the requested format.
                imageEncoder.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(rtb));
                using (var ms = new System.IO.MemoryStream())
                {
                    imageEncoder.Save(ms);

                    using (var bmp = new System.Drawing.Bitmap(ms))
                    {
                        bmp.Save(filePath, imageFormat);
                    }
                }

            }));
        }

		public static string CheckAppSyntax(X x)
		{			
			x.setActiveDesktop("applicationeditor");
			x.selectAllNodes();
			x.action("MethodEditorCompileAction");
			XDialog wd = x.dialog("method_editor_compilation_results_view");
			// Each row must have at least four cells, because the join takes the three cells
			// starting at index 1; an empty table gives an empty string.
			string[][] data = XDialogUtil.getTableData(wd, "results");
			StringBuilder strb = new StringBuilder();
			foreach (string[] row in data)
			{
				strb.Append(" -- ");
				// Example: the row {"a","Error","L5","msg"} appends " -- Error, L5, msg" followed
				// by a newline.
				strb.Append(String.Join(", ", row, 1, 3));
				strb.Append('\n');
			}
			return strb.ToString();
		}
    }
}
