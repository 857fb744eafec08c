// Stand-in for System.Windows.Forms.DataVisualization.Charting (Chart and the parts ChartForm.cs uses),
// because Mono's copy throws NotImplementedException when a ChartArea or Series is added.
// It keeps the points of each series and draws them as plain polylines.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType
    {
        FastLine
    }

    public enum AxisType
    {
        Primary,
        Secondary
    }

    public enum IntervalAutoMode
    {
        FixedCount,
        VariableCount
    }

    [Flags]
    public enum LabelAutoFitStyles
    {
        None = 0,
        StaggeredLabels = 1,
        LabelsAngleStep30 = 2,
        WordWrap = 4
    }

    public class LabelStyle
    {
        public string Format { get; set; } = "";
    }

    public class Axis
    {
        public IntervalAutoMode IntervalAutoMode { get; set; }
        public bool IsMarginVisible { get; set; } = true;
        public LabelAutoFitStyles LabelAutoFitStyle { get; set; }
        public LabelStyle LabelStyle { get; } = new LabelStyle();
    }

    public abstract class ChartNamedElement
    {
        internal Chart Owner;
        public string Name { get; set; } = "";
    }

    public class ChartArea : ChartNamedElement
    {
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
    }

    public class Legend : ChartNamedElement
    {
        public bool Enabled { get; set; } = true;
    }

    public class Series : ChartNamedElement
    {
        public Series()
        {
            Points = new DataPointCollection(this);
        }

        public string ChartArea { get; set; } = "";
        public SeriesChartType ChartType { get; set; }
        public string Legend { get; set; } = "";
        public AxisType YAxisType { get; set; }
        public DataPointCollection Points { get; }
    }

    public class DataPointCollection
    {
        private readonly Series series;
        internal readonly List<double> YValues = new List<double>();

        internal DataPointCollection(Series series)
        {
            this.series = series;
        }

        public void Clear()
        {
            YValues.Clear();
            series.Owner?.Invalidate();
        }

        /// <summary>
        /// The X value is dropped and points are spaced evenly in the order they were added,
        /// whereas the real Chart keeps X values and places points by them.
        /// </summary>
        public int AddXY(object xValue, object yValue)
        {
            YValues.Add(Convert.ToDouble(yValue));
            series.Owner?.Invalidate();
            return YValues.Count - 1;
        }
    }

    public class ChartNamedElementCollection<T> : Collection<T> where T : ChartNamedElement
    {
        private readonly Chart chart;

        internal ChartNamedElementCollection(Chart chart)
        {
            this.chart = chart;
        }

        protected override void InsertItem(int index, T item)
        {
            item.Owner = chart;
            base.InsertItem(index, item);
            chart.Invalidate();
        }

        public T this[string name]
        {
            get
            {
                foreach (T item in this)
                {
                    if (item.Name == name)
                    {
                        return item;
                    }
                }
                throw new ArgumentException("No chart element named '" + name + "'.");
            }
        }
    }

    public class Chart : Control, ISupportInitialize
    {
        public Chart()
        {
            ChartAreas = new ChartNamedElementCollection<ChartArea>(this);
            Legends = new ChartNamedElementCollection<Legend>(this);
            Series = new ChartNamedElementCollection<Series>(this);
            BackColor = Color.White;
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        public ChartNamedElementCollection<ChartArea> ChartAreas { get; }
        public ChartNamedElementCollection<Legend> Legends { get; }
        public ChartNamedElementCollection<Series> Series { get; }

        /// <summary>
        /// Empty here, while the real Chart holds back drawing between BeginInit and EndInit.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Each series is scaled to its own minimum and maximum across the whole control.
        /// ChartArea, YAxisType, legends and axis settings have no effect here, unlike the real
        /// Chart.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle area = ClientRectangle;
            foreach (Series s in Series)
            {
                List<double> y = s.Points.YValues;
                if (y.Count < 2 || area.Width < 2 || area.Height < 2)
                {
                    continue;
                }
                double min = y.Min(), max = y.Max();
                double range = max > min ? max - min : 1;
                PointF[] pts = new PointF[y.Count];
                for (int i = 0; i < y.Count; i++)
                {
                    float px = area.Left + (float)i * (area.Width - 1) / (y.Count - 1);
                    float py = area.Bottom - 1 - (float)((y[i] - min) / range * (area.Height - 1));
                    pts[i] = new PointF(px, py);
                }
                e.Graphics.DrawLines(Pens.SteelBlue, pts);
            }
        }
    }
}
