public partial class Rest_Member_RestManage_MemberTemplate
{
    protected PageInfoControl.myPageControl MyPageControl1;
    protected System.Web.UI.WebControls.Repeater rep;
}
