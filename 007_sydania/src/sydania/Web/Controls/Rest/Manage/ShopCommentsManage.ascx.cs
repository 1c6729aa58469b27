/*
 * A user control for a restaurant's shop comments, where client script loads the list itself
 * through AjaxPro. On first load it stores restID in a hidden field, calls CheckManger for that
 * restaurant, shows the restaurant name, fills the {0} in the add-comment link with the restaurant
 * id, and makes the auditing drop-down call GetList(1) when it changes. The Ajax methods Delete,
 * Auditing and ReplySave each check the login and management rights themselves before calling
 * ShopComments.
 */
using System;
using System.Web.UI;

using AjaxPro;
using sydania.Utility;
using sydania.BLL;
using sydania.Model;

namespace sydania.Web.Controls.Rest.Manage
{
    /// <summary>
    /// 餐厅内购物评价
    /// </summary>
    public partial class ShopCommentsManage : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            AjaxPro.Utility.RegisterTypeForAjax(typeof(ShopCommentsManage));

            if (!Page.IsPostBack)
            {
                hidRestID.Value = Global.RequestInt("restID");

                sydania.BLL.Rest rest = new sydania.BLL.Rest();
                rest.CheckManger(int.Parse(hidRestID.Value));
                RestInfo restInfo = new RestInfo();
                restInfo = rest.GetInfo(int.Parse(hidRestID.Value));

                lblRestName.Text = restInfo.Name;

                // The link's href holds a {0} placeholder, which is replaced with the restaurant
                // id.
                lnkCommentsAdd.HRef = lnkCommentsAdd.HRef.Replace("{0}", restInfo.RestId.ToString());

                ddlAuditing.Attributes.Add("onchange", "GetList(1)");
            }
        }

        private void loadPage()
        {

        }

        [AjaxPro.AjaxMethod()]
        public string Delete(int id, int restID)
        {
            ShopCommentsInfo modelInfo = new ShopCommentsInfo();
            ShopComments bllInfo = new ShopComments();

            modelInfo.ShopCommentsID = id;

            // IsManager returns -1 when no one is logged in and 0 when the user lacks rights. Any
            // other value lets the delete go ahead.
            int checkManageResult = bllInfo.IsManager(modelInfo, restID);

            if (checkManageResult == -1) return "请您先登陆";
            else if (checkManageResult == 0) return "您没有管理权限";
            else return bllInfo.Delete(modelInfo).ToString();
        }

        [AjaxPro.AjaxMethod()]
        public string Auditing(int id, int restID, int Auditing)
        {
            ShopCommentsInfo modelInfo = new ShopCommentsInfo();
            ShopComments bllInfo = new ShopComments();

            modelInfo.ShopCommentsID = id;

            int checkManageResult = bllInfo.IsManager(modelInfo, restID);

            if (checkManageResult == -1) return "请您先登陆";
            else if (checkManageResult == 0) return "您没有管理权限";
            else if (Auditing == -1 || Auditing == 0 || Auditing == 1)
            {
                modelInfo.Auditing = Auditing;

                return bllInfo.Auditing(modelInfo).ToString();
            }
            else
            {
                return "审核参数错误";
            }
        }

        /// <summary>
        /// 商家回复用户
        /// </summary>
        [AjaxPro.AjaxMethod()]
        public string ReplySave(int id, string replyContent)
        {
            sydaniaUser du = new sydaniaUser();
            if (du.IsLogin() <= 0)
            {
                return "请您先登录！";
            }

            ShopCommentsInfo modelInfo = new ShopCommentsInfo();
            ShopComments bllInfo = new ShopComments();

            modelInfo.ShopCommentsID = id;
            // The comment is loaded again to get its ShopId, and the current user must manage that
            // shop before a reply is saved.
            modelInfo = bllInfo.GetInfo(modelInfo);

            sydania.BLL.Rest rest = new sydania.BLL.Rest();
            if(!rest.IsManager(modelInfo.ShopId,du.getUserID()))
            {
                return "您没有管理权限！";
            }

            // ReplySource 1 marks the reply as coming from the merchant. The id is set again
            // because GetInfo returned a new object.
            modelInfo.ReplySource = 1;
            modelInfo.ReplyUserId = du.getUserID();
            modelInfo.ShopCommentsID = id;
            modelInfo.Reply = replyContent.Trim();

            return bllInfo.ReplyAdd(modelInfo).ToString();
        }
    }
}
