public partial class User_Gift_ExchangeGiftDefault
{
    protected System.Web.UI.WebControls.Label nonew;
    protected System.Web.UI.WebControls.Repeater rep;
}
