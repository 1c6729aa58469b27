namespace sydania.Web.Controls.Rest.Manage
{
    public partial class RestUpdate3
    {
        protected RestManageGuide RestManageGuide1;
        protected System.Web.UI.WebControls.Label lblRestName;
        protected System.Web.UI.WebControls.Label lblID;
        protected System.Web.UI.WebControls.TextBox tbEmail;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected System.Web.UI.WebControls.TextBox tbQQMsn;
        protected System.Web.UI.WebControls.TextBox tbHttp;
        protected System.Web.UI.WebControls.TextBox tbSettlement;
        protected System.Web.UI.WebControls.RadioButton rdbOrderNote1;
        protected System.Web.UI.WebControls.RadioButton rdbOrderNote2;
        protected System.Web.UI.WebControls.TextBox tbStallAmount;
        protected System.Web.UI.WebControls.TextBox tbPAmount;
        protected System.Web.UI.WebControls.TextBox tbBAmount;
        protected System.Web.UI.WebControls.TextBox tbPolicy;
        protected System.Web.UI.WebControls.TextBox tbDiscount;
        protected System.Web.UI.WebControls.TextBox tbTraffic;
        protected System.Web.UI.WebControls.Button btnSubmit;
        protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
    }
}
