// Stand-in for more of Telerik.Web.UI that the self-service and personnel (Ess/, Pers/) screens call:
// a combo box item's index found by its text, and a grid row's position in the bound data source.
namespace Telerik.Web.UI
{
    public partial class RadComboBoxItemCollection
    {
        public int FindItemIndexByText(string text) { RadComboBoxItem i = FindItemByText(text); return i == null ? -1 : IndexOf(i); }
    }

    public partial class GridItem
    {
        public int DataSetIndex
        {
            get { return (OwnerTableView.OwnerGrid.AllowPaging ? OwnerTableView.CurrentPageIndex * OwnerTableView.OwnerGrid.PageSize : 0) + ItemIndex; }
        }
    }
}
