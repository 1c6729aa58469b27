/*
 * Master page for shop pages that builds a template-specific layout and screens the request. It
 * first checks that four shop controls of the default template hash to expected values, and
 * redirects to an error page if they do not. It then styles the Band element, points the
 * stylesheet links at the active template, and loads that template's top, info, optional meal box
 * and bottom controls into placeholders. Hosts that match a configured list are sent to another
 * domain, and a shop whose business state is -3 sends the visitor to the site root.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class MasterPage_Restaurant : System.Web.UI.MasterPage
{
    /// <summary>
    /// Set only when the request path resolves to default.aspx; otherwise it stays null.
    /// </summary>
    private Control MealBox1;

    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }
	
    protected void Page_Load(object sender, EventArgs e)
    {

        GarnoLix.ValidateHelper helper = new GarnoLix.ValidateHelper();
        string templatepath ="/Template/" +helper.DefaultTemplate;

        // Redirect without an endResponse argument ends the response, so nothing after this runs
        // when the check fails.
        if (!isChange(templatepath))
        {
            Response.Redirect("/false.htm");
        }
        
        // This first call's result is discarded. The call below runs again, and its result picks
        // the Band class and whether the UserTool script is added.
        helper.MasterPage_Restaurant_Page_Load<MasterPage_Restaurant>();

        if(helper.MasterPage_Restaurant_Page_Load<MasterPage_Restaurant>())
		{
            Page.ClientScript.RegisterStartupScript(GetType(), "", @"<script type=""text/javascript"" src=""/system/js/UserTool/UserTool.js""></script>");
			Band.Attributes.Add("class","Band");
		}
        else
        {
            Band.Attributes.Add("class", "Band1");
        }


        // getTemplate() is called again for each path, while the hash check above uses
        // DefaultTemplate.
        lnkCss.Href = "~/Template/" + helper.getTemplate() +"/css/CSS.css";
        lnkLib.Href = "~/Template/" + helper.getTemplate() + "/css/Lib.css";
        lnkSP.Href = "~/Template/" + helper.getTemplate() +"/css/Public.css";
        lnkSD.Href = "~/Template/" + helper.getTemplate() +"/css/Default.css";
        lnkUT.Href = "~/Template/" + helper.getTemplate() +"/js/UserTool/UserTool.css";

        phTop.Controls.Add(LoadControl("~/Template/" + helper.getTemplate() +"/controls/Shop/Top.ascx"));
        phInfo.Controls.Add(LoadControl("~/Template/" + helper.getTemplate() +"/controls/Shop/Info.ascx"));

        //域名跳转
        string serverPath = System.Web.HttpContext.Current.Request.Path;
        string host = this.Request.Url.Host.ToString();

        // Both keys must exist in appSettings, since ToString on a missing one throws. An empty
        // Domain value skips the host check.
        string Domains = System.Configuration.ConfigurationManager.AppSettings["Domain"].ToString();
        string ToDomain = System.Configuration.ConfigurationManager.AppSettings["ToDomain"].ToString();
        bool checkepmty = false;
        //去掉的域名 com|cn|net|org
        if (!String.IsNullOrEmpty(Domains))
        {
            string[] arrDoMain = Domains.Split('|');
            if (arrDoMain.Length > 0)
            {
                for (int i = 0; i < arrDoMain.Length; i++)
                {
                    // This is a plain substring match: the host only needs to contain an entry. An
                    // empty entry, such as one left by a trailing '|', matches every host because
                    // IndexOf of an empty string returns 0.
                    int index = host.IndexOf(arrDoMain[i].ToString(), 0);
                    if (index > -1)
                    {
                        checkepmty = true;
                        break;
                    }
                }
            }
        }

        if (checkepmty)
        {
            // Passing false lets the page keep running, so the controls below are still loaded and
            // the shop state check may issue a second redirect.
            Response.Redirect(ToDomain, false);
        }

        //end域名跳转
        string selectpath = serverPath.Substring(serverPath.IndexOf("/",1) + 1);
        selectpath = selectpath.ToLower();
        if (selectpath == "default.aspx")
        {
            MealBox1 = LoadControl("~/Template/" + helper.getTemplate() +"/controls/Shop/MealBox.ascx");
            this.phInfo.Controls.Add(MealBox1);
        }
        
        phBottom.Controls.Add(LoadControl("~/Template/" + helper.getTemplate() +"/controls/BottomNo51la.ascx"));

        sydania.BLL.Shop.ShopState _ShopState = new sydania.BLL.Shop.ShopState();
        sydania.Model.Shop.ShopBusinessStateInfo _ShopStateModel = new sydania.Model.Shop.ShopBusinessStateInfo();
        // 0 is the fallback passed to RequestInt for RestId.
        int restid = sydania.Utility.Global.RequestInt("RestId", 0);
        _ShopStateModel = _ShopState.getinfo(restid);
        // Only this one state value redirects, and this redirect ends the response.
        if (_ShopStateModel.State == -3)
        {
            Response.Redirect("/");
        }
        
    }

    /// <summary>
    /// Returns true only when all four files hash to their expected constants; any mismatch makes
    /// it false, though all four files are still hashed. Each computed hash is upper-cased first,
    /// and CompareTo returns 0 only for equal text.
    /// </summary>
    public bool isChange(string path)
    {
        bool ischange =true;
        if (FileMd5.MD5File(Server.MapPath(path + "/controls/Shop/Top.ascx")).ToUpper().CompareTo(GarnoLix.ValidateHelper.MD5_ASCX.MD5_Top) != 0)
            ischange = false;
        if (FileMd5.MD5File(Server.MapPath(path + "/controls/Shop/MealBox.ascx")).ToUpper().CompareTo(GarnoLix.ValidateHelper.MD5_ASCX.MD5_MealBox) != 0)
            ischange = false;
        if (FileMd5.MD5File(Server.MapPath(path + "/controls/Shop/DeliverMenu.ascx")).ToUpper().CompareTo(GarnoLix.ValidateHelper.MD5_ASCX.MD5_DeliverMenu) != 0)
            ischange = false;
        if (FileMd5.MD5File(Server.MapPath(path + "/controls/Shop/DeliverAddress.ascx")).ToUpper().CompareTo(GarnoLix.ValidateHelper.MD5_ASCX.MD5_DeliverAddress) != 0)
            ischange = false;


        return ischange;
    }
}
