public partial class Controls_MyDelivery_Top
{
    protected System.Web.UI.WebControls.Label OrderCount;
}
