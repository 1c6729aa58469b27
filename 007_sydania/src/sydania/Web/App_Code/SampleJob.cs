/*
 * Scheduler job that calls SystemSQL.RestManager only when the current time falls between 00:00:00
 * and 00:00:59 of today. This one-minute window is as long as the 60000 ms interval set in
 * Application_Start. Any exception from RestManager is discarded.
 */
using System;
using System.Web;
using sydania.BLL;

namespace sydania.Web.App_Code
{
    public class SampleJob : ISchedulerJob
    {
        public void Execute()
        {
             //执行餐馆时间状态管理计划
            //获取当前时间
            DateTime now = DateTime.Now;
            string s1 = now.ToString("yyyy-MM-dd") + " 00:00:00";
            now = DateTime.Now;
            string s2 = now.ToString("yyyy-MM-dd") + " 00:00:59";
            if (System.DateTime.Compare(System.DateTime.Now, System.DateTime.Parse(s1)) >= 0 && System.DateTime.Compare(System.DateTime.Now, System.DateTime.Parse(s2)) <= 0)
            {
                try
                {
                    sydania.BLL.SystemSQL ss = new sydania.BLL.SystemSQL();
                     ss.RestManager();
                }
                catch { }
            }

         
          
        }
       
    }
}
