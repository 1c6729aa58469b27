namespace sydania.Web.Controls.Rest.Manage
{
    public partial class AreaAdd
    {
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidID;
        protected System.Web.UI.WebControls.DropDownList ddlProvince;
        protected System.Web.UI.WebControls.DropDownList ddlCity;
        protected System.Web.UI.WebControls.DropDownList ddlRegion;
        protected System.Web.UI.WebControls.DropDownList ddlZone;
        protected System.Web.UI.WebControls.DropDownList ddlBuildingClass;
        protected System.Web.UI.WebControls.TextBox tbProvinceValue;
        protected System.Web.UI.WebControls.TextBox tbCityValue;
        protected System.Web.UI.WebControls.TextBox tbRegionValue;
        protected System.Web.UI.WebControls.TextBox tbZoneValue;
        protected System.Web.UI.WebControls.TextBox tbName;
        protected System.Web.UI.WebControls.TextBox tbAddress;
        protected System.Web.UI.WebControls.TextBox tbNote;
        protected System.Web.UI.WebControls.TextBox tbMapInfo;
    }
}
