/*
 * Lets the restaurant-chain management page call this control's methods from client script through
 * AjaxPro, so each call runs on the server. Page load registers the class for Ajax and enforces
 * login. Each Ajax method rechecks login through the shared user field and then hands the work to
 * the Rest business layer. Search, set, delete and list operations report a refusal as null, -1 or
 * a message string.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using sydania.BLL;
using sydania.Model;
using sydania.Utility;
using System.Web.Profile;
using AjaxPro;

namespace sydania.Web.Controls.Rest.Manage
{
    public class RestChainRelationManage : System.Web.UI.UserControl
    {
        /// <summary>
        /// Shared by every method for the login check and for the current user's ID.
        /// </summary>
        sydaniaUser du = new sydaniaUser();

        protected DefaultProfile Profile
        {
            get { return ((DefaultProfile)(this.Context.Profile)); }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)(this.Context.ApplicationInstance); }
        }
        //====================!
        protected void Page_Load(object sender, EventArgs e)
        {
            // Registration exposes the [AjaxMethod] methods below to the page's script; without it
            // the client-side calls have no server endpoint.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(RestChainRelationManage));//ajax注册
            du.checkLogin();
        }
        #region 方法
        /// <summary>
        /// 按餐厅名字搜索餐厅
        /// </summary>
        /// <param name="restName"></param>
        /// <returns></returns>
        [AjaxMethod]
        public DataTable searchRest(string restName)
        {
            // A negative IsLogin result counts as not logged in, and the method returns null.
            if (du.IsLogin() < 0)
            {
                return null;
            }

            // A blank or whitespace-only name returns null without querying, and the search uses
            // the trimmed name.
            if (restName.Trim().Length == 0)
            {
                return null;
            }

            sydania.BLL.Rest restBll = new sydania.BLL.Rest();
            sydania.Model.RestInfo restModel = new sydania.Model.RestInfo();
            restModel.UserId = du.getUserID();
            restModel.Name = restName.Trim();
            // Filters by the current user's ID and the trimmed name; only the Data table of the
            // result reaches the client.
            sydania.Model.DataTableData dtd = restBll.GetDataTableData(restModel, -1, 1);
            return dtd.Data;
        }

        /// <summary>
        /// 设置关系餐厅
        /// </summary>
        /// <param name="mainRestID">总店</param>
        /// <param name="subRestID">分店</param>
        /// <returns>relationID</returns>
        [AjaxMethod]
        public string setRelation(int mainRestID, int subRestID)
        {
            if (du.IsLogin() < 0)
            {
                return "请您先登录！";
            }

            if (mainRestID == subRestID) return "请选择不同的总店和分店！";

            sydania.BLL.Rest restBll = new sydania.BLL.Rest();
            // The caller must manage both restaurants, not just one of them.
            if (!restBll.IsManager(mainRestID) || !restBll.IsManager(subRestID)) return "您没有管理权限！";

            string result = "";
            // Both checks run, so their messages accumulate; if both fail, the client gets two
            // newline-separated lines.
            if (restBll.IsRelationRest(mainRestID) == 2) result += "\n选定的总店已经是其他店的分店！";//总店已经是分店
            if (restBll.IsRelationRest(subRestID) > 0) result += "\n选定的分店已经存在连锁关系！";
            if (result.Trim().Length > 0) return result;

            // On success the client gets a numeric string, so it must tell that apart from the
            // message strings above.
            return restBll.SetRelation(mainRestID, subRestID).ToString();
        }
        /// <summary>
        /// 删除关系餐厅
        /// </summary>
        /// <param name="mainRestID"></param>
        /// <param name="subRestID"></param>
        /// <returns>1：成功，-1：没登录或不管理其中一家</returns>
        [AjaxMethod]
        public int deleteRelation(int mainRestID, int subRestID)
        {
            if (du.IsLogin() < 0)
            {
                return -1;
            }

            sydania.BLL.Rest restBll = new sydania.BLL.Rest();
            if (!restBll.IsManager(mainRestID) && !restBll.IsManager(subRestID)) return -1;

            // Passes the business layer's result straight back, documented as 1 on success.
            return restBll.DeleteRelation(mainRestID, subRestID);
        }
        /// <summary>
        /// 获取餐厅承包关系
        /// </summary>
        /// <param name="mainRestID"></param>
        /// <param name="subRestID"></param>
        /// <returns></returns>
        [AjaxMethod]
        public DataTable getRelation(int mainRestID, int subRestID)
        {
            if (du.IsLogin() < 0)
            {
                return null;
            }

            sydania.BLL.Rest restBll = new sydania.BLL.Rest();

            return restBll.GetRelation(mainRestID, subRestID);
        }
        /// <summary>
        /// 获取我管理的餐厅的关系列表
        /// </summary>
        /// <returns></returns>
        [AjaxMethod]
        public DataTable getMyRelationList()
        {
            if (du.IsLogin() < 0)
            {
                return null;
            }

            sydania.BLL.Rest restBll = new sydania.BLL.Rest();

            // Uses the three-argument overload with zero restaurant IDs and the current user's ID.
            return restBll.GetRelation(0, 0, du.getUserID());
        }
        #endregion
    }
}
