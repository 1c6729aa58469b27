/*
 * Drives the points-shop gift list page and the AjaxPro calls its script makes. Page_Load builds
 * the frame from the template folder that ValidateHelper.getTemplate returns: header and footer
 * controls, stylesheets, and the menu state, which also decides whether the gift area or divDemo
 * is shown. On the first request it fills the points summary for a logged-in user, or shows the
 * not-logged-in block. It also stores the class filter in gifClass. The browser then calls
 * checkSel to validate an exchange, getgifInfo for a gift's HTML summary, getClass for the class
 * list and islogin for the user ID.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GarnoLix;
using sydania.BLL;
using sydania.Model;
using sydania.Utility;

public partial class User_Gift_GiftList : System.Web.UI.Page
{
    private sydaniaUser du = new sydaniaUser();
    private Integral integral = new Integral();
    private IntegralInfo objinfo = new IntegralInfo();
    private Gift gift = new Gift();



    
    protected void Page_Load(object sender, EventArgs e)
    {
        ValidateHelper vh = new ValidateHelper();
        (phTop.Controls).Add(LoadControl(@"~/Template/" + vh.getTemplate() + "/controls/Shop/Top.ascx"));
        this.phBottom.Controls.Add(LoadControl(@"~/Template/" + vh.getTemplate() + "/controls/BottomNo51la.ascx"));

        lnkTB.Href = @"~/Template/" + vh.getTemplate() + "/js/thickbox/thickbox.css";
        lnkP.Href = @"~/Template/" + vh.getTemplate() + "/css/Public.css";
        lnkLib.Href = @"~/Template/" + vh.getTemplate() + "/css/Lib.css";
        lnkKC.Href = @"~/Template/" + vh.getTemplate() + "/css/kc.css";
        lnkCT.Href = @"~/Template/" + vh.getTemplate() + "/css/contain.css";
        lnkNKC.Href = @"~/Template/" + vh.getTemplate() + "/css/KcContain.css";
        lnkUT.Href = @"~/Template/" + vh.getTemplate() + "/js/UserTool/UserTool.css";
        lnkCSS.Href = @"~/Template/" + vh.getTemplate() + "/css/CSS.css";
        lnkJFSC.Href = @"~/Template/" + vh.getTemplate() + "/css/jifenshangcheng.css";


        // Registering the type makes every AjaxPro.AjaxMethod member below callable from the
        // page's script; without it no client proxy is generated for them.
        AjaxPro.Utility.RegisterTypeForAjax(typeof(User_Gift_GiftList));

        //通用菜单判断
        vh.User_Gift_GiftList_Page_Load<User_Gift_GiftList>();
        //积分商城
        if (vh.User_Gift_GiftList_Page_Load<User_Gift_GiftList>())
        {
            //绑定通用菜单和按钮显示状态
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "", "<script type=\"text/javascript\" src=\"/system/js/UserTool/UserTool.js\"></script>");
            // Band gets the class Band when the menu check passes and Band1 otherwise, so the menu
            // and button styling follows that check.
            Band.Attributes.Add("class", "Band");
            //绑定积分商城状态菜单
            vh.User_Gift_GiftList_Page_Load<User_Gift_GiftList>();
            //积分商城业务是否开启
            if (vh.User_Gift_GiftList_IntegralShop_Page_Load<User_Gift_GiftList>())
            {
                //显示主体
                divInfo.Attributes.Add("style", "display:''");
                // When the shop business is on, the gift info and the class table are shown and
                // the demo block is hidden; the else branch swaps all three.
                giftClassTable.Attributes.Add("style", "display:''");
                divDemo.Attributes.Add("style", "display:none");

            }
            else
            {
                //隐藏主体
                divInfo.Attributes.Add("style", "display:none");
                giftClassTable.Attributes.Add("style", "display:none");
                divDemo.Attributes.Add("style", "display:''");
            }
        }
        else
        {
            //变更菜单和按钮显示状态
            Band.Attributes.Add("class", "Band1");
        }


        // Classid goes into gifClass on every request, including postbacks; on the first request
        // it is then replaced by giftClassID, whose default is -1.
        string classid = Global.Request("Classid", "-1");
        gifClass.Value = classid;

        if (!this.IsPostBack)
        {
            if (du.IsLogin() > 0)
            {
                divInt.Visible = true;
                divIntNotLogin.Visible = false;
                Integral integral = new Integral();
                IntegralInfo objinfo = integral.GetIntegralAll(du.getUserID());
                //显示用户信息
                lblUserName.InnerHtml = du.getUserNickName();
                // The total is ExpendIntegral plus UsedIntegral. For example, ExpendIntegral 300
                // and UsedIntegral 200 display 500分, 200分 and 300分 in the three labels.
                lblTotalIntegral.InnerHtml = (objinfo.ExpendIntegral + objinfo.UsedIntegral).ToString() + "分";
                lblUsedIntegral.InnerHtml = objinfo.UsedIntegral.ToString() + "分";
                lblExpendIntegral.InnerHtml = objinfo.ExpendIntegral.ToString() + "分";
            }
            else
            {
                divInt.Visible = false;
                divIntNotLogin.Visible = true;
            }

            this.Page.Title = "积分商城" + (new SydaniaClass()).getTitle();
            int giftClassID = Global.RequestInt("giftClassID", -1);
            gifClass.Value = giftClassID.ToString();
        }


    }


    /// <summary>
    /// Reloads the current user's points and also keeps them in objinfo, so checkSel reads fresh
    /// values on each call.
    /// </summary>
    [AjaxPro.AjaxMethod()]
    public IntegralInfo GetIntegralInfo()
    {
        this.objinfo = this.integral.GetIntegralAll(this.du.getUserID());
        return this.objinfo;
    }

    /// <summary>
    /// Validates exchanging Amount units of gift ID. It returns "1" when stock and both point
    /// balances suffice; otherwise it returns the collected messages followed by 请重新选择！. A guest
    /// gets only the login prompt.
    /// </summary>
    [AjaxPro.AjaxMethod()]
    public string checkSel(int ID,int Amount)
    {
        string res = "";
        if (du.IsLogin() <= 0)
        {
            return "请您先登录！";
        }
        else
        {
            GiftInfo giftInfo = new GiftInfo();
            giftInfo.ID = ID;
            giftInfo.ClassID = -1;
            DataTable dt = gift.GetGiftTable(giftInfo);
            if (dt != null)
            {
                int stock = Convert.ToInt32(dt.Rows[0]["stock"]);//库存量
                //礼品兑换需要积分
                int expend = Convert.ToInt32(dt.Rows[0]["ExpendIntegral"])*Amount;
                //礼品兑换需要金豆
                int spread = Convert.ToInt32(dt.Rows[0]["SpreadIntegral"])*Amount;
                IntegralInfo integral = new IntegralInfo();
                integral = GetIntegralInfo();//我的积分
                if (stock < Amount)
                {
                    res = "库存量不足！";
                }
                // All checks run, so the messages add up and the user sees every shortage at
                // once.
                if (integral.ExpendIntegral < expend)
                {
                    res = res + "您的消费积分不足，";
                }
                if (integral.SpreadIntegral < spread)
                {
                    res = res + "您的金豆不足，";
                }
                if (res == "")
                {
                    return "1";
                }
            }
            else
            {
                // A missing table yields 出现错误，请重新选择！ and never "1".
                res = res + "出现错误，";
            }
            res = res + "请重新选择！";
            return res;
        }
    }
    /// <summary>
    /// Builds the HTML summary of gift id: the name, a points line only when the cost is above
    /// zero, then the note. It returns an empty string when no table comes back.
    /// </summary>
    [AjaxPro.AjaxMethod()]
    public string getgifInfo(int id)
    {
        GiftInfo gio = new GiftInfo();
        gio.ID = id;
        gio.ClassID = -1;
        DataTable dt = gift.GetGiftTable(gio);
        string str = "";
        string stexpendintegral = "";
        string stspreadintegral = "";
        string userValue = "";
        if (dt != null)
        {
            // The comparison converts the column to an integer, while the shown text uses the raw
            // column value.
            if (Convert.ToInt32(dt.Rows[0]["expendintegral"]) > 0)
            {
                stexpendintegral = "需要积分：" + dt.Rows[0]["expendintegral"] + "分<br />";
            }
            str = "礼品名称：" + dt.Rows[0]["name"] + "<br />" + stexpendintegral + stspreadintegral + userValue + "说明：" + dt.Rows[0]["note"];
        }
        return str;
    }
    /// <summary>
    /// Returns the gift classes from GiftClass.GetClass called with 0, for the client to render.
    /// </summary>
    [AjaxPro.AjaxMethod()]
    public DataTable getClass()
    {
        GiftClass gc = new GiftClass();
        return gc.GetClass(0);
    }

    /// <summary>
    /// Returns whatever du.getUserID gives, leaving the client script to judge the login state from
    /// it.
    /// </summary>
    [AjaxPro.AjaxMethod()]
    public int islogin()
    {
        int temp = 0;
        temp = du.getUserID();
        return temp;
    }
}
