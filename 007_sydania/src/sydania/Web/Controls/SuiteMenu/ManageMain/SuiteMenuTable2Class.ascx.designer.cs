namespace sydania.Web.Controls.SuiteMenu.ManageMain
{
    public partial class SuiteMenuTable2Class
    {
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidRestID;
        protected System.Web.UI.WebControls.Label lblRestName;
    }
}
