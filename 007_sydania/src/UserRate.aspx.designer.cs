public partial class UserRate_UserRate
{
    protected System.Web.UI.HtmlControls.HtmlGenericControl spOrderId;
    protected System.Web.UI.HtmlControls.HtmlGenericControl spRestName;
    protected System.Web.UI.HtmlControls.HtmlGenericControl _RName;
}
