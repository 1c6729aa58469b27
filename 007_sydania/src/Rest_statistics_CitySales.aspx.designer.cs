public partial class Rest_statistics_CitySales
{
    protected System.Web.UI.HtmlControls.HtmlGenericControl divContent;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divDemo;
    protected System.Web.UI.WebControls.TextBox tbStartDate;
    protected System.Web.UI.WebControls.TextBox tbEndDate;
    protected System.Web.UI.HtmlControls.HtmlGenericControl lblTotal;
    protected System.Web.UI.HtmlControls.HtmlGenericControl lblTotalCount;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hidType;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divTime;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divSelectTime;
    protected System.Web.UI.WebControls.Label lblTime;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hidOrderByName;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hidOrderByMark;
    protected System.Web.UI.HtmlControls.HtmlSelect ddlState;
    protected System.Web.UI.WebControls.Repeater Repeater1;
    protected PageInfoControl.myPageControl MyPageControl1;
    protected System.Web.UI.WebControls.LinkButton lbtAll;
    protected System.Web.UI.WebControls.LinkButton lbtDay;
    protected System.Web.UI.WebControls.LinkButton lbtDefined;
    protected System.Web.UI.WebControls.LinkButton lbtMonth;
}
