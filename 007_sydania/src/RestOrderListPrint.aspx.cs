/*
 * Declares temp, a plain holder of five public string fields, each initialised to an empty string.
 */
using System.Web;
using System.Web.Security;
using sydania.BLL;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using sydania.Model;

public class temp
{
    public string orderStr = "";
    public string msgStr = "";
    public string stateStr = "";
    public string comPlan = "";
    public string orderStateStr = "";

}
