public partial class private_MyOrder
{
    protected System.Web.UI.WebControls.PlaceHolder phMyOrder;
}
