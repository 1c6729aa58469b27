/*
 * Code-behind for the area photo upload page; its Page_Load is empty, and it declares no other
 * members.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.BLL;
using sydania.Model;
using System.Data.SqlClient;
using MelriRixDecrypt;
using sydania.Utility;

public partial class adminweb_Building_AreaUploadPhoto : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
