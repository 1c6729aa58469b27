public partial class Rest_statistics_UserRegisterMonth
{
    protected System.Web.UI.HtmlControls.HtmlGenericControl divContent;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divDemo;
    protected System.Web.UI.WebControls.DropDownList ddlStartYear;
    protected System.Web.UI.WebControls.DropDownList ddlEndYear;
    protected System.Web.UI.WebControls.DropDownList ddlEndMonth;
    protected System.Web.UI.WebControls.DropDownList ddlStartMonth;
    protected System.Web.UI.WebControls.DropDownList ddlProvince;
    protected System.Web.UI.WebControls.DropDownList ddlCity;
    protected System.Web.UI.WebControls.DropDownList ddlRegion;
    protected System.Web.UI.WebControls.DropDownList ddlZone;
    protected PageInfoControl.myPageControl MyPageControl1;
    protected System.Web.UI.HtmlControls.HtmlSelect ddlState;
    protected System.Web.UI.WebControls.Repeater Repeater1;
    protected System.Web.UI.HtmlControls.HtmlGenericControl lblUserCount;
    protected System.Web.UI.HtmlControls.HtmlGenericControl lblTotal;
    protected System.Web.UI.HtmlControls.HtmlGenericControl lblTotalCount;
}
