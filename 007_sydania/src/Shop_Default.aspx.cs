/*
 * Renders the ordering page for one restaurant chosen by the RestId request value. It loads three
 * delivery controls from the active template and registers the page for AjaxPro calls. It
 * redirects to the site root unless the restaurant qualifies. On a qualifying view it records a
 * click and a browse-history entry, then sets the page title.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using sydania.Utility;

using sydania.BLL;
using sydania.Model;
using GarnoLix;
using System.Data.SqlClient;

public partial class Shop_Default : System.Web.UI.Page
{
    public int abc = 0;

    protected void Page_Load(object sender, EventArgs e)
    {
        GarnoLix.ValidateHelper h = new GarnoLix.ValidateHelper();
        // All three delivery controls come from the same template folder, with getTemplate()
        // called once per control.
        phDeliverAddress.Controls.Add(LoadControl("~/Template/" + h.getTemplate() + "/controls/Shop/DeliverAddress.ascx"));
        phDeliverDate.Controls.Add(LoadControl("~/Template/" + h.getTemplate() + "/controls/Shop/DeliverDate.ascx"));
        phDeliverMenu.Controls.Add(LoadControl("~/Template/" + h.getTemplate() + "/controls/Shop/DeliverMenu.ascx"));
        
        //以下防止按下返回鍵時,重覆訂單的重點所在
        Response.Cache.SetNoStore();
        //----------以下為加入Ajax註冊 2013/06/01----------
        AjaxPro.Utility.RegisterTypeForAjax(typeof(Shop_Default));

        // A missing RestId falls back to 0, and the value is copied into the hidden field
        // hdRestId.
        int intRestId = sydania.Utility.Global.RequestInt("RestId", 0);
        hdRestId.Value = intRestId.ToString();
        sydania.BLL.Rest objBLLRest = new sydania.BLL.Rest();
        sydania.Model.RestInfo modelRest = objBLLRest.GetInfo(intRestId);
        // Each failed check redirects with endResponse true, which stops the request. Only a
        // restaurant that exists, has IsDelete other than 1, has State 1 and has SClassId 3
        // reaches the else branch.
        if (modelRest == null)
        {
            Response.Redirect("/", true);
        }
        else if (modelRest.IsDelete == 1)
        {
            Response.Redirect("/", true);
        }
        else if (modelRest.State != 1)
        {
            Response.Redirect("/", true);
        }
        else if (modelRest.SClassId != 3)
        {
                Response.Redirect("/", true);
        }
        else
        {
            // The click count and browse history change only after every check passes, so a
            // rejected id never counts as a view.
            objBLLRest.UpdateClickAmount(intRestId);
            //修改點閱數 20150106
            //------以下查看歷史紀錄-------
            sydania.BLL.UserBrwoseHistory objBrwoseHistory = new sydania.BLL.UserBrwoseHistory();
            objBrwoseHistory.AddRest(intRestId);
            //------以上查看歷史紀錄-------

            sydania.BLL.Rest objRestBLL = new sydania.BLL.Rest();
            // The title uses a second GetInfo call for the same id rather than modelRest.
            RestInfo modelRestInfo = objRestBLL.GetInfo(intRestId);

            // The restaurant name is followed directly by SydaniaClass.getTitle(), with no
            // separator added here.
            this.Page.Title = modelRestInfo.Name + new sydania.BLL.SydaniaClass().getTitle();
            
        }
    }
}
