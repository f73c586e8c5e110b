using System;
using System.Collections.Generic;

namespace Rennetor.NData {
    public class NFormEditorWidget {
        public enum Resizable {
            NONE, 
            HORIZONTAL, 
            HORIZONTALAUTO, 
            VERTICAL, 
            VERTICALAUTO, 
            BOTH,
            BOTH_HORIZONTALAUTO,
            BOTH_VERTICALAUTO,
            BOTHAUTO
        }

        

        public string Type { get; set; }

        public string EntityPath { get; set; }

        /// <summary>
        /// x position of the model field or if empty, label position
        /// </summary>
        public int Xpos { get; set; }

        /// <summary>
        /// y position of the model field or if empty, label position
        /// </summary>
        public int Ypos { get; set; }

        /// <summary>
        /// width of the widget
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// height of the widget
        /// </summary>
        public int Height { get; set; }

        /// <summary>
        /// Holds a Resizable name as a string; read it through GetResizability.
        /// </summary>
        public string Resizability { get; set; }

        /// <summary>
        /// Child widgets.
        /// </summary>
        public List<NFormEditorWidget> Children { get; set; }

        public bool Selected { get; set; }

        public NLayoutInfo LayoutInfo { get; set; }

        public NWidget NWidget { get; set; }

        public bool EmptyContainer { get; set; }

		public List<string> ActiveIndicatorIcons { get; set; }
		public string IndicatorLabel { get; set; }

        /// <summary>
        /// -1 for position and size means the value has not been set; the child and icon lists
        /// start empty.
        /// </summary>
        public NFormEditorWidget() {
            Children = new List<NFormEditorWidget>();
            ActiveIndicatorIcons = new List<string>();
            Xpos = -1;
            Ypos = -1;
            Width = -1;
            Height = -1;
        }

        /// <summary>
        /// Case-insensitive, so "bothAuto" maps to BOTHAUTO. A null Resizability throws
        /// ArgumentNullException, and an unknown name throws ArgumentException.
        /// </summary>
        public Resizable GetResizability() {
            return (Resizable) Enum.Parse(typeof(Resizable), Resizability, true);
        }
    }
}
