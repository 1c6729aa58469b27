/*
 * Control for managing one restaurant's recruitment bulletins, built like RestNewsManage but bound
 * to "5" for the class filter and restaurant lookup. Each request requires a login and registers
 * the class through the Ajax library. The first load reads the restaurant id and state from the
 * query string. Delete and UpdateState load the bulletin and proceed only when the caller manages
 * its restaurant, returning "1" for a business result of 1 and an empty string otherwise.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.Utility;
using sydania.BLL;
using sydania.Model;
using Ajax;

namespace sydania.Web.Controls.Rest.Manage
{
    using RestBulletin = sydania.BLL.RestBulletin;
    public partial class RestRecruitmentManage : System.Web.UI.UserControl
    {
        sydaniaUser du = new sydaniaUser();
        public int RestID = 0;
        /// <summary>
        /// Assigned on every request, including postbacks, ahead of the login check.
        /// </summary>
        public string LoginUrl = "";
        public int State = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            LoginUrl = du.getLoginUrl();
            du.checkLogin();
            Ajax.Utility.RegisterTypeForAjax(typeof(RestRecruitmentManage));
            if (!Page.IsPostBack)
            {
                // Read only on the first request. On postbacks RestID and State stay at 0.
                RestID = int.Parse(Global.RequestInt("restId"));
                State = Global.RequestInt("state", 1);
                ddlClassBind();
                loadData();
            }
        }

        /// <summary>
        /// 取得当前餐馆基本信息
        /// </summary>
        private void loadData()
        {
            sydania.BLL.Rest objRest = new sydania.BLL.Rest();
            // Passes "5", the same value ddlClassBind uses for ClassIDsIn.
            RestInfo infoRest = objRest.GetInfo(RestID, "5"); 
            lblRestName.Text = infoRest.Name;
        }


        /// <summary>
        /// ddlClass数据绑定
        /// </summary>
        private void ddlClassBind()
        {
            RestBulletinInfo info = new RestBulletinInfo();
            RestBulletin obj = new RestBulletin();
            info.ClassID = 0;
            // The bound rows supply the visible text from the name column and the item value from
            // the id column.
            info.ClassIDsIn = "5";
            DataTable dt = obj.RestBulletinClassGet(info);
            ddlClass.DataSource = dt;
            ddlClass.DataTextField = "name";
            ddlClass.DataValueField = "id";
            ddlClass.DataBind();
        }

        [AjaxMethod()]
        public string Delete(int id)
        {
            RestBulletin obj = new RestBulletin();
            RestBulletinInfo info = new RestBulletinInfo();
            info = obj.GetInfo(id);
            sydania.BLL.Rest objRest = new sydania.BLL.Rest();
            // Rights are judged by the restaurant recorded on the stored bulletin, not by anything
            // the script sends.
            if (!objRest.IsManager(info.RestId))
            {
                return "你没有管理权限";
            }
            else
            {
                sydaniaUser du = new sydaniaUser();
                info.RestBulletId = id;
                info.UserId = du.getUserID();
                int res = obj.Delete(info);
                string returnString = "";
                // Only a result of exactly 1 produces "1". Any other count gives an empty string.
                if (res == 1) returnString = "1";
                return returnString;

            }
        }

        [AjaxMethod()]
        public string UpdateState(int id, int state)
        {
            RestBulletin obj = new RestBulletin();
            RestBulletinInfo info = new RestBulletinInfo();
            info = obj.GetInfo(id);
            sydania.BLL.Rest objRest = new sydania.BLL.Rest();
            if (!objRest.IsManager(info.RestId))
            {
                return "你没有管理权限";
            }
            else
            {
                sydaniaUser du = new sydaniaUser();
                info.RestBulletId = id;
                // The loaded record is updated with just the id and the new state, with no user
                // id, unlike Delete.
                info.State = state;
                int res = obj.UpdateState(info);
                string returnString = "";
                if (res == 1) returnString = "1";
                return returnString;

            }
        }


        [AjaxMethod()]
        public int isLogin()
        {
            // Returns the unmodified IsLogin code, which callers elsewhere read as 1 for logged
            // in.
            return du.IsLogin();
        }
    }
}
