namespace sydania.Web.Controls.Rest.Manage
{
    public partial class ShopCommentsAdd
    {
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidRestID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidShopCommentsID;
        protected System.Web.UI.WebControls.TextBox tbPostTime;
        protected System.Web.UI.WebControls.Label lblPostTime;
        protected System.Web.UI.WebControls.Label lblRestName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidUserID;
        protected System.Web.UI.WebControls.TextBox tbTitle;
        protected System.Web.UI.WebControls.TextBox tbFMenu;
        protected FredCK.FCKeditorV2.FCKeditor fckContent;
        protected System.Web.UI.WebControls.Label lblNickName;
    }
}
