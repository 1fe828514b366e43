using System;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls.WebParts;
using AECalendarRollupWebpart;
using Microsoft.SharePoint;

public class Host
{
    static void Main()
    {
        Render(Console.In, Console.Out);
    }

    public static void Render(TextReader calendars, TextWriter html)
    {
        string line;
        while ((line = calendars.ReadLine()) != null)
        {
            // Split stops at the first comma, so titles may contain commas; a line without one
            // leaves Title unset.
            SPContext.Current.Web.Events.Rows.Add(line.Split(new[] { ',' }, 2));
        }
        // Created after loading, since the part reads the data when its children are built.
        var part = new AECalendarRollup();
        var writer = new HtmlTextWriter(html);
        // Mono: Part.DataBind throws NotImplementedException and Part.Controls does not build them; FindControl does.
        part.FindControl("");
        // Mono: WebPart.Direction throws NotImplementedException, so the part's own frame cannot render.
        foreach (Control control in part.Controls)
        {
            control.RenderControl(writer);
        }
        // Mono: WebPart has no CreateEditorParts.
        foreach (EditorPart editor in (EditorPartCollection)part.GetType().GetMethod("CreateEditorParts").Invoke(part, null))
        {
            editor.RenderControl(writer);
        }
        writer.Flush();
    }
}
