/*
 * Builds the logged-in user's service dashboard: the running version, a remotely fetched latest
 * version, the nickname, and HTML summaries of orders, customer messages, notices, shop business
 * states and points-exchange orders. Page_Load calls getNum, which reads one three-table DataSet
 * from ServiceRest and turns it into HTML strings held in the shared temp object objt. getNum also
 * sets TheServceRest to the number of business-state rows. Page_Load sends users whose count is
 * zero to /User/Default1.aspx, so that test must stay after getNum. getNum and GetRestList are
 * AjaxPro methods, and both take the user id from du.getUserID() rather than from their arguments.
 */
using System;
using System.Data;
using System.Configuration;
using System.IO;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.Utility;
using GarnoLix;
using sydania.Model;
public partial class Rest_Manage_ServiceMain : System.Web.UI.Page
{
    private sydania.BLL.ServiceRest objsr = new sydania.BLL.ServiceRest();
    private sydania.BLL.sydaniaUser du = new sydania.BLL.sydaniaUser();
    private sydania.BLL.User objuser = new sydania.BLL.User();
    private sydania.Model.UserInfo userinfo = new sydania.Model.UserInfo();
    /// <summary>
    /// Holds the HTML fragments; getNum overwrites and returns this same instance on each call.
    /// </summary>
    private temp objt = new temp();
    public int userid=0;
    /// <summary>
    /// Set only inside getNum, to the row count of the business-state table. A value of zero
    /// triggers the redirect in Page_Load.
    /// </summary>
    public int TheServceRest = 0;
    public string OfficalDomain = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        // Both AppSettings keys must exist, because a missing key makes ToString throw a
        // NullReferenceException.
        this.lblCurrentVersion.Text = System.Configuration.ConfigurationManager.AppSettings["CurrentVersion"].ToString();
        this.OfficalDomain = System.Configuration.ConfigurationManager.AppSettings["OfficalDomain"].ToString();
        // Fetches ver.txt over HTTP from the configured domain on every load, before the login
        // check, and shows the returned text as the latest version.
        this.lnkNewVersion.Text = sydania.Utility.MyUrl.Get("http://" + this.OfficalDomain + "/API/ver.txt");
        du.checkLogin();        
        userid=du.getUserID();
        AjaxPro.Utility.RegisterTypeForAjax(typeof(Rest_Manage_ServiceMain));
        userinfo = GetUserInfo(userid.ToString());
        Nickname.Text = userinfo.NickName;
        objt = getNum(userid);
        TheOrder.InnerHtml = objt.orderStr;
        UserMsg.InnerHtml = objt.msgStr;
        UserCp.InnerHtml = objt.comPlan;
        spState.InnerHtml = objt.stateStr;
        this.hduserid.Value = userid.ToString();
        spOrderState.InnerHtml = objt.orderStateStr;
        // Any positive count keeps the user on the page; for a count of 0, Redirect ends the
        // response.
        if (TheServceRest > 0)
        {
        }
        else
        {
            Response.Redirect("/User/Default1.aspx");
        }
    }
    /// <summary>
    /// 获取最新版本
    /// </summary>
    public static string GetNewVersion(string path)
    {
        // Reads the file line by line and joins the lines with no separator, so the lines "1.2"
        // and "beta" give "1.2beta".
        StreamReader sr = System.IO.File.OpenText(path);
        StringBuilder sb = new StringBuilder();
        string temp;
        while ((temp = sr.ReadLine()) != null)
        {
            sb.Append(temp);
        }
        sr.Close();
        return sb.ToString();
    }

    [AjaxPro.AjaxMethod]
    public temp getNum(int userid)
    {
        // Whatever userid is passed in is replaced by the logged-in user's id.
        userid = du.getUserID();
        DataSet ds=objsr.GetServiceDt(userid);
        // Every string starts empty, so when the DataSet is null the returned object carries five
        // empty fragments.
        string orderStr = "",msgStr="",stateStr="",comPlan="",order="";
        if (ds != null)
        {
            // Expects three tables. Table 0 holds one row of order, message and notice counts;
            // table 1 holds state and stateCount rows; table 2 holds one row of points-exchange
            // order counts. Indexing throws if fewer tables come back.
            DataTable dt = ds.Tables[0];
            DataTable dt1 = ds.Tables[1];
            DataTable dt2 = ds.Tables[2];
            if (dt != null)
            {
                orderStr = "待处理订单：<a class=\"import\"href=\"/Rest/Manage/RestOrderSimple.aspx?orderState=0\" target=_blank>" + dt.Rows[0]["Waitorder"].ToString() + "&nbsp;笔</a><br />";
                orderStr += "预定待处理订单：<a class=\"import\"href=\"/Rest/Manage/RestOrderSimple.aspx?orderState=0&type=preconsert\" target=_blank>" + dt.Rows[0]["WaitorderPre"].ToString() + "&nbsp;笔</a><br />";
                orderStr += "已完成订单：<a class=\"import\"href=\"/Rest/Manage/RestOrderSimple.aspx?orderState=1\" target=_blank>" + dt.Rows[0]["OverOrder"].ToString() + "&nbsp;笔</a><br />";
                orderStr += "已作废订单：<a class=\"import\"href=\"/Rest/Manage/RestOrderSimple.aspx?orderState=-1\" target=_blank>" + dt.Rows[0]["CancelOrder"].ToString() + "&nbsp;笔</a><br />";
                orderStr += "虚假的订单：<a class=\"import\"href=\"/Rest/Manage/RestOrderSimple.aspx?orderState=-2\" target=_blank>" + dt.Rows[0]["FalseOrder"].ToString() + "&nbsp;笔</a><br />";
                // Today's total adds Waitorder, CancelOrder, FalseOrder and OverOrder, but not
                // WaitorderPre or WaitorderOld. Counts of 3, 1, 0 and 5 show 9, and each of these
                // columns must convert to Int32.
                orderStr += "今日共计订单：<a class=\"import\"href=\"/Rest/Manage/RestOrderSimple.aspx\" target=_blank>" + (Convert.ToInt32(dt.Rows[0]["Waitorder"]) + Convert.ToInt32(dt.Rows[0]["CancelOrder"]) + Convert.ToInt32(dt.Rows[0]["FalseOrder"]) + Convert.ToInt32(dt.Rows[0]["OverOrder"])).ToString() + "&nbsp;笔</a><br/>";
                orderStr += "往日遗留待处理订单：<a class=\"import\"href=\"/Rest/Manage/RestOrderSimple.aspx?orderState=0&type=past\" target=_blank>" + dt.Rows[0]["WaitorderOld"].ToString() + "&nbsp;笔</a>";
                // The restaurant list is used only to count shops and to read the first row's
                // restid.
                DataTable rest = GetRestList(userid, 0);
                string url1, url2, url3, url4, url5, url6, url7;
                url1 = "";
                url2 = "";
                url3 = "";
                url4 = "";
                url5 = "";
                url6 = "";
                url7 = "";
                // Link targets depend on the shop count. More than one shop calls the client
                // ShowList with an element id and a number from 1 to 7; exactly one links straight
                // to that shop's comment, rating and bulletin pages; none gives "#".
                if (rest.Rows.Count > 0)
                {
                    if (rest.Rows.Count > 1)
                    {
                        url1 = "javascript:ShowList('NewMsg','RestList',1)";
                        url2 = "javascript:ShowList('afine','RestList',2)";
                        url3 = "javascript:ShowList('amid','RestList',3)";
                        url4 = "javascript:ShowList('abad','RestList',4)";
                        url5 = "javascript:ShowList('ntice','RestList',5)";
                        url6 = "javascript:ShowList('otice','RestList',6)";
                        url7 = "javascript:ShowList('itice','RestList',7)";
                    }
                    else
                    {
                        // These values carry their own single quotes and target attribute because
                        // they are spliced directly after href= in the markup below.
                        url1 = "'/Shop/" + rest.Rows[0]["restid"] + "/Comments.shtml?state=0' target=_blank";
                        url2 = "'/Shop/" + rest.Rows[0]["restid"] + "/UserRate.shtml?state=1' target=_blank";
                        url3 = "'/Shop/" + rest.Rows[0]["restid"] + "/UserRate.shtml?state=2' target=_blank";
                        url4 = "'/Shop/" + rest.Rows[0]["restid"] + "/UserRate.shtml?state=3' target=_blank";
                        url5 = "'/Rest/Manage/RestBulletinManage.aspx?restId=" + rest.Rows[0]["restid"] + "&state=0' target=_blank";
                        url6 = "'/Rest/Manage/RestBulletinManage.aspx?restId=" + rest.Rows[0]["restid"] + "&state=3' target=_blank";
                        url7 = "'/Rest/Manage/RestBulletinManage.aspx?restId=" + rest.Rows[0]["restid"] + "&state=2' target=_blank";
                    }
                }
                else
                {
                    url1 = "#";
                    url2 = "#";
                    url3 = "#";
                    url4 = "#";
                    url5 = "#";
                    url6 = "#";
                    url7 = "#";
                }
                // Messages use url1 to url4 and notices use url6 and url7; each anchor id matches
                // the element id passed to ShowList.
                msgStr = "客户最新留言：<a class=\"import\"href=" + url1 + " id=\"NewMsg\">" + dt.Rows[0]["NewMessage"].ToString() + "&nbsp;条</a>&nbsp;未回复<br />";
                msgStr += "客户最新好评：<a class=\"import\"href=" + url2 + " id=\"afine\">" + dt.Rows[0]["FineCommend"].ToString() + "&nbsp;条</a>&nbsp;未查看<br />";
                msgStr += "客户最新中评：<a class=\"import\"href=" + url3 + " id=\"amid\">" + dt.Rows[0]["middleCommend"].ToString() + "&nbsp;条</a>&nbsp;未查看<br />";
                msgStr += "客户最新差评：<a class=\"import\"href=" + url4 + " id=\"abad\">" + dt.Rows[0]["badCommend"].ToString() + "&nbsp;条</a>&nbsp;未查看";
                comPlan = "过期公告：<a class=\"import\"href=" + url6 + " id=\"otice\">" + dt.Rows[0]["oldnotice"] + "&nbsp;条</a><br />";
                comPlan += "公告中：<a class=\"import\"href=" + url7 + " id=\"itice\">" + dt.Rows[0]["noticing"] + "&nbsp;条</a><br />";
                UserInfo user = GetUserInfo(userid.ToString());
            }
            if (dt1 != null)
            {
                int nstate = -1;
                string sstate = "";
                string restid = "";
                int nCount = 0;
                TheServceRest = dt1.Rows.Count;
                if(dt1.Rows.Count>=0)
                { 
                    if(dt1.Rows.Count>=1)
                    { 
                         // Open (营业中) and resting (休息中) rows both map to state 0 and add their
                         // stateCount to nCount. Sold out (已售完) maps to 1 and suspended (暂停业) maps
                         // to 2.
                         for(int i=0;i<dt1.Rows.Count;i++)
                         { 
                             if(dt1.Rows[i]["state"].ToString() == "营业中")
                             {
                                 nstate = 0;
                                 sstate = "营业中";
                                 nCount += int.Parse(dt1.Rows[i]["stateCount"].ToString());
                             }
                             else if(dt1.Rows[i]["state"].ToString() == "暂停业")
                             {
                                 nstate = 2;
                                 sstate = "暂停业";
                                
                             }
                             else if (dt1.Rows[i]["state"].ToString() == "已售完")
                             {
                                 nstate = 1;
                                 sstate = "已售完";
                             }
                             else if (dt1.Rows[i]["state"].ToString() == "休息中")
                             {
                                 nstate = 0;
                                 sstate = "休息中";
                                 nCount += int.Parse(dt1.Rows[i]["stateCount"].ToString());
                             }
                             // Rows other than open and resting get their own line right away. For
                             // example, rows (营业中,3), (已售完,1) and (休息中,2) produce a sold-out line
                             // for 1 shop and, after the loop, an open line for 5.
                             if (dt1.Rows[i]["state"].ToString() != "休息中" && dt1.Rows[i]["state"].ToString() != "营业中")
                             {
                                 stateStr += dt1.Rows[i]["state"] + "：<a class=\"import\" href=\"/Rest/Manage/RestBusinessState.aspx?state=" + nstate + "\" target=_blank>" + dt1.Rows[i]["stateCount"] + "&nbsp;家</a><br/>";
                             }
                         }
                         // A single row with a count of 1 means one shop, so the per-state lines
                         // are replaced by one status link. A resting shop is shown as open, and
                         // nstate comes from that row.
                         if (dt1.Rows.Count == 1 && Convert.ToInt32(dt1.Rows[0]["stateCount"])==1)
                         {
                             if (dt1.Rows[0]["state"].ToString() == "休息中")
                             {
                                 sstate = "营业中";
                             }
                             stateStr = "本店的营业状态为：<a class=\"import\" href=\"/Rest/Manage/RestBusinessState.aspx?state=" + nstate + "\" target=_blank>" + sstate + "</a><br/>";
                         }
                         else
                         {
                             // Otherwise, the combined open-and-resting total is appended last.
                             stateStr += "营业中：<a class=\"import\" href=\"/Rest/Manage/RestBusinessState.aspx?state=0\" target=_blank>" + nCount + "&nbsp;家</a><br/>";
                         }
                    }
                    else
                    {
                        if (dt1.Rows.Count > 0)
                        {
                            int tempstate = 0;
                            if (dt1.Rows[0]["state"].ToString() == "休息中")
                            {
                                tempstate = 0;
                            } 
                            else if (dt1.Rows[0]["state"].ToString() == "已售完")
                            {
                                tempstate =1;
                            }
                            else if (dt1.Rows[0]["state"].ToString() == "暂停业")
                            {
                                tempstate =2;
                            }
                            else if (dt1.Rows[0]["state"].ToString() == "营业中")
                            {
                                tempstate = 0;
                            }
                            stateStr = "本店的营业状态为：<a class=\"import\" href=\"/Rest/Manage/RestBusinessState.aspx?state=" + tempstate + "\" target=_blank>" + dt1.Rows[0]["state"] + "</a><br/>";
                        }
                    }
                }
            }
            // Points-exchange orders link to IntegralUserExchange.aspx with state 0 for pending, 2
            // for completed and -1 for voided; dt2 must have at least one row.
            if (dt2 != null)
            {
                order = "<br/>&nbsp;&nbsp;&nbsp;待处理订单：<a class=\"import\" href=\"/Rest/Gift/IntegralUserExchange.aspx?state=0\" target=_blank>" + dt2.Rows[0]["waitorder"] + "&nbsp;笔</a><br/>";
                order += "&nbsp;&nbsp;&nbsp;已完成订单：<a class=\"import\" href=\"/Rest/Gift/IntegralUserExchange.aspx?state=2\" target=_blank>" + dt2.Rows[0]["okorder"] + "&nbsp;笔</a><br/>";
                order += "&nbsp;&nbsp;&nbsp;已作废订单：<a class=\"import\" href=\"/Rest/Gift/IntegralUserExchange.aspx?state=-1\" target=_blank>" + dt2.Rows[0]["falseorder"] + "&nbsp;笔</a><br/>";
            }
        }
        // All five fragments are copied into the shared objt, even those that stayed empty.
        objt.orderStr = orderStr;
        objt.msgStr = msgStr;
        objt.stateStr = stateStr;
        objt.comPlan = comPlan;
        objt.orderStateStr = order;
        return objt;
    }
    private UserInfo GetUserInfo(string userid)
    {        
        return objuser.GetUserInfo(userid);
    }
    [AjaxPro.AjaxMethod]
    public DataTable GetRestList(int uid, int num)
    {
        // uid is replaced by the logged-in id and num is passed through unchanged; getNum calls
        // this with 0.
        uid = du.getUserID();
        return objsr.GetRestList(uid, num);
    }
}
