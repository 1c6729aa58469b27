namespace sydania.Web.Controls.Rest.Manage
{
    public partial class RestMenuAdd
    {
        protected global::System.Web.UI.WebControls.RadioButton rdbIsDeliver0;
        protected global::System.Web.UI.WebControls.RadioButton rdbIsDeliver1;
        protected global::System.Web.UI.WebControls.Label lblJoinOur;
        protected global::System.Web.UI.WebControls.RadioButton rdbIsReserve0;
        protected global::System.Web.UI.WebControls.RadioButton rdbIsReserve1;
        protected global::System.Web.UI.WebControls.Label lblRestName;
        protected global::System.Web.UI.WebControls.HiddenField hidRestID;
        protected global::System.Web.UI.WebControls.HiddenField hidMenuTableID;
        protected global::System.Web.UI.WebControls.DropDownList ddlMenuClass;
        protected global::System.Web.UI.WebControls.TextBox tbMenuClass;
        protected global::System.Web.UI.WebControls.CheckBoxList chkLstDeliverDay;
        protected global::System.Web.UI.WebControls.TextBox tbName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.CustomValidator CustomValidator2;
        protected global::System.Web.UI.WebControls.TextBox tbPrice;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator4;
        protected global::System.Web.UI.WebControls.TextBox tbAmount;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected global::System.Web.UI.WebControls.RangeValidator RangeValidator1;
        protected global::System.Web.UI.WebControls.TextBox tbMainNote;
        protected global::System.Web.UI.WebControls.TextBox tbCalorie;
        protected global::System.Web.UI.WebControls.TextBox tbPabulum;
        protected global::System.Web.UI.WebControls.TextBox tbTaste;
        protected global::Brettle.Web.NeatUpload.InputFile uploadFile;
        protected global::System.Web.UI.WebControls.HyperLink hlPhoto;
        protected global::System.Web.UI.WebControls.CustomValidator CustomValidator1;
        protected global::System.Web.UI.WebControls.Label lblUploadImgMsg;
        protected global::System.Web.UI.WebControls.HiddenField hidPhotoID;
        protected global::System.Web.UI.WebControls.Image img;
        protected global::FredCK.FCKeditorV2.FCKeditor FCKNote;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        protected global::Brettle.Web.NeatUpload.ProgressBar ProgressBar1;
    }
}
