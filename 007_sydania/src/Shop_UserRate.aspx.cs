/*
 * Serves a merchant's rating page through AjaxPro. Page_Load registers the type and reads restId
 * and State from the request. GetUserRateList fetches one page of ratings as a DataSet: table 0
 * holds the rows and table 1 the paging figures. It returns them as items plus a prebuilt HTML
 * table. GetUserRateData returns the summary table for a merchant, and UpdateRestManager passes
 * the merchant, state and current user id to UpdateRestManagerCommend and returns its result.
 */
using System;
using sydania.BLL;
using sydania.Model;
using System.Data;
using AjaxPro;
using sydania.Utility;

public partial class Shop_UserRate : System.Web.UI.Page
{
    UserOrderRate rate = new UserOrderRate();
    /// <summary>
    /// Both fields are set from the request on every load, postbacks included.
    /// </summary>
    public int restId = 0;
    public int State = 0;
    protected void Page_Load(object sender, EventArgs e)
    {
        //注册Ajax的方法
        AjaxPro.Utility.RegisterTypeForAjax(typeof(Shop_UserRate));
        restId = int.Parse(Global.RequestInt("restId"));
        State = Global.RequestInt("State", 0);
    }
    #region Aiax
    /// <summary>
    /// 获取用户评价列表
    /// </summary>
    /// <param name="restId">商家Id</param>
    /// <param name="amount">评价类别</param>
    /// <param name="pageSize">每页容量</param>
    /// <param name="pageIndex">当前页</param>
    /// <returns></returns>
    [AjaxPro.AjaxMethod]
    public UserOrderRateList GetUserRateList(int restId, int amount, int pageSize, int pageIndex)
    {
        UserOrderRateList ratelist = new UserOrderRateList();
        UserOrderRateInfo rateinfo = new UserOrderRateInfo();
        rateinfo.RestId = restId;
        rateinfo.Amount = amount;
        rateinfo.IsDelete = 1;
        rateinfo.PageSize = pageSize;
        rateinfo.PageIndex = pageIndex;
        DataSet ds = rate.GetUserOrderRateData(rateinfo);
        string Html = "";
        DataTable dt1 = ds.Tables[1];

        // Paging figures come from the first row of table 1, whatever the row count of table 0.
        ratelist.PageInfo.PageSize = Convert.ToInt32(ds.Tables[1].Rows[0]["pageSize"]);
        ratelist.PageInfo.PageIndex = Convert.ToInt32(ds.Tables[1].Rows[0]["pageIndex"]);
        ratelist.PageInfo.TotalCount = Convert.ToInt32(ds.Tables[1].Rows[0]["totalCount"]);
        ratelist.PageInfo.TotalPage = Convert.ToInt32(ds.Tables[1].Rows[0]["totalPage"]);

        // With no rating rows, the result holds only a "no data" message and clearing divs, and
        // Items stays empty.
        if (ds == null || ds.Tables[0].Rows.Count <= 0)
        {
            Html = "<span style='font-size:14px; margin-left:260px'>暂时没有数据!</span>";
            Html += "<div style='clear:both;'></div>";
            Html += "<div style='clear:both;'></div>";
            Html += "<div style='clear:both;'></div>";
            ratelist.HtmlStr = Html;
        }
        else
        {
            int i = 0;
            string name = "";
            UserOrderRateInfo rInfo = null;
            DataTable dt = ds.Tables[0];
            Html = "<table class='TableRateSum'><tr><th  style='width:60px;'>序号</th><th style='width:66px;'>评价</th><th style='width:246px;'>附言</th><th style='width:99px;'>时间</th><th style='width:139px;'>评价人</th></tr>";
            for (int j = 0; j < dt.Rows.Count; j++)
            {
                // Row numbers continue across pages. With pageIndex 2 and pageSize 10, the first
                // row is numbered 11.
                i = j + 1 + ((pageIndex - 1) * pageSize);
                rInfo = new UserOrderRateInfo();
                rInfo.Id = Convert.ToInt32(dt.Rows[j]["Id"]);
                // Text taken from the database is HTML-encoded before it goes into the HTML table.
                rInfo.RestName = Global.HtmlEncode(dt.Rows[j]["restName"].ToString());
                rInfo.Amount = Convert.ToInt32(dt.Rows[j]["amount"]);
                rInfo.Remark = Global.HtmlEncode(dt.Rows[j]["Remark"].ToString());
                rInfo.IsDelete = Convert.ToInt32(dt.Rows[j]["isDelete"]);
                // Amount -1, 1 and 0 map to negative, positive and neutral labels. Any other value
                // leaves AmountName unset here.
                if (rInfo.Amount == -1)
                {
                    rInfo.AmountName = "差评";
                }
                else if (rInfo.Amount == 1)
                {
                    rInfo.AmountName = "好评";
                }
                else if (rInfo.Amount == 0)
                {
                    rInfo.AmountName = "中评";
                }
                rInfo.UpdateTime = dt.Rows[j]["updateTime"].ToString();
                rInfo.UserName = Global.HtmlEncode(dt.Rows[j]["userName"].ToString());
                rInfo.UserEmail = Global.HtmlEncode(dt.Rows[j]["userEmail"].ToString());
                rInfo.UserNickName = Global.HtmlEncode(dt.Rows[j]["nickname"].ToString());
                // The raw nickname is tested. When it is empty, the encoded user name is shown
                // instead.
                if (dt.Rows[j]["nickname"].ToString() == "")
                {
                    name = rInfo.UserName;
                }
                else
                {
                    name = rInfo.UserNickName;
                }
                rInfo.UserId = Convert.ToInt32(dt.Rows[j]["userID"]);
                ratelist.Items.Add(rInfo);

                // Rows at odd j, the 2nd, 4th and so on, get a grey background.
                if (j % 2 != 0)
                    Html += "<tr style='background-color:#f6f6f6'>";
                else
                    Html += "<tr>";
                Html += "<td>" + i + "</td><td>" + rInfo.AmountName + "</td><td style='width:246px;'>" + rInfo.Remark + "</td><td>" + rInfo.UpdateTime + "</td><td>" + name + "</td>";
                Html += "</tr>";
            }
            Html += "</table>";
            Html += "<div style='clear:both;'></div>";
            ratelist.HtmlStr = Html;
        }
        return ratelist;
    }
    /// <summary>
    /// 获取用户评价评分统计
    /// </summary>
    /// <param name="restId">商家Id</param>
    /// <returns></returns>
    [AjaxPro.AjaxMethod]
    public DataTable GetUserRateData(int restId)
    {
        return rate.GetUserOrderRateTotal(restId);
    }
    /// <summary>
    /// 推荐商家
    /// </summary>
    /// <param name="restId"></param>
    /// <returns></returns>
    [AjaxPro.AjaxMethod]
    public int UpdateRestManager(int restId,int state)
    {
        sydaniaUser du = new sydaniaUser();
       // Passes the current user's id with the merchant and state and returns the business layer's
       // integer unchanged.
       return rate.UpdateRestManagerCommend(restId, state,du.getUserID());
    }
    #endregion
}
