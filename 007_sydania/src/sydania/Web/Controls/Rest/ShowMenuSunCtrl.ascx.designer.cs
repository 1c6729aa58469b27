namespace sydania.Web.Controls.Rest
{
    public partial class ShowMenuSunCtrl
    {
        protected System.Web.UI.WebControls.Label lblRestID;
        protected System.Web.UI.WebControls.Label lblClassID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden classID;
        protected System.Web.UI.WebControls.DataList dltMenuClass;
        protected System.Web.UI.WebControls.TextBox tbKeyWord;
        protected System.Web.UI.WebControls.DropDownList ddlSort;
        protected PageInfoControl.myPageControl MyPageControl1;
        protected System.Web.UI.WebControls.DataList menuList;
    }
}
