// Stand-in for more of Telerik.Web.UI that the performance (pem/) screens call: the detail tables of a
// hierarchical grid, which ask the page for their data through DetailTableDataBind.
using System;

namespace Telerik.Web.UI
{
    public partial class GridDetailTableDataBindEventArgs : EventArgs
    {
        public GridDetailTableDataBindEventArgs(GridTableView detailTableView) { DetailTableView = detailTableView; }
        public GridTableView DetailTableView { get; private set; }
    }

    public delegate void GridDetailTableDataBindEventHandler(object sender, GridDetailTableDataBindEventArgs e);

    public partial class RadGrid
    {
        public event GridDetailTableDataBindEventHandler DetailTableDataBind;
    }
}
