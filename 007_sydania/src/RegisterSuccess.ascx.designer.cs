public partial class Controls_Member_RegisterSuccess
{
    protected System.Web.UI.HtmlControls.HtmlGenericControl commendRest;
    protected System.Web.UI.WebControls.Label lblNickName;
    protected System.Web.UI.WebControls.Label lblRegIntegral;
    protected System.Web.UI.WebControls.Label lblRest;
}
