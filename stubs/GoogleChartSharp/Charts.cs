// Stand-in for the GoogleChartSharp library: the chart classes the Chart window calls. Each chart
// builds the chart image URL (http://chart.apis.google.com/chart?...) from its type, size, data,
// colours, title, legend, labels, grid, axes and background. Values are written in the invariant
// culture and the texts are URL-escaped.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace GoogleChartSharp
{
    public enum LineChartType { SingleDataSet }

    public enum BarChartOrientation { Vertical }

    public enum BarChartStyle { Grouped }

    public enum PieChartType { TwoD, ThreeD }

    public enum ChartAxisType { Bottom, Left }

    public enum ChartFillTarget { Background }

    public class ChartAxis
    {
        public ChartAxis(ChartAxisType type)
        {
            Type = type;
        }

        internal ChartAxisType Type { get; private set; }
    }

    public class SolidFill
    {
        public SolidFill(ChartFillTarget target, string color)
        {
            Color = color;
        }

        internal string Color { get; private set; }
    }

    public abstract class Chart
    {
        private const string BaseUrl = "http://chart.apis.google.com/chart?";

        private readonly int _width;
        private readonly int _height;
        private readonly List<ChartAxis> _axes = new List<ChartAxis>();
        private readonly List<SolidFill> _fills = new List<SolidFill>();
        private ICollection<float[]> _data = new List<float[]>();
        private string[] _colors;
        private string[] _legend;
        private string _title;
        private string _grid;

        protected Chart(int width, int height)
        {
            _width = width;
            _height = height;
        }

        /// <summary>
        /// The cht value.
        /// </summary>
        protected abstract string ChartType { get; }

        /// <summary>
        /// Extra parameters of one chart type, such as the pie labels.
        /// </summary>
        protected virtual IEnumerable<string> TypeParameters
        {
            get { yield break; }
        }

        public void SetData(float[] data)
        {
            _data = new List<float[]> { data };
        }

        public void SetData(ICollection<float[]> data)
        {
            _data = data;
        }

        public void SetDatasetColors(string[] colors)
        {
            _colors = colors;
        }

        public void SetTitle(string title)
        {
            _title = title;
        }

        /// <summary>
        /// Grid lines every xStep and yStep percent of the axes; line charts and scatter plots only.
        /// </summary>
        public void SetGrid(float xStep, float yStep)
        {
            if (!(this is LineChart || this is ScatterPlot))
                throw new InvalidFeatureForChartTypeException();
            _grid = Number(xStep) + "," + Number(yStep);
        }

        /// <summary>
        /// Pie charts and Venn diagrams have no axes.
        /// </summary>
        public void AddAxis(ChartAxis axis)
        {
            if (this is PieChart || this is VennDiagram)
                throw new InvalidFeatureForChartTypeException();
            _axes.Add(axis);
        }

        public void SetLegend(string[] labels)
        {
            _legend = labels;
        }

        public void AddSolidFill(SolidFill fill)
        {
            _fills.Add(fill);
        }

        public string GetUrl()
        {
            var parts = new List<string> { "cht=" + ChartType, "chs=" + _width + "x" + _height };

            var series = new List<string>();
            foreach (float[] values in _data)
                series.Add(string.Join(",", Array.ConvertAll(values, Number)));
            parts.Add("chd=t:" + string.Join("|", series.ToArray()));

            if (_title != null)
                parts.Add("chtt=" + Uri.EscapeDataString(_title));
            if (_colors != null)
                parts.Add("chco=" + string.Join(",", _colors));
            foreach (SolidFill fill in _fills)
                parts.Add("chf=bg,s," + fill.Color);
            if (_legend != null)
                parts.Add("chdl=" + Labels(_legend));
            if (_axes.Count > 0)
                parts.Add("chxt=" + string.Join(",", _axes.ConvertAll(a => a.Type == ChartAxisType.Bottom ? "x" : "y").ToArray()));
            if (_grid != null)
                parts.Add("chg=" + _grid);
            parts.AddRange(TypeParameters);

            return BaseUrl + string.Join("&", parts.ToArray());
        }

        protected static string Labels(string[] labels)
        {
            return string.Join("|", Array.ConvertAll(labels, Uri.EscapeDataString));
        }

        private static string Number(float value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }

    public class LineChart : Chart
    {
        public LineChart(int width, int height, LineChartType type)
            : base(width, height)
        {
        }

        protected override string ChartType
        {
            get { return "lc"; }
        }
    }

    public class BarChart : Chart
    {
        /// <summary>
        /// Orientation and style are ignored here and the type is always "bvg". The library builds
        /// the type from both, which for a vertical grouped chart is also "bvg".
        /// </summary>
        public BarChart(int width, int height, BarChartOrientation orientation, BarChartStyle style)
            : base(width, height)
        {
        }

        protected override string ChartType
        {
            get { return "bvg"; }
        }
    }

    public class PieChart : Chart
    {
        private readonly PieChartType _type;
        private string[] _labels;

        public PieChart(int width, int height, PieChartType type)
            : base(width, height)
        {
            _type = type;
        }

        protected override string ChartType
        {
            get { return _type == PieChartType.ThreeD ? "p3" : "p"; }
        }

        protected override IEnumerable<string> TypeParameters
        {
            get
            {
                if (_labels != null)
                    yield return "chl=" + Labels(_labels);
            }
        }

        public void SetPieChartLabels(string[] labels)
        {
            _labels = labels;
        }
    }

    public class ScatterPlot : Chart
    {
        public ScatterPlot(int width, int height)
            : base(width, height)
        {
        }

        protected override string ChartType
        {
            get { return "s"; }
        }
    }

    public class VennDiagram : Chart
    {
        public VennDiagram(int width, int height)
            : base(width, height)
        {
        }

        protected override string ChartType
        {
            get { return "v"; }
        }
    }
}
