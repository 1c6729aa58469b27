/*
 * Shows a restaurant's name, logo and page link for the restId query value. When that value is 0
 * or absent, the id comes from the first order returned by the suite-menu order BLL, or failing
 * that by the simple-order BLL. Page_Load runs dataLoad only on the first request and swallows any
 * exception it throws, so the controls keep whatever state they had reached. The resolved id lives
 * in lblID, which dataLoad parses several times, so it must hold an integer string.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.BLL;
using sydania.Model;
using sydania.Utility;
using System.Collections.Generic;

public partial class Controls_Rest_restLogoShow : System.Web.UI.UserControl
{
    /// <summary>
    /// Order BLLs that dataLoad queries only when no restaurant id came with the request.
    /// </summary>
    private sydania.BLL.SuiteMenuOrderSubmit smo = new sydania.BLL.SuiteMenuOrderSubmit();
    private sydania.BLL.SimpleOrderSubmit smos = new sydania.BLL.SimpleOrderSubmit();
    protected void Page_Load(object sender, EventArgs e)
    {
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
        // An empty label is turned into "0", so the int.Parse calls below see a number.
        if (lblID.Text.Trim().Length == 0) lblID.Text = "0";
        if (int.Parse(lblID.Text) == 0)
        {
            IList<sydania.Model.SuiteMenuOrderSubmitInfo> tmSuiteMenuOrderSubmitInfo = new List<sydania.Model.SuiteMenuOrderSubmitInfo>();
            // Only the first order's RestID is used. The simple-order list is consulted only when
            // the suite-menu list is empty.
            tmSuiteMenuOrderSubmitInfo = smo.GetOrder();
            if (tmSuiteMenuOrderSubmitInfo.Count > 0)
            {
                lblID.Text = tmSuiteMenuOrderSubmitInfo[0].RestID.ToString();
            }
            else
            {
                IList<sydania.Model.SimpleOrderSubmitInfo> tmSimpleOrderSubmitInfo = new List<sydania.Model.SimpleOrderSubmitInfo>();
                tmSimpleOrderSubmitInfo = smos.GetOrder();
                if (tmSimpleOrderSubmitInfo.Count > 0)
                {
                    lblID.Text = tmSimpleOrderSubmitInfo[0].RestID.ToString();
                }
            }
        }
        // This is a separate check rather than an else, because the fallback above may have
        // replaced 0 with an order's RestID. If both order lists were empty the id stays 0, and
        // the else branch fills the placeholders with 0.
        if (int.Parse(lblID.Text) > 0)
        {
            sydania.Model.RestInfo restInfo = new sydania.Model.RestInfo();
            sydania.BLL.Rest rest = new sydania.BLL.Rest();
            restInfo = rest.GetInfo(int.Parse(lblID.Text));
            restName.Text = restInfo.Name;
            // The markup URL carries a {0} placeholder that is filled with the logo photo id. For
            // example, a template ending {0}.jpg with LogoPhotoId 12 becomes 12.jpg.
            logoImage.ImageUrl = logoImage.ImageUrl.Replace("{0}", restInfo.LogoPhotoId.ToString());//图片url
            linkRestPage.NavigateUrl = linkRestPage.NavigateUrl.Replace("{0}", lblID.Text);
            ddrLink.ClearSelection();
        }
        else
        {
            // With no restaurant the name is blanked, and both URLs get 0 in place of the id.
            restName.Text = "";
            logoImage.ImageUrl = logoImage.ImageUrl.Replace("{0}", "0");
            linkRestPage.NavigateUrl = linkRestPage.NavigateUrl.Replace("{0}", "0");
        }
    }
}
