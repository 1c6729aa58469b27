/*
 * Shows a short, single-page list of a restaurant's latest bulletins. On first load only,
 * Page_Load copies restID from the request into hidRestID. ulRestBulletinBind reads the ID back
 * from that field, fetches page 1 with as many rows as hidLimit holds, and appends one li per
 * bulletin. The more link's {0} is then filled with the same ID. Postbacks rebuild nothing here.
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
    public partial class RestBulletinList2 : System.Web.UI.UserControl
    {
        public int RestBulletin_Amount = 0;
        public int RestID = 0;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                hidRestID.Value = Global.Request("restID");
                // int.Parse throws when the request value is not a whole number.
                RestID = int.Parse(hidRestID.Value);                
                ulRestBulletinBind();
                hLnkMore.HRef = hLnkMore.HRef.Replace("{0}", hidRestID.Value);
            }
        }

        private void ulRestBulletinBind()
        {
            sydania.BLL.RestBulletin rb = new sydania.BLL.RestBulletin();
            RestBulletinInfo rbInfo = new RestBulletinInfo();
            rbInfo.RestId = int.Parse(hidRestID.Value);
            rbInfo.State = 1;
            rbInfo.IsOverdue = -1;
            rbInfo.UserId = 0;
            rbInfo.RestState = 1;
            rbInfo.IsDelete = "0";

            int limit = 0;
            limit = int.Parse(hidLimit.Value);

            // hidLimit sets the row count and page 1 is always requested, so only the first
            // hidLimit bulletins appear.
            DataTableData dtData = rb.Get(rbInfo,limit,1,"","");
            if (dtData.Data != null)
            {
                if(dtData.Data.Rows.Count>0)
                {
                    // The more link is made visible only when at least one bulletin exists;
                    // otherwise it keeps its markup setting.
                    hLnkMore.Visible = true;
                }
               
                for (int i = 0; i < dtData.Data.Rows.Count; i++)
                {
                    DataRow dr = dtData.Data.Rows[i];                    
                    string overdue = "";
                    string overdueClass = "";
                    int isNew = 0;
                    int isDelete = Convert.ToInt32(dr["isDelete"]);
                    int isOverdue = Convert.ToInt32(dr["isOverdue"]);
                    // Void takes precedence over expired, and both get RestBulletin1. Only live,
                    // unexpired bulletins are checked for newness against hidNewDays.
                    if (isDelete == 1)
                    {
                        overdue = "&nbsp;&nbsp;[公告作废]";
                        overdueClass = "RestBulletin1";
                    }
                    else if (isDelete == 0 && isOverdue == 1)
                    {
                        overdue = "&nbsp;&nbsp;[公告过期]";
                        overdueClass = "RestBulletin1";
                    }
                    else if (isDelete == 0 && isOverdue == 0)
                    {
                        //判断是否新公告
                        if (DateTime.Now.Subtract(DateTime.Parse(dr["postTime"].ToString())).TotalDays < int.Parse(hidNewDays.Value))
                        {
                            isNew = 1;
                        }
                    }

                    //截取标题字数
                    string title = dr["title"].ToString();
                    int TitleLimit = int.Parse(hidTitleLimit.Value);
                    // Two cuts apply. hidTitleLimit goes first, so limit 10 keeps 9 characters
                    // plus "...". Then UserMenu.CutString with 10 is applied when the text is
                    // written.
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
                    // Clicking the class icon calls the client function bulletinListByClassID with
                    // the restaurant and class IDs. The title attribute keeps the full,
                    // attribute-encoded title.
                    li.InnerHtml = "<img style=\"cursor:pointer;\" onclick=\"bulletinListByClassID(" + dr["restID"].ToString() + "," + dr["classID"].ToString() + ")\" src=\"/Images/Rest/Bulletin/class" + dr["classID"].ToString() + ".gif\"/>&nbsp;<a class=\"" + overdueClass + "\" href=\"/Rest/" + dr["restID"].ToString() + "/Bulletin/" + dr["id"].ToString() + ".shtml\" target=\"_blank\" title=\"" + HttpUtility.HtmlAttributeEncode(dr["title"].ToString()) + "\">" + Server.HtmlEncode(UserMenu.CutString(title, 10)) + "</a>" + new1 + overdue;
                    ulRestBulletin.Controls.Add(li);
                }
            }
        }
    }
}
