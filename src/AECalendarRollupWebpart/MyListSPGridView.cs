/*
 * Extends the SharePoint grid so that, when grouping is on, the group header on each data row is
 * rewritten from that row's group field value. Calling SetGroupColumn before rows are created
 * turns on day-based headings; otherwise the header shows the plain value, or "name : value" when
 * DisplayGroupFieldName is set. Header text is HTML-encoded on every path.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Security.AccessControl;
using System.Web;

using System.Web.UI;
using Microsoft.SharePoint.WebControls;
using System.Web.UI.WebControls;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.Workflow;
using Microsoft.SharePoint.Administration;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace AECalendarRollupWebpart
{
    public class MyListSPGridView : SPGridView
    {
        /// <summary>
        /// Stays false until SetGroupColumn runs, and nothing in this class sets it back to false.
        /// </summary>
        private bool groupByDays;

        private string locToday = "Today";
        private string locTomorrow = "Tomorrow";
        /// <summary>
        /// Standard .NET date format string spliced into a composite format; "D" is the long date
        /// pattern.
        /// </summary>
        private string groupByDayFormat = "D";
        private string groupStyle = "";

        public void SetGroupColumn(bool groupname, string sToday, string sTomorrow, string sFormat, string sStyle)
        {
            groupByDays = true;
            locToday = sToday;
            locTomorrow = sTomorrow;
            groupByDayFormat = sFormat;
            groupStyle = sStyle;
        }

        protected override void OnRowCreated(GridViewRowEventArgs args)
        {
            base.OnRowCreated(args);

            if (args.Row.RowType == DataControlRowType.DataRow)
            {
                SPGridViewRow lastGroupRow;

                if (!AllowGrouping)
                {
                    return;
                }

                string key = string.Empty;
                // Reads the GroupField property from the bound item; a null value leaves the
                // header set by the base class untouched.
                object groupField = System.Web.UI.DataBinder.GetPropertyValue(args.Row.DataItem, GroupField);

                if (groupField == null)
                {
                    return;
                }

                lastGroupRow = args.Row as SPGridViewRow;

                if (lastGroupRow == null)
                {
                    return;
                }

                // A null header means the base class gave this row no group heading, so there is
                // nothing to rewrite.
                if (lastGroupRow.HeaderText == null)
                {
                    return;
                }

                key = groupField.ToString();

                if (DisplayGroupFieldName)
                {
                    if (!string.IsNullOrEmpty(GroupFieldDisplayName))
                    {
                        lastGroupRow.HeaderText = SPHttpUtility.HtmlEncode(GroupFieldDisplayName);
                    }
                    else 
                    {
                        lastGroupRow.HeaderText = SPHttpUtility.HtmlEncode(GroupField);
                    }

                    // For example, display name "Status" and value "Open" give "Status : Open";
                    // returning here means the field-name display overrides day grouping.
                    lastGroupRow.HeaderText += " : " + SPHttpUtility.HtmlEncode(key);
                    return;
                }

                if (groupByDays)
                {
                    var today = System.DateTime.Today;
                    var tomorrow = today.AddDays(1);
                    // Parses with the current culture; a value that is not a date throws
                    // FormatException.
                    var groupDate = System.DateTime.Parse(key);

                    if (groupDate.Date == today)
                    {
                        key = locToday;
                    }
                    else if (groupDate.Date == tomorrow)
                    {
                        key = locTomorrow;
                    }
                    else
                    {
                        // With format "D" this builds "{0:D}", which renders the date in long
                        // form.
                        key = string.Format("{0:" + groupByDayFormat + "}", groupDate);
                    }

                    lastGroupRow.HeaderText = SPHttpUtility.HtmlEncode(key);

                    return;
                }

                // Used when neither the field-name display nor day grouping applies.
                lastGroupRow.HeaderText = SPHttpUtility.HtmlEncode(key);
            }
        }
    }
}
