/*
 * Renders one page of shop bulletins as list items inside ulRestBulletin and sets up the pager.
 * Page_Load reads the shop, user address, area and page number from the query string, then calls
 * ulRestBulletinBind, which queries bulletins filtered by publish, expiry, delete and shop state
 * flags. Each row becomes HTML with a shop status tag, a shop link, a bulletin link with a
 * shortened title, an optional NEW image and a voided or expired note. Labels in the markup supply
 * the class ID, the title length and the number of days a bulletin counts as new.
 */
using sydania.BLL;
using sydania.Model;
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class Controls_MyDelivery_SearchShopBulletin : System.Web.UI.UserControl
{
    #region//全局变量
    //这里声明的变量是为了写Ajax方法时方便取出 
    public int RestID = 0;
    public int UserAddressId = 0;
    public int BulletinClassID = 0;
    public int AreaID = 0;
    public int PageNo = 1;
    public SydaniaClass dc = new SydaniaClass();
    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {
        #region//公告モジュール

        RestID = sydania.Utility.Global.RequestInt("restID", 0);//商家ID 
        UserAddressId = sydania.Utility.Global.RequestInt("UserAddressId", 0); //用户地区ID 
        // With no areaID in the query the area defaults to 93, so the links below carry
        // SearchAreaId unless a UserAddressId is given.
        AreaID = sydania.Utility.Global.RequestInt("areaID", 93);//地区ID 
        PageNo = sydania.Utility.Global.RequestInt("PageNo", 1);//页码

        //商家公告

        ulRestBulletinBind();


        #endregion
    }

    #region//公告模块
    /// <summary>
    /// 为公告模块绑定数据
    /// </summary>
    private void ulRestBulletinBind()
    {
        RestBulletin restBulletin = new RestBulletin();

        //公告列表的方法

        RestBulletinInfo restBulletinInfo = new RestBulletinInfo();
        restBulletinInfo.RestId = RestID;
        // int.Parse throws if the label text is not a number, so these labels must stay numeric.
        restBulletinInfo.ClassID = int.Parse(lblRestBulletinClassID.Text);//公告类别ID 0为全部  ,该页面的时候已经写死为0了
        restBulletinInfo.AreaID = AreaID;
        restBulletinInfo.State = 1; //宣传状态 0未发布  1已发布
        restBulletinInfo.IsOverdue = 0; //过期状态 0未过期  1已过期
        restBulletinInfo.UserId = 0; //指定接收公告的用户编号
        restBulletinInfo.RestState = 1;
        restBulletinInfo.IsDelete = "0";

        DataTableData dataTableData = restBulletin.Get(restBulletinInfo, MyPageControl1.PageSize, PageNo, "", "");      //获取入驻商户公告
       
        
        if (dataTableData.Data != null)
        {
            for (int i = 0; i < dataTableData.Data.Rows.Count; i++)
            {
                DataRow dr = dataTableData.Data.Rows[i];
                string Isguoqi = "";
                string cssClassName = "normal";
                int IsNew = 0;
                int LimitInt = int.Parse(lblTitleLimit.Text);
                int IsDelete = Convert.ToInt32(dr["isDelete"]);
                int IsOverdue = Convert.ToInt32(dr["isOverdue"]);
                if (IsDelete == 1)
                {
                    Isguoqi = "&nbsp;（公告作废）";
                    cssClassName = "RestBulletin1";
                }
                else if ((IsDelete == 0) && (IsOverdue == 1))
                {
                    Isguoqi = "&nbsp;（公告过期）";
                    cssClassName = "RestBulletin1";
                }
                else if ((IsDelete == 0) && (IsOverdue == 0))
                {
                    // A bulletin is NEW when it was posted fewer than lblNewDays days ago, and
                    // postTime must parse as a date or the page fails.
                    if (DateTime.Now.Subtract(DateTime.Parse(dr["postTime"].ToString())).TotalDays < int.Parse(lblNewDays.Text))
                    {
                        IsNew = 1;
                    }
                    //因为第一个要显示NEW所以减一
                    LimitInt = LimitInt + 7 - 1;
                }
                else
                {
                    LimitInt += 7;
                }

                //公告的标题
                string Title = dr["title"].ToString();


                //截取字数
                if (LimitInt > 0)
                {
                    // Long titles are cut to LimitInt - 1 characters plus an ellipsis, so a
                    // 30-character title under limit 26 becomes 25 characters and "...". A limit
                    // of 0 or less keeps the full title.
                    if (Title.Length > LimitInt)
                    {
                        Title = Title.Substring(0, LimitInt - 1) + "...";
                    }
                }
                string NewImg = "";
                if (IsNew == 1)
                {
                    NewImg = "&nbsp;&nbsp;<img src=\"/images/kcnew.gif\"/>";
                }

                string strWayAdd = "";
                if (UserAddressId > 0)
                {
                    // A user address takes precedence over the area in the query string passed on
                    // to the shop page.
                    strWayAdd = "?UserAddressId=" + UserAddressId;
                }
                else if (AreaID > 0)
                {
                    strWayAdd = "?SearchAreaId=" + AreaID;
                }
                string Style = "";

                // Shop states other than 0, 1 and 2 leave the status tag empty.
                if (Convert.ToInt32(dr["shopstate"]) == 0)
                {
                    Style = "<span class=\"f_01\">[营业中]</span>";
                }
                else if (Convert.ToInt32(dr["shopstate"]) == 1)
                {
                    Style = "<span style=\"color:#333\">[已售完]</span>";
                }
                else if (Convert.ToInt32(dr["shopstate"]) == 2)
                {
                    Style = "<span style=\"color:#333\">[暂停业]</span>";
                }
                System.Web.UI.HtmlControls.HtmlGenericControl li = new System.Web.UI.HtmlControls.HtmlGenericControl("li");
                // The shop name and both titles are HTML-encoded, while the IDs and the status,
                // NEW and note fragments go in as raw markup.
                li.InnerHtml = Style + "&nbsp;&nbsp;<a class=\"import\" href=\"/Rest/" + dr["restID"] + ".shtml" + strWayAdd + "\" title=\"" + HttpUtility.HtmlEncode(dr["restName"].ToString()) + "\" target=\"_blank\">" + HttpUtility.HtmlEncode(dr["restName"].ToString()) + "</a>：&nbsp;<BR><a class=\"" +
                               cssClassName + "\" href=\"/Rest/" + dr["restID"] + "/Bulletin/" + dr["id"] + ".shtml\" target=\"_blank\" title=\"" + HttpUtility.HtmlEncode(dr["title"].ToString()) + "\">" + HttpUtility.HtmlEncode(Title) +
                               "</a>&nbsp;&nbsp;&nbsp;&nbsp;" + NewImg + Isguoqi;
                ulRestBulletin.Controls.Add(li);
            }
            // An empty page hides the pager and leaves lblMsg visible, and a non-empty page hides
            // lblMsg instead.
            if (dataTableData.Data.Rows.Count == 0)
            {
                MyPageControl1.Visible = false;
            }
            else
            {
                lblMsg.Visible = false;
            }
        }
        else
        {
            MyPageControl1.Visible = false;
            lblMsg.Visible = false;
        }
        // The pager gets the requested page and the total count in every case.
        MyPageControl1.CurrentPageIndex = PageNo;

        MyPageControl1.TotalRecord = dataTableData.RecordCount;

    }
    #endregion


}
