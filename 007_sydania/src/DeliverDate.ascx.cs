/*
 * Renders a one-week strip of weekday items for a restaurant and marks which days can be ordered.
 * Page_Load finds the child controls, puts the restaurant id from the request into restId, then
 * calls bindDate. bindDate reads that id back, loads the restaurant's ReserveDays through
 * Rest.GetInfo, fills order's inner HTML via GetdayNum and adds one li per weekday to week.
 * GetWeek and GetNum convert between day numbers 1 to 7 (Monday first, Sunday 7) and the weekday
 * characters used in the labels. bindDate also builds WeekDayStr, a script-ready list of dates,
 * and sets the hdweekcount hidden field.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.BLL;
using sydania.Model;
using sydania.Utility;

public class Controls_Shop_DeliverDate : System.Web.UI.UserControl
{
    sydania.BLL.Rest rest = new sydania.BLL.Rest();
    /// <summary>
    /// Holds a comma-separated list of quoted yyyy-MM-dd dates closed by a trailing 0; bindDate
    /// fills it only when today is not Sunday.
    /// </summary>
    public string WeekDayStr="";
    /// <summary>
    /// Holds today's weekday character; the string starts with Sunday, so it can be indexed
    /// directly by DayOfWeek (Sunday 0 to Saturday 6).
    /// </summary>
    public string todayweknum = "日一二三四五六".Substring((int)DateTime.Now.DayOfWeek, 1);
    Label restId;
    HtmlInputHidden hdweekcount;
    HtmlGenericControl order;
    HtmlGenericControl week;
    protected void Page_Load(object sender, EventArgs e)
    {
        // These fields come from FindControl lookups, so the markup must contain controls with
        // these ids and types, or the casts and later uses fail.
        restId = (Label)this.FindControl("restId");
        hdweekcount = (HtmlInputHidden)this.FindControl("hdweekcount");
        order = (HtmlGenericControl)this.FindControl("order");
        week = (HtmlGenericControl)this.FindControl("week");
      restId.Text = Global.RequestInt("restId"); //获取餐馆ID
        bindDate();
    }


    private void bindDate()
    {
        // restId.Text must parse as an int; int.Parse throws otherwise.
        RestInfo ri=rest.GetInfo(int.Parse(restId.Text.Trim()));
       
        DateTime stime = DateTime.Now;
        DateTime today = DateTime.Parse(stime.ToString("yyyy-MM-dd"));
          DateTime firstDay = DateTime.Today;
          
      string todayNum = "";
        string toweek="";
        int num = 0;
        int day = Global.dayInWeek();
        // begin is now minus Global.dayInWeek() days, and begin.AddDays(i) in the loop steps
        // forward from it one day per position.
        DateTime begin =System.DateTime.Now.AddDays((double)(-day));

        order.InnerHtml = GetdayNum();
        string str1 = "周";
        string str2 = "日一二三四五六";
         // Gets the same prefix as toweek so the two can be compared directly inside the loop.
         todayNum = str1 + str2.Substring((int)DateTime.Now.DayOfWeek, 1);
       
         int count = 0;
        // On Sunday every position is written as plain text with no links, and WeekDayStr and
        // hdweekcount are left untouched.
        if (todayNum == "周日")
        {
            for (int i = 1; i <= 7; i++)
            {
                HtmlGenericControl li = new HtmlGenericControl("li");
                toweek = "周" + GetWeek(i);
                 li.InnerHtml = toweek;
                week.Controls.Add(li);
            }
        }
        else
        {
            for (int i = 1; i <= 7; i++)
            {
                HtmlGenericControl li = new HtmlGenericControl("li");
                toweek = "周" + GetWeek(i);
              
                // With reservations allowed, today becomes a btn_14 link and the following
                // ReserveDays positions, stopping at Sunday (7), become import links; each link
                // calls the client function MenuChang with its position.
                if (ri.ReserveDays > 0)
                {
                    if (todayNum == toweek)
                    {
                        HtmlGenericControl a = new HtmlGenericControl("a");
                        a.Attributes.Add("class", "btn_14");
                        a.Attributes.Add("title", today.ToString("yyyy年M月dd日"));
                        a.Attributes.Add("href", "javascript:MenuChang(" + i.ToString() + ")");
                        li.Controls.Add(a);
                        a.InnerHtml = toweek;
                    }
                    else if (i <= 7 && i>GetNum(todayweknum) && i <= GetNum(todayweknum) + ri.ReserveDays)
                    {
                        // Example: on Wednesday GetNum gives 3, and with ReserveDays 2 positions 4
                        // and 5 qualify, getting titles of today plus 1 and plus 2 days through
                        // count; positions 6 and 7 fall through to plain text.
                        count++;
                        DateTime date= today.AddDays(count);
                        HtmlGenericControl a = new HtmlGenericControl("a");
                        a.Attributes.Add("class", "import");
                        a.Attributes.Add("title", date.ToString("yyyy年M月dd日"));
                        a.Attributes.Add("href", "javascript:MenuChang(" + i.ToString() + ")");
                        li.Controls.Add(a);
                        a.InnerHtml = toweek;
                    }
                    else
                    {
                        li.InnerHtml = toweek;
                        num++;
                    }
                }
                else
                {
                    // Without reservations only today is shown as a link, and that link does not
                    // navigate.
                    if (todayNum == toweek)
                    {
                        HtmlGenericControl a = new HtmlGenericControl("a");
                        a.Attributes.Add("title", today.ToString("yyyy年M月dd日"));
                        a.Attributes.Add("class", "btn_14");
                        a.Attributes.Add("href", "javascript:void(0);");
                        li.Controls.Add(a);
                        a.InnerHtml = toweek;
                    }
                    else
                    {
                        li.InnerHtml = toweek;
                    }

                }
                hdweekcount.Value = Global.dayInWeek().ToString();
                week.Controls.Add(li);

                // Each pass appends one quoted date and a comma; the 0 added after the loop keeps
                // the list from ending in a comma.
                WeekDayStr += "'"+begin.AddDays(i).ToString("yyyy-MM-dd") + "',";
            }
            WeekDayStr += "0";
        }
    }

    //这家店可以预定几天的餐品
    private string GetdayNum()
    {
        RestInfo ri = rest.GetInfo(int.Parse(restId.Text.Trim()));
        string dayNum = string.Empty;
        int count = 0;
        if (ri.ReserveDays > 0)
        {
             // count starts as the days left after today in a Monday-first week and is then capped
             // at ReserveDays. On Friday (5) with ReserveDays 3 it stays 2, on Tuesday (2) with
             // ReserveDays 3 it becomes 3, and on Sunday (7) it is 0, which yields an empty
             // string.
             int k=GetNum(todayweknum);
              count = 7 - k;
             if (count < ri.ReserveDays)
             {
                 count = 7 - k;
             }
             else if (count > ri.ReserveDays)
             {
                 // count reaches 7 only when GetNum returned 0 for an unmatched character, and
                 // that case is treated as nothing to reserve.
                 if (count == 7)
                 {
                     count = 0;
                 }
                 else
                 {
                     count = ri.ReserveDays;
                 }

             }
             if (count > 0)
             {
                 // The day count is written with GetWeek's character for that number, followed by
                 // spacing entities.
                 dayNum = "本餐馆可预定" + GetWeek(count) + "天餐品&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;";
             }
             else
             {
                 dayNum = "";
             }
        }
        else
        {
            dayNum = "";
        }
        return dayNum;
    }

    private string GetWeek(int num)
    {
        string week=string.Empty;
        // Maps 1 to 6 to the matching characters and 7 to Sunday's; any other number returns an
        // empty string.
        switch (num)
        {
            case 1:
                week = "一";
                break;
            case 2:
                week = "二";
                break;
            case 3:
                week = "三";
                break;
            case 4:
                week = "四";
                break;
            case 5:
                week = "五";
                break;
            case 6:
                week = "六";
                break;
            case 7:
                week = "日";
                break;
           
        }
     
        return week;
    }

    private int GetNum(string week)
    {
        int num=0;
         // Works as the inverse of GetWeek, with Sunday as 7 so the week runs Monday to Sunday;
         // any other string gives 0.
         switch (week)
        {
            case "一":
                num = 1;
                break;
            case "二":
                num = 2;
                break;
            case "三":
                num =3;
                break;
            case "四":
                num = 4;
                break;
            case "五":
                num = 5;
                break;
            case "六":
                num = 6;
                break;
            case "日":
                num = 7;
                break;

        }
       return num;
    }
}
