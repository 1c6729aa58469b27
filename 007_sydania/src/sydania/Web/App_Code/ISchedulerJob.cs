/*
 * Declares one parameterless, void Execute method; implementing types put the job's work there.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
namespace sydania.Web.App_Code
{
    public interface ISchedulerJob
    {
        void Execute();
    }
}
