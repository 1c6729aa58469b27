public partial class User_Gift_IntegralUserExchange
{
    protected PageInfoControl.myPageControl MyPageControl1;
    protected System.Web.UI.WebControls.DropDownList giftstate;
    protected System.Web.UI.WebControls.DataList DataList1;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hidRemark;
    protected System.Web.UI.WebControls.TextBox tbNum;
    protected System.Web.UI.WebControls.TextBox tbEmail;
    protected System.Web.UI.WebControls.TextBox tbPhone;
    protected System.Web.UI.WebControls.TextBox tbName;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divContent;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divDemo;
}
