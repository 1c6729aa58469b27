public partial class User_Gift_ExchangeGiftOrderSuccess
{
    protected System.Web.UI.HtmlControls.HtmlLink lnkJFSC;
    protected System.Web.UI.HtmlControls.HtmlGenericControl Gidstr;
}
