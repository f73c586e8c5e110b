/*
 * Loads hide_cursor.cur from the icons folder the first time HIDE_CURSOR is read and caches it in
 * a static field; if loading throws, the arrow cursor is cached instead and the file is not tried
 * again.
 */
using System;
using RallaVik;
using System.Windows.Input;

namespace SolnoRen
{
    public class CustomCursors
    {
        public static Cursor HIDE_CURSOR
        {
            get
            {
                if (hideCursor == null)
                {
                    try
                    {
                        hideCursor = new Cursor(System.IO.Path.Combine(SystemUtil.GetIconsRoot(), "hide_cursor.cur"));
                    }
                    catch (Exception)
                    {
                        hideCursor = System.Windows.Input.Cursors.Arrow;
                    }
                }
                return hideCursor;
            }
        }
        private static Cursor hideCursor = null;
    }
}
