/*
 * User control whose only load work is registering a shared class with AjaxPro, so client script
 * on the page can call that class's Ajax methods. It also exposes typed profile and application
 * accessors.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Controls_MyTodayOrder : System.Web.UI.UserControl
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Registration happens on every load, postbacks too, so it is in place on every response
        // that renders this control.
        AjaxPro.Utility.RegisterTypeForAjax(typeof(sydania.Web.App_Code.Common));
    }

    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }
}
