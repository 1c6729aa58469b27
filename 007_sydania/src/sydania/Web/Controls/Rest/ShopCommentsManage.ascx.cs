/*
 * Backs a restaurant's review management list. Page_Load shows the restaurant name and, for
 * non-managers, hides the auditing drop-down with its value set to 1. Delete, Auditing and
 * ReplySave are Ajax methods the client calls for a single review. Delete and Auditing rely on the
 * ShopComments BLL's IsManager code (-1 not signed in, 0 no rights), while ReplySave checks the
 * login and then management of the review's stored shop. Every result or message goes back to the
 * client as a string.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.BLL;
using sydania.Model;
using sydania.Utility;

namespace sydania.Web.Controls.Rest
{
    public partial class ShopCommentsManage : System.Web.UI.UserControl
    {
        /// <summary>
        /// Refreshed from the state query value on every request, postbacks included, with "-2" as
        /// the default.
        /// </summary>
        public string Tstate = "-2";

        protected void Page_Load(object sender, EventArgs e)
        {
            Tstate = Global.Request("state", "-2");

            AjaxPro.Utility.RegisterTypeForAjax(typeof(ShopCommentsManage));
            if (!Page.IsPostBack)
            {
                hidRestID.Value = sydania.Utility.Global.RequestInt("restID");
                sydania.BLL.Rest restInfo = new sydania.BLL.Rest();
                sydania.BLL.SydaniaClass dc = new SydaniaClass();
                // hidRestID holds the raw RequestInt result, so a non-integer restID makes
                // int.Parse throw here.
                if (restInfo.IsManager(int.Parse(hidRestID.Value)))
                {
                    // An empty display value leaves the drop-down visible for managers.
                    ddlAuditing.Attributes.Add("style", "display:");
                }
                else
                {
                    ddlAuditing.Attributes.Add("style", "display:none");
                    dc.setDdlByValue(ddlAuditing, "1");
                }
                sydania.Model.RestInfo rest = new sydania.Model.RestInfo();
                rest = restInfo.GetInfo(int.Parse(hidRestID.Value));
                lblRestName.Text = rest.Name;
                // Any change of the drop-down runs the client-side GetList(1).
                ddlAuditing.Attributes.Add("onchange", "GetList(1)");

            }
        }
        private void loadPage()
        {
        }

        /// <summary>
        /// AJAX删除点评信息
        /// </summary>
        /// <param name="id">点评ID</param>
        /// <param name="restID">餐厅ID</param>
        /// <returns>未登录或没有管理权限时返回提示，否则返回删除结果</returns>
        [AjaxPro.AjaxMethod]
        public string Delete(int id, int restID)
        {
            sydania.Model.ShopCommentsInfo shopCommentsInfo = new sydania.Model.ShopCommentsInfo();
            sydania.BLL.ShopComments shopCommentsBLL = new sydania.BLL.ShopComments();
            shopCommentsInfo.ShopCommentsID = id;
            int isManager = shopCommentsBLL.IsManager(shopCommentsInfo, restID);

            // Any IsManager result other than -1 and 0 goes on to deletion, and the BLL's result
            // is returned as text.
            if (isManager == -1)
                return "请您先登陆";
            else if (isManager == 0)
                return "您没有管理权限";

            return shopCommentsBLL.Delete(shopCommentsInfo).ToString();
        }

        [AjaxPro.AjaxMethod]
        public string Auditing(int id, int restID, int Auditing)
        {
            sydania.Model.ShopCommentsInfo shopCommentsInfo = new sydania.Model.ShopCommentsInfo();
            sydania.BLL.ShopComments shopCommentsBLL = new sydania.BLL.ShopComments();
            shopCommentsInfo.ShopCommentsID = id;
            int isManager = shopCommentsBLL.IsManager(shopCommentsInfo, restID);
            if (isManager == -1)
                return "请您先登陆";
            else if (isManager == 0)
                return "您没有管理权限";
            else if (Auditing == -1 || Auditing == 0 || Auditing == 1)
            {
                shopCommentsInfo.Auditing = Auditing;
                return shopCommentsBLL.Auditing(shopCommentsInfo).ToString();
            }
            else
            {
                return "审核参数错误";
            }
        }

        /// <summary>
        /// AJAX保存评论回复
        /// </summary>
        /// <param name="id">评论ID</param>
        /// <param name="replyContent">回复</param>
        /// <returns></returns>
        [AjaxPro.AjaxMethod]
        public string ReplySave(int id,  string replyContent)
        {
            sydania.BLL.sydaniaUser user = new sydania.BLL.sydaniaUser();
            if (!(user.IsLogin() > 0))
            {
                return "请您先登录！";
            }
            sydania.Model.ShopCommentsInfo shopCommentsInfo = new sydania.Model.ShopCommentsInfo();
            sydania.BLL.ShopComments shopCommentsBLL = new sydania.BLL.ShopComments();
            shopCommentsInfo.ShopCommentsID = id;
            // The review is loaded first so that rights are checked against its stored ShopId, not
            // against a restaurant id from the client.
            shopCommentsInfo = shopCommentsBLL.GetInfo(shopCommentsInfo);
            sydania.BLL.Rest rest = new sydania.BLL.Rest();
            if (!rest.IsManager(shopCommentsInfo.ShopId, user.getUserID()))
            {
                return "您没有管理权限！";
            }

            // ReplySource 1 and the replier's id are set on the loaded review, and ShopCommentsID
            // is set again to the requested id before ReplyAdd.
            shopCommentsInfo.ReplySource = 1;
            shopCommentsInfo.ReplyUserId = user.getUserID();
            shopCommentsInfo.ShopCommentsID = id;
            // The reply is trimmed and its single quotes doubled before ReplyAdd. For example,
            // it's becomes it''s.
            shopCommentsInfo.Reply = replyContent.Trim().Replace("'","''");
            return shopCommentsBLL.ReplyAdd(shopCommentsInfo).ToString();
        }
    }
}
