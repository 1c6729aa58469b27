public partial class Shop_RecruitmentView
{
    protected System.Web.UI.WebControls.PlaceHolder phRecruitmentView;
}
