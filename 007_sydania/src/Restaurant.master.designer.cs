public partial class MasterPage_Restaurant
{
    protected System.Web.UI.HtmlControls.HtmlGenericControl Band;
    protected System.Web.UI.HtmlControls.HtmlLink lnkCss;
    protected System.Web.UI.HtmlControls.HtmlLink lnkLib;
    protected System.Web.UI.HtmlControls.HtmlLink lnkSP;
    protected System.Web.UI.HtmlControls.HtmlLink lnkSD;
    protected System.Web.UI.HtmlControls.HtmlLink lnkUT;
    protected System.Web.UI.WebControls.PlaceHolder phTop;
    protected System.Web.UI.WebControls.PlaceHolder phInfo;
    protected System.Web.UI.WebControls.PlaceHolder phBottom;
}
