/*
 * Holds the scheduler's settings: the sleep in milliseconds passed to Thread.Sleep after each job,
 * and a list that callers fill with ISchedulerJob objects.
 */
using System.Collections;

namespace sydania.Web.App_Code
{
    public class SchedulerConfiguration
    {
        private int sleepInterval;
        public int SleepInterval { get { return sleepInterval; } }

        private ArrayList jobs = new ArrayList();
        public ArrayList Jobs { get { return jobs; } }

        public SchedulerConfiguration(int newSleepInterval)
        {
            sleepInterval = newSleepInterval;
        }
    }


}
