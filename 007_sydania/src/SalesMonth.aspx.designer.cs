public partial class Rest_statistics_SalesMonth
{
    protected System.Web.UI.WebControls.DropDownList ddlEndMonth;
    protected System.Web.UI.WebControls.DropDownList ddlStartMonth;
    protected System.Web.UI.WebControls.DropDownList ddlStartYear;
    protected System.Web.UI.WebControls.DropDownList ddlEndYear;
    protected System.Web.UI.HtmlControls.HtmlSelect ddlState;
    protected System.Web.UI.WebControls.Repeater Repeater1;
    protected System.Web.UI.WebControls.DropDownList ddlCity;
    protected System.Web.UI.WebControls.DropDownList ddlProvince;
    protected System.Web.UI.WebControls.DropDownList ddlRegion;
    protected System.Web.UI.WebControls.DropDownList ddlZone;
    protected System.Web.UI.HtmlControls.HtmlGenericControl lblTotal;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divContent;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divDemo;
    protected System.Web.UI.HtmlControls.HtmlGenericControl lblTotalCount;
    protected PageInfoControl.myPageControl MyPageControl1;
}
