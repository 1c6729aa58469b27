/*
 * Add-or-edit form for a restaurant review. Page_Load copies the restaurant and review ids from
 * the query string into hidden fields and parses them back wherever they are needed. A positive
 * review id means edit mode: the stored review fills the form, and a non-manager goes through
 * ShopComments.CheckManager. Id 0 means a new review showing the current time. The Ajax Add method
 * checks login, management rights, title and content, clamps KPoint and SPoint to app-setting
 * bounds, and saves through ShopComments.Add.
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

namespace sydania.Web.Controls.Rest.Manage
{
    public partial class ShopCommentsAdd : System.Web.UI.UserControl
    {
        sydania.BLL.SydaniaClass dc = new SydaniaClass();
        sydaniaUser du = new sydaniaUser();

        /// <summary>
        /// Filled from the stored review in edit mode; both stay 0 for a new review.
        /// </summary>
        public int KPoint = 0;
        public int SPoint = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            AjaxPro.Utility.RegisterTypeForAjax(typeof(ShopCommentsAdd));
            hidRestID.Value = Global.RequestInt("restID");
            // The hidden fields hold the ids as strings, and every later use parses them again
            // with int.Parse.
            hidShopCommentsID.Value = Global.RequestInt("ShopCommentsID", 0).ToString();
            sydania.BLL.Rest objrest = new sydania.BLL.Rest();
            ShopComments objshopcomments;
            ShopCommentsInfo infoshopcomments;
            // Edit mode. A caller who doesn't manage the restaurant is handed to CheckManager with
            // only the review id set.
            if(int.Parse(hidShopCommentsID.Value)>0)
            {
                if (!objrest.IsManager(int.Parse(hidRestID.Value)))
                {
                    objshopcomments = new ShopComments();
                    infoshopcomments = new ShopCommentsInfo();
                    infoshopcomments.ShopCommentsID = int.Parse(hidShopCommentsID.Value);
                    objshopcomments.CheckManager(infoshopcomments);
                }
            }
            else
            {
                // New review: the post-time box is hidden with CSS, and the label shows the
                // current server time instead.
                tbPostTime.Style.Add("display", "none");
                lblPostTime.Text = DateTime.Now.ToString() ;
            }
            RestInfo inforest=new RestInfo();
            // The restaurant name is loaded and shown in both modes.
            inforest=objrest.GetInfo(int.Parse(hidRestID.Value));
            lblRestName.Text = inforest.Name;
            loadData();
        }


        private void loadData()
        {
            // Runs only for an existing review. Both the review id and the restaurant id are
            // passed to GetInfo.
            if(int.Parse(hidShopCommentsID.Value)>0)
            {
                ShopComments objshopcomments = new ShopComments();
                ShopCommentsInfo infoshopcomments = new ShopCommentsInfo();
                infoshopcomments.ShopCommentsID = int.Parse(hidShopCommentsID.Value);
                infoshopcomments.ShopId = int.Parse(hidRestID.Value);
                infoshopcomments = objshopcomments.GetInfo(infoshopcomments);
                
                hidUserID.Value = infoshopcomments.UserId.ToString();
                // Title, menu and content go through replaceBadStr before entering the form. The
                // nickname is shown as stored.
                tbTitle.Text = dc.replaceBadStr(infoshopcomments.Title);
                // PostTime is stored as text and reformatted through DateTime.Parse, which throws
                // on unparseable values.
                tbPostTime.Text = DateTime.Parse(infoshopcomments.PostTime).ToString();
                KPoint = infoshopcomments.KPoint;
                SPoint = infoshopcomments.SPoint;
                tbFMenu.Text = dc.replaceBadStr(infoshopcomments.FMenu);
                fckContent.Value = dc.replaceBadStr(infoshopcomments.Content);
                lblNickName.Text = infoshopcomments.NickName;
            }
        }
        [AjaxPro.AjaxMethod]
        public string Add(int ShopId, int Id, string Title, int KPoint, int HPoint, int SPoint, int PersonAvg, int FPoint, string FMenu, string ClassLabel, string CarStation, string Content,string  PostTime)
        {
            sydaniaUser du = new sydaniaUser();
            // Checks run in order, and the first failure's message is returned: not logged in, not
            // a manager of ShopId, empty title, then empty content.
            if (du.IsLogin()<=0) { return "请您先登陆"; }
            sydania.BLL.Rest objRest = new sydania.BLL.Rest();
            if (!objRest.IsManager(ShopId)) { return "你没有管理权限"; }
            if (Title.Trim().Length == 0) { return "请填写标题"; }
            // Out-of-range scores are clamped, not rejected: if KPointMax were 5, a KPoint of 9
            // would become 5. Only KPoint and SPoint are bounded, and HPoint, FPoint and PersonAvg
            // pass through as sent.
            if (KPoint > Int32.Parse(Global.GetApp("KPointMax"))) KPoint = Int32.Parse(Global.GetApp("KPointMax"));
            if (KPoint < Int32.Parse(Global.GetApp("KPointMin"))) KPoint = Int32.Parse(Global.GetApp("KPointMin"));
            if (SPoint > Int32.Parse(Global.GetApp("SPointMax"))) SPoint = Int32.Parse(Global.GetApp("SPointMax"));
            if (SPoint < Int32.Parse(Global.GetApp("SPointMin"))) SPoint = Int32.Parse(Global.GetApp("SPointMin"));
            if (Content.Trim().Length == 0) { return "请填写内容"; }
            

            ShopComments objShopComments = new ShopComments();
            ShopCommentsInfo infoShopComments = new ShopCommentsInfo();
            infoShopComments.ShopId = ShopId;
            infoShopComments.ShopCommentsID = Id;
            infoShopComments.UserId = du.getUserID();
            infoShopComments.Title = Title;
            infoShopComments.KPoint = KPoint;
            infoShopComments.HPoint = HPoint;
            infoShopComments.SPoint = SPoint;
            infoShopComments.PersonAvg = PersonAvg;
            infoShopComments.FPoint = FPoint;
            infoShopComments.FMenu = FMenu;
            infoShopComments.ClassLabel = ClassLabel;
            infoShopComments.CarStation = CarStation;
            infoShopComments.Content = Content;
            // The client address is recorded from the current request.
            infoShopComments.IP = HttpContext.Current.Request.UserHostAddress;

            // A new review (Id 0) gets the server's current time. An edit keeps the trimmed
            // PostTime text sent by script.
            if (Id == 0) infoShopComments.PostTime = DateTime.Now.ToString(); else infoShopComments.PostTime = PostTime.Trim();

            int res = objShopComments.Add(infoShopComments);
            // Returns "1" for a new review and "2" for an edit, decided by Id.
            if(Id==0)
            {
                return "1";
            }
            else
            {
                return  "2";
            }
        }
    }
}
