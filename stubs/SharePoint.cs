// A plain stand-in for SharePoint, the host program, which cannot run here: only what the web part calls.
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Microsoft.SharePoint
{
    public class SPSiteDataQuery
    {
        public string Lists, ViewFields, Webs;
    }

    public class SPContext
    {
        public static SPContext Current = new SPContext();
        public SPWeb Web = new SPWeb();
    }

    public class SPWeb
    {
        public DataTable Events = new DataTable { Columns = { "EventDate", "Title" } };

        /// <summary>
        /// This stub ignores the query and returns a copy of Events with whatever columns it holds.
        /// SharePoint instead collects items from the lists and webs the query names, with the
        /// requested view fields.
        /// </summary>
        public DataTable GetSiteData(SPSiteDataQuery query)
        {
            return Events.Copy();
        }
    }
}

namespace Microsoft.SharePoint.Workflow { }
namespace Microsoft.SharePoint.Administration { }

namespace Microsoft.SharePoint.Utilities
{
    public class SPHttpUtility
    {
        public static string HtmlEncode(string value)
        {
            return HttpUtility.HtmlEncode(value);
        }
    }
}

namespace Microsoft.SharePoint.WebControls
{
    public class SPGridViewRow : GridViewRow
    {
        public string HeaderText;

        public SPGridViewRow(int rowIndex, int dataItemIndex, DataControlRowType rowType, DataControlRowState rowState)
            : base(rowIndex, dataItemIndex, rowType, rowState)
        {
        }

        protected override void Render(HtmlTextWriter writer)
        {
            if (HeaderText != null)
            {
                writer.Write("<tr><th colspan=" + Cells.Count + ">" + HeaderText + "</th></tr>");
            }
            base.Render(writer);
        }
    }

    public class SPGridView : GridView
    {
        public bool AllowGrouping, DisplayGroupFieldName;
        public string GroupField, GroupFieldDisplayName;
        private string lastGroup;

        protected override GridViewRow CreateRow(int rowIndex, int dataSourceIndex, DataControlRowType rowType, DataControlRowState rowState)
        {
            return new SPGridViewRow(rowIndex, dataSourceIndex, rowType, rowState);
        }

        protected override void OnRowCreated(GridViewRowEventArgs e)
        {
            if (AllowGrouping && e.Row.RowType == DataControlRowType.DataRow)
            {
                var key = DataBinder.GetPropertyValue(e.Row.DataItem, GroupField) + "";
                if (e.Row.RowIndex == 0 || key != lastGroup)
                {
                    ((SPGridViewRow)e.Row).HeaderText = HttpUtility.HtmlEncode(key);
                }
                lastGroup = key;
            }
            base.OnRowCreated(e);
        }
    }
}
