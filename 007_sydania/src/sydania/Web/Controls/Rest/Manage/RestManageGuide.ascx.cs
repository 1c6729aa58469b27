/*
 * Builds the navigation strip shared by the restaurant management pages. On every load it puts the
 * restId query value into the {0} placeholder of four hyperlink targets and gives all four the
 * plain style. It then marks the one link whose page matches the current request path as selected.
 * When the path matches none of the four pages, the whole guide container is hidden instead.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania;
using sydania.BLL;
using sydania.Model;

namespace sydania.Web.Controls.Rest.Manage
{
    public partial class RestManageGuide : System.Web.UI.UserControl
    {
        #region 属性

        /// <summary>
        /// profile对象
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }

         /// <summary>
        /// application对象
        /// </summary>
        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }
        #endregion


        protected void Page_Load(object sender, EventArgs e)
        {
            //初始化地址
            hLnk1.NavigateUrl = hLnk1.NavigateUrl.Replace("{0}", Request.QueryString["restId"]);
            // The replacement runs on each request. If restId is missing from the query string,
            // Replace receives null and the placeholder is simply removed, so the link ends up
            // with an empty id.
            hLnk2.NavigateUrl = hLnk2.NavigateUrl.Replace("{0}", Request.QueryString["restId"]);
            hLnk3.NavigateUrl = hLnk3.NavigateUrl.Replace("{0}", Request.QueryString["restId"]);
            hLnkDeliverArea.NavigateUrl = hLnkDeliverArea.NavigateUrl.Replace("{0}", Request.QueryString["restId"]);

            //默认
            hLnk1.CssClass = "restManageGuide";
            // All links are reset to the plain class first, so at most one link carries the
            // selected class after the branch below.
            hLnk2.CssClass = "restManageGuide";
            hLnk3.CssClass = "restManageGuide";
            hLnkDeliverArea.CssClass = "restManageGuide";

            // The comparison is exact and case-sensitive, so a path written in different case
            // falls through to the else branch and hides the guide.
            if (Request.Path == "/Rest/Manage/RestUpdate1.aspx")
            {
                hLnk1.CssClass = "restManageGuideSelected";
            }
            else if (Request.Path == "/Rest/Manage/RestUpdate2.aspx")
            {
                hLnk2.CssClass = "restManageGuideSelected";
            }
            else if (Request.Path == "/Rest/Manage/RestUpdate3.aspx")
            {
                hLnk3.CssClass = "restManageGuideSelected";
            }else if(Request.Path=="/Rest/Manage/RestDeliveryAreaUpdate.aspx")
            {
                hLnkDeliverArea.CssClass = "restManageGuideSelected";
            }
            else
            {
                divGuide.Visible = false;
            }    
        }
    }
}
