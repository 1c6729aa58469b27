/*
 * Shows one restaurant bulletin chosen by the bulletinID query value: its title, post date,
 * content, class image, start and end dates, links back to the restaurant and its bulletin class,
 * a voided or expired marker and the time left until the end date. Page_Load stores restID and
 * bulletinID in hidden fields on the first request only, and loadData reads them from there. A
 * bulletin whose State is not 1 is shown only to a manager of its restaurant. Anyone else is
 * redirected to the site root.
 */
using System;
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
    public partial class RestBulletinShow : System.Web.UI.UserControl
    {
        private SydaniaClass dc = new SydaniaClass();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                hidRestID.Value = sydania.Utility.Global.Request("restID");
                hidBulletinID.Value = sydania.Utility.Global.Request("bulletinID");
                loadData();
            }
        }

        /// <summary>
        /// 数据绑定
        /// </summary>
        private void loadData()
        {
            // hidBulletinID must hold an integer, because int.Parse throws otherwise and nothing
            // here catches it. An id of 0 or less leaves every control with its markup defaults.
            if (int.Parse(hidBulletinID.Value) > 0)
            {
                sydania.BLL.RestBulletin restBulletin = new sydania.BLL.RestBulletin();
                sydania.Model.RestBulletinInfo bulletinInfo = new sydania.Model.RestBulletinInfo();
                bulletinInfo = restBulletin.GetInfo(int.Parse(hidBulletinID.Value));

                //未通过的公告只有管理者可以查看
                if (bulletinInfo.State != 1)
                {
                    sydania.BLL.Rest rest = new sydania.BLL.Rest();
                    if (!rest.IsManager(bulletinInfo.RestId))
                    {
                        // Redirect with one argument ends the response, so for a non-manager the
                        // lines below do not run.
                        Response.Redirect("/");
                    }
                }

                hLnkRest.NavigateUrl = hLnkRest.NavigateUrl.Replace("{0}", bulletinInfo.RestId.ToString());
                hLnkRest.Text = bulletinInfo.RestName;

                // The title passes through replaceBadStr and is then HTML-encoded, so the length
                // check below counts encoded characters. For example, an ampersand counts as five.
                lblTitle.Text = Server.HtmlEncode(dc.replaceBadStr(bulletinInfo.Title));
                string shortTitle = lblTitle.Text;
                int titleLimit = int.Parse(hidTitleLimit.Value);
                // A limit of 0 or less disables shortening. Otherwise a longer title keeps limit-1
                // characters plus three dots. With limit 10 and a 15-character title, 9 characters
                // plus ... give 12 characters.
                if (titleLimit > 0 && shortTitle.Length > titleLimit)
                {
                    shortTitle = shortTitle.Substring(0, titleLimit - 1) + "...";
                }
                lblTitle1.Text = shortTitle;

                DateTime postTime = DateTime.Parse(bulletinInfo.PostTime);
                // Month and day are written without leading zeros, unlike the yyyy-MM-dd format
                // used for the start and end times below.
                lblPostTime.Text = postTime.Year.ToString() + "-" + postTime.Month.ToString() + "-" + postTime.Day.ToString();
                lblContent.Text = bulletinInfo.Content;
                img.ImageUrl = img.ImageUrl.Replace("{0}", bulletinInfo.ClassID.ToString());
                lblStartTime.Text = DateTime.Parse(bulletinInfo.StartTime).ToString("yyyy-MM-dd");
                lblEndTime.Text = DateTime.Parse(bulletinInfo.EndTime).ToString("yyyy-MM-dd");

                hLnkBulletin.NavigateUrl = hLnkBulletin.NavigateUrl.Replace("{0}", bulletinInfo.RestId.ToString());
                hLnkBulletinClass.NavigateUrl = hLnkBulletinClass.NavigateUrl
                    .Replace("{0}", bulletinInfo.RestId.ToString())
                    .Replace("{1}", bulletinInfo.ClassID.ToString());
                hLnkBulletinClass.Text = bulletinInfo.ClassName;

                // IsDelete is a string and must parse as an integer. 1 marks the bulletin voided.
                // IsOverdue 1 marks it expired only when IsDelete is 0, so a voided bulletin never
                // shows the expired marker. Any other combination leaves lblSign as it is in the
                // markup.
                int isDelete = int.Parse(bulletinInfo.IsDelete);
                if (isDelete == 1)
                {
                    lblSign.Text = "[公告作废]";
                }
                else if (isDelete == 0 && bulletinInfo.IsOverdue == 1)
                {
                    lblSign.Text = "[公告过期]";
                }

                //距离公告结束的剩余时间
                DateTime endDate = DateTime.Parse(DateTime.Parse(bulletinInfo.EndTime).ToString("yyyy-MM-dd"));
                // The end time has just been cut to midnight of its day and is passed together
                // with the current time. When GetTimeSpanStr returns an empty string, the whole
                // surrounding span is hidden instead of showing an empty label.
                string timeSpan = sydania.Utility.Global.GetTimeSpanStr(endDate, DateTime.Now);
                if (timeSpan != "")
                {
                    lblTimeSpan.Text = timeSpan;
                }
                else
                {
                    spTimeSpan.Visible = false;
                }
            }
        }
    }
}
