/*
 * Backs the bulletin management view for one restaurant. Page_Load calls checkLogin, stores the
 * login URL and registers the type with the Ajax library. Only on the first request does it read
 * restId and state (default 2) into the public fields, bind the class filter and show the
 * restaurant name. Delete and UpdateState are Ajax methods. Each loads the bulletin, checks
 * IsManager against its RestId and returns a message text if that fails; otherwise it returns "1"
 * when the business call reports 1 and an empty string for any other result.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using sydania.Model;

using sydania.Utility;
using sydania.BLL;
using System.Data;

using Ajax;

namespace sydania.Web.Controls.Rest.Manage
{
using RestBulletin = sydania.BLL.RestBulletin;
public partial class RestBulletinManage : System.Web.UI.UserControl
{
    sydaniaUser du = new sydaniaUser();

    public int RestID =0;
    public string LoginUrl = "";
    public int State = 0;
    protected void Page_Load(object sender, EventArgs e)
    {
        LoginUrl = du.getLoginUrl();
        du.checkLogin();
        Ajax.Utility.RegisterTypeForAjax(typeof(RestBulletinManage));
        if (!this.Page.IsPostBack)
        {
            // RestID and State are set only here, so they stay at their initial 0 on postbacks.
            RestID = int.Parse(Global.RequestInt("restId"));
            State = Global.RequestInt("state", 2);
            ddlClassBind();
            loadData();
        }
    }

    private void loadData()
    {
        sydania.BLL.Rest bll = new sydania.BLL.Rest();
        // The "1,2,3" filter matches the class ids used in ddlClassBind.
        RestInfo info = bll.GetInfo(RestID,"1,2,3");

        this.lblRestName.Text = info.Name;
    }

   
    /// <summary>
    /// 绑定公告分类列表
    /// </summary>
    private void ddlClassBind()
    {
        RestBulletinInfo info = new RestBulletinInfo();
        RestBulletin bll = new RestBulletin();
        info.ClassID = 0;
        info.ClassIDsIn = "1,2,3";
        DataTable dtT = bll.RestBulletinClassGet(info);
        ddlClass.DataSource = dtT;
        ddlClass.DataTextField = "name";
        ddlClass.DataValueField = "id";
        ddlClass.DataBind();
        // The "0" placeholder is inserted after DataBind, so binding does not remove it.
        ddlClass.Items.Insert(0, new ListItem("全部", "0"));
    }

    [AjaxMethod]
    public string Delete(int id)
    {
        RestBulletin bll = new RestBulletin();  
        RestBulletinInfo infoT = new RestBulletinInfo();
        infoT = bll.GetInfo(id);
        sydania.BLL.Rest reBll = new sydania.BLL.Rest();
        if (!reBll.IsManager(infoT.RestId))
        {
            return "你没有管理权限";
        }
        else
        {
            sydaniaUser du = new sydaniaUser();

            // The id and the current user id are set on the loaded record before it is passed to
            // Delete.
            infoT.RestBulletId = id;
            infoT.UserId = du.getUserID();
            int i = bll.Delete(infoT);
            string s = "";
            if (i == 1)
                s = "1";
            return s;
        }
    }

    [AjaxMethod]
    public string UpdateState(int id, int state)
    {
        RestBulletin bll = new RestBulletin();
        RestBulletinInfo infoT = new RestBulletinInfo();
        infoT = bll.GetInfo(id);
        sydania.BLL.Rest reBll = new sydania.BLL.Rest();
        if (!reBll.IsManager(infoT.RestId))
        {
            return "你没有管理权限";
        }
        else
        {
            sydaniaUser du = new sydaniaUser();

            infoT.RestBulletId = id;
            infoT.State = state;
            int i = bll.UpdateState(infoT);
            string s = "";
            if (i == 1)
                s = "1";
            return s;
        }
    }

    [AjaxMethod]
    public int isLogin()
    {
        return du.IsLogin();
    }
}
}
