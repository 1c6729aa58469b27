/*
 * Logs the member out through sydaniaUser.logout and then redirects: to the myurl query value when
 * IsLocalUrl accepts it, otherwise to the site root.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.BLL;

public class Member_Logout : System.Web.UI.Page
{
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        sydaniaUser lr = new sydaniaUser();
        lr.logout();
        string url = Request.QueryString["myurl"];
        if (url != null && url != "") url = System.Web.HttpUtility.UrlDecode(url);
        if (IsLocalUrl(url)) Response.Redirect(url);
        else Response.Redirect("/");
    }

    /// <summary>
    /// Accepts only same-site targets. For example, "/Member.aspx" and "orders.aspx" pass, while
    /// "//host/x", "/\host", an http or https URL on another host, any other scheme such as
    /// mailto:, and any text with control characters are rejected.
    /// </summary>
    private bool IsLocalUrl(string url)
    {
        if (string.IsNullOrEmpty(url)) return false;
        foreach (char c in url)
        {
            if (char.IsControl(c)) return false;
        }
        // A leading slash is allowed only as a root-relative path, because a second slash or
        // backslash would turn the rest into a host name.
        if (url[0] == '/')
            return url.Length == 1 || (url[1] != '/' && url[1] != '\\');
        Uri uri;
        // Absolute URLs must use http or https and name the same host as the current request,
        // compared without regard to case.
        if (Uri.TryCreate(url, UriKind.Absolute, out uri))
            return (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
                && string.Equals(uri.Host, Request.Url.Host, StringComparison.OrdinalIgnoreCase);
        return url[0] != '\\' && !char.IsWhiteSpace(url[0]) && url.IndexOf(':') < 0;
    }
}
