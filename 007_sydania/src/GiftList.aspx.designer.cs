public partial class Rest_Gift_GiftList
{
    protected System.Web.UI.HtmlControls.HtmlGenericControl lbTotalCount;
    protected System.Web.UI.HtmlControls.HtmlGenericControl lbChangeCount;
    protected System.Web.UI.HtmlControls.HtmlGenericControl lbLeaveCount;
    protected System.Web.UI.HtmlControls.HtmlGenericControl lbIntegral;
    protected System.Web.UI.WebControls.DropDownList ddGiftClass;
    protected System.Web.UI.WebControls.TextBox tbGiftName;
    protected System.Web.UI.WebControls.TextBox tbStock;
    protected System.Web.UI.WebControls.TextBox tbStock2;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hidType;
    protected PageInfoControl.myPageControl MyPageControl1;
    protected System.Web.UI.WebControls.GridView GridView1;
    protected System.Web.UI.WebControls.LinkButton lbtUp;
    protected System.Web.UI.WebControls.LinkButton lbtSave;
    protected System.Web.UI.WebControls.LinkButton lbtDown;
}
