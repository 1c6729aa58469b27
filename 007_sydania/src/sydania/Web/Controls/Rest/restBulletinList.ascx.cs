/*
 * Renders the bulletins of the restaurant given by the restID query value as li elements built
 * from HTML strings. Each item has a clickable class icon, a link to the bulletin page, an
 * optional "new" image and a voided or expired marker. Page_Load does this only on the first
 * request, then fills the "more" link, which is made visible when at least one row comes back. The
 * row count, title length and "new" age come from the hidden fields hidLimit, hidTitleLimit and
 * hidNewDays, and each must hold an integer.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using sydania.BLL;
using sydania.Model;
using sydania.Utility;

namespace sydania.Web.Controls.Rest
{
    public partial class RestBulletinList : System.Web.UI.UserControl
    {
        public int RestBulletin_Amount = 0;
        /// <summary>
        /// Set from the restID query value on the first load. int.Parse throws if that value is not
        /// an integer, and nothing here catches it.
        /// </summary>
        public int RestID = 0;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                hidRestID.Value = sydania.Utility.Global.Request("restID");
                RestID = int.Parse(hidRestID.Value);
                this.ulRestBulletinBind();

                hLnkMore.HRef = hLnkMore.HRef.Replace("{0}", hidRestID.Value);
            }
        }

        /// <summary>
        /// ul_restBulletin数据绑定
        /// </summary>
        private void ulRestBulletinBind()
        {
            sydania.BLL.RestBulletin rb = new sydania.BLL.RestBulletin();
            RestBulletinInfo rbi = new RestBulletinInfo();
            rbi.RestId = int.Parse(hidRestID.Value);
            // The query asks for State 1, RestState 1 and IsDelete "0", with IsOverdue -1 and
            // UserId 0. Each returned row's isDelete and isOverdue are still checked in the loop
            // below.
            rbi.State = 1;
            rbi.IsOverdue = -1;
            rbi.UserId = 0;
            rbi.RestState = 1;
            rbi.IsDelete = "0";
            int limit = 0;
            limit = int.Parse(hidLimit.Value);
            // hidLimit gives the row limit, which is passed with page index 1 and two empty
            // strings.
            DataTableData dtd = rb.Get(rbi, limit, 1, "", "");

            // A null table leaves the list empty and the "more" link as it is in the markup.
            if (dtd.Data != null)
            {
                if (dtd.Data.Rows.Count > 0)
                {
                    hLnkMore.Visible = true;
                }
                for (int i = 0; i < dtd.Data.Rows.Count; i++)
                {
                    DataRow dr = dtd.Data.Rows[i];

                    string sign = "";
                    string linkClass = "";
                    int isNew = 0;
                    int isDelete = Convert.ToInt32(dr["isDelete"]);
                    int isOverdue = Convert.ToInt32(dr["isOverdue"]);

                    //该条公告作废
                    if (isDelete == 1)
                    {
                        // The same labels as in the single-bulletin view. Here they are also given
                        // the RestBulletin1 link class.
                        sign = "&nbsp;&nbsp;[公告作废]";
                        linkClass = "RestBulletin1";
                    }
                    else if (isDelete == 0 && isOverdue == 1) //该条公告过期
                    {
                        sign = "&nbsp;&nbsp;[公告过期]";
                        linkClass = "RestBulletin1";
                    }
                    else if (isDelete == 0 && isOverdue == 0)
                    {
                        // Only a bulletin that is neither voided nor expired can be new. It is new
                        // when fewer than hidNewDays days, fractions included, have passed since
                        // postTime. With hidNewDays 3, a bulletin posted 2.5 days ago is new and
                        // one posted 3.1 days ago is not.
                        if (System.DateTime.Now.Subtract(
                            Convert.ToDateTime(dr["postTime"].ToString())).TotalDays < int.Parse(hidNewDays.Value))
                        {
                            isNew = 1;
                        }
                    }

                    string tmpTitle = dr["title"].ToString();
                    int tmpLenght = 0;
                    tmpLenght = int.Parse(hidTitleLimit.Value);
                    // A limit of 0 or less disables shortening. Otherwise a longer title keeps
                    // limit-1 characters plus "...", and CutString with 10 is then applied to that
                    // result for the link text.
                    if (tmpLenght > 0 && tmpTitle.Length > tmpLenght)
                    {
                        tmpTitle = tmpTitle.Substring(0, tmpLenght - 1) + "...";
                    }



                    string tmpNew = "";
                    if (isNew == 1)
                    {
                        tmpNew = "&nbsp;&nbsp;<img src=\"/images/kcnew.gif\"/>";
                    }

                    HtmlGenericControl tmpLi = new HtmlGenericControl("li");

                    // restID, classID and id are inserted exactly as they come from the row, into
                    // the onclick call, the icon path and the link path. The full title goes into
                    // the title attribute and the shortened one into the link text, both through
                    // Server.HtmlEncode.
                    tmpLi.InnerHtml = "<img style=\"cursor:pointer;\" onclick=\"bulletinListByClassID("
                                             + dr["restID"].ToString()
                                             + ","
                                             + dr["classID"].ToString()
                                             + ")\" src=\"/Images/Rest/Bulletin/class"
                                             + dr["classID"].ToString()
                                             + ".gif\"/>"
                                          + "&nbsp;<a class=\""
                                          + linkClass
                                          + "\" href=\"/Rest/"
                                          + dr["restID"].ToString()
                                          + "/Bulletin/"
                                          + dr["id"].ToString()
                                          + ".shtml\" target=\"_blank\" title=\""
                                          + Server.HtmlEncode(dr["title"].ToString())
                                          + "\">"
                                          + Server.HtmlEncode(UserMenu.CutString(tmpTitle, 10))
                                          + "</a>"
                                          + tmpNew
                        +sign;

                    // Items are appended in the order of the returned rows, so the list shows them
                    // in that order.
                    this.ulRestBulletin.Controls.Add(tmpLi);
                }
            }
        }
    }
}
