/*
 * Binds a Telerik grid to an in-memory list of sample date rows. Page_Init doubles the list before
 * RadGrid1_NeedDataSource hands it to the grid, and an ItemDataBound handler trims each row's text
 * date as it binds.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using Telerik.Web.UI;

public partial class Default : System.Web.UI.Page
{
    public class DateTest
    {
        public string Name { get; set; }
        public DateTime DateTimeValue { get; set; }
        public TimeSpan TimeSpanValue { get; set; }
        public string StringDateValue { get; set; }
    }

    /// <summary>
    /// Rebuilt for each request, since it is an instance field.
    /// </summary>
    private List<DateTest> dateSource = new List<DateTest>
    {
        new DateTest
        {
            Name = "example",
            DateTimeValue = DateTime.Parse("12/12/2012"),
            TimeSpanValue = new TimeSpan(29, 12, 43, 13),
            StringDateValue = "12/12/2012"
        },

        new DateTest
        {
            Name = "another example",
            DateTimeValue = DateTime.Parse("1/2/2011"),
            TimeSpanValue = new TimeSpan(12, 4, 15, 16),
            StringDateValue = "1/2/2011"
        },

        new DateTest
        {
            Name = "and another",
            DateTimeValue = DateTime.Parse("9/6/1999"),
            TimeSpanValue = new TimeSpan(2, 1, 1, 1),
            StringDateValue = "9/6/1999"
        },
    };


    protected void Page_Init(object sender, EventArgs e)
    {
        
        // Appends the list to itself, turning three rows into six.
        dateSource.AddRange(dateSource);
    }

    protected void Page_Load(object sender, EventArgs e)
    {

    }

    protected void RadGrid2_ItemDataBound(object sender, GridItemEventArgs e)
    {      
        if (e.Item is GridDataItem)
        {     
            

            GridDataItem item = e.Item as GridDataItem;

            // Keeps only the text after the first slash, so "12/12/2012" shows as "12/2012"; with
            // no slash IndexOf gives -1, the start becomes 0 and the whole text stays.
            item["StringDateValue"].Text = item["StringDateValue"].Text.Substring(item["StringDateValue"].Text.IndexOf('/') + 1);
           }
    }

    protected void RadGrid1_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        RadGrid1.DataSource = dateSource;
    }
}
