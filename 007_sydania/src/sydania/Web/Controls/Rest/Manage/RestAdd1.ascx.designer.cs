namespace sydania.Web.Controls.Rest.Manage
{
    public partial class RestAdd1
    {
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidRestID;
        protected System.Web.UI.WebControls.DropDownList ddlProvince;
        protected System.Web.UI.WebControls.DropDownList ddlCity;
        protected System.Web.UI.WebControls.RadioButton rdbIsChainRelation0;
        protected System.Web.UI.WebControls.RadioButton rdbIsChainRelation1;
        protected System.Web.UI.WebControls.CheckBoxList cblFoodMode;
        protected System.Web.UI.WebControls.DropDownList ddlRegion;
        protected System.Web.UI.WebControls.DropDownList ddlZone;
        protected System.Web.UI.WebControls.TextBox tbProvinceValue;
        protected System.Web.UI.WebControls.TextBox tbCityValue;
        protected System.Web.UI.WebControls.TextBox tbRegionValue;
        protected System.Web.UI.WebControls.TextBox tbZoneValue;
        protected Brettle.Web.NeatUpload.InputFile uploadLogoFile;
        protected System.Web.UI.WebControls.Label lblUploadImgMsg;
        protected System.Web.UI.WebControls.Image imgLogo;
        protected System.Web.UI.WebControls.DropDownList ddlChainRelation;
        protected System.Web.UI.WebControls.TextBox tbName;
        protected System.Web.UI.WebControls.DropDownList ddlClass;
        protected System.Web.UI.WebControls.TextBox tbAddress;
        protected System.Web.UI.WebControls.TextBox tbLinkman;
        protected System.Web.UI.WebControls.TextBox tbPhone;
        protected System.Web.UI.WebControls.TextBox tbMobile;
        protected System.Web.UI.WebControls.CheckBox chkColorMobile;
        protected System.Web.UI.WebControls.TextBox tbFax;
        protected System.Web.UI.WebControls.TextBox tbExp;
        protected System.Web.UI.WebControls.TextBox tbFoodMode;
        protected System.Web.UI.WebControls.DropDownList ddlDeliverClass;
        protected System.Web.UI.WebControls.TextBox tbLabelString;
        protected FredCK.FCKeditorV2.FCKeditor FCKNote;
        protected System.Web.UI.WebControls.TextBox tbAgree;
        protected System.Web.UI.WebControls.TextBox tbRestMapInfo;
        protected System.Web.UI.WebControls.TextBox tbChainRelation;
    }
}
