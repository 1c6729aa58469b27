/*
 * Shows a restaurant's info panel. It reads restId from the request and, for a positive id, loads
 * the restaurant record. It then fills the business hours, delivery note, contact person, phone
 * and agreement text, works out the rating image path and picks a status picture. Page_Load looks
 * up its child controls by id first, because every later step writes into them. RestName, gRestId
 * and RatePath are public for the markup to read. With no id or id 0 they keep their defaults and
 * nothing is bound.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using sydania.Utility;

/// <summary>
/// 用户控件：店铺信息
/// </summary>
public class Controls_Shop_Info : UserControl
{
    #region
    private Label restId;
    private HtmlImage spPhoto;
    private Label shopkeeper;
    private Label shopTel;
    private HtmlGenericControl Agree;
    private HtmlGenericControl _Content2;

    private sydania.BLL.Rest rest = new sydania.BLL.Rest();
    private sydania.BLL.UserFaculty userFaculty = new sydania.BLL.UserFaculty();
    private sydania.BLL.User objUser = new sydania.BLL.User();
    private sydania.Model.RestInfo objInfo = null;
    private sydania.Model.RestInfo restInfo = new sydania.Model.RestInfo();
    private sydania.BLL.sydaniaUser duser = new sydania.BLL.sydaniaUser();
    private sydania.BLL.Shop.ShopState shopState = new sydania.BLL.Shop.ShopState();
    public string RestName = string.Empty;
    public string gRestId = "0"; //存储restId
    public string RatePath = string.Empty;
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        this.restId = (Label)this.FindControl("restId");
        this.spPhoto = (HtmlImage)this.FindControl("spPhoto");
        this.shopkeeper = (Label)this.FindControl("shopkeeper");
        this.shopTel = (Label)this.FindControl("shopTel");
        this.Agree = (HtmlGenericControl)this.FindControl("Agree");
        this._Content2 = (HtmlGenericControl)this.FindControl("_Content2");

        AjaxPro.Utility.RegisterTypeForAjax(typeof(Controls_Shop_Info));

        // A missing restId parameter becomes 0. gRestId copies the label text so the markup sees
        // the same id as the label.
        restId.Text = Global.RequestInt("restId", 0).ToString();
        gRestId = restId.Text;

        //检查餐厅ID非法 
        if (int.Parse(restId.Text) > 0)
        {

            // objInfo has to be loaded before bindInfo and the rating lookup, because both read
            // it.
            objInfo = GetRestInfo(int.Parse(restId.Text.Trim()));
            bindInfo();
            sydania.BLL.UserOrderRate r = new sydania.BLL.UserOrderRate();
            RatePath = r.GetRestRatePath(objInfo.Rate);
            GetShopState();
        }
    }
    private void bindInfo()
    {
        string str = "";
        sydania.Model.Shop.ShopBusinessTimeinfo s = new sydania.Model.Shop.ShopBusinessTimeinfo();
        s.ShopId = int.Parse(restId.Text);
        try
        {
            DataTable dt = shopState.GetShopBusinessTimeTableList(s);           
            int ctn_total = dt.Rows.Count;
            if (ctn_total > 0)
            {
                str = "<span style='font-size:14px; font-weight:bold;'>营业时间：";
                // Joins every SpanTime with commas and closes the span after the last one. Rows
                // "10:00-14:00" and "17:00-21:00" give "营业时间：10:00-14:00,17:00-21:00</span>". With
                // no rows, str stays empty and only the delivery note is written.
                for (int ctn = 0; ctn < ctn_total; ctn++)
                {
                    if (ctn != ctn_total - 1)
                        str += dt.Rows[ctn]["SpanTime"] + ",";
                    else
                        str += dt.Rows[ctn]["SpanTime"] + "</span>";
                }
            }
            _Content2.InnerHtml = str + "<br/>" + objInfo.IntroInfo.DeliverNote.ToString();
            // The restaurant is fetched a second time for its contact fields. Any exception in
            // this block is caught and ignored, so controls after the failing step keep their
            // markup values and RestName stays empty.
            sydania.Model.RestInfo ss = rest.GetInfo(objInfo.RestId);
            shopkeeper.Text = ss.LinkMan.ToString();
            shopTel.Text = ss.Phone.ToString();
            // Carriage returns become <br /> so that line breaks in the agreement text show up in
            // HTML.
            Agree.InnerHtml = ss.IntroInfo.Agree.Replace("\r", "<br />");
            RestName = objInfo.Name;

        }
        catch (Exception) { }
    }
    public sydania.Model.RestInfo GetRestInfo(int RestId)
    {
        return rest.GetInfo(RestId);
    }
    /// <summary>
    /// 获取当前餐馆状态
    /// </summary>
    private void GetShopState()
    {
        int rId =int.Parse(restId.Text);
        string STATE = shopState.GetShopStateStr(rId);
        // Only the three listed state strings have their own image. Any other string falls through
        // to the shutout image.
        if (STATE == "营业中")
        { spPhoto.Src = "/images/shop/Business.jpg"; }
        else if (STATE == "休息中")
        { spPhoto.Src = "/images/shop/rest.jpg"; }
        else if (STATE == "已售完")
        { spPhoto.Src = "/images/shop/sellout.jpg"; }
        else
        { spPhoto.Src = "/images/shop/shutout.jpg"; }        
    }
    
}
