public partial class Rest_statistics_UserRegisterSales
{
    protected System.Web.UI.HtmlControls.HtmlGenericControl divDemo;
    protected System.Web.UI.WebControls.HiddenField hidType;
    protected System.Web.UI.WebControls.LinkButton lbtDay;
    protected System.Web.UI.WebControls.LinkButton lbtMonth;
    protected System.Web.UI.WebControls.LinkButton lbtAll;
    protected System.Web.UI.WebControls.LinkButton lbtDefined;
    protected System.Web.UI.WebControls.Label lblTime;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divTime;
    protected System.Web.UI.WebControls.TextBox tbStartDate;
    protected System.Web.UI.WebControls.TextBox tbEndDate;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divSelectTime;
    protected System.Web.UI.HtmlControls.HtmlSelect ddlState;
    protected System.Web.UI.WebControls.Button Button1;
    protected System.Web.UI.HtmlControls.HtmlGenericControl lblTotalCount;
    protected System.Web.UI.HtmlControls.HtmlGenericControl lblTotal;
    protected System.Web.UI.WebControls.Button Button2;
    protected System.Web.UI.WebControls.HiddenField hidOrderByName;
    protected System.Web.UI.WebControls.HiddenField hidOrderByMark;
    protected System.Web.UI.WebControls.Repeater Repeater1;
    protected PageInfoControl.myPageControl MyPageControl1;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divContent;
}
