using System.Web.UI;
using System.Web.UI.WebControls;

/// <summary>
/// Host shim: Mono's System.Web renders neither a disabled DropDownList nor its disabled items with
/// the disabled attribute, as .NET does. Adding it at render time keeps view state unchanged.
/// </summary>
public partial class MaterialByShopDetail
{
    protected override void Render(HtmlTextWriter writer)
    {
        if (!DdlDescDocumentType.Enabled)
        {
            DdlDescDocumentType.Attributes["disabled"] = "disabled";
        }
        foreach (ListItem item in DdlDescDocumentType.Items)
        {
            if (!item.Enabled)
            {
                item.Attributes["disabled"] = "disabled";
            }
        }
        base.Render(writer);
    }
}
