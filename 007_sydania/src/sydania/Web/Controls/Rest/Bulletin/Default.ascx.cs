/*
 * Lists restaurant bulletins for one zone, one page at a time. Page_Load reads ZoneID and PageNo
 * from the request. loadInfo then fills the zone name into the label, and ulRestBulletinBind
 * fetches one page of bulletins and appends one li per row. The page title is built last so that
 * it includes the zone name. The class id, the new-item days and the title limit come from hidden
 * fields in the markup.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using sydania.Model;
using sydania.BLL;

namespace sydania.Web.Controls.Rest.Bulletin
{
    public partial class Default : System.Web.UI.UserControl
    {
        #region 参数
        /// <summary>
        /// These are the defaults passed to RequestInt when the request has no usable ZoneID or
        /// PageNo.
        /// </summary>
        public int ZoneID = 0;
        public int PageNo = 1;
        public sydania.BLL.SydaniaClass dc = new SydaniaClass();
        #endregion
	
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }
        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }
        protected void Page_Load(object sender, System.EventArgs e)
        {
            ZoneID = sydania.Utility.Global.RequestInt("ZoneID", 0);
            PageNo = sydania.Utility.Global.RequestInt("PageNo", 1);

            // loadInfo must run before the title line, which reads lblZoneName.Text only after its
            // "{0}" placeholder is filled.
            loadInfo();
            ulRestBulletinBind();

            Page.Title = "更多优惠信息" + lblZoneName.Text + " - " + dc.getTitle();
        }

        #region 加载基本信息
        /// <summary>
        /// 加载基本信息
        /// </summary>
        private void loadInfo()
        {
            Address bll = new Address();
            AddressInfo model = new AddressInfo();
            model.ZoneId = ZoneID;
            DataTable dtZone = bll.GetZoneTable(model);
            if (dtZone != null)
            {
                // When the zone is not found the label keeps its literal "{0}" placeholder.
                if (dtZone.Rows.Count > 0) lblZoneName.Text = lblZoneName.Text.Replace("{0}", dtZone.Rows[0]["name"].ToString());
            }
        }
        #endregion

        #region 绑定集团公告列表
        private void ulRestBulletinBind()
        {
            // The page index is set first because the fetch below reads it back from the pager,
            // together with the page size.
            MyPageControl1.CurrentPageIndex = PageNo;

            sydania.BLL.RestBulletin objRestBulletin = new sydania.BLL.RestBulletin();
            RestBulletinInfo objParamInfo = new RestBulletinInfo();

            objParamInfo.ZoneID = ZoneID;

            // The hidden fields must hold integer text, or int.Parse throws.
            objParamInfo.ClassID = int.Parse(hidRestBulletinClassID.Value);
            objParamInfo.State = 1; //有效
            objParamInfo.IsOverdue = -1;
            objParamInfo.UserId = 0;
            objParamInfo.RestState = 1; //餐厅状态有效
            objParamInfo.IsDelete = "0";
            objParamInfo.IsRead = -100;

            DataTableData objDataTableData = objRestBulletin.Get(objParamInfo, MyPageControl1.PageSize, MyPageControl1.CurrentPageIndex, "", "");

            // With null Data no items are added, but the pager still receives RecordCount and the
            // zone id below.
            if (objDataTableData.Data != null)
            {
                for (int i = 0; i < objDataTableData.Data.Rows.Count; i++)
                {
                    DataRow item = objDataTableData.Data.Rows[i];
                    string strShowCaption = "";
                    string strClass = "";
                    int iShowStar = 0;

                    int isDelete = Convert.ToInt32(item["isDelete"]);
                    int isOverdue = Convert.ToInt32(item["isOverdue"]);
                    // A deleted row gets the void caption and the RestBulletin1 class. A live but
                    // expired row gets the expired caption and the same class. Only a live,
                    // current row can get the new star; rows with other flag values get neither
                    // caption nor star.
                    if (isDelete == 1)
                    {
                        strShowCaption = "<span class=\"BulletinListMore_TitleInfo\">[公告作废]</span>";
                        strClass = "RestBulletin1";
                    }
                    else if (isDelete == 0 && isOverdue == 1)
                    {
                        strShowCaption = "<span class=\"BulletinListMore_TitleInfo\">[公告过期]</span>";
                        strClass = "RestBulletin1";
                    }
                    else if (isDelete == 0 && isOverdue == 0)
                    {
                        // The star is added when the post is younger than hidNewDays, counted in
                        // fractional days. With 3, a post 2.5 days old gets it and one 3.2 days
                        // old does not.
                        if ((DateTime.Now.Subtract(DateTime.Parse(item["postTime"].ToString()))).TotalDays < int.Parse(hidNewDays.Value))
                        {
                            iShowStar = 1;
                        }
                    }

                    string strTitle = item["title"].ToString();
                    int iTitleLimit = int.Parse(hidTitleLimit.Value);
                    // A limit of 0 or less turns truncation off. With a limit of 10, a
                    // 15-character title keeps its first 9 characters plus "...", 12 characters in
                    // all.
                    if (iTitleLimit > 0 && strTitle.Length > iTitleLimit)
                    {
                        strTitle = strTitle.Substring(0, iTitleLimit - 1) + "...";
                    }

                    string isShowStar = "";
                    if (iShowStar == 1)
                    {
                        isShowStar = "&nbsp;&nbsp;<img src=\"/images/kcnew.gif\"/>";
                    }
                    HtmlGenericControl oLI = new HtmlGenericControl("li");
                    // The restaurant name and both forms of the title are HTML-encoded; restID, id
                    // and postTime go into the markup as they are.
                    string strRestName = HttpContext.Current.Server.HtmlEncode(item["restName"].ToString());
                    oLI.InnerHtml = "<a class=\"import\" href=\"/Rest/" + item["restID"].ToString() + ".aspx\" title=\"" + strRestName + "\">" + strRestName + "</a>：<a class=\"" + strClass + "\" href=\"/Rest/" + item["restID"].ToString() + "/Bulletin/" + item["id"].ToString() + ".aspx\" target=\"_blank\" title=\"" + HttpContext.Current.Server.HtmlEncode(item["title"].ToString()) + "\">&nbsp;" + HttpContext.Current.Server.HtmlEncode(strTitle) + "</a>" + isShowStar +
                        strShowCaption + "<span class=\"BulletinListMore_TitleInfo\">" + item["postTime"].ToString() + "</span>";

                    ulRestBulletin.Controls.Add(oLI);
                }
            }

            // Fills the pager's "{1}" placeholder with the zone id so that page links stay in the
            // same zone.
            MyPageControl1.SelfURL = MyPageControl1.SelfURL.Replace("{1}", ZoneID.ToString());
            MyPageControl1.TotalRecord = objDataTableData.RecordCount;
        }
        #endregion
    }
}
