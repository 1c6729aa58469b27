/*
 * Shows the logged-in user's home summary: profile fields, order counts by state and points
 * totals. Page_Load registers AjaxPro and calls checkLogin. On the first request only it calls
 * infobind, which reads the user, the order counts and the points and writes them into labels.
 * After that, the labels keep their values through view state. GetCurrentHeadPhotoId is an Ajax
 * call that returns the current user's head photo value as a string.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.BLL;
using sydania.Model;

using AjaxPro;

public class User_Default : System.Web.UI.Page
{
    protected Label lblEmail;
    protected Label lblName;
    protected Label tbSex;
    protected HtmlGenericControl lblGJ;
    protected HtmlGenericControl lblDCL;
    protected HtmlGenericControl lblYD;
    protected HtmlGenericControl lblWC;
    protected HtmlGenericControl lblZF;
    protected HtmlGenericControl lblXJ;

    protected HtmlGenericControl lblTotalIntegral;
    protected HtmlGenericControl lblUsedIntegral;
    protected HtmlGenericControl lblExpendIntegral;


    private sydaniaUser _user = new sydaniaUser();
    private User user = new User();
    private Order order = new Order();
    protected void Page_Load(object sender, EventArgs e)
    {
        AjaxPro.Utility.RegisterTypeForAjax(typeof(User_Default));
        _user.checkLogin();
        if (!IsPostBack)
        {

            infobind();

        }
    }
    [AjaxPro.AjaxMethod]
    public string GetCurrentHeadPhotoId()
    {
        // Returns whatever GetHeadPhotoIDArr gives for the current user, converted with ToString.
        return user.GetHeadPhotoIDArr(_user.getUserID()).ToString();
    }
    public void infobind()
    {

        string uid = _user.getUserID().ToString();
        UserInfo userinfo = user.GetUserInfo(uid);
        lblName.Text = userinfo.NickName;
        // The Sex field is parsed as an integer: 0 picks the first label and any other number the
        // second. A non-numeric value makes int.Parse throw.
        if (int.Parse(userinfo.Sex) == 0)
        {
            tbSex.Text = "男";
        }
        else
        {
            tbSex.Text = "女";
        }
        lblEmail.Text = userinfo.Email;

        // Each label gets the count for one state code (0, -3, 1, -2, -1, -4) with a unit suffix
        // appended. No user id is passed to getStateOrderCount here.
        lblDCL.InnerHtml = order.getStateOrderCount(0).ToString() + "笔";
        lblGJ.InnerHtml = order.getStateOrderCount(-3).ToString() + "笔";
        lblWC.InnerHtml = order.getStateOrderCount(1).ToString() + "笔";
        lblXJ.InnerHtml = order.getStateOrderCount(-2).ToString() + "笔";
        lblZF.InnerHtml = order.getStateOrderCount(-1).ToString() + "笔";
        lblYD.InnerHtml = order.getStateOrderCount(-4).ToString() + "笔";

        Integral objI = new Integral();
        IntegralInfo objIntegral = objI.GetIntegralAll(_user.getUserID());
        // The total is the sum of the other two figures. For example, 30 expended plus 20 used
        // shows as 50.
        lblTotalIntegral.InnerHtml = (objIntegral.ExpendIntegral + objIntegral.UsedIntegral).ToString() + "分";
        lblUsedIntegral.InnerHtml = objIntegral.UsedIntegral.ToString() + "分";
        lblExpendIntegral.InnerHtml = objIntegral.ExpendIntegral.ToString() + "分";


    }
}
