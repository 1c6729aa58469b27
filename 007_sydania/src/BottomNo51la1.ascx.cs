using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Controls_Shop_BottomNo51la1 : System.Web.UI.UserControl
{
    public string bottomStr = "";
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
        // The text is rebuilt on every load, postbacks included, so any value set on bottomStr
        // earlier is overwritten here.
        bottomStr = "Copyright © 2009-2010 <a style='color:#fff000' href='http://www.mealvendor.example' target='_blank'>mealvendor.example</a>. All rights reserved. &nbsp; 技术支持：<a style='color:#fff000' href='http://www.mealvendor.example' target='_blank'>示例网络外卖点餐系统</a>";
    }
}
