/*
 * Shows a restaurant's name, address, floor-plan link, delivery-note link, chain message, logo and
 * promotion link for the restId query value, and sets the browser title by writing a script into
 * the response. Page_Load registers the class with the Ajax library on every request, so the
 * client can call save. It loads the data only on the first request and swallows any exception.
 * save adds the restaurant to the signed-in user's favourites and returns a numeric status code as
 * a string.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ajax;
using sydania.BLL;
using sydania.Model;
using sydania.Utility;
using System.Web.SessionState;
using sydania.DataProviders;

namespace sydania.Web.Controls.Rest
{
    public partial class RestInfoShow : System.Web.UI.UserControl
    {
        private sydania.DataProviders.SqlDataport dp = new SqlDataport();
        protected void Page_Load(object sender, EventArgs e)
        {
            Ajax.Utility.RegisterTypeForAjax(typeof(RestInfoShow));
            if (!Page.IsPostBack)
            {
                lblID.Text = sydania.Utility.Global.RequestInt("restId", 0).ToString();

                try
                {
                    dataLoad();//数据绑定
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// 数据绑定
        /// </summary>
        private void dataLoad()
        {
            sydania.Model.RestInfo restInfo = new sydania.Model.RestInfo();
            sydania.BLL.Rest rest = new sydania.BLL.Rest();
            // lblID always holds an integer here, because Page_Load fills it from RequestInt with
            // a default of 0.
            restInfo = rest.GetInfo(int.Parse(lblID.Text));

            //餐厅名
            lblRestName.Text = restInfo.Name;
            //餐厅地址
            lblAddress.Text = restInfo.Address;
            //平面图链接
            hlAddrPhoto.NavigateUrl = hlAddrPhoto.NavigateUrl.Replace("{0}", restInfo.AddrPhoto);
            // The restaurant id is appended to the markup URL rather than replacing a placeholder.
            hlDeliverNote.NavigateUrl += restInfo.RestId.ToString();
            //餐厅简介
            lblL.Text = restInfo.IntroInfo.ChainMsg;
            //LOGO链接
            restLogo.ImageUrl = restLogo.ImageUrl.Replace("{0}", restInfo.LogoPhotoId.ToString());
            //推广链接
                hl.NavigateUrl += Server.HtmlEncode(restInfo.Name);
            //页面title

            SydaniaClass dc = new SydaniaClass();
            // The restaurant name plus the site title is percent-encoded on the server. The
            // emitted script decodes it with decodeURIComponent before assigning it to
            // document.title.
            Response.Write(@"<script language=javascript>document.title=decodeURIComponent('" + Uri.EscapeDataString(lblRestName.Text + dc.getTitle()) + "');</script>");
        }

        /// <summary>
        /// 收藏夹添加一家餐厅
        /// </summary>
        /// <param name="restID"></param>
        /// <returns>1:保存成功 0:保存失败 -1:收藏一家餐厅以达到上限 -2:您没有登录 -3:您已经保存过该餐厅了 -4:登录信息过期</returns>
        [AjaxMethod]
        public string save(string restID)
        {
            sydaniaUser user = new sydaniaUser();
            // Only a positive IsLogin result counts as signed in. Otherwise -2 is returned and
            // favourites are not touched.
            if (user.IsLogin() > 0)
            {
                sydania.BLL.UserFaculty uf = new sydania.BLL.UserFaculty();
                // restID arrives from the client as a string and is parsed here, so a non-numeric
                // value throws out of save. The BLL's numeric result becomes the returned code.
                return uf.RestToFavorite(int.Parse(restID), user.getUserID()).ToString();
            }
            else
                return "-2";

        }

    }
}
