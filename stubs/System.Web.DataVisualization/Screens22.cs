// Plain stand-in for more of System.Web.UI.DataVisualization.Charting that the bell curve screen calls:
// points bound from an array of x values and one of y values.
using System.Collections;

namespace System.Web.UI.DataVisualization.Charting
{
    public partial class DataPointCollection
    {
        public void DataBindXY(IEnumerable xValue, params IEnumerable[] yValues)
        {
            DataBindXY(xValue, null, yValues[0], null);
        }
    }
}
