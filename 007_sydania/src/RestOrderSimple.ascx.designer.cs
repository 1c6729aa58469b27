public partial class Controls_Rest_Manage_RestOrderSimple
{
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdType;
    protected System.Web.UI.HtmlControls.HtmlInputHidden SoState;
    protected System.Web.UI.HtmlControls.HtmlInputHidden orderSimpleTime;
    protected System.Web.UI.HtmlControls.HtmlInputText tbBeginDeliverDate;
    protected System.Web.UI.HtmlControls.HtmlInputText tbEndDeliverDate;
    protected System.Web.UI.HtmlControls.HtmlInputHidden yudingtime;
}
