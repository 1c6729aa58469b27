public partial class User_Gift_ExchangeGiftInputOrderInfo
{
    protected System.Web.UI.HtmlControls.HtmlGenericControl lblIntegralExpendValue;
    protected System.Web.UI.HtmlControls.HtmlGenericControl LblIntegralSpreadValue;
    protected System.Web.UI.HtmlControls.HtmlGenericControl spquantity;
    protected System.Web.UI.HtmlControls.HtmlGenericControl gifnum;
    protected System.Web.UI.HtmlControls.HtmlGenericControl gifname;
    protected System.Web.UI.HtmlControls.HtmlGenericControl jiage;
    protected System.Web.UI.HtmlControls.HtmlGenericControl huafei;
    protected System.Web.UI.HtmlControls.HtmlGenericControl jindou;
    protected System.Web.UI.HtmlControls.HtmlGenericControl RMB;
    protected System.Web.UI.HtmlControls.HtmlInputHidden TotalExIt;
    protected System.Web.UI.HtmlControls.HtmlInputHidden TotalSpIt;
    protected System.Web.UI.HtmlControls.HtmlInputHidden TotalUserValue;
    protected System.Web.UI.HtmlControls.HtmlInputText inUserName;
    protected System.Web.UI.HtmlControls.HtmlInputText Phone;
    protected System.Web.UI.HtmlControls.HtmlLink lnkJFSC;
}
