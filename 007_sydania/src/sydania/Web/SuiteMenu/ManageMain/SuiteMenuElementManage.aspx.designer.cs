namespace sydania.Web.SuiteMenu.ManageMain
{
    public partial class SuiteMenuElementManage
    {
        protected sydania.Web.Controls.SuiteMenu.ManageMain.SuiteMenuElementManage SuiteMenuElementManage1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
