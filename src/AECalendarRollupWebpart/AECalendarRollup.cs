/*
 * Builds a web part that gathers the title and start date of every list with server template 106
 * across the site collection and adds a date-only Day column. It sorts the rows by start time and
 * binds them to a grid grouped on Day. It also returns one editor part for the tool pane.
 */
using System;
using System.Data;
using System.Web.UI.WebControls.WebParts;
using Microsoft.SharePoint;

namespace AECalendarRollupWebpart
{
    public class AECalendarRollup : WebPart
    {
        public static string licenseInfo = "";

        protected override void CreateChildControls()
        {
            var query = new SPSiteDataQuery();
            query.Lists = "<Lists ServerTemplate='106' />";
            query.Webs = "<Webs Scope='SiteCollection' />";
            query.ViewFields = "<FieldRef Name='EventDate' /><FieldRef Name='Title' />";
            DataTable events = SPContext.Current.Web.GetSiteData(query);
            events.Columns.Add("Day", typeof(DateTime));
            foreach (DataRow row in events.Rows)
            {
                // EventDate arrives as a string, and .Date drops its time, so 2030-01-02 09:00 and
                // 2030-01-02 15:00 get the same Day key.
                row["Day"] = DateTime.Parse((string)row["EventDate"]).Date;
            }
            // Sorting on the full start time keeps one day's rows together and in time order, so
            // 10:00 Standup comes before 15:00 Demo.
            events.DefaultView.Sort = "EventDate";

            var grid = new MyListSPGridView();
            grid.AllowGrouping = true;
            grid.GroupField = "Day";
            grid.SetGroupColumn(true, "Today", "Tomorrow", "D", "");
            grid.DataSource = events.DefaultView;
            grid.DataBind();
            Controls.Add(grid);
        }

        public override EditorPartCollection CreateEditorParts()
        {
            var editor = new MyEditor();
            // Building the editor's ID from the part's ID keeps each part instance's editor
            // distinct on a page.
            editor.ID = ID + "_editor";
            return new EditorPartCollection(new[] { editor });
        }
    }
}
