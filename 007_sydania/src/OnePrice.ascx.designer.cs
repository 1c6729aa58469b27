public partial class Controls_Shop_OnePrice
{
    protected System.Web.UI.HtmlControls.HtmlAnchor lnkOnePrice;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hidOnePriceBeginTime;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hidOnePriceEndTime;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divOnePriceNo;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divOnePriceImg;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divOnePriceMeal;
    protected System.Web.UI.HtmlControls.HtmlImage imgMeal;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divMealName;
}
