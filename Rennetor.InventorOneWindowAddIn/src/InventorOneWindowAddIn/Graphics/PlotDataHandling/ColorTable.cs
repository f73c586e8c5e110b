using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Rennetor.InventorOneWindowAddIn.Graphics.PlotDataHandling
{
    /// <summary>
    /// A named color table over a range of values: the colors of values and the legend's bar.
    /// </summary>
    internal class ColorTable
    {
        private const int BarWidth = 20;
        private const int BarHeight = 230;

        private static readonly Dictionary<string, Color[]> Tables = new Dictionary<string, Color[]>
        {
            { "Rainbow", new[] { Color.Blue, Color.Cyan, Color.Lime, Color.Yellow, Color.Red } },
            { "RainbowLight", new[] { Color.LightBlue, Color.LightCyan, Color.LightGreen, Color.LightYellow, Color.LightCoral } },
            { "Thermal", new[] { Color.Black, Color.DarkRed, Color.Red, Color.Orange, Color.Yellow, Color.White } },
            { "GrayScale", new[] { Color.Black, Color.White } },
            { "Traffic", new[] { Color.Green, Color.Yellow, Color.Red } }
        };

        private Color[] m_colors;
        public double m_minValue;
        public double m_maxValue;
        /// <summary>The legend's tick values, set before GetColorBar.</summary>
        public List<double> m_tickValues = new List<double>();
        /// <summary>Pixels from the bar's top of each tick, highest value first.</summary>
        public List<int> m_tickLocations = new List<int>();

        /// <summary>An unknown name gives the rainbow table.</summary>
        public ColorTable(string name)
        {
            Name = name;
            m_colors = Tables.ContainsKey(name) ? Tables[name] : Tables["Rainbow"];
        }

        public string Name { get; private set; }

        public void SetMinMax(double min, double max)
        {
            m_minValue = min;
            m_maxValue = max;
        }

        public void ReverseColorTable(bool reverse)
        {
            Color[] table = Tables.ContainsKey(Name) ? Tables[Name] : Tables["Rainbow"];
            m_colors = reverse ? table.Reverse().ToArray() : table;
        }

        /// <summary>A symmetric table spans -m to m, m being the larger magnitude of min and max.</summary>
        public void SymmetricColorTable(bool symmetric)
        {
            if (!symmetric)
                return;
            double magnitude = Math.Max(Math.Abs(m_minValue), Math.Abs(m_maxValue));
            SetMinMax(-magnitude, magnitude);
        }

        /// <summary>The color at a fraction (0 to 1) of the table, interpolated between its colors.</summary>
        public Color GetColor(double fraction)
        {
            fraction = Math.Min(1, Math.Max(0, fraction));
            double position = fraction * (m_colors.Length - 1);
            int low = (int)Math.Floor(position);
            int high = Math.Min(low + 1, m_colors.Length - 1);
            double t = position - low;
            return Color.FromArgb((int)(m_colors[low].R + t * (m_colors[high].R - m_colors[low].R)),
                (int)(m_colors[low].G + t * (m_colors[high].G - m_colors[low].G)),
                (int)(m_colors[low].B + t * (m_colors[high].B - m_colors[low].B)));
        }

        /// <summary>
        /// R, G and B of each value over the range (min, max); a NaN is gray, a value outside the
        /// range takes the color of the nearer end.
        /// </summary>
        public byte[] GetColors(double[] values, double[] range)
        {
            var colors = new byte[values.Length * 3];
            double span = range[1] - range[0];
            for (int i = 0; i < values.Length; i++)
            {
                Color color = double.IsNaN(values[i]) ? Color.Gray : GetColor(span == 0 ? 0.5 : (values[i] - range[0]) / span);
                colors[3 * i] = color.R;
                colors[3 * i + 1] = color.G;
                colors[3 * i + 2] = color.B;
            }
            return colors;
        }

        /// <summary>
        /// The legend's bar, highest value at the top; with iso levels, one band of color per level.
        /// Sets the tick locations of m_tickValues.
        /// </summary>
        public Bitmap GetColorBar(double[] isoLevels)
        {
            var bar = new Bitmap(BarWidth, BarHeight);
            double span = m_maxValue - m_minValue;
            for (int y = 0; y < BarHeight; y++)
            {
                double fraction = 1 - (double)y / (BarHeight - 1);
                if (isoLevels != null && isoLevels.Length != 0)
                    fraction = Math.Round(fraction * (isoLevels.Length - 1)) / Math.Max(1, isoLevels.Length - 1);
                Color color = GetColor(fraction);
                for (int x = 0; x < BarWidth; x++)
                    bar.SetPixel(x, y, color);
            }
            m_tickLocations = m_tickValues.OrderByDescending(v => v)
                .Select(v => span == 0 ? BarHeight / 2 : (int)Math.Round((m_maxValue - v) / span * (BarHeight - 1))).ToList();
            return bar;
        }
    }

    /// <summary>
    /// The color tables in use, one per color table name and plot feature.
    /// </summary>
    internal static class ColorTablesHandler
    {
        private static readonly Dictionary<string, ColorTable> m_colorTables = new Dictionary<string, ColorTable>();

        public static void ClearColorTables()
        {
            m_colorTables.Clear();
        }

        public static ColorTable GetColorTable(string colorTableName, string plotFeatureId)
        {
            string key = plotFeatureId + "/" + colorTableName;
            ColorTable colorTable;
            if (!m_colorTables.TryGetValue(key, out colorTable))
                m_colorTables[key] = colorTable = new ColorTable(colorTableName);
            return colorTable;
        }
    }

    /// <summary>The range a color table spans over the plots of one plot feature.</summary>
    internal class ColorTableInfo
    {
        public ColorTableInfo(string colorTableName, double max, double min, string plotFeatureId)
        {
            ColorTableName = colorTableName;
            Max = max;
            Min = min;
            PlotFeatureId = plotFeatureId;
        }

        public string ColorTableName { get; set; }
        public double Max { get; set; }
        public double Min { get; set; }
        public string PlotFeatureId { get; set; }
    }

    /// <summary>
    /// The templates of plot symbols (cones, arrows, spheres) in the application's geometry.
    /// </summary>
    internal class TemplateSurfacesHandler
    {
        private readonly Inventor.Application m_inventorApplication;

        public TemplateSurfacesHandler(Inventor.Application inventorApplication)
        {
            m_inventorApplication = inventorApplication;
        }
    }
}
