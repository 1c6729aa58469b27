/*
 * Lets a signed-in user post a review of a restaurant, or a manager edit an existing one, through
 * the Ajax-callable Add method. On the first request Page_Load reads restID and ShopCommentsID
 * from the query into hidden fields and shows the restaurant name. For an existing review id it
 * also fills the form through loadData, and any exception along the way is swallowed. Add checks
 * the login and, for edits, management rights on the stored review's shop. It then clamps the two
 * scores to configured bounds and saves through the ShopComments BLL.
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
    public partial class ShopCommentsAdd : System.Web.UI.UserControl
    {
        private SydaniaClass dc = new SydaniaClass();
        private sydaniaUser du = new sydaniaUser();

        /// <summary>
        /// Scores of the review being edited, set by loadData. They stay 0 for a new review.
        /// </summary>
        public int KPoint = 0;
        public int SPoint = 0;

        protected void Page_Load(object sender, EventArgs e)
        {
            AjaxPro.Utility.RegisterTypeForAjax(typeof(ShopCommentsAdd));
            if (!Page.IsPostBack)
            {
                try
                {
                    hidRestID.Value = sydania.Utility.Global.RequestInt("restID");
                    // ShopCommentsID defaults to 0, which both Page_Load and loadData treat as a
                    // new review. restID is stored as RequestInt returns it and parsed below, so a
                    // non-integer value throws into the swallowing catch.
                    hidShopCommentsID.Value = sydania.Utility.Global.RequestInt("ShopCommentsID", 0).ToString();
                    sydania .BLL.Rest rest = new sydania .BLL.Rest ();

                    if (int.Parse(hidShopCommentsID.Value) > 0)
                    {
                        rest.IsManager(int.Parse(hidRestID.Value));
                    }
                    else
                    {
                        // For a new review the editable post-time field is hidden, and the label
                        // shows the current server time instead.
                        tbPostTime.Style.Add("display", "none");
                        lblPostTime.Text = DateTime.Now.ToString();
                    }

                    sydania .Model .RestInfo restInfo = new sydania .Model .RestInfo ();
                    restInfo = rest.GetInfo(int.Parse(hidRestID.Value));
                    lblRestName.Text = restInfo.Name;

                    loadData();
                }
                catch
                {
                }
            }

        }
        private void loadData()
        {
            //修改
            if (int.Parse(hidShopCommentsID.Value) > 0)
            {
                sydania.BLL.ShopComments shopComments = new sydania.BLL.ShopComments();
                sydania.Model.ShopCommentsInfo shopCommentsInfo = new sydania.Model.ShopCommentsInfo();
                shopCommentsInfo.ShopCommentsID = int.Parse(hidShopCommentsID.Value);
                shopCommentsInfo.ShopId = int.Parse(hidRestID.Value);
                // The lookup sends both the review id and the restaurant id. The object it returns
                // replaces the one built here.
                shopCommentsInfo = shopComments.GetInfo(shopCommentsInfo);
                hidUserID.Value = shopCommentsInfo.UserId.ToString();
                tbTitle.Text = dc.replaceBadStr(shopCommentsInfo.Title);
                tbPostTime.Text = DateTime.Parse(shopCommentsInfo.PostTime).ToString();
                KPoint = shopCommentsInfo.KPoint;
                SPoint = shopCommentsInfo.SPoint;
                tbFMenu.Text = dc.replaceBadStr(shopCommentsInfo.FMenu);
                fckContent.Value = dc.replaceBadStr(shopCommentsInfo.Content);
                lblNickName.Text = shopCommentsInfo.NickName;
            }
        }

        /// <summary>
        /// ajax添加点评
        /// </summary>
        /// <param name="ShopId">店铺Id</param>
        /// <param name="Id">评点Id</param>
        /// <param name="Title">评点标题</param>
        /// <param name="KPoint">口味评分</param>
        /// <param name="HPoint">环境评分</param>
        /// <param name="SPoint">服务评分</param>
        /// <param name="PersonAvg">人均消费</param>
        /// <param name="FPoint">就餐特征</param>
        /// <param name="FMenu">推荐菜式</param>
        /// <param name="ClassLabel">菜系/风格</param>
        /// <param name="CarStation">到达方式</param>
        /// <param name="Content">评点内容</param>
        /// <param name="PostTime">发布时间</param>
        /// <returns>1新增成功  2修改成功</returns>
        [AjaxPro.AjaxMethod]
        public string Add(int ShopId, int Id, string Title, int KPoint,
            int HPoint, int SPoint, int PersonAvg, int FPoint, string FMenu,
            string ClassLabel, string CarStation, string Content, string PostTime)
        {
            // A fresh user object is created for this call. Add reads none of the hidden fields or
            // state set in Page_Load, only its parameters.
            sydaniaUser du = new sydaniaUser();
            if (!(du.IsLogin() > 0))
            {
                return "请您先登陆！";
            }

            sydania .BLL .Rest restInfo = new sydania.BLL.Rest();
            // For an edit, rights are checked against the shop of the stored review. That stored
            // ShopId then replaces the one the client sent.
            if (Id > 0)
            {
                sydania.BLL.ShopComments storedComments = new sydania.BLL.ShopComments();
                sydania.Model.ShopCommentsInfo storedInfo = new sydania.Model.ShopCommentsInfo();
                storedInfo.ShopCommentsID = Id;
                storedInfo = storedComments.GetInfo(storedInfo);
                if (storedInfo == null || !restInfo.IsManager(storedInfo.ShopId))
               {
                  return "你没有管理权限！";
                }
                ShopId = storedInfo.ShopId;
            }

            // Scores are clamped to the KPointMin/KPointMax and SPointMin/SPointMax application
            // settings, read and parsed at each comparison. For example, with max 5 and min 1, a
            // KPoint of 9 becomes 5 and 0 becomes 1. HPoint, FPoint and PersonAvg are passed
            // through unchanged.
            if(KPoint >int.Parse (Global.GetApp("KPointMax")))
                KPoint =  int.Parse(Global.GetApp("KPointMax"));
            if (KPoint < int.Parse(Global.GetApp("KPointMin")))
                KPoint =  int.Parse(Global.GetApp("KPointMin"));
            if (SPoint > int.Parse(Global.GetApp("SPointMax")))
                SPoint =  int.Parse(Global.GetApp("SPointMax"));
            if (SPoint < int.Parse(Global.GetApp("SPointMin")))
                SPoint = int.Parse(Global.GetApp("SPointMin"));
            // Whitespace-only content is rejected after the login and rights checks, before
            // anything is saved.
            if (Content.Trim().Length == 0)
            {
                return "请填写内容！";
            }
            sydania.BLL.ShopComments shopComments = new sydania.BLL.ShopComments();
            sydania.Model.ShopCommentsInfo shopCommentsInfo = new sydania.Model.ShopCommentsInfo();
            shopCommentsInfo.ShopId = ShopId;
            shopCommentsInfo.ShopCommentsID = Id;
            //修改
            if (Id > 0)
            {
                // For an edit UserId is set to -1 rather than the editor's id. For a new review it
                // is the signed-in user's id.
                shopCommentsInfo.UserId = -1;
            }
            //新增
            else
                shopCommentsInfo.UserId = du.getUserID();
            shopCommentsInfo.Title = Title;
            shopCommentsInfo.KPoint = KPoint;
            shopCommentsInfo.HPoint = HPoint;
            shopCommentsInfo.SPoint = SPoint;
            shopCommentsInfo.PersonAvg = PersonAvg;
            shopCommentsInfo.FPoint = FPoint;
            shopCommentsInfo.FMenu = FMenu;
            shopCommentsInfo.ClassLabel = ClassLabel;
            shopCommentsInfo.CarStation = CarStation;
            shopCommentsInfo.Content = Content;
            shopCommentsInfo.IP = HttpContext.Current.Request.UserHostAddress;

            // Id 0 marks a new review, which always gets the current server time. Otherwise the
            // client's PostTime is stored trimmed, unless ShopId is 0.
            if (ShopId == 0 || Id == 0)
                shopCommentsInfo.PostTime = DateTime.Now.ToString();
            else
                shopCommentsInfo.PostTime = PostTime.Trim();

            int ret = shopComments.Add(shopCommentsInfo);

            // The reply is chosen by Id alone: "1" when Id is 0 and "2" for any other Id.
            if (Id == 0)
            {
                return "1";
            }
            return "2";
        }
    }
}
