/*
 * Fills hidden fields with a delivery area for guests and offers two AjaxPro methods that page
 * through area lists. For a visitor who is not logged in, Page_Load takes the area from the
 * SearchAreaId query value, and when that is missing or matches no known area, it falls back to
 * the area of the visitor's last order record. Logged-in visitors only get IsLogin set to true.
 * The Ajax methods copy their arguments into a parameter object, hand it to the address or
 * delivery-area business layer and return its result unchanged.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using sydania.Model;
using sydania.BLL;
using sydania.BLL.Shop;
using sydania.Web.App_Code;
using sydania.Model.Shop;
using sydania.Utility;
using Address = sydania.BLL.Address;

public partial class Controls_MyDelivery_AreaSelector : System.Web.UI.UserControl
{
    Address objAddress = new Address();//地址业务
    OrderOther objOrderOther = new OrderOther();//地址历史记录
    DeliverArea objDeliverArea = new DeliverArea(); //配送区域

    sydania.BLL.sydaniaUser du = new sydania.BLL.sydaniaUser();

    /// <summary>
    /// Set by Page_Load to the requested area ID; it stays 0 when the value is absent, names no
    /// area, or the visitor is logged in.
    /// </summary>
    public int SearchAreaId = 0;//搜索的地区ID
    public bool IsLogin = false;//是否已经登录

    protected void Page_Load(object sender, EventArgs e)
    {
        // Registration lets client script call the AjaxMethod members below, and it runs on every
        // load, postbacks included.
        AjaxPro.Utility.RegisterTypeForAjax(typeof(Controls_MyDelivery_AreaSelector));
        if (du.IsLogin() <= 0)
        {
            SearchAreaId = Global.RequestInt("SearchAreaId", 0);//搜索的地区ID
            if (SearchAreaId > 0)
            {
                AddressInfo info = objAddress.GetAreaInfo(SearchAreaId, -1);

                if (info != null)
                {
                    hdHistoryAreaId.Value = info.AreaId.ToString();
                    hdHistoryAreaName.Value = info.AreaName;
                    hdHistoryAreaAddress.Value = info.AreaAddress;
                    hdHistoryAreaPhotoId.Value = info.PhotoID.ToString();
                }
                else
                {
                    // Resetting to 0 sends an unknown ID, such as a stale link, into the
                    // order-history fallback below.
                    SearchAreaId = 0; //地区为不存在的值 
                }


            }
            if (SearchAreaId == 0)
            {
                OrderOtherInfo orderInfo = objOrderOther.GetInfo();
                if (orderInfo.AreaID > 0)
                {
                    // The ID is stored even when the lookup below returns null, which leaves the
                    // name, address and photo fields empty.
                    hdHistoryAreaId.Value = orderInfo.AreaID.ToString();

                    AddressInfo info = objAddress.GetAreaInfo(orderInfo.AreaID, -1);
                    if (info != null)
                    {
                        hdHistoryAreaName.Value = info.AreaName;
                        hdHistoryAreaAddress.Value = info.AreaAddress;
                        hdHistoryAreaPhotoId.Value = info.PhotoID.ToString();
                    }
                }
            }
            IsLogin = false;
        }
        else
        {
            IsLogin = true;
        }
    }

    /// <summary>
    /// 获取地址列表
    /// </summary>
    [AjaxPro.AjaxMethod]
    public StandardAreaListInfo GetSuggestAreaList(int ProvinceId, int CityId, int RegionId, string Name, string Letter, int PageIndex, int PageSize)
    {
        StandardAreaParamInfo paramModel = new StandardAreaParamInfo();
        paramModel.ProvinceId = ProvinceId;
        paramModel.CityId = CityId;
        paramModel.RegionId = RegionId;
        paramModel.Name = Name;
        paramModel.Letter = Letter;
        paramModel.PageIndex = PageIndex;
        paramModel.PageSize = PageSize;

        return objAddress.GetStandardAreaList(paramModel);
    }



    /// <summary>
    /// Uses the same pattern as GetSuggestAreaList but lists one shop's delivery areas, and the
    /// paging values pass through unchecked.
    /// </summary>
    [AjaxPro.AjaxMethod]
    public DeliverAreaListInfo GetAreaList(int ShopId, int RegionId, string AreaName, string Letter, int PageIndex, int PageSize)
    {
        sydania.Model.Shop.DeliverAreaParamtersInfo paramtersInfo = new sydania.Model.Shop.DeliverAreaParamtersInfo();
        paramtersInfo.RegionId = RegionId;
        paramtersInfo.ShopId = ShopId;
         paramtersInfo.AreaName = AreaName;
         paramtersInfo.Letter = Letter;
         paramtersInfo.PageIndex = PageIndex;
         paramtersInfo.PageSize = PageSize;

         return objDeliverArea.GetList(paramtersInfo);
    }
}
