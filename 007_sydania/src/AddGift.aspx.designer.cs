public partial class Rest_Gift_AddGift
{
    protected FredCK.FCKeditorV2.FCKeditor FCKNote;
    protected System.Web.UI.WebControls.DropDownList giftclass;
    protected System.Web.UI.WebControls.TextBox giftname;
    protected System.Web.UI.WebControls.TextBox txtSort;
    protected System.Web.UI.WebControls.TextBox giftnum;
    protected System.Web.UI.WebControls.TextBox giftexpend;
    protected System.Web.UI.WebControls.TextBox giftworth;
    protected System.Web.UI.WebControls.RadioButton rdIsShow;
    protected System.Web.UI.WebControls.RadioButton RdIsHide;
    protected Brettle.Web.NeatUpload.InputFile InputFile1;
}
