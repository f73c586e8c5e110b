/*
 * Wraps form-editor data records as WPF elements placed on a Canvas with a 20-unit offset, and
 * reports their position, size, resize flags and snap points to the editor. The derived class
 * builds the element from the record's widget description using a temporary NWidgetToWpf converter
 * with listeners turned off. It then applies the canvas position, grid layout info and sizes, in
 * that order. The form class builds its root the same way and adds a Canvas, an initially empty
 * widget dictionary and grid info. The position and size properties read Widget, so they need a
 * constructor that has set it.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using IxteTia.Controls;
using static Rennetor.NData.NFormEditor;
using static Rennetor.NData.NFormEditorWidget;
using System.Windows.Media;
using System;
using static Rennetor.NData.NLayoutInfo;
using System.Windows.Shapes;


namespace IxteTia.FormEditor
{
  public class FormEditorWidget
  {
    public FrameworkElement Widget { get; set; }
    public HighlightControlAdorner HighlightAdorner { get; set; }
    public LayoutInfo LayoutInfo { get; set; }
    public bool IsHorizontallyResizeable { get; set; }
    public bool IsVerticallyResizeable { get; set; }
    public string EntityPath { get; private set; }
    public bool IsContainer { get; protected set; }
    public HashSet<string> ActiveIndicators { get; private set; }
    public string IndicatorLabel { get; private set; }
    /// <summary>
    /// Removes the 20-unit canvas offset that InitWPFWidget adds, clamping at zero: a left of 57.8
    /// floors to 57 and gives 37, and a left of 5 gives 0.
    /// </summary>
    public int XPos { get { return Math.Max(20, (int)Math.Floor(Canvas.GetLeft(Widget))) - 20; } }
    public int YPos { get { return Math.Max(20, (int)Math.Floor(Canvas.GetTop(Widget))) - 20; } }
    public int ZPos { get { return Panel.GetZIndex(Widget); } }
    /// <summary>
    /// Uses the rendered width once the element is loaded and the requested width before that,
    /// floored and clamped to be non-negative.
    /// </summary>
    public int Width { get { return Math.Max(0, (int)Math.Floor(Widget.IsLoaded ? Widget.ActualWidth : Widget.Width)); } }
    public int Height { get { return Math.Max(0, (int)Math.Floor(Widget.IsLoaded ? Widget.ActualHeight : Widget.Height)); } }
    /// <summary>
    /// Both axes start as resizeable, and the derived class narrows them from the record. Copying
    /// the indicator icons into a HashSet drops duplicates.
    /// </summary>
    public FormEditorWidget(Rennetor.NData.NFormEditorWidget nData)
    {
      EntityPath = nData.EntityPath;
      IsHorizontallyResizeable = true;
      IsVerticallyResizeable = true;
      ActiveIndicators = new HashSet<string>(nData.ActiveIndicatorIcons);
      IndicatorLabel = nData.IndicatorLabel;
    }
    /// <summary>
    /// Adds three x snap points (left edge, center and right edge) and three y points, all tied to
    /// Widget. For example, a left of 100 and a width of 40 gives 100, 120 and 140. It uses
    /// ActualWidth and ActualHeight, so before layout all three points on an axis are the same.
    /// </summary>
    public virtual void AddSnapPositions(List<SnapPosition> xSnapGrid, List<SnapPosition> ySnapGrid)
    {
      double left = Canvas.GetLeft(Widget);
      double top = Canvas.GetTop(Widget);

      xSnapGrid.Add(new SnapPosition()
      {
        PositionLocation = SnapPositionLocation.BASE,
        Coord = left,
        Control = Widget
      });

      xSnapGrid.Add(new SnapPosition()
      {
        PositionLocation = SnapPositionLocation.CENTER,
        Coord = left + Widget.ActualWidth / 2,
        Control = Widget
      });

      xSnapGrid.Add(new SnapPosition()
      {
        PositionLocation = SnapPositionLocation.OPPOSITE,
        Coord = left + Widget.ActualWidth,
        Control = Widget
      });

      ySnapGrid.Add(new SnapPosition()
      {
        PositionLocation = SnapPositionLocation.BASE,
        Coord = top,
        Control = Widget
      });

      ySnapGrid.Add(new SnapPosition()
      {
        PositionLocation = SnapPositionLocation.CENTER,
        Coord = top + Widget.ActualHeight / 2,
        Control = Widget
      });

      ySnapGrid.Add(new SnapPosition()
      {
        PositionLocation = SnapPositionLocation.OPPOSITE,
        Coord = top + Widget.ActualHeight,
        Control = Widget
      });
    }
  }

  public class FormEditorNDataWidget : FormEditorWidget
  {
    public FormEditorNDataWidget(Rennetor.NData.NFormEditorWidget nData, MainWindow mainWindow, bool gridMode) : base(nData)
    {
      // A record with NWidget null returns before InitWPFWidget, which leaves Widget null and
      // skips position and size setup.
      switch (nData.Type)
      {
        case "widget":
          Widget = CreateWidget(nData, mainWindow, false);
          FormEditorPanel.SetEditorWidget(Widget, this);
          break;
        case "containerwidget":
        case "container":
          if (nData.NWidget == null)
            return;
          IsContainer = true;
          // In grid mode, a non-empty container is unwrapped like a widget but keeps its innermost
          // panel, so it can still hold a layout.
          if (gridMode && !nData.EmptyContainer)
            Widget = CreateWidget(nData, mainWindow, true);
          else
          {
            Grid container = new Grid();
            container.ShowGridLines = NWidgetToWpf.ShowGridLines;
            // The fill rectangle is added first so it sits beneath the content. The dashed border
            // is added after the content so it draws on top.
            container.Children.Add(GetRectangle(fill: true, border: false));

            var tmpConverter = new NWidgetToWpf(mainWindow, null, null, null, forDialogBox: true);
            tmpConverter.AddListeners = false;
            var content = tmpConverter.AddWidgetToPanel(container, nData.NWidget);

            content.Margin = new Thickness(0);
            container.Children.Add(GetRectangle(fill: false, border: true));
            Widget = container;
          }
          FormEditorPanel.SetEditorWidget(Widget, this);
          break;
      }
      InitWPFWidget(nData, gridMode);
    }
    private void InitWPFWidget(Rennetor.NData.NFormEditorWidget nData, bool gridMode)
    {
      Widget.Focusable = false;
      // A negative coordinate leaves the canvas position unset. The added 20 matches the offset
      // that XPos and YPos subtract, so a record Xpos of 15 reads back as 15.
      if (nData.Xpos >= 0)
        Canvas.SetLeft(Widget, nData.Xpos + 20);
      if (nData.Ypos >= 0)
        Canvas.SetTop(Widget, nData.Ypos + 20);

      LayoutInfo = new LayoutInfo();
      LayoutInfo.Row = nData.LayoutInfo.Row;
      LayoutInfo.Column = nData.LayoutInfo.Column;
      LayoutInfo.RowSpan = nData.LayoutInfo.RowSpan;
      LayoutInfo.ColumnSpan = nData.LayoutInfo.ColumnSpan;
      LayoutInfo.VerticalMargin = nData.LayoutInfo.VerticalMargin;
      LayoutInfo.HorizontalMargin = nData.LayoutInfo.HorizontalMargin;

      // A fill policy on an axis overrides that axis's alignment with Stretch. An alignment that
      // matches no case keeps the LayoutInfo default.
      var policy = nData.LayoutInfo.FillPolicy();

      if (policy == SizePolicy.HORIZONTAL || policy == SizePolicy.BOTH)
        LayoutInfo.HAlign = System.Windows.HorizontalAlignment.Stretch;
      else
      {
        switch (nData.LayoutInfo.getHorizontalAlignment())
        {
          case Rennetor.NData.NLayoutInfo.HorizontalAlignment.Left:
            LayoutInfo.HAlign = System.Windows.HorizontalAlignment.Left;
            break;
          case Rennetor.NData.NLayoutInfo.HorizontalAlignment.Center:
            LayoutInfo.HAlign = System.Windows.HorizontalAlignment.Center;
            break;
          case Rennetor.NData.NLayoutInfo.HorizontalAlignment.Right:
            LayoutInfo.HAlign = System.Windows.HorizontalAlignment.Right;
            break;
        }
      }

      if (policy == SizePolicy.VERTICAL || policy == SizePolicy.BOTH)
        LayoutInfo.VAlign = System.Windows.VerticalAlignment.Stretch;
      else
      {
        switch (nData.LayoutInfo.getVerticalAlignment())
        {
          case Rennetor.NData.NLayoutInfo.VerticalAlignment.Top:
            LayoutInfo.VAlign = System.Windows.VerticalAlignment.Top;
            break;
          case Rennetor.NData.NLayoutInfo.VerticalAlignment.Center:
            LayoutInfo.VAlign = System.Windows.VerticalAlignment.Center;
            break;
          case Rennetor.NData.NLayoutInfo.VerticalAlignment.Bottom:
            LayoutInfo.VAlign = System.Windows.VerticalAlignment.Bottom;
            break;
        }
      }
      var resizability = nData.GetResizability();
      // BOTHAUTO, BOTH_HORIZONTALAUTO and BOTH_VERTICALAUTO count as resizeable on both axes here.
      // Only the width and height assignments below treat the auto-sized variants differently.
      IsHorizontallyResizeable = resizability == Resizable.HORIZONTAL || resizability == Resizable.HORIZONTALAUTO || resizability == Resizable.BOTH || resizability == Resizable.BOTHAUTO || resizability == Resizable.BOTH_HORIZONTALAUTO || resizability == Resizable.BOTH_VERTICALAUTO;
      IsVerticallyResizeable = resizability == Resizable.VERTICAL || resizability == Resizable.VERTICALAUTO || resizability == Resizable.BOTH || resizability == Resizable.BOTHAUTO || resizability == Resizable.BOTH_HORIZONTALAUTO || resizability == Resizable.BOTH_VERTICALAUTO;
      if (IsHorizontallyResizeable && resizability != Resizable.HORIZONTALAUTO && resizability != Resizable.BOTHAUTO && resizability != Resizable.BOTH_HORIZONTALAUTO && nData.Width >= 0)
      {
        // In grid mode a stretched element gets the stored width only as a minimum, so the grid
        // can make it wider. Otherwise the width is fixed and any earlier minimum is cleared. A
        // negative stored width leaves the size untouched.
        if (gridMode && LayoutInfo.HAlign == System.Windows.HorizontalAlignment.Stretch)
          Widget.MinWidth = nData.Width;
        else
        {
          Widget.Width = nData.Width;
          Widget.ClearValue(FrameworkElement.MinWidthProperty);
        }
      }
      if (IsVerticallyResizeable && resizability != Resizable.VERTICALAUTO && resizability != Resizable.BOTHAUTO && resizability != Resizable.BOTH_VERTICALAUTO && nData.Height >= 0)
      {
        // Follows the same rule as the width branch, applied to the vertical axis.
        if (gridMode && LayoutInfo.VAlign == System.Windows.VerticalAlignment.Stretch)
          Widget.MinHeight = nData.Height;
        else
        {
          Widget.Height = nData.Height;
          Widget.ClearValue(FrameworkElement.MinHeightProperty);
        }
      }
    }
    private Rectangle GetRectangle(bool fill, bool border)
    {
      Rectangle r = new Rectangle();
      if (fill)
      {
        // The fill is fully transparent. It gives the container a filled area without any visible
        // color.
        Brush fillColor = Brushes.AliceBlue;
        r.Fill = fillColor;
        r.Opacity = 0;
      }
      if (border)
      {
        r.StrokeThickness = 1;
        r.Stroke = Brushes.DodgerBlue;
        // A single dash value gives dashes and gaps of equal length, measured in units of the
        // stroke thickness.
        r.StrokeDashArray = new DoubleCollection { 5 };
        r.StrokeDashCap = PenLineCap.Flat;
      }
      // Needs min width/height to be movable in designmode
      r.MinWidth = 15;
      r.MinHeight = 15;
      return r;
    }
    /// <summary>
    /// Converts the description into a scratch Grid and then descends through every panel that has
    /// exactly one child. Each child is detached from its parent on the way, so the result can be
    /// placed in a new parent.
    /// </summary>
    private FrameworkElement CreateWidget(Rennetor.NData.NFormEditorWidget nData, MainWindow mainWindow, bool keepOnePanelUnlessScrollViewer)
    {
      Grid container = new Grid();
      container.ShowGridLines = NWidgetToWpf.ShowGridLines;

      var tmpConverter = new NWidgetToWpf(mainWindow, null, null, null, forDialogBox: false);
      tmpConverter.AddListeners = false;
      tmpConverter.AddWidgetToPanel(container, nData.NWidget);

      Panel previosPanel = container;
      FrameworkElement res = null;
      while (previosPanel.Children.Count == 1)
      {
        var child = (FrameworkElement)previosPanel.Children[0];

        // A panel with no children or with several children ends the loop, and that panel is
        // returned.
        if (child is Panel)
        {
          previosPanel.Children.Remove(child);
          previosPanel = (Panel)child;
        }
        else
        {
          // With the flag set, the panel around a non-panel child is kept, but a ScrollViewer is
          // still taken by itself. For a Grid holding a StackPanel that holds a TextBox, the flag
          // returns the StackPanel, and without it the TextBox is returned.
          if (keepOnePanelUnlessScrollViewer && !(child is ScrollViewer))
          {
            res = previosPanel;
            break;
          }
          previosPanel.Children.Remove(child);
          res = child;
          break;
        }
      }
      if (res == null)
        res = previosPanel;

      // An EquationLabel is wrapped in a Grid inside a Border. If it renders at 5 units or less in
      // either dimension, the Grid is set to 10 by 10 and given a light gray outline so it stays
      // visible.
      if (res is EquationLabel)
      {
        Grid wrapper = new Grid();
        res.Margin = new Thickness(0);

        wrapper.Children.Add(res);

        Border visBorder = new Border
        {
          Child = wrapper
        };

        res.Loaded += (s, e) =>
        {
          if (res.ActualWidth <= 5 || res.ActualHeight <= 5)
          {
            wrapper.Height = 10;
            wrapper.Width = 10;
            wrapper.Background = Brushes.Transparent;
            visBorder.BorderThickness = new Thickness(1);
            visBorder.BorderBrush = Brushes.LightGray;
          }
        };

        return visBorder;
      }


      return res;
    }
  }

  public class FormEditorForm : FormEditorNDataWidget
  {
    public Canvas Canvas { get; set; }
    /// <summary>
    /// Public field keyed by string. It starts empty and is not filled here.
    /// </summary>
    public Dictionary<string, FormEditorWidget> Widgets = new Dictionary<string, FormEditorWidget>();
    public GridInfo GridInfo { get; set; }
    public string Type { get; private set; }
    /// <summary>
    /// Builds the root with grid mode off, so a container always becomes the free-form Grid with
    /// rectangles.
    /// </summary>
    public FormEditorForm(Rennetor.NData.NFormEditor nData, MainWindow mainWindow) : base(nData.Container, mainWindow, false)
    {
      Type = nData.Container.Type;
      Canvas = new Canvas();
      GridInfo = new GridInfo(nData);
      // Replaces the LayoutInfo that InitWPFWidget built from the record with a single cell at row
      // 0, column 0. This discards that record's margins and alignment.
      LayoutInfo = new LayoutInfo()
      {
        Row = 0,
        Column = 0,
        RowSpan = 1,
        ColumnSpan = 1
      };
    }
  }
}
