/*
 * Empty code-behind whose load handler does nothing.
 */
using System;

public partial class Controls_MyDelivery_HelpNotice : System.Web.UI.UserControl
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
