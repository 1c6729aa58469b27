/*
 * Lets a logged-in user add a restaurant to their collection through one call from the older Ajax
 * library. AddRestCollect checks the inputs, turns two numeric choices into text labels and
 * appends the record for the current user.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using sydania.BLL;
using sydania.Model;
using sydania.Utility;

using Ajax;


public class User_RestAddCollect : System.Web.UI.Page
{
    protected HtmlForm form1;

    sydaniaUser duser = new sydaniaUser();
    UserRestCollect objCollect = new UserRestCollect();

    protected void Page_Load(object sender, EventArgs e)
    {
        Utility.RegisterTypeForAjax(typeof(User_RestAddCollect));
        duser.checkLogin();
    }
    /// <summary>
    /// Returns "0" on success and a message string otherwise. A blank name or address is rejected
    /// before anything is stored. For both DeliverInfoId and LinkInfoId, 0 picks the first label
    /// and any other value picks the second.
    /// </summary>
    [Ajax.AjaxMethod]
    public string AddRestCollect(string Name, string Phone, string Principal, string Address, int DeliverInfoId, int LinkInfoId)
    {
        if (Name.Trim() == string.Empty)
            return "请填写餐馆名称";
        if (Address.Trim() == string.Empty)
            return "请填写餐馆地址";

        UserRestCollectInfo objInfo = new UserRestCollectInfo();
        objInfo.UserId = duser.getUserID();
        objInfo.Name = Name;
        objInfo.Phone = Phone;
        objInfo.Principal = Principal;
        objInfo.Address = Address;
        objInfo.DeliverInfo = (DeliverInfoId == 0)?"外卖":"不外卖";
        objInfo.LinkInfo = (LinkInfoId == 0) ? "连锁" : "不连锁";

        if (objCollect.Append(objInfo))
            return "0";
        else
            return "更新失败";
    }
}
