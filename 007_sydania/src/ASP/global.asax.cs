/*
 * Sets up application-wide state when the web application starts. It stores the default template
 * name in the cache, starts a scheduler thread that runs SampleJob on a 60000 ms interval, and
 * calls SystemSQL.RestManager once right away. Application_End stops the scheduler thread kept in
 * schedulerThread.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Threading;
using sydania.BLL;
using sydania.Utility;
using sydania.Web.App_Code;

namespace ASP
{
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class global_asax : System.Web.HttpApplication
    {

        /// <summary>
        /// Holds the thread running Scheduler.Start so that Application_End can abort it; it stays
        /// null until Application_Start creates it.
        /// </summary>
        public System.Threading.Thread schedulerThread = null;

        protected void Application_Start(Object sender, EventArgs e)
        {
            HttpContext.Current.Cache.Insert("template", "default");

            SchedulerConfiguration schedulerConfig = new SchedulerConfiguration(60000);  //执行频率设置
            schedulerConfig.Jobs.Add(new SampleJob());
            Scheduler scheduler = new Scheduler(schedulerConfig);
            // Scheduler.Start loops forever, so it gets its own thread; calling it directly would
            // block Application_Start from ever finishing.
            ThreadStart threadStart = new ThreadStart(scheduler.Start);
            schedulerThread = new Thread(threadStart);
            schedulerThread.Start();

            try
            {
                sydania.BLL.SystemSQL ss = new sydania.BLL.SystemSQL();
                // Any exception from this first RestManager run is discarded so startup continues;
                // SampleJob calls the same method again in the first minute of each day.
                ss.RestManager();
            }
            catch { }
        }

        protected void Application_End(Object sender, EventArgs e)
        {
            if (null != schedulerThread)
            {
                schedulerThread.Abort();
            }
        }

        protected void Application_Error(Object sender, EventArgs e)
        {
        }



        protected void Session_Start(Object sender, EventArgs e)
        {

        }

        protected void Session_End(Object sender, EventArgs e)
        {

        }


    }
}
