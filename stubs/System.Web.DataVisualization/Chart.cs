// Plain stand-in for System.Web.UI.DataVisualization.Charting (ASP.NET chart controls; Mono has none):
// a chart keeps its series and their points (bound from x and y values) and shows them as a table of x and
// y values.
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace System.Web.UI.DataVisualization.Charting
{
    public class DataPoint
    {
        public object XValue { get; set; }
        public object YValue { get; set; }
    }

    public class DataPointCollection : List<DataPoint>
    {
        public void DataBindXY(IEnumerable xValues, string xField, IEnumerable yValues, string yFields)
        {
            Clear();
            IEnumerator x = xValues.GetEnumerator(), y = yValues.GetEnumerator();
            while (x.MoveNext() && y.MoveNext())
                Add(new DataPoint
                {
                    XValue = string.IsNullOrEmpty(xField) ? x.Current : DataBinder.GetPropertyValue(x.Current, xField),
                    YValue = string.IsNullOrEmpty(yFields) ? y.Current : DataBinder.GetPropertyValue(y.Current, yFields)
                });
        }

        public void DataBindXY(IEnumerable xValue, params IEnumerable[] yValues)
        {
            // Only the first Y sequence is bound; the chart control gives each point one Y value
            // from every sequence passed.
            DataBindXY(xValue, null, yValues[0], null);
        }
    }

    public class Series
    {
        public Series() { Points = new DataPointCollection(); }
        public string Name { get; set; }
        public DataPointCollection Points { get; private set; }
        public string XValueMember { get; set; }
        public string YValueMembers { get; set; }
        public Color Color { get; set; }
    }

    public class SeriesCollection : List<Series>
    {
        public Series this[string name]
        {
            // An unknown name adds an empty series here and returns it; the chart control's
            // collection throws an ArgumentException for a name it does not hold.
            get { Series s = Find(x => x.Name == name); if (s == null) Add(s = new Series { Name = name }); return s; }
        }
    }

    public class Chart : WebControl
    {
        public Chart() { Series = new SeriesCollection(); }
        public SeriesCollection Series { get; private set; }
        public object DataSource { get; set; }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            foreach (Series series in Series)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Table);
                foreach (DataPoint point in series.Points)
                {
                    writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                    writer.RenderBeginTag(HtmlTextWriterTag.Td); writer.WriteEncodedText(Convert.ToString(point.XValue)); writer.RenderEndTag();
                    writer.RenderBeginTag(HtmlTextWriterTag.Td); writer.WriteEncodedText(Convert.ToString(point.YValue)); writer.RenderEndTag();
                    writer.RenderEndTag();
                }
                writer.RenderEndTag();
            }
        }
    }
}
