/*
 * Lets a shopper pick a delivery address or building for the shop named by the RestId query value,
 * and exposes AjaxPro methods the page script calls. On first load, a logged-in user gets an
 * address: the query UserAddressId, else the AddressID kept in OrderOtherInfo. A guest gets a
 * building: the query SearchAreaId, else the stored AreaID. A candidate counts only if JudgeArea
 * returns a positive value and IsCanDelive returns "1". GetAreaStateHtml and GetAddressStateHtml
 * build greeting HTML and, when the shop delivers there, save the choice, delivery money and
 * response time through objOrderOther.SaveInfo, which later loads read back.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;

using sydania.Utility;
using sydania.Model;

using sydania.Web;

using sydania.Web.App_Code;
using sydania.BLL.Shop;
using sydania.BLL;
using Address = sydania.BLL.Address;

using GarnoLix;

using MelriRixDecrypt;
using MelriRixDecrypt.LicenceHelper;

public partial class Controls_Shop_DeliverAddress : System.Web.UI.UserControl
{
    private sydaniaUser duser = new sydaniaUser();
    private User objUser = new User();
    private Rest objRest = new Rest();
    private OrderOther objOrderOther = new OrderOther();
    private sydania.BLL.Location.Area objArea = new sydania.BLL.Location.Area();
    private DeliverArea objDeliverArea = new DeliverArea();
    private Address objAddress = new Address();

    /// <summary>
    /// Contact HTML handed to the client through hdServiceContact on first load.
    /// </summary>
    private const string ServiceContact = "QQ：<a class='normal' href='tencent://message/?uin=10000001&Site=www.shop.example&Menu=yes'>10000001</a>、MSN：<a class='normal' href='msnim:chat?contact=support@shop.example'>support@shop.example</a>";

    /// <summary>
    /// Located by FindControl in Page_Load, as are the hidden fields below; ShowAddressList writes
    /// the address items into it.
    /// </summary>
    private Literal ltlTypeName;       

    public RestInfo objRestInfo = null;        //当前的店面

    /// <summary>
    /// Stays 0 unless a query or stored building passes both JudgeArea and IsCanDelive.
    /// </summary>
    public int MyDeliveryAreaId = 0;          //记录最后一次选择楼宇
    /// <summary>
    /// Same rule for a logged-in user's saved address; 0 means none was accepted.
    /// </summary>
    public int MyDeliveryAddressId = 0;         //记录最后一次选择的地址
    public string UserAddressId = string.Empty; //当前的地址（多个地址中选择的地址）

    /// <summary>
    /// Full request URL with its query string, copied into hdurl on first load.
    /// </summary>
    private string myurl = HttpContext.Current.Request.Url.ToString();

    private HtmlInputHidden hdurl;              //记录url

    private HtmlInputHidden hdUserAddressId;        //记录当前选择的地址
    private HtmlInputHidden hdShopId;               //当前订餐的店
    private HtmlInputHidden hdServiceContact;       //服务方式
    private HtmlInputHidden hdDeliveryMoney;        //当前问题的免费起送价
    private HtmlInputHidden hdHistoryUserAddressId; //如果当前用户已登录，之前选择了一个地址或者楼宇后再选择地址的方式未location时将选择的地址或楼宇保存在这儿

    private HtmlInputHidden tbArea;                 //保存用户最后一次选择的楼宇ID
    private HtmlGenericControl divAreaInfo;         //显示提示信息的文档

    protected void Page_Load(object sender, EventArgs e)
    {
        ltlTypeName = (Literal)this.FindControl("ltlTypeName");

        hdurl = (HtmlInputHidden)this.FindControl("hdurl");
        hdUserAddressId = (HtmlInputHidden)this.FindControl("hdUserAddressId");
        hdShopId = (HtmlInputHidden)this.FindControl("hdShopId");
        hdServiceContact = (HtmlInputHidden)this.FindControl("hdServiceContact");
        hdDeliveryMoney = (HtmlInputHidden)this.FindControl("hdDeliveryMoney");
        hdHistoryUserAddressId = (HtmlInputHidden)this.FindControl("hdHistoryUserAddressId");

        tbArea = (HtmlInputHidden)this.FindControl("tbArea");
        divAreaInfo = (HtmlGenericControl)this.FindControl("divAreaInfo");

        // Runs on every request, postbacks included, so objRestInfo is loaded each time; 0 is the
        // default handed to Global.RequestInt.
        int RestId = Global.RequestInt("RestId",0);
        objRestInfo = objRest.GetInfo(RestId);
        if (!IsPostBack)
        {
            AjaxPro.Utility.RegisterTypeForAjax(typeof(Controls_Shop_DeliverAddress));

            hdServiceContact.Value = ServiceContact;

            // Without a shop only the contact field is filled; shop id, greeting, url and address
            // list stay unset.
            if (objRestInfo == null)
                return;

            hdShopId.Value = objRestInfo.RestId.ToString();

            divAreaInfo.InnerHtml = SetAreaInfo();

            OrderOtherInfo otherinfo = objOrderOther.GetInfo();
            int QueryString_Addressid = 0;
            int Session_Addressid = 0;
            // isSc always returns 0, so this branch depends only on UserIsLogin, which returns the
            // user id; a positive id counts as logged in.
            if (UserIsLogin() > 0 && isSc() == 0)
            {
                #region 登录会员
                UserAddressInfo myaddressinfo = null;       //地址基本信息
                QueryString_Addressid = Global.RequestInt("UserAddressId", 0);
                Session_Addressid = otherinfo.AddressID;

                // The query-string address is tried first, and hdUserAddressId records it even
                // when it fails the delivery checks.
                if (QueryString_Addressid > 0)
                {
                    myaddressinfo = GetUserAddressInfo(QueryString_Addressid);
                    hdUserAddressId.Value = QueryString_Addressid.ToString();

                    if (myaddressinfo != null)
                    {
                        // Both checks are needed: JudgeArea rejects missing, deleted or disabled
                        // buildings, and IsCanDelive rejects buildings outside this shop's
                        // delivery areas.
                        if (JudgeArea(myaddressinfo.AreaId) > 0 && IsCanDelive(objRestInfo.RestId, myaddressinfo.AreaId) == "1")
                        {
                            MyDeliveryAddressId = QueryString_Addressid;
                        }
                    }
                }

                // Falls back to the address that GetAddressStateHtml saved in OrderOtherInfo, but
                // only when the query value was absent or rejected.
                if (MyDeliveryAddressId == 0)
                {
                    if (Session_Addressid > 0)
                    {
                        myaddressinfo = GetUserAddressInfo(Session_Addressid);
                        if (myaddressinfo != null)
                        {
                            if (JudgeArea(myaddressinfo.AreaId) > 0 && IsCanDelive(objRestInfo.RestId, myaddressinfo.AreaId) == "1")
                            {
                                MyDeliveryAddressId = Session_Addressid;
                            }
                        }
                    }
                }

                #endregion
            }
            else
            {
                // Guests choose a building rather than a saved address, in the same order (query
                // first, stored value second) and with the same two checks.
                int QueryString_Areaid = Global.RequestInt("SearchAreaId", 0);
                int Session_Areaid = otherinfo.AreaID;

                if (QueryString_Areaid > 0)
                {
                    //订餐前将最后一次选择专楼宇（QueryString_Areaid）记录到Session中其实也算选择了送餐地址
                    if (JudgeArea(QueryString_Areaid) > 0 && IsCanDelive(objRestInfo.RestId,QueryString_Areaid) == "1")
                    {
                        MyDeliveryAreaId = QueryString_Areaid;
                    }
                }

                // AreaID here is the value GetAreaStateHtml saved on an earlier accepted choice.
                if (MyDeliveryAreaId == 0)
                {
                    if (Session_Areaid > 0)
                    {
                        if (JudgeArea(Session_Areaid) > 0 && IsCanDelive(objRestInfo.RestId, Session_Areaid) == "1")
                        {
                            MyDeliveryAreaId = Session_Areaid;
                        }
                    }    
                }
            }
            
            hdurl.Value = myurl;
                        
            ValidateHelper VerificationOrder = new ValidateHelper();
            VerificationOrder.Controls_Shop_DeliverAddress_Page_Load<Controls_Shop_DeliverAddress>();

            // The address list is rendered only when the ValidateHelper check returns true and
            // duser.IsLogin() is positive.
            if (VerificationOrder.Controls_Shop_DeliverAddress_Page_Load<Controls_Shop_DeliverAddress>() && duser.IsLogin() > 0)
            {
                ShowAddressList();  //配送地址列表
            }
        }
    }

    /// <summary>
    /// 返回当前的Session信息
    /// </summary>
    /// <returns></returns>
    [AjaxPro.AjaxMethod]
    public int isSc()
    {
        // Always 0, which keeps the logged-in branch of Page_Load open to any logged-in user.
        return 0;
    }

    /// <summary>
    /// 判断当前楼宇是否存在地址库中
    /// </summary>
    /// <param name="Areaid"></param>
    /// <returns></returns>
    [AjaxPro.AjaxMethod]
    public int JudgeArea(int Areaid)
    {
        sydania.Model.Location.AreaInfo areainfo = new sydania.Model.Location.AreaInfo();
        // Returns 1 only for an area that exists with IsDelete 0 and State 1; a missing area or
        // any other flag values give -1.
        areainfo = objArea.GetInfoById(Areaid);
        if (areainfo != null)
        {
            if (areainfo.IsDelete == 0 && areainfo.State == 1)
            {
                return 1;
            }
            else
            {
                return -1;
            }
        }
        else
        {
            return -1;
        }
    }

    /// <summary>
    /// 返回用户是否登录
    /// </summary>
    /// <returns></returns>
    [AjaxPro.AjaxMethod]
    public int UserIsLogin()
    {
        // getUserID doubles as the login test: callers treat a result above 0 as logged in.
        return duser.getUserID();
    }

    /// <summary>
    /// 获取收货地址列表------在页面中动态生成，即：其他用户在其他页面中修改了收货地址后可以快速更新
    /// </summary>
    [AjaxPro.AjaxMethod]
    public IList<sydania.Model.UserAddressInfo> GetAddressList()
    {
        int userid = duser.getUserID();
        return objUser.GetAddressList(userid);
    }

    /// <summary>
    /// 快速返回一个地址基本信息实体
    /// </summary>
    /// <returns></returns>
    [AjaxPro.AjaxMethod]
    public UserAddressInfo GetUserAddressInfo(int id)
    {
        int userid = duser.getUserID();
        UserAddressInfo myaddressinfo = null;
        // The current user id is passed with the address id, and Page_Load treats a null result as
        // no usable address.
        myaddressinfo = objUser.GetAddressInfo(id, userid);

        return myaddressinfo;
    }

    /// <summary>
    /// 搜索标准地址库列表
    /// </summary>
    /// <param name="ProvinceId"></param>
    /// <param name="CityId"></param>
    /// <param name="RegionId"></param>
    /// <param name="Name"></param>
    /// <param name="PageIndex"></param>
    /// <param name="PageSize"></param>
    /// <returns></returns>
    [AjaxPro.AjaxMethod]
    public StandardAreaListInfo GetSuggestAreaList(int ProvinceId, int CityId, int RegionId, string Name,
                                                   string Letter, int PageIndex, int PageSize,int restid)
    {
        StandardAreaParamInfo paramInfo = new StandardAreaParamInfo();
        paramInfo.ProvinceId = ProvinceId;
        paramInfo.CityId = CityId;
        paramInfo.RegionId = RegionId;
        paramInfo.Name = Name;
        paramInfo.Letter = Letter;
        paramInfo.PageIndex = PageIndex;
        paramInfo.PageSize = PageSize;
        paramInfo.RestId = restid;
        // The only field not taken from the caller: the value PermissionsSettings.AllowAreaCount
        // gives for the AreaSystem module.
        paramInfo.AllowAreaCount = PermissionsSettings.AllowAreaCount(MelriRixDecrypt.LicenceHelper.Module.AreaSystem);

        return objAddress.GetStandardAreaList(paramInfo);
    }

    /// <summary>
    /// 返回当前店面的营业状态
    /// </summary>
    /// <param name="RestId"></param>
    /// <returns></returns>
    [AjaxPro.AjaxMethod]
    public string GetShopState(int RestId)
    {
        DateTime date = System.DateTime.Now;
        float nowtime = date.Hour + date.Minute / 100.0f;

        sydania.BLL.Shop.ShopState objShopState = new sydania.BLL.Shop.ShopState();

        string shopStateDetail=string.Empty;

        //获取店面营业状态
        string text = objShopState.GetShopStateStr(RestId);
        // Only this exact suspended-status text produces the explanation; every other status
        // returns "1".
        if (text == "暂停业")
        {
            sydania.Model.Shop.ShopBusinessStateInfo objSBS = objShopState.getinfo(RestId);
            // The notice combines the stored reason with the restore time, formatted as
            // year-month-day.
            shopStateDetail = "<span style='font-size:14px;'>很抱歉，本店因" + "<span style='font-size:14px;' class='f_import'>" + objSBS.Content + "</span>" + "暂停营业，预计恢复日期是" + 
                                "<span style='font-size:14px;' class='f_import'>" + Convert.ToDateTime(objSBS.RestroeTime).ToString("yyyy-MM-dd") + "</span>" + "!</span>";

            return shopStateDetail;
        }
        else
        { 
            return "1";
        }
    }

    /// <summary>
    /// 送餐区域判定
    /// </summary>
    /// <param name="ShopId"></param>
    /// <param name="AreaId"></param>
    /// <returns></returns>
    [AjaxPro.AjaxMethod]
    public string IsCanDelive(int RestId, int AreaId)
    {
        sydania.Model.Shop.DeliverAreaInfo areainfo = new sydania.Model.Shop.DeliverAreaInfo();
        bool isin = false;
        try
        {
            // The result is the string "1", not a number; callers compare against "1", so any
            // returned message counts as a refusal.
            isin = objDeliverArea.IsInByAreaId(RestId, AreaId);
            
            if (isin)
            {
                return "1";
            }
            else
            {
                // For an unknown area id, info is null and reading Name throws; the catch turns
                // that, or any failure in IsInByAreaId, into the generic wrong-building message.
                sydania.Model.Location.AreaInfo info = objArea.GetInfoById(AreaId);
                return "很抱歉，您最后一次选择使用的楼宇是<span style='color:#ff3300; '>" + info.Name + "</span>，本店无法送达！";
            }
        }
        catch
        {
            return "很抱歉，您的输入楼宇信息有误请重新选择楼宇！";
        }
    }

    /// <summary>
    /// 送餐区域提示
    /// </summary>
    /// <returns></returns>
    [AjaxPro.AjaxMethod]
    public string SetAreaInfo()
    {
        OrderOtherInfo orderOtherInfo = objOrderOther.GetInfo();
        string t = string.Empty;
        string name = "顾客";
        // A logged-in user's nickname wins here and the stored order name is used only for guests,
        // unlike GetAreaStateHtml.
        if (duser.IsLogin() == 1)
        {
            UserSimpleInfo luser = objUser.GetUserSimpleInfo(duser.getUserID());
            if(luser!=null)
                name = luser.NickName;            
        }
        else if(orderOtherInfo.Name!="")
        {
            name = orderOtherInfo.Name;
        }
        
            // Only the name is HTML-encoded; the rest is fixed markup.
            t = "尊敬的<span style=\"color:#f00\">"+HttpUtility.HtmlEncode(name.ToString())+"</span>，您好，订餐前请选择好楼宇！";

        return t;
    }

    /// <summary>
    /// 获取选择地址后的提示信息
    /// </summary>
    /// <param name="ShopId"></param>
    /// <param name="AreaId"></param>
    /// <param name="url"></param>
    /// <returns></returns>
    [AjaxPro.AjaxMethod]
    public string GetAreaStateHtml(int ShopId, int AreaId,string url)
    {
        string infoText = "";
        OrderOtherInfo orderOtherInfo = objOrderOther.GetInfo();
        RestInfo ShopInfo = objRest.GetInfo(ShopId);
        // The literal string "null" tells the script the shop or area was not found.
        if (ShopInfo == null) return "null";
        sydania.Model.Location.AreaInfo areainfo = objArea.GetInfoById(AreaId);
        if (areainfo == null) return "null";

        sydania.Model.Shop.DeliverAreaInfo DeliveryMoneyInfo = new sydania.Model.Shop.DeliverAreaInfo();
        DeliveryMoneyInfo = objDeliverArea.GetDeliveTimeandMoney(ShopId, AreaId);

        string Nameandregion = string.Empty;
        string name = "顾客";
        if (duser.IsLogin() == 1)
        {
            UserSimpleInfo luser = objUser.GetUserSimpleInfo(duser.getUserID());
            if(luser!=null)
                name = luser.NickName;  
        }
        // A non-empty stored order name overrides the nickname, even for a logged-in user.
        if(orderOtherInfo.Name!="") name=orderOtherInfo.Name;
        Nameandregion = "尊敬的<span style=\"color:#f00\">" + HttpUtility.HtmlEncode(name.ToString()) + "</span>，您好！";
 
        string block = string.Empty;
        block = "您选择的楼宇/小区是" + "<span class='f_import'>" + areainfo.Name + "（" + areainfo.RegionName + "）" + "</span>" + "，";
        // Only a deliverable area gets the money and time text and is saved; otherwise the result
        // ends after the building name. Example: DeliveryMoney 20 and ResponseTime 30 produce
        // 20元以上（含20元） and 30分钟.
        if (objDeliverArea.IsInByAreaId(ShopId, AreaId))
        {
            block += "本店送达的免费起送金额是：<span style=\"color:#f00\">" + DeliveryMoneyInfo.DeliveryMoney + "元以上（含" + DeliveryMoneyInfo.DeliveryMoney + "元）</span>。预计送达时间是：<span style=\"color:#f00\">" + DeliveryMoneyInfo.ResponseTime + "分钟</span>。";
            // Saving AreaID here is what Page_Load later reads back as the stored building.
            orderOtherInfo.AreaID = AreaId;
            orderOtherInfo.AreaDeliveryMoney = Convert.ToSingle(DeliveryMoneyInfo.DeliveryMoney);
            orderOtherInfo.ResponseTime = DeliveryMoneyInfo.ResponseTime;
            objOrderOther.SaveInfo(orderOtherInfo);
        }

        string result = Nameandregion + block;

        return result;
    }

    /// <summary>
    /// 获取选择送餐地址后的提示
    /// </summary>
    /// <param name="ShopId"></param>
    /// <param name="AddressId"></param>
    /// <returns></returns>
    [AjaxPro.AjaxMethod]
    public string GetAddressStateHtml(int ShopId, int AddressId)
    {
        string infoText = string.Empty;

        // The lookup uses the current user id, so an address not found for this user yields the
        // "AddressInfo = null" text.
        UserAddressInfo addressinfo = objUser.GetAddressInfo(AddressId, duser.getUserID());
        if (addressinfo == null) return "AddressInfo = null";

        RestInfo ShopInfo = objRest.GetInfo(ShopId);
        if (ShopInfo == null) return "ShopInfo = null";
        OrderOtherInfo orderOtherInfo = objOrderOther.GetInfo();
   
        sydania.Model.Shop.DeliverAreaInfo DeliveryMoneyInfo = new sydania.Model.Shop.DeliverAreaInfo();
        DeliveryMoneyInfo = objDeliverArea.GetDeliveTimeandMoney(ShopId, addressinfo.AreaId);
       
        string Nameandregion = string.Empty;
        string name = "顾客";
        if (duser.IsLogin() == 1)
        {
            UserSimpleInfo luser = objUser.GetUserSimpleInfo(duser.getUserID());
            if (luser != null)
                name = luser.NickName; 
        }
        // The address's contact person, when set, replaces the nickname in the greeting.
        if(addressinfo.ContactPerson!="")
         name = addressinfo.ContactPerson;
        Nameandregion = "尊敬的<span style=\"color:#f00\">" + HttpUtility.HtmlEncode(name.ToString()) + "</span>，您好！";
                    
        sydania.Model.Location.AreaInfo areainfo = new sydania.Model.Location.AreaInfo();
        areainfo = objArea.GetInfoById(addressinfo.AreaId);

        string block = string.Empty;
        block = "您选择的楼宇/小区是" + "<span class='f_import'>" + areainfo.Name + "（" + areainfo.RegionName + "）" + "</span>" + "，";
        if (objDeliverArea.IsInByAreaId(ShopId, addressinfo.AreaId))
        {
            block += "本店送达的免费起送金额是：<span style=\"color:#f00\">" + DeliveryMoneyInfo.DeliveryMoney + "元以上（含" + DeliveryMoneyInfo.DeliveryMoney + "元）</span>。预计送达时间是：<span style=\"color:#f00\">" + DeliveryMoneyInfo.ResponseTime + "分钟</span>。";
            // Stores AddressID rather than AreaID, which feeds the logged-in fallback in
            // Page_Load.
            orderOtherInfo.AddressID = AddressId;
            orderOtherInfo.AreaDeliveryMoney = Convert.ToSingle(DeliveryMoneyInfo.DeliveryMoney);
            orderOtherInfo.ResponseTime = DeliveryMoneyInfo.ResponseTime;
            objOrderOther.SaveInfo(orderOtherInfo);
        }
        else 
        {
            // Unlike GetAreaStateHtml, an undeliverable address gets an explicit refusal plus the
            // same contact links as ServiceContact.
            block += "我们目前还不能送到这里！";
            block += "<br />您可以通过人工服务联系我们，QQ：<a class='normal' href='tencent://message/?uin=10000001&Site=www.shop.example&Menu=yes'>10000001</a>、MSN：<a class='normal' href='msnim:chat?contact=support@shop.example'>support@shop.example</a>";
        }
        
        string result = Nameandregion + block;

        return result;
    }

    /// <summary>
    /// 显示已选地址
    /// </summary>
    private void ShowAddressList()
    {
        IList<UserAddressInfo> list = GetAddressList();
        // A null list leaves ltlTypeName untouched.
        if (list == null)
            return;

        string str = "";
        foreach (UserAddressInfo myinfo in list)
        {
            // The label is the encoded TypeName, or the area name when TypeName is empty.
            string strOriginal = myinfo.TypeName == "" ? myinfo.AreaName:Server.HtmlEncode(myinfo.TypeName);

            string strShow = "";
            // Labels longer than four characters are cut to four plus "..", so "Home Office" shows
            // as "Home.."; the title attribute keeps the full text.
            if (strOriginal.Length > 4) strShow = strOriginal.Substring(0, 4) + "..";
            else strShow = strOriginal;

            // Each item calls the client function Delive_AddressIsCanMsg with the address id.
            str += "<li><a href='javascript:Delive_AddressIsCanMsg(" + myinfo.Id + ");' title='" + strOriginal + "'>" + strShow + "</a></li>";
        }

        
        ltlTypeName.Text = str;
    }
}
