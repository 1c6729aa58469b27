/*
 * Lets a shop manager add and delete gift classes, and lets any caller read the class list, all
 * through AjaxPro calls from the page's client script. The methods share one GiftClass business
 * object, and the write methods run only when IsShopManager passes.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using sydania.BLL;
using sydania.Model;
using sydania.BLL.admin;


public partial class Rest_Gift_AddGiftClass : System.Web.UI.Page
{
    GiftClass objclass = new GiftClass();
    GiftClassInfo objinfo = new GiftClassInfo();
    AdminUser au = new AdminUser();
    sydaniaUser du = new sydaniaUser();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // AjaxPro registration happens on the first load only, so the client script proxy is
            // emitted once with the initial page.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(Rest_Gift_AddGiftClass));
        }
    }

    #region 添加类别
    [AjaxPro.AjaxMethod]
    public int addClass(string name, int id)
    {
        // A caller who is not a shop manager gets 0, and AddGiftClass is never reached.
        if (!du.IsShopManager())
            return 0;
        return objclass.AddGiftClass(name, id);
    }
    #endregion 添加类别

    #region 删除类别
    [AjaxPro.AjaxMethod]
    public int DelClass(int id)
    {
        // This is the same manager gate as addClass; for others, DelGift is not called.
        if (!du.IsShopManager())
            return 0;
        return objclass.DelGift(id);
    }
    #endregion 删除类别

    #region 获取类表
    [AjaxPro.AjaxMethod]
    public DataTable GetClass()
    {
        // There is no manager check here, so the class list is readable by any caller.
        return objclass.GetClass(0);
    }
    #endregion 获取类表
}
