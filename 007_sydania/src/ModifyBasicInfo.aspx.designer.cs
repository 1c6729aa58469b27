public partial class User_ModifyBasicInfo
{
    protected System.Web.UI.WebControls.Label lblName;
    protected System.Web.UI.WebControls.RadioButton rdoSex0;
    protected System.Web.UI.WebControls.RadioButton rdoSex1;
    protected System.Web.UI.WebControls.TextBox tbUserName;
    protected System.Web.UI.WebControls.TextBox tbTel;
    protected System.Web.UI.WebControls.TextBox tbPhone;
    protected System.Web.UI.WebControls.TextBox tbMSN;
    protected System.Web.UI.WebControls.TextBox tbQQ;
    protected System.Web.UI.WebControls.Label lblEmail;
    protected Brettle.Web.NeatUpload.InputFile InputFile1;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hidType;
    protected System.Web.UI.WebControls.LinkButton lbt2;
    protected System.Web.UI.WebControls.LinkButton lbt3;
    protected System.Web.UI.WebControls.LinkButton lbt4;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divInfo1;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divInfo2;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divInfo3;
}
