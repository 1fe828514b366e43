/*
 * Renders the grid to HTML and checks its group header rows. One test checks how a header is
 * labelled and encoded. The other feeds four comma-separated events through Host.Render and checks
 * the day headers, row order and tool pane text.
 */
using System;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using System.Web.UI;
using AECalendarRollupWebpart;
using Xunit;

public class RollupTests
{
    static string Html(MyListSPGridView grid)
    {
        // The single value holds <, & and >, so the header must show it HTML-encoded.
        var table = new DataTable { Columns = { "Dept" } };
        table.Rows.Add("<R&D>");
        grid.DataSource = table;
        grid.DataBind();
        var html = new StringWriter();
        grid.RenderControl(new HtmlTextWriter(html));
        return html.ToString();
    }

    [Fact]
    public void GroupHeadersNameTheFieldAndAreEncoded()
    {
        var grid = new MyListSPGridView { AllowGrouping = true, GroupField = "Dept", DisplayGroupFieldName = true };
        Assert.Contains(">Dept : &lt;R&amp;D&gt;</th>", Html(grid));
        grid.GroupFieldDisplayName = "Team";
        Assert.Contains(">Team : &lt;R&amp;D&gt;</th>", Html(grid));
        grid.DisplayGroupFieldName = false;
        // With DisplayGroupFieldName off, the header shows only the encoded value, with no name
        // prefix.
        Assert.Contains(">&lt;R&amp;D&gt;</th>", Html(grid));
    }

    [Fact]
    public void RollsUpCalendarsByDayThenShowsTheToolPane()
    {
        var far = new DateTime(2030, 1, 2);
        var html = new StringWriter();
        AECalendarRollup.licenseInfo = "Licensed to Test";
        Host.Render(new StringReader(string.Format("{0:yyyy-MM-dd} 08:00,Review\n{1:yyyy-MM-dd} 15:00,Demo\n{2:yyyy-MM-dd} 09:00,Audit\n{1:yyyy-MM-dd} 10:00,Standup",
            DateTime.Today.AddDays(1), DateTime.Today, far)), html);
        // The four events fall on three days, with two today, so exactly three header rows are
        // expected.
        Assert.Equal(3, Regex.Matches(html.ToString(), "th colspan").Count);
        // Today's rows come out by time, with Standup at 10:00 before Demo at 15:00. The far
        // date's header uses the long date pattern "D".
        Assert.Matches("(?s)>Today<.*Standup.*Demo.*>Tomorrow<.*Review.*>" + far.ToString("D") + "<.*Audit.*Version 1.0.57.*color=green>Licensed to Test<", html.ToString());
    }
}
