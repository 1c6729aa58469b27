public partial class Rest_System_Template
{
    protected System.Web.UI.HtmlControls.HtmlGenericControl divDemo;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divContent;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divNow;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divTemplateList;
}
