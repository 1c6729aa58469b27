namespace sydania.Web.Controls.SuiteMenu.ManageMain
{
    public partial class SuiteMenuTable2ClassUnSelectMenuTemplate
    {
        protected PageInfoControl.myPageControl MyPageControl1;
        protected System.Web.UI.HtmlControls.HtmlSelect selMenuUnSelect;
    }
}
