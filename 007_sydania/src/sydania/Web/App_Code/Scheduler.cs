/*
 * Runs scheduled jobs in an endless loop. Each pass starts every configured job on a new thread
 * and sleeps SleepInterval after each one, so with n jobs each job restarts every n intervals.
 */
using System.Threading;

namespace sydania.Web.App_Code
{
    public class Scheduler
    {
        private SchedulerConfiguration configuration = null;

        public Scheduler(SchedulerConfiguration config)
        {
            configuration = config;
        }

        /// <summary>
        /// Never returns, so it must run on its own thread. Fill Jobs before this starts, because
        /// changing the ArrayList during the foreach makes the enumeration throw.
        /// </summary>
        public void Start()
        {
            while (true)
            {
                foreach (ISchedulerJob job in configuration.Jobs)
                {
                    ThreadStart threadStart = new ThreadStart(job.Execute);
                    Thread jobThread = new Thread(threadStart);
                    jobThread.Start();

                    Thread.Sleep(configuration.SleepInterval);
                }
            }
        }
    }
}
