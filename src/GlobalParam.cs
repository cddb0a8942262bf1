namespace ASP
{
    /// <summary>The site's application class; web/Global.asax inherits it.</summary>
    public class GlobalParam : System.Web.HttpApplication
    {
    }
}
