public partial class Rest_order_QuicklyPlaceOrder
{
    protected Controls_BriefnessTop BriefnessTop1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden MealBox_thistime;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divDemo;
    protected global::System.Web.UI.HtmlControls.HtmlInputText tbMobileS;
    protected global::System.Web.UI.HtmlControls.HtmlInputText tbMobile;
    protected global::System.Web.UI.HtmlControls.HtmlInputText tbPhone;
    protected global::System.Web.UI.HtmlControls.HtmlInputText tbExtension;
    protected global::System.Web.UI.HtmlControls.HtmlInputText tbName;
    protected global::System.Web.UI.WebControls.TextBox tbArea;
    protected global::System.Web.UI.HtmlControls.HtmlInputText tbAddress;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl spDeliverDate;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl spDeliverDateShow;
    protected global::System.Web.UI.HtmlControls.HtmlSelect ddlDeliverTime;
    protected global::System.Web.UI.WebControls.TextBox tbNote;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl restPromises;
    protected global::System.Web.UI.WebControls.Label lblrestId;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdweekcount;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl order;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl week;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divContent;
    protected Controls_Shop_BottomNo51la1 BottomNo51la1_1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
