namespace sydania.Web.Controls.Rest.Manage
{
    public partial class RestManageRecruitmentTemplate
    {
        protected global::System.Web.UI.WebControls.Repeater dlt;
        protected global::PageInfoControl.myPageControl MyPageControl1;
        protected global::System.Web.UI.WebControls.Label lblMsg;
    }
}
