public partial class Rest_Manage_RestManage_IntegralInfoListTemplate
{
    protected System.Web.UI.WebControls.Label lblMsg;
    protected System.Web.UI.WebControls.Label lblInfo;
    protected PageInfoControl.myPageControl MyPageControl1;
    protected System.Web.UI.WebControls.Repeater rep;
    protected System.Web.UI.WebControls.Label lblSource0;
    protected System.Web.UI.WebControls.Label lblSource1;
    protected System.Web.UI.WebControls.Label lblSource2;
    protected System.Web.UI.WebControls.Label lblSource_1;
    protected System.Web.UI.WebControls.Label lblSource_2;
    protected System.Web.UI.WebControls.Label lblSourceOther;
}
