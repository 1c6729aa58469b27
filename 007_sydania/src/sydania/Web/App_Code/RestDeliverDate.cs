/*
 * Builds the delivery time choices for a restaurant and date as a DataTable of text/value rows
 * under a placeholder row. GetDeliverTimeList collects the restaurant's windows and the area's
 * response time. addDeliverTime shifts and clamps each window for today, and add2Ddl walks it in
 * spanTime-minute steps, adding each "HH:mm" label once. The table, isToday and ResponseTime are
 * instance state, so a second call on the same object appends to the first call's rows.
 */
using System;
using sydania.BLL;
using sydania.Model;
using System.Data.SqlClient;
using sydania.Utility;
using System.Data;
using System.Configuration;
using sydania.BLL.Shop;
using sydania.Model.Shop;
using System.Web.UI.HtmlControls;

namespace sydania.Web.App_Code
{
    /// <summary>
    /// 获取餐厅的送餐时间列表
    /// </summary>
    public class RestDeliverDate
    {
        string DeliverDate = "";
        DataTable dtDeliverTime = new DataTable();
        bool isToday = true;
        RestInfo restInfo = new RestInfo();
        sydania.BLL.Rest rest = new sydania.BLL.Rest();
        BLL.Shop.DeliverArea deliverArea = new BLL.Shop.DeliverArea();
        DeliverAreaInfo deliverAreaInfo = new DeliverAreaInfo();
        int ResponseTime = 0;
        /// <summary>
        /// Slot spacing in minutes: 30 unless the DeliverySpanTime app setting is present. A
        /// non-numeric setting leaves it 0 because TryParse writes 0 on failure.
        /// </summary>
        public int spanTime = 30;
        public RestDeliverDate()
        {
            dtDeliverTime.Columns.Add("text", typeof(string));
            dtDeliverTime.Columns.Add("value", typeof(string));

            if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings.Get("DeliverySpanTime")))
            {
                int.TryParse(ConfigurationManager.AppSettings.Get("DeliverySpanTime"), out spanTime);
            }
        }
        //返回送餐时间
        public DataTable GetDeliverTimeList(int restID, string deliverDate, int areaID)
        {
            // A blank date means today. Any date other than today, past or future, switches to
            // dayAdd 1, which drops the now-based clamping and the response-time shift.
            if (deliverDate.Trim().Length == 0)
            {
                DeliverDate = DateTime.Now.ToString("yyyy-MM-dd");
            }
            else
                DeliverDate = deliverDate;

            float AMstart = 0.00f, AMend = 0f, PMstart = 11, PMend = 20;
            int dayAdd = 0;

            //无送餐日期数据时直接退出
            if (DeliverDate.Length == 0)
            {
                return null;
            }

            DateTime dd = DateTime.Parse(DeliverDate);
            //如果当天日期不同
            if (!dd.Equals(DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd"))))
            {
                dayAdd = 1;
                isToday = false;
            }

            //添加中饭时间
            restInfo = rest.GetInfo(restID);
            deliverAreaInfo = deliverArea.GetDeliveTimeandMoney(restID, areaID);
            ResponseTime = deliverAreaInfo != null ? deliverAreaInfo.ResponseTime : 0;
            dtDeliverTimeAdd("请选择..", "");
            if (restInfo.DeliverTime != null)
            {
                // Each StartClock/EndClock string is read as an hour.minute number, e.g. "11.30"
                // for 11:30, and added as its own window; overlapping windows share labels through
                // the duplicate check.
                for (int i = 0; i < restInfo.DeliverTime.Length; i++)
                {
                    AMstart = float.Parse(restInfo.DeliverTime[i].StartClock);
                    AMend = float.Parse(restInfo.DeliverTime[i].EndClock);
                    addDeliverTime(AMstart, AMend, dayAdd);
                }
            }
            else
            {
                // Without configured windows the default is 11:00 to 20:00. For today the start
                // moves to the current time encoded the same way, e.g. 14:05 becomes 14.05, and
                // nothing is added from 20:00 on.
                if (dayAdd == 0)
                {
                    int tmpAM1 = DateTime.Now.Hour;
                    int tmpAM2 = DateTime.Now.Minute;
                    PMstart = float.Parse(tmpAM1.ToString().PadLeft(2, '0') + "." + tmpAM2.ToString().PadLeft(2, '0'));
                    if (PMend > PMstart)
                        addDeliverTime(PMstart, PMend, 0);
                }
                else
                    addDeliverTime(PMstart, PMend, dayAdd);
            }
            return dtDeliverTime;
        }

        private void dtDeliverTimeAdd(string text, string value)
        {
            DataRow dr = dtDeliverTime.NewRow();
            dr["text"] = text;
            dr["value"] = value;
            dtDeliverTime.Rows.Add(dr);
        }
        /// <summary>
        /// Splits each hour.minute float through its two-decimal text: 11.3 formats as "11.30",
        /// giving hour 11 and minute 30.
        /// </summary>
        private void addDeliverTime(float startClock, float endClock, int dayAdd)
        {
            int sh = int.Parse(startClock.ToString("f2").Split('.')[0]);
            int sm = int.Parse(startClock.ToString("f2").Split('.')[1]);
            int eh = int.Parse(endClock.ToString("f2").Split('.')[0]);
            int em = int.Parse(endClock.ToString("f2").Split('.')[1]);
            int nowH = DateTime.Now.Hour;
            int nowM = DateTime.Now.Minute;
            //配送时间间隔
            int r = spanTime;
            // For today both window ends move later by ResponseTime minutes, and the start is
            // raised to now plus ResponseTime. Example with ResponseTime 30 at 11:40 and window
            // 11.00-13.00: start 11:30 is raised to 12:10 and end becomes 13:30. Other days use
            // the raw window.
            if (dayAdd == 0)
            {
                DateTime start = DateTime.Today.AddHours(sh).AddMinutes(sm).AddMinutes(ResponseTime);
                DateTime end = DateTime.Today.AddHours(eh).AddMinutes(em).AddMinutes(ResponseTime);
                DateTime now = DateTime.Now.AddMinutes(ResponseTime);
                if (now > start)
                {
                    start = now;
                }
                add2Ddl(start.Hour, start.Minute, end.Hour, end.Minute, r);
            }
            else
            {
                nowH = sh;
                nowM = sm;
                add2Ddl(nowH, nowM, eh, em, r);
            }
        }
        /// <summary>
        /// Emits labels from sh:sm to eh:em inclusive. The first step aligns to the next spanTime
        /// boundary, or to the next hour when sm is past it. With spanTime 30 from 12:10 to 13:30
        /// the labels are 12:10, 12:30, 13:00, 13:30; after alignment r goes back to spanTime.
        /// </summary>
        private void add2Ddl(int sh, int sm, int eh, int em, int r)
        {
            int nowH1 = DateTime.Now.Hour;
            int nowM1 = DateTime.Now.Minute;
            while (true)
            {
                if (eh < sh || (eh == sh && em < sm))
                    return;
                //初始化时间间隔的默认值
                add2Ddl(sh.ToString("00") + ":" + sm.ToString("00"));
                if (r == spanTime && sm < spanTime)
                    r = spanTime - sm;
                else if (r == spanTime && sm > spanTime)
                    r = 60 - sm;
                else
                    r = spanTime;
                // Rebuilds today's date at sh:sm plus r minutes; an hour of 0 from a non-zero sh
                // means the step crossed midnight, which ends the list.
                DateTime tmp = DateTime.Now.AddHours(-nowH1).AddHours(sh).AddMinutes(-nowM1).AddMinutes(sm).AddMinutes(r);

                if (tmp.Hour == 0 && sh != 0)
                    return;
                sh = DateTime.Now.AddHours(-nowH1).AddHours(sh).AddMinutes(-nowM1).AddMinutes(sm).AddMinutes(r).Hour;
                sm = DateTime.Now.AddMinutes(-nowM1).AddMinutes(sm).AddMinutes(r).Minute;
            }
        }
        /// <summary>
        /// A label already in the table is skipped, so overlapping windows list each time once.
        /// </summary>
        private void add2Ddl(string v)
        {
            if (isToday)
            {
                if (!searchDdlByValue(dtDeliverTime, v))
                {
                    dtDeliverTimeAdd(v, v);
                }
            }
            else
            {
                if (!searchDdlByValue(dtDeliverTime, v))
                {
                    dtDeliverTimeAdd(v, v);
                }
            }
        }
        /// <summary>
        /// 检查指定动态下拉列表中是否含有指定值
        /// </summary>
        /// <param name="lb">动态下拉列表控件</param>
        /// <param name="lb_value">指定值</param>
        /// <returns>true为包含，false为不包含</returns>
        public bool searchDdlByValue(HtmlSelect lb, string lb_value)
        {
            int MaxIndex = lb.Items.Count;
            for (int i = 0; i < MaxIndex; i++)
            {
                if (lb.Items[i].Value == lb_value)
                {
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// 检查指定动态下拉列表中是否含有指定值
        /// </summary>
        /// <param name="lb">动态下拉列表控件</param>
        /// <param name="lb_value">指定值</param>
        /// <returns>true为包含，false为不包含</returns>
        public bool searchDdlByValue(DataTable lb, string lb_value)
        {
            int MaxIndex = lb.Rows.Count;
            for (int i = 0; i < MaxIndex; i++)
            {
                if (lb.Rows[i]["value"].ToString() == lb_value)
                {
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// Reads the array as binary with day[0] as the lowest bit: {1, 0, 1, 1} becomes "1101",
        /// which is 13.
        /// </summary>
        private int deliverDays(int[] day)
        {
            string tmp = "";
            for (int i = day.Length - 1; i >= 0; i--)
                tmp += day[i].ToString();
            return Convert.ToInt16(tmp, 2);
        }
    }
}
