namespace sydania.Web.SuiteMenu.ManageMain
{
    public partial class SuiteMenuTableTemplate
    {
        protected sydania.Web.Controls.SuiteMenu.ManageMain.SuiteMenuTableTemplate SuiteMenuTableTemplate1;
    }
}
