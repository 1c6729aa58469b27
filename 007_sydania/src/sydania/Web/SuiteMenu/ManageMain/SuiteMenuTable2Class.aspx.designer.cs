namespace sydania.Web.SuiteMenu.ManageMain
{
    public partial class SuiteMenuTable2Class
    {
        protected sydania.Web.Controls.SuiteMenu.ManageMain.SuiteMenuTable2Class SuiteMenuTable2Class1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
