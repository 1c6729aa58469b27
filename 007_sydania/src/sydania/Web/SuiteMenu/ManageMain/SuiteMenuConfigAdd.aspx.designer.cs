namespace sydania.Web.SuiteMenu.ManageMain
{
    public partial class SuiteMenuConfigAdd
    {
        protected sydania.Web.Controls.SuiteMenu.ManageMain.SuiteMenuConfigAdd SuiteMenuConfigAdd1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
