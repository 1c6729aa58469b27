public partial class User_Gift_GiftList
{
    protected System.Web.UI.WebControls.PlaceHolder phTop;
    protected System.Web.UI.HtmlControls.HtmlLink lnkTB;
    protected System.Web.UI.HtmlControls.HtmlLink lnkP;
    protected System.Web.UI.HtmlControls.HtmlLink lnkLib;
    protected System.Web.UI.HtmlControls.HtmlLink lnkKC;
    protected System.Web.UI.HtmlControls.HtmlLink lnkCT;
    protected System.Web.UI.HtmlControls.HtmlLink lnkNKC;
    protected System.Web.UI.HtmlControls.HtmlLink lnkUT;
    protected System.Web.UI.HtmlControls.HtmlLink lnkCSS;
    protected System.Web.UI.HtmlControls.HtmlLink lnkJFSC;
    protected System.Web.UI.HtmlControls.HtmlGenericControl Band;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divInfo;
    protected System.Web.UI.HtmlControls.HtmlTable giftClassTable;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divDemo;
    protected System.Web.UI.HtmlControls.HtmlInputHidden gifClass;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divInt;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divIntNotLogin;
    protected System.Web.UI.HtmlControls.HtmlGenericControl lblUserName;
    protected System.Web.UI.HtmlControls.HtmlGenericControl lblTotalIntegral;
    protected System.Web.UI.HtmlControls.HtmlGenericControl lblUsedIntegral;
    protected System.Web.UI.HtmlControls.HtmlGenericControl lblExpendIntegral;
    protected System.Web.UI.WebControls.PlaceHolder phBottom;
}
