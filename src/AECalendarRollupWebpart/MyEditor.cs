/*
 * Renders a read-only about panel in the Web Part editor instead of editable settings, optionally
 * showing license text read from a static field on AECalendarRollup; the sync and apply overrides
 * change no state.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.WebControls;
using System.Security.Permissions;

namespace AECalendarRollupWebpart
{
    public class MyEditor : EditorPart
    {
        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.Write("ALTEVEL Calendar Rollup Web Part<br>&copy; 2023 <a href='http://www.vendor.example/sharepoint' title='Vendor Sharepoint Homepage'>VENDOR LTD</a>");
            writer.Write("<br><span style='color:gray'>Version 1.0.57</span>");
            writer.Write("&nbsp;<a href='http://www.vendor.example/apps/page.asp?Q=5839' target=_blank>(Details..)</a>");
            // The green license line is added only when licenseInfo holds text, which is written
            // into the HTML as-is.
            if (AECalendarRollup.licenseInfo != "")
            {
                writer.Write("<br/><font color=green>" + AECalendarRollup.licenseInfo + "</font>");
            }
        }
        public override void SyncChanges()
        {
        }
        /// <summary>
        /// Returning true reports success without applying anything, since nothing is edited.
        /// </summary>
        public override bool ApplyChanges()
        {
            return true;
        }
    }
}
