public partial class Rest_Manage_ServiceMain
{
    protected System.Web.UI.WebControls.Label Nickname;
    protected System.Web.UI.HtmlControls.HtmlGenericControl TheOrder;
    protected System.Web.UI.HtmlControls.HtmlGenericControl UserMsg;
    protected System.Web.UI.HtmlControls.HtmlGenericControl UserCp;
    protected System.Web.UI.HtmlControls.HtmlGenericControl spState;
    protected System.Web.UI.HtmlControls.HtmlGenericControl spOrderState;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hduserid;
    protected System.Web.UI.WebControls.Label lblCurrentVersion;
    protected System.Web.UI.WebControls.HyperLink lnkNewVersion;
}
