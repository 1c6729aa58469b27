public partial class Shop_Recruitment
{
    protected System.Web.UI.WebControls.PlaceHolder phRecruitment;
}
