public partial class Rest_statistics_IsUserStatis
{
    protected System.Web.UI.HtmlControls.HtmlGenericControl divContent;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divDemo;
    protected System.Web.UI.WebControls.Repeater Repeater1;
    protected System.Web.UI.WebControls.DropDownList ddlCity;
    protected System.Web.UI.WebControls.DropDownList ddlProvince;
    protected System.Web.UI.WebControls.DropDownList ddlRegion;
    protected System.Web.UI.WebControls.DropDownList ddlZone;
    protected System.Web.UI.HtmlControls.HtmlGenericControl lblTotal;
    protected System.Web.UI.HtmlControls.HtmlSelect ddlState;
    protected System.Web.UI.HtmlControls.HtmlGenericControl lblTotalCount;
    protected System.Web.UI.WebControls.TextBox tbEndDate;
    protected System.Web.UI.WebControls.TextBox tbStartDate;
}
