/*
 * Describes a batch of changes to a form editor. It covers widget, row and column selection,
 * removed, new and modified widgets, margins, sketch-grid settings and background. The constructor
 * gives every list an empty instance and sets each margin and sketch-grid value to -1. Background
 * image modes are kept as enum names and parsed on request.
 */
using System;
using System.Collections.Generic;

namespace Rennetor.NData {

    public class NFormEditorDelta {

        public NFormEditor Editor { get; set; }
        public List<string> SelectedWidgets { get; set; }
        public List<string> DeselectedWidgets { get; set; }
        public List<string> ScrollToWidgets { get; set; }

        /// <summary>
        /// The row and column arrays are not created by the constructor and stay null until
        /// assigned.
        /// </summary>
        public int[] SelectedRows { get; set; }
        public int[] SelectedCols { get; set; }
        public int[] DeselectedRows { get; set; }
        public int[] DeselectedCols { get; set; }

        public List<string> RemovedWidgets { get; set; } 
        public List<NFormEditorWidget> NewWidgets { get; set; } 
        public List<NFormEditorWidget> ModifiedWidgets { get; set; } 

        public int HorizontalMargin { get; set; }  
        public int VerticalMargin { get; set; }  

        /// <summary>
        /// SketchGridOn, SketchGridAlignToMargin and SketchGridSnapOnlyToGrid are ints rather than
        /// bools, which lets them also hold the -1 the constructor assigns.
        /// </summary>
        public int SketchGridOn { get; set; }  
        public int SketchGridRowHeight { get; set; }  
        public int SketchGridColumnWidth { get; set; }  
        public double SketchGridSnappiness { get; set; }  
        public int SketchGridAlignToMargin { get; set; }  
        public int SketchGridSnapOnlyToGrid { get; set; }

        public NColor Background { get; set; }
        public string BgImage { get; set; }
        public string BgImageHorMode { get; set; }
        public string BgImageVerMode { get; set; }

        public bool BgChanged { get; set; }

        public List<string> UseSelectionStateOf { get; set; }

        public NFormEditorDelta() {
            SelectedWidgets = new List<string>();
            DeselectedWidgets = new List<string>();
            ScrollToWidgets = new List<string>();

            RemovedWidgets = new List<string>();
            NewWidgets = new List<NFormEditorWidget>();
            ModifiedWidgets = new List<NFormEditorWidget>();

            UseSelectionStateOf = new List<string>();

            HorizontalMargin = -1;
            VerticalMargin = -1;

            SketchGridOn = -1;
            SketchGridColumnWidth = -1;
            SketchGridRowHeight = -1;
            SketchGridSnappiness = -1;
            SketchGridAlignToMargin = -1;
            SketchGridSnapOnlyToGrid = -1;

            Background = null;
            BgChanged = false;
        }

        /// <summary>
        /// Unlike NAbstractContainer, these modes get no default, so BgImageHorMode and
        /// BgImageVerMode are null until set, and Enum.Parse then throws ArgumentNullException.
        /// </summary>
        public BgImageHorizontalMode GetBgImgHorizontalMode() {
            return (BgImageHorizontalMode)Enum.Parse(typeof(BgImageHorizontalMode), BgImageHorMode, true);
        }

        public BgImageVerticalMode GetBgImgVerticalMode() {
            return (BgImageVerticalMode)Enum.Parse(typeof(BgImageVerticalMode), BgImageVerMode, true);
        }
    }
}
