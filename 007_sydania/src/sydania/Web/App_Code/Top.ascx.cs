/*
 * Builds the shop header shared by shop pages: the logo and shop name, a strip of recent
 * bulletins, and the navigation links. Page_Load finds its child controls by ID and uses the
 * boolean from GarnoLix.ValidateHelper to choose between two layouts. On the first request it
 * reads restId (default 3), fills the logo and the bulletin strip, and records the host. On every
 * request it sets nowtime and the logged-in user ID, highlights the link for the current page, and
 * substitutes restId into the navigation links. The lblRestID label carries the shop ID between
 * these steps, and GetTopLogoData may replace it.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.Design;
using System.Web.UI.WebControls.WebParts;
using sydania.Utility;
using sydania.BLL;
using sydania.Model;
using GarnoLix;
 

namespace sydania.Web.App_Code
{
    public class Controls_Shop_Top : System.Web.UI.UserControl
    {
      
        /// <summary>
        /// Holds the shop ID as text; GetTopLogoData and GetTopBulletin both parse it, and
        /// GetTopLogoData may overwrite it.
        /// </summary>
        private Label lblRestID;
        /// <summary>
        /// Its text is the number of bulletins requested for the top strip, so it must parse as an
        /// integer.
        /// </summary>
        private Label Limit;
        private Label titleLimit;
        private Label LogoName;
        /// <summary>
        /// Age limit in days below which a live bulletin gets the new image.
        /// </summary>
        private HiddenField hidNewDays;
        /// <summary>
        /// The NavigateUrl of this link and the ImageUrl of the logo are templates in which {0} is
        /// replaced by the shop ID and the logo photo ID.
        /// </summary>
        private HyperLink linkRestPage;
        private Image logoImage;
        private System.Web.UI.HtmlControls.HtmlGenericControl divTop;
        private System.Web.UI.HtmlControls.HtmlGenericControl divBannaRight;
        private System.Web.UI.HtmlControls.HtmlGenericControl divNav;
        /// <summary>
        /// Receives the bulletin strip HTML and is made visible only when at least one bulletin row
        /// comes back.
        /// </summary>
        private System.Web.UI.HtmlControls.HtmlGenericControl TopNotice;
        /// <summary>
        /// These anchors' HRef values contain a {RestId} placeholder filled by BindLinks; the
        /// anchor for the current page also gets the class "sur".
        /// </summary>
        private System.Web.UI.HtmlControls.HtmlAnchor lnkDefault;
        private System.Web.UI.HtmlControls.HtmlAnchor lnkBulletin;
        private System.Web.UI.HtmlControls.HtmlAnchor lnkIntro;
        private System.Web.UI.HtmlControls.HtmlAnchor lnkNews;
        private System.Web.UI.HtmlControls.HtmlAnchor lnkRecruitment;
        private System.Web.UI.HtmlControls.HtmlAnchor lnkRegister;
        private System.Web.UI.HtmlControls.HtmlAnchor lnkIntegral;
        protected void Page_Load(object sender, EventArgs e)
        {
            lblRestID = (Label)this.FindControl("lblRestID");
            Limit = (Label)this.FindControl("Limit");
            titleLimit = (Label)this.FindControl("LitleLimit");
            LogoName = (Label)this.FindControl("LogoName");
            hidNewDays = (HiddenField)this.FindControl("hidNewDays");
            linkRestPage = (HyperLink)this.FindControl("linkRestPage");
            logoImage = (Image)this.FindControl("logoImage");
            divTop = (System.Web.UI.HtmlControls.HtmlGenericControl)this.FindControl("divTop");
            divBannaRight = (System.Web.UI.HtmlControls.HtmlGenericControl)this.FindControl("divBannaRight");
            divNav = (System.Web.UI.HtmlControls.HtmlGenericControl)this.FindControl("divNav");
            TopNotice = (System.Web.UI.HtmlControls.HtmlGenericControl)this.FindControl("TopNotice");
            lnkDefault = (System.Web.UI.HtmlControls.HtmlAnchor)this.FindControl("lnkDefault");
            lnkBulletin = (System.Web.UI.HtmlControls.HtmlAnchor)this.FindControl("lnkBulletin");
            lnkIntro = (System.Web.UI.HtmlControls.HtmlAnchor)this.FindControl("lnkIntro");
            lnkNews = (System.Web.UI.HtmlControls.HtmlAnchor)this.FindControl("lnkNews");
            lnkRecruitment = (System.Web.UI.HtmlControls.HtmlAnchor)this.FindControl("lnkRecruitment");
            lnkRegister = (System.Web.UI.HtmlControls.HtmlAnchor)this.FindControl("lnkRegister");
            lnkIntegral = (System.Web.UI.HtmlControls.HtmlAnchor)this.FindControl("lnkIntegral");
            GarnoLix.ValidateHelper validate = new GarnoLix.ValidateHelper();
            validate.Controls_Shop_Top_Page_Load<Controls_Shop_Top>();
            // When the helper returns true, the top bar is hidden, the nav and banner use
            // Style_nav and banna_right, and lnkRegister and lnkIntegral are shown; otherwise the
            // top bar is shown, the "1" variants of those classes apply, and the two links are
            // hidden.
            if (validate.Controls_Shop_Top_Page_Load<Controls_Shop_Top>())
            {
                divTop.Attributes.Add("style", "display:none");
                divNav.Attributes.Add("class", "Style_nav");
                divBannaRight.Attributes.Add("class", "banna_right");
                lnkRegister.Attributes.Add("style", "display:''");
                lnkIntegral.Attributes.Add("style", "display:''");
            }
            else
            {
                divTop.Attributes.Add("style", "display:''");
                divNav.Attributes.Add("class", "Style_nav1");
                divBannaRight.Attributes.Add("class", "banna_right1");
                lnkRegister.Attributes.Add("style", "display:none");
                lnkIntegral.Attributes.Add("style", "display:none");
            }
              
                if (!IsPostBack)

                {
                    // lblRestID must be set before GetTopLogoData and GetTopBulletin run, since
                    // both parse it.
                    restId = Global.RequestInt("restId", 3);
                    lblRestID.Text = restId.ToString();
                    // Runs before GetTopBulletin because it can replace a zero shop ID with the
                    // shop of the visitor's first order, and the bulletin strip then uses that
                    // shop; the restId field keeps the query value.
                    GetTopLogoData();
                    GetTopBulletin();
                    host = sydania.Utility.MyUrl.GetHost();
                }
                // The hh specifier gives a 12-hour clock with no AM/PM marker, so 15:05 shows as
                // 03:05.
                nowtime = System.DateTime.Now.ToString("yyyy年MM月dd日hh:mm");
                gLoginId = GetUser.getUserID();
                // These run on every request, but restId is assigned only on the first one, so on
                // a postback the links receive its initial 0.
                SetCurrentLink();
                BindLinks();
                //统计评论
                GetComments();
          
         
        }

      
        private void SetNav() {
            this.Page.Title = new sydania.BLL.SydaniaClass().getTitle();
            try {
                this.Page.Title = this.Page.Title;
            }
            catch { }
            sydania.BLL.Rest rest = new sydania.BLL.Rest();
            sydania.Model.RestInfo restinfo = new sydania.Model.RestInfo();
            restinfo = rest.GetInfo(int.Parse(lblRestID.Text));

            string Str = ShopFunction.GetFileTitle();
            if (int.Parse(lblRestID.Text) == 0) {
                
                 Str = "我的订单";
                this.Page.Title=   Str  + restinfo.Name + this.Page.Title ;
            }
            else
                this.Page.Title = Str + " " + restinfo.Name + this.Page.Title;

 
    
           
        }

        /// <summary>
        /// The suite and simple order sources are consulted by GetTopLogoData when the shop ID is
        /// 0.
        /// </summary>
        BLL.SuiteMenuOrderSubmit smo = new sydania.BLL.SuiteMenuOrderSubmit();
        private sydania.BLL.SimpleOrderSubmit smos = new sydania.BLL.SimpleOrderSubmit();

        private void GetTodayOrder()
        {
        }

        /// <summary>
        /// Builds the top bulletin strip for the shop in lblRestID as one HTML string of links,
        /// using the same filter criteria as the side list in the bulletin view.
        /// </summary>
        private void GetTopBulletin()
        {
            //公告
            RestBulletinInfo restBulletinInfo = new RestBulletinInfo();
            restBulletinInfo.RestId = int.Parse(lblRestID.Text.Trim());
            restBulletinInfo.State = 1;
            restBulletinInfo.IsOverdue = -1;
            restBulletinInfo.UserId = 0;
            restBulletinInfo.RestState = 1;
            restBulletinInfo.IsDelete = "0";
            restBulletinInfo.ClassIDsIn = "1,2,3";
            int limit = 0;
            // The count comes from the Limit label instead of being fixed.
            limit = int.Parse(Limit.Text.Trim());
            DataTableData restBulletinData = restBulletin.Get(restBulletinInfo, limit, 1, "", "");
            if (restBulletinData.Data != null)
            {
                // Only this line changes TopNotice's visibility; with no rows the markup's own
                // setting applies.
                if (restBulletinData.Data.Rows.Count > 0)
                {
                    TopNotice.Visible = true;
                }
                string htmlStr = string.Empty;
                for (int i = 0; i < restBulletinData.Data.Rows.Count; i++)
                {
                    DataRow dr = restBulletinData.Data.Rows[i];
                    string remark = "";
                    string Css = "";
                    int isNew = 0;
                    int isDelete = Convert.ToInt32(dr["isDelete"]);//是否作废
                    int isOverdue = Convert.ToInt32(dr["isOverdue"]);//是否过期
                    // Voided and expired bulletins get the RestBulletin1 link class and a remark;
                    // a live bulletin younger than hidNewDays days is flagged as new.
                    if (isDelete == 1)
                    {
                        remark = "&nbsp;&nbsp;（公告作废）";
                        Css = "RestBulletin1";
                    }
                    else if (isDelete == 0 && isOverdue == 1)
                    {
                        remark = "&nbsp;&nbsp;（公告过期）";
                        Css = "RestBulletin1";
                    }
                    else if (isDelete == 0 && isOverdue == 0)
                    {
                        if (DateTime.Now.Subtract(DateTime.Parse(dr["postTime"].ToString())).TotalDays < int.Parse(hidNewDays.Value))
                        {//新公告
                            isNew = 1;
                        }
                    }

                    // Unlike the side list in the bulletin view, titles here are not truncated.
                    string title = dr["title"].ToString();
                    string image = "";
                    if (isNew == 1)
                    {
                        image = "&nbsp;&nbsp;<img src=\"/images/kcnew.gif\"/>";
                    }
                    string cssClass = "";
                    if (dr["classID"].ToString() == "2")
                        cssClass = "Youhui";
                    else if (dr["classID"].ToString() == "3")
                        cssClass = "Xinpin";
                    else
                        cssClass = "Gonggao";
                    // Each bulletin adds a class link and a title link, both opening in a new
                    // window, followed by a run of non-breaking spaces as a separator; text is
                    // HTML-encoded and the IDs are URL-encoded.
                    htmlStr = htmlStr + "<a class=\"" + cssClass + "\" href=\"/BulletinClass/" + Server.UrlEncode(dr["classID"].ToString()) + "/1.aspx\" title=\"" + Server.HtmlEncode(dr["className"].ToString()) + "\"  target=_blank>【" + Server.HtmlEncode(dr["ClassName"].ToString()) + "】</a>&nbsp;<a class=\"" + Css + "\" href=\"/Bulletin/" + Server.UrlEncode(dr["id"].ToString()) + ".aspx\" target=\"_blank\" title=\"" + Server.HtmlEncode(dr["title"].ToString()) + "\">" + Server.HtmlEncode(title) + "</a>" + image + remark + "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;";
                }
                // Assigned once after the loop, so zero rows leave the strip empty.
                TopNotice.InnerHtml = htmlStr;

            }
        }

        /// <summary>
        /// Resolves which shop the header shows, then fills the shop name and substitutes IDs into
        /// the logo and shop-page URL templates.
        /// </summary>
        private void GetTopLogoData()
        {
            // An empty label counts as shop 0.
            if (lblRestID.Text.Trim().Length == 0) lblRestID.Text = "0";
            // For shop 0 the ID is taken from the first suite-menu order, or else from the first
            // simple order; if both lists are empty it stays 0.
            if (int.Parse(lblRestID.Text) == 0)
            {
                IList<sydania.Model.SuiteMenuOrderSubmitInfo> suiteorder = new List<sydania.Model.SuiteMenuOrderSubmitInfo>();
                suiteorder = smo.GetOrder();
                if (suiteorder.Count > 0)
                {
                    lblRestID.Text = suiteorder[0].RestID.ToString();
                }
                else {
                    IList<SimpleOrderSubmitInfo> order =
                        new List<SimpleOrderSubmitInfo>();
                  
                    order = smos.GetOrder();
                    if (order.Count > 0) {
                        lblRestID.Text = order[0].RestID.ToString();
                    }
                }
    
            }
            // A positive ID loads the shop name into LogoName and restname; otherwise both URL
            // templates receive 0 and restname stays empty.
            if (int.Parse(lblRestID.Text) > 0)
            {

                sydania.Model.RestInfo restInfo = new sydania.Model.RestInfo();
                sydania.BLL.Rest rest = new sydania.BLL.Rest();
                restInfo = rest.GetInfo(int.Parse(lblRestID.Text));

                LogoName.Text = restInfo.Name;
                restname = restInfo.Name;
                // Replace changes only the {0} placeholder, so this step takes effect only while
                // the URL still holds the template.
                logoImage.ImageUrl = logoImage.ImageUrl.Replace("{0}", restInfo.LogoPhotoId.ToString());
                linkRestPage.NavigateUrl = linkRestPage.NavigateUrl.Replace("{0}", lblRestID.Text);
            }
            else
            {
                logoImage.ImageUrl = logoImage.ImageUrl.Replace("{0}", "0");
                linkRestPage.NavigateUrl = linkRestPage.NavigateUrl.Replace("{0}", "0");
            }
        }



        /// <summary>
        /// Public values set during Page_Load; restId and host are assigned only on the first
        /// request, while nowtime and gLoginId are assigned on every request.
        /// </summary>
        public   int restId=0;
        public int gLoginId = 0;
        public string host="";
        public string restname="";
        public string nowtime = "";
        private sydania.BLL.RestBulletin restBulletin = new sydania.BLL.RestBulletin();
        private sydania.BLL.Order _orderCount = new sydania.BLL.Order();
    
        /// <summary>
        /// Supplies the logged-in user ID stored in gLoginId.
        /// </summary>
        private sydania.BLL.sydaniaUser GetUser = new sydania.BLL.sydaniaUser();
        ///
        /// 设置当前页面的连接
        ///
        private void SetCurrentLink()
        {
            string filePath = Request.Path;
            // Keeps only the part after the last slash, lowercased, so "/Shop/BulletinView.aspx"
            // becomes "bulletinview.aspx" and matches the case below regardless of the letter case
            // in the URL.
            string fileName = filePath.Substring(filePath.LastIndexOf('/') + 1);
            fileName = fileName.ToLower();
            string classCss = "sur";

            // Detail and list pages share their section's link; comments.aspx and any unlisted
            // page highlight nothing, and both register.aspx and default1.aspx highlight
            // lnkRegister.
            switch (fileName)
            {
                case "default.aspx": //PresentOrder
                    lnkDefault.Attributes["class"] = classCss;
                    break;
                case "intro.aspx": //Intro
                    lnkIntro.Attributes["class"] = classCss;
                    break;
                case "bulletin.aspx": //Bulletin
                case "bulletinview.aspx"://BulletinView
                    lnkBulletin.Attributes["class"] = classCss;
                    break;
                case "news.aspx": //News
                case "newsview.aspx"://NewsView
                    lnkNews.Attributes["class"] = classCss;
                    break;
                case "recruitment.aspx": //Recruitment
                case "recruitmentview.aspx"://RecruitmentView
                    lnkRecruitment.Attributes["class"] = classCss;
                    break;
                case "comments.aspx": //Comments
                    break;
                case "register.aspx": //下一步
                    lnkRegister.Attributes["class"] = classCss;
                    break;
                case "default1.aspx": //会员中心
                    lnkRegister.Attributes["class"] = classCss;
                    break;
                default:
                    break;
            }
        }
        private void BindLinks()
        {
            // lnkRegister and lnkIntegral are not included here, so any {RestId} placeholder in
            // their HRef is left unchanged.
            lnkDefault.HRef = lnkDefault.HRef.Replace("{RestId}", restId.ToString());
            lnkIntro.HRef = lnkIntro.HRef.Replace("{RestId}", restId.ToString());
            lnkBulletin.HRef = lnkBulletin.HRef.Replace("{RestId}", restId.ToString());
            lnkNews.HRef = lnkNews.HRef.Replace("{RestId}", restId.ToString());
            lnkRecruitment.HRef = lnkRecruitment.HRef.Replace("{RestId}", restId.ToString());
        }
        /// <summary>
        /// 统计评论
        /// </summary>
        private void GetComments()
        {
            DateTime nowDate = DateTime.Now;
            string date = nowDate.ToString("yyyy-MM-dd");
            int totalcomment = _objShop.GetShopComments(restId, date);
        }
        ShopComments _objShop = new ShopComments();
    }
}
