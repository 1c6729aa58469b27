/*
 * Provides two AJAX methods that render a deliver area's restaurants as HTML lists: newly joined
 * ones and ranked ones. Both methods pick a link parameter from the address or area, load rows
 * through DeliverArea, and emit a list item per row. Each item holds a short title div and a
 * detail div, paired by index for the client function divRestInfoShow. For the first item the
 * detail is shown and the title hidden; every later item starts the other way round. A null or
 * empty table returns a plain message instead of markup.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using sydania.BLL.Shop;
using sydania.Utility;
using AjaxPro;


public partial class Controls_MyDelivery_TopInfo : System.Web.UI.UserControl
{
    /// <summary>
    /// The shared source for both lists; each method makes exactly one query through it.
    /// </summary>
    private DeliverArea gDeliverArea = new DeliverArea();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Registers the class with AjaxPro so the [AjaxMethod] methods can be called from page
        // script.
        AjaxPro.Utility.RegisterTypeForAjax(typeof(Controls_MyDelivery_TopInfo));            
    }


    #region 新加盟

    [AjaxMethod]
    public string GetNewAreaShop(int areaId,int num,int AddressId)
    {
        string str=string.Empty;

        string urlParam = "";
        // A positive AddressId wins. Otherwise the area id is used, so AddressId=0 with areaId=12
        // gives "?SearchAreaId=12" on every restaurant link.
        if (AddressId > 0)
        {
            urlParam = "?UserAddressId=" + AddressId;
        }
        else
        {
            urlParam = "?SearchAreaId=" + areaId;
        }

        // num is passed straight through to the query together with the area id.
        DataTable dt = gDeliverArea.GetNewAreaShop(areaId, num);
        // A null table and an empty table both produce the same plain message, with no list
        // markup.
        if (dt == null)
        {
            str = "暂时没有新加盟的餐馆";
            return str;
        }

        int srr = dt.Rows.Count;
        if (srr == 0)
        {
            str = "暂时没有新加盟的餐馆";
            return str;
        }

        DataRow dr = null;

        str = "<ul>";
        string restName = string.Empty;
        string className = string.Empty;
        try
        {

        for (int i= 0; i < srr; i++)
        {
            dr = dt.Rows[i];

            string Busstate = dr["BusinessStateStr"].ToString();
            if (Busstate == "营业中")
            {
                Busstate = "<span class=\"f_01\">[" + Busstate + "]&nbsp;&nbsp;</span>";
            }
            else
            {
                Busstate = "<span>[" + Busstate + "]&nbsp;&nbsp;</span>";
            }

            // The name is HTML-encoded first and then shortened by UserMenu.CutString with a limit
            // of 24.
            restName = UserMenu.CutString(Global.HtmlEncode(dr["restName"].ToString()),24);

            className = Global.HtmlEncode(dr["className"].ToString());

            str += "<li>";
            // Item 0 hides its title div. The matching detail div below is the only one shown
            // initially, so the list opens with the first restaurant expanded.
            if(i==0)
                str+="<div style='display:none'";
            else
                str+="<div";

            // The title id spanNew{i} and the detail id divNew{i} share the index i, which
            // divRestInfoShow(i, "New") uses to switch between them.
            str += " class='spanRestNameNew' id='spanNew" + i + "'>" + Busstate + "<a class='import' href='javascript:void(0)'  onclick='divRestInfoShow(" + i + ",\"New\")'>" + restName + "</a></div>";
                        
           if(i==0)
                str+="<div";
            else
				str+="<div style='display:none'";

            // The detail block links the name and the 74×74 logo to the restaurant page with
            // urlParam, and lists its class, minimum delivery amount and response time.
            str += " id=\"divNew" + i + "\" class='divInfoNew'><table><tr>"+
                "<td colspan='2'>"+Busstate + "<a class=\"import\" href='/Rest/" + dr["Id"].ToString() + ".shtml"+urlParam+"' target='_blank'>" + restName + "</a></td></tr>" + 
                "<tr><td rowspan='3' style='width: 74px; padding-left: 0px;'><a href='/Rest/" + dr["Id"].ToString() + ".shtml" + urlParam + "' target='_blank'>" + 
                "<img src='/getImage_" + dr["LogoPhotoId"] + "_74_74_0_0_0_3.shtml' width='74px' height='74px' style='border:1px solid #999999;' /></a></td>" +
                "<td style='padding-left: 3px;'>餐馆类别：" + className + "</td></tr><tr><td style='padding-left: 3px;'>起送金额：<span class='f_01'>" + dr["deliveryMoney"] + "</span>元</td></tr>"+
                "<tr><td style='padding-left:3px;'>响应时间：<span class='f_01'>" + dr["responseTime"] + "</span>分钟</td></tr></table></div></li>";
        }

            str += "</ul>";
        }
        catch (Exception e2)
        {
            str = e2.ToString();
            
        }
        return str;

    }

    #endregion

    #region 新排行
    /// <summary>
    /// Mirrors GetNewAreaShop for the ranked list, using "Top" in the element ids, classes and the
    /// divRestInfoShow key. A different message is returned when there are no rows.
    /// </summary>
    [AjaxMethod]
    public string GetTopAreaShop(int areaId, int num, int AddressId)
    {
        string str=string.Empty;

        string urlParam = "";
        if (AddressId > 0)
        {
            urlParam = "?UserAddressId=" + AddressId;
        }
        else
        {
            urlParam = "?SearchAreaId=" + areaId;
        }

        DataTable dt = gDeliverArea.GetTopAreaShop(areaId, num);
        if (dt == null)
        {
            str = "暂时没有新排行的餐馆";
            return str;
        }

        int srr = dt.Rows.Count;
        if (srr == 0)
        {
            str = "暂时没有新排行的餐馆";
            return str;
        }

        DataRow dr = null;

        str = "<ul>";
        string restName = string.Empty;
        string className = string.Empty;
        try
        {

            for (int i = 0; i < srr; i++)
            {
                dr = dt.Rows[i];

                string Busstate = dr["BusinessStateStr"].ToString();
                if (Busstate == "营业中")
                {
                    Busstate = "<span class=\"f_01\">[" + Busstate + "]&nbsp;&nbsp;</span>";
                }
                else
                {
                    Busstate = "<span>[" + Busstate + "]&nbsp;&nbsp;</span>";
                }

                restName = UserMenu.CutString(Global.HtmlEncode(dr["restName"].ToString()), 24);

                className = Global.HtmlEncode(dr["className"].ToString());

                str += "<li>";
                // Later title divs get an explicit zero margin, unlike the new-shop list.
                if (i == 0)
                    str += "<div style='display:none'";
                else
                    str += "<div style='margin:0px'";

                // The "Top" key lets divRestInfoShow address spanTop{i}/divTop{i} without clashing
                // with the new-shop list on the same page.
                str += " class='spanRestNameTop' id='spanTop" + i + "'>" + Busstate + "<a class='import' href='javascript:void(0)' onclick='divRestInfoShow(" + i + ",\"Top\")'>" + restName + "</a></div>";

                if (i == 0)
                    str += "<div";
                else
				    str += "<div style='display:none;'";


                str += " id=\"divTop" + i + "\" class='divInfoTop'><table style='margin-top:0px; border-collapse:collapse;'><tr>" +
                    "<td colspan='2'>" + Busstate + "<a class=\"import\" href='/Rest/" + dr["Id"].ToString() + ".shtml"+urlParam+"' target='_blank'>" + restName + "</a></td></tr>" +
                    "<tr><td rowspan='3' style='width: 74px; padding-left: 0px;'><a href='/Rest/" + dr["Id"].ToString() + ".shtml" + urlParam+ "' target='_blank'>" +
                    "<img src='/getImage_" + dr["LogoPhotoId"] + "_74_74_0_0_0_3.shtml' width='74px' height='74px' style='border:1px solid #999999;' /></a></td>" +
                    "<td style='padding-left:3px;'>餐馆类别：" + className + "</td></tr><tr><td style='padding-left:3px;'>起送金额：<span class='f_01' >" + dr["deliveryMoney"] + "</span>元</td></tr>"+
                "<tr><td style='padding-left:3px;'>响应时间：<span class='f_01'>" + dr["responseTime"] + "</span>分钟</td></tr></table></div></li>";
            }

            str += "</ul>";
        }
        catch
        {

        }
        return str;
    }
    #endregion
}
