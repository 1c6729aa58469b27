namespace sydania.Web.Controls.SuiteMenu.ManageMain
{
    public partial class SuiteMenuClassAdd
    {
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidRestID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidID;
        protected System.Web.UI.WebControls.CheckBoxList chkLstDeliverDay;
        protected System.Web.UI.WebControls.Label lblRestName;
    }
}
