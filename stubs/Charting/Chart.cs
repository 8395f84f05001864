// Stands in for System.Windows.Forms.DataVisualization.Charting, which Mono ships as an empty shell (ChartAreas.Add and
// Series.Add throw NotImplementedException): a chart control that draws line and point series, with the members 001 calls.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// Adding a series to Chart.Series ties its points to the chart, so each AddXY repaints it.
    /// OnPaint stores the plot rectangle and the X and Y ranges in fields that OnMouseMove reuses
    /// to find a point within 4 pixels of the mouse, so hit testing follows the last paint. The
    /// tool tip is redrawn only when the text set by GetToolTipText handlers changes.
    /// </summary>
    public enum SeriesChartType { Point, Line }
    public enum MarkerStyle { None, Circle }
    public enum ChartValueType { Auto, DateTime }
    public enum Docking { Bottom }
    public enum ChartElementType { Nothing, DataPoint, PlottingArea }

    public class LabelStyle { public string Format { get; set; } = ""; }

    public class AxisScaleView
    {
        /// <summary>No zooming here: the whole range is always shown.</summary>
        public void ZoomReset(int numberOfViews) { }
    }

    public class Axis
    {
        public double Minimum { get; set; } = double.NaN;
        public double Maximum { get; set; } = double.NaN;
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public AxisScaleView ScaleView { get; } = new AxisScaleView();
    }

    /// <summary>
    /// IsUserSelectionEnabled is only stored: this chart offers no mouse selection, unlike the
    /// library, where it lets the user select a range along the axis.
    /// </summary>
    public class Cursor { public bool IsUserSelectionEnabled { get; set; } }

    public class ChartArea
    {
        public string Name { get; set; }
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
        public Cursor CursorX { get; } = new Cursor();
    }

    public class Legend
    {
        public string Name { get; set; }
        /// <summary>
        /// Drawing never reads Docking and always puts the legend below the plot, while in the
        /// library a legend docks to the right unless set otherwise.
        /// </summary>
        public Docking Docking { get; set; }
    }

    public class DataPoint
    {
        public double XValue { get; set; }
        public double[] YValues { get; set; }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        internal Chart Owner;

        public int AddXY(double xValue, double yValue)
        {
            Add(new DataPoint { XValue = xValue, YValues = new[] { yValue } });
            Owner?.Invalidate();
            return Count - 1;
        }
    }

    public class Series
    {
        public string Name { get; set; }
        public string ChartArea { get; set; }
        public SeriesChartType ChartType { get; set; }
        public string Legend { get; set; }
        public string LegendText { get; set; }
        public MarkerStyle MarkerStyle { get; set; }
        public int MarkerSize { get; set; } = 5;
        public Color Color { get; set; }
        public ChartValueType XValueType { get; set; }
        public DataPointCollection Points { get; } = new DataPointCollection();
    }

    public class SeriesCollection : Collection<Series>
    {
        readonly Chart owner;
        internal SeriesCollection(Chart owner) { this.owner = owner; }
        public Series this[string name] => this.First(s => s.Name == name);
        protected override void InsertItem(int index, Series item) { base.InsertItem(index, item); item.Points.Owner = owner; owner.Invalidate(); }
    }

    public class HitTestResult
    {
        public ChartElementType ChartElementType { get; set; }
        public Series Series { get; set; }
        public int PointIndex { get; set; }
    }

    public class ToolTipEventArgs : EventArgs
    {
        public ToolTipEventArgs(HitTestResult result) { HitTestResult = result; }
        public HitTestResult HitTestResult { get; }
        public string Text { get; set; } = "";
    }

    public class ViewEventArgs : EventArgs { }

    /// <summary>
    /// Draws every series of the first chart area over the points' X range and the axis' (or the points') Y range,
    /// with the legend below; hovering a point asks GetToolTipText for its tool tip.
    /// </summary>
    public class Chart : Control
    {
        static readonly Color[] palette = { Color.SteelBlue, Color.DarkOrange, Color.SeaGreen, Color.Crimson };
        readonly ToolTip tip = new ToolTip();
        string tipText;
        RectangleF plot;
        double x0, x1, y0, y1;

        public Chart()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
            Series = new SeriesCollection(this);
        }

        public Collection<ChartArea> ChartAreas { get; } = new Collection<ChartArea>();
        public Collection<Legend> Legends { get; } = new Collection<Legend>();
        public SeriesCollection Series { get; }

        public event EventHandler<ToolTipEventArgs> GetToolTipText;
        /// <summary>
        /// AxisViewChanged and AxisViewChanging are never raised here; in the library they fire as
        /// the user zooms or scrolls an axis view.
        /// </summary>
        public event EventHandler<ViewEventArgs> AxisViewChanged;
        public event EventHandler<ViewEventArgs> AxisViewChanging;

        PointF ToScreen(double x, double y) => new PointF(
            plot.Left + (float)((x - x0) / (x1 - x0) * plot.Width),
            plot.Bottom - (float)((y - y0) / (y1 - y0) * plot.Height));

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            var area = ChartAreas.FirstOrDefault() ?? new ChartArea();
            var points = Series.SelectMany(s => s.Points).ToList();
            // AxisX.Minimum and Maximum are ignored: the X range is always the points' own range,
            // while the library honours set X limits as it does the Y ones.
            x0 = points.Count > 0 ? points.Min(p => p.XValue) : 0;
            x1 = points.Count > 0 ? points.Max(p => p.XValue) : 1;
            if (x1 <= x0) x1 = x0 + 1;
            y0 = double.IsNaN(area.AxisY.Minimum) ? (points.Count > 0 ? points.Min(p => p.YValues[0]) : 0) : area.AxisY.Minimum;
            y1 = double.IsNaN(area.AxisY.Maximum) ? (points.Count > 0 ? points.Max(p => p.YValues[0]) : 1) : area.AxisY.Maximum;
            if (y1 <= y0) y1 = y0 + 1;
            int legend = Legends.Count > 0 ? Font.Height + 6 : 0;
            plot = new RectangleF(40, 8, Math.Max(1, Width - 50), Math.Max(1, Height - 30 - legend));
            g.DrawRectangle(Pens.Gray, plot.X, plot.Y, plot.Width, plot.Height);
            for (int i = 0; i <= 4; i++)
            {
                double y = y0 + (y1 - y0) * i / 4;
                var p = ToScreen(x0, y);
                g.DrawLine(Pens.Gainsboro, plot.Left, p.Y, plot.Right, p.Y);
                g.DrawString(y.ToString("0.#"), Font, Brushes.Black, 2, p.Y - Font.Height / 2);
            }
            if (points.Count > 0)
                foreach (var x in new[] { x0, x1 })
                {
                    string text = Series.Any(s => s.XValueType == ChartValueType.DateTime) ? DateTime.FromOADate(x).ToString(area.AxisX.LabelStyle.Format) : x.ToString("0.##");
                    float w = g.MeasureString(text, Font).Width;
                    g.DrawString(text, Font, Brushes.Black, Math.Min(Math.Max(0, ToScreen(x, y0).X - w / 2), Width - w), plot.Bottom + 2);
                }
            float lx = plot.Left;
            for (int i = 0; i < Series.Count; i++)
            {
                var s = Series[i];
                var color = s.Color.IsEmpty ? palette[i % palette.Length] : s.Color;
                var pts = s.Points.Select(p => ToScreen(p.XValue, p.YValues[0])).ToArray();
                using (var pen = new Pen(color, 2))
                using (var brush = new SolidBrush(color))
                {
                    if (s.ChartType == SeriesChartType.Line && pts.Length > 1)
                        g.DrawLines(pen, pts);
                    if (s.ChartType == SeriesChartType.Point || s.MarkerStyle != MarkerStyle.None)
                        foreach (var p in pts)
                            g.FillEllipse(brush, p.X - s.MarkerSize / 2f, p.Y - s.MarkerSize / 2f, s.MarkerSize, s.MarkerSize);
                    if (legend > 0 && s.Legend != null)
                    {
                        string text = s.LegendText ?? s.Name;
                        g.FillRectangle(brush, lx, Height - legend + 4, 10, 10);
                        g.DrawString(text, Font, Brushes.Black, lx + 12, Height - legend + 2);
                        lx += 24 + g.MeasureString(text, Font).Width;
                    }
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            var hit = new HitTestResult { ChartElementType = plot.Contains(e.Location) ? ChartElementType.PlottingArea : ChartElementType.Nothing };
            foreach (var s in Series)
                for (int i = 0; i < s.Points.Count; i++)
                {
                    var p = ToScreen(s.Points[i].XValue, s.Points[i].YValues[0]);
                    if (Math.Abs(p.X - e.X) <= 4 && Math.Abs(p.Y - e.Y) <= 4)
                        hit = new HitTestResult { ChartElementType = ChartElementType.DataPoint, Series = s, PointIndex = i };
                }
            var args = new ToolTipEventArgs(hit);
            GetToolTipText?.Invoke(this, args);
            if (args.Text == tipText)
                return;
            tipText = args.Text;
            if (string.IsNullOrEmpty(tipText))
                tip.Hide(this);
            else
                tip.Show(tipText, this, e.X + 12, e.Y + 16);
        }
    }
}
