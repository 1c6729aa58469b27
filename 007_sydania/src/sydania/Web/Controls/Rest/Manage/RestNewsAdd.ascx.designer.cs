namespace sydania.Web.Controls.Rest.Manage
{
    public partial class RestNewsAdd
    {
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidRestID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidRestNewsID;
        protected System.Web.UI.WebControls.TextBox tbTitle;
        protected System.Web.UI.WebControls.TextBox tbStartTime;
        protected System.Web.UI.WebControls.Label lblRestName;
        protected System.Web.UI.WebControls.DropDownList ddlClass;
        protected FredCK.FCKeditorV2.FCKeditor FCKNote;
        protected System.Web.UI.WebControls.TextBox tbEndTime;
    }
}
