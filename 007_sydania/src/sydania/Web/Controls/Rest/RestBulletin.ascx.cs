/*
 * Lists a restaurant's bulletins one page at a time, optionally narrowed to one bulletin class. On
 * every request, including postbacks, Page_Load reads restID, BulletinClassID and PageNo (0, 0 and
 * 1 when absent). loadInfo then fills the restaurant-name link, and ulRestBulletinBind queries the
 * bulletins, adds one li per row and sets up the pager. The page title is set last because it
 * reads link texts that those two methods fill. URL templates from the markup carry {0}, {1} and
 * {2} placeholders, which are replaced here with IDs.
 */
using System;
using System.Data;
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
    public partial class RestBulletin : System.Web.UI.UserControl
    {
        public int RestID = 0;
        public int BulletinClassID = 0;
        public int PageNo = 1;
        public SydaniaClass dc = new SydaniaClass();

        protected void Page_Load(object sender, EventArgs e)
        {
            RestID = Global.RequestInt("restID", 0);
            BulletinClassID = Global.RequestInt("BulletinClassID", 0);
            PageNo = Global.RequestInt("PageNo", 1);

            loadInfo();
            ulRestBulletinBind();

            this.Page.Title = hLnkBulletinClass.Text + " - " + hlnkRestName.Text + dc.getTitle();
        }

        private void loadInfo()
        {
            sydania.BLL.Rest r = new sydania.BLL.Rest();
            RestInfo rInfo = new RestInfo();
            rInfo = r.GetInfo(RestID);            
            if (rInfo != null)
            {
                hlnkRestName.Text = rInfo.Name;
                hlnkRestName.NavigateUrl = hlnkRestName.NavigateUrl.Replace("{0}", rInfo.RestId.ToString());
            }            
        }

        private void ulRestBulletinBind()
        {
            sydania.BLL.RestBulletin rb = new sydania.BLL.RestBulletin();
            RestBulletinInfo rbInfo = new RestBulletinInfo();
            rbInfo.RestId = RestID;
            rbInfo.ClassID = BulletinClassID;
            rbInfo.State = 1;
            rbInfo.IsOverdue = -1;
            rbInfo.UserId = 0;
            rbInfo.RestState = 1;
            rbInfo.IsDelete = "0";

            DataTableData dtData = rb.Get(rbInfo, MyPageControl1.PageSize, PageNo, "", "");
            if (dtData.Data!=null)
            {
                if (dtData.Data.Rows.Count > 0)
                {
                    hLnkBulletin.NavigateUrl = hLnkBulletin.NavigateUrl.Replace("{0}", dtData.Data.Rows[0]["restID"].ToString());
                }
                else
                {
                    // A page with no bulletins sends the visitor to the restaurant's own page,
                    // e.g. /Rest/12.shtml for RestID 12. Response.Redirect with one argument ends
                    // the response, so nothing below runs.
                    Response.Redirect("/Rest/" + RestID.ToString() + ".shtml");
                }

                // The class link is filled from the first row only when a class filter is set.
                // Without one, the class div is hidden and hLnkBulletinClass keeps its markup text
                // for the title.
                if (BulletinClassID > 0)
                {
                    if (dtData.Data.Rows.Count > 0)
                    {
                        hLnkBulletinClass.NavigateUrl = hLnkBulletinClass.NavigateUrl.Replace("{0}", dtData.Data.Rows[0]["restID"].ToString()).Replace("{1}", dtData.Data.Rows[0]["classID"].ToString());
                        hLnkBulletinClass.Text = dtData.Data.Rows[0]["className"].ToString();
                    }
                }
                else
                {
                    divBulletinClass.Visible = false;
                }

                for (int i = 0; i < dtData.Data.Rows.Count; i++)
                {
                    DataRow dr = dtData.Data.Rows[i];
                    string overdueClass = "";
                    string overdue = "";
                    int isNew = 0;
                    int isDelete = Convert.ToInt32(dr["isDelete"]);
                    int isOverdue = Convert.ToInt32(dr["isOverdue"]);
                    // A voided bulletin (isDelete 1) gets the void tag whatever isOverdue says,
                    // and an expired one gets the expired tag; both use the RestBulletin1 CSS
                    // class. Only live, unexpired bulletins can be flagged new.
                    if (isDelete == 1)
                    {
                        overdue = "&nbsp;[公告作废]";
                        overdueClass = "RestBulletin1";
                    }
                    else if (isDelete == 0 && isOverdue == 1)
                    {
                        overdue = "&nbsp;[公告过期]";
                        overdueClass = "RestBulletin1";
                    }
                    else if (isDelete == 0 && isOverdue == 0)
                    {
                        //判断是否新公告
                        if (DateTime.Now.Subtract(DateTime.Parse(dr["postTime"].ToString())).TotalDays < int.Parse(hidNewDays.Value))
                        {
                            // New means posted fewer than hidNewDays days ago. With hidNewDays 3,
                            // a bulletin posted 2.5 days ago counts and one posted 3 days ago does
                            // not.
                            isNew = 1;
                        }
                    }

                    //截取标题字数
                    string title = dr["title"].ToString();
                    int TitleLimit = int.Parse(hidTitleLimit.Value);
                    // A limit of 0 or less turns truncation off. Otherwise a longer title keeps
                    // TitleLimit - 1 characters plus "...", so limit 10 on a 15-character title
                    // shows 9 characters.
                    if (TitleLimit > 0 && title.Length > TitleLimit)
                    {
                        title = title.Substring(0, TitleLimit - 1) + "...";
                    }

                    string new1 = "";
                    if (isNew == 1)
                    {
                        new1 = "&nbsp;&nbsp;<img src=\"/images/kcnew.gif\"/>";
                    }

                    HtmlGenericControl li = new HtmlGenericControl("li");
                    // The class icon links to page 1 of that class's list, and the title opens the
                    // bulletin in a new window. The tooltip holds the full encoded title, while
                    // the visible text is the truncated one.
                    li.InnerHtml = "<a href=\"/Rest/" + dr["restID"].ToString() + "/BulletinClass/" + dr["classID"].ToString() + "/1.shtml\" title=\"" + dr["className"].ToString() + "\"><img border=\"0\" src=\"/Images/Rest/Bulletin/class" + dr["classID"].ToString() + ".gif\"/>&nbsp;&nbsp;</a><a class=\"" + overdueClass + "\" href=\"/Rest/" + dr["restID"].ToString() + "/Bulletin/" + dr["id"].ToString() + ".shtml\" target=\"_blank\" title=\"" + Server.HtmlEncode(dr["title"].ToString()) + "\">" + Server.HtmlEncode(title) + "</a>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;" + new1 + overdue;
                    ulRestBulletin.Controls.Add(li);
                }
            }
            // The pager is set even when no rows came back; {1} and {2} in its URL become the
            // restaurant and class IDs.
            MyPageControl1.SelfURL = MyPageControl1.SelfURL.Replace("{1}", RestID.ToString()).Replace("{2}", BulletinClassID.ToString());
            MyPageControl1.CurrentPageIndex = PageNo;
            MyPageControl1.TotalRecord = dtData.RecordCount;
        }
    }
}
