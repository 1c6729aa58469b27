namespace sydania.Web.Controls.Rest.Manage
{
    public partial class RestAdd2
    {
        protected global::System.Web.UI.WebControls.Label lblRestName;
        protected global::System.Web.UI.WebControls.DropDownList ddlReserveDays;
        protected global::System.Web.UI.WebControls.RadioButton rdbReserveMenuMode0;
        protected global::System.Web.UI.WebControls.RadioButton rdbReserveMenuMode1;
        protected global::System.Web.UI.WebControls.TextBox tbUpdateCyc;
        protected global::System.Web.UI.WebControls.Label lblID;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.RangeValidator RangeValidator2;
        protected global::System.Web.UI.WebControls.ListBox lbDeliverTime;
        protected global::System.Web.UI.WebControls.TextBox tbDeliverTime;
        protected global::System.Web.UI.WebControls.DropDownList ddlStartTime;
        protected global::System.Web.UI.WebControls.DropDownList ddlStartMin;
        protected global::System.Web.UI.WebControls.DropDownList ddlEndTime;
        protected global::System.Web.UI.WebControls.DropDownList ddlEndMin;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected global::System.Web.UI.WebControls.ListBox BusinessTime_row;
        protected global::System.Web.UI.WebControls.TextBox tbBusinessTime_row;
        protected global::System.Web.UI.WebControls.DropDownList BusinessStartTime;
        protected global::System.Web.UI.WebControls.DropDownList BusinessStartMin;
        protected global::System.Web.UI.WebControls.DropDownList BusinessEndTime;
        protected global::System.Web.UI.WebControls.DropDownList BusinessEdnMin;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
        protected global::System.Web.UI.WebControls.TextBox tbResponseTime;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        protected global::System.Web.UI.WebControls.RangeValidator RangeValidator4;
        protected global::System.Web.UI.WebControls.TextBox tbDeliverMoney;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
        protected global::System.Web.UI.WebControls.RangeValidator RangeValidator3;
        protected global::System.Web.UI.WebControls.TextBox tbSenderAmount;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.RangeValidator RangeValidator1;
        protected global::System.Web.UI.WebControls.TextBox tbDeliverArea;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
        protected global::FredCK.FCKeditorV2.FCKeditor tbDeliverNote;
        protected global::System.Web.UI.WebControls.DropDownList ddlProvince;
        protected global::System.Web.UI.WebControls.DropDownList ddlCity;
        protected global::System.Web.UI.WebControls.DropDownList ddlRegion;
        protected global::System.Web.UI.WebControls.DropDownList ddlZone;
        protected global::System.Web.UI.WebControls.DropDownList ddlBuildingClass;
        protected global::System.Web.UI.WebControls.TextBox tbProvinceValue;
        protected global::System.Web.UI.WebControls.TextBox tbCityValue;
        protected global::System.Web.UI.WebControls.TextBox tbRegionValue;
        protected global::System.Web.UI.WebControls.TextBox tbZoneValue;
        protected global::System.Web.UI.WebControls.ListBox lbArea;
        protected global::System.Web.UI.WebControls.ListBox lbRestArea;
        protected global::System.Web.UI.WebControls.TextBox tbRestArea;
        protected global::System.Web.UI.WebControls.ListBox lbAreaNoChecked;
        protected global::System.Web.UI.WebControls.Button btnPrev;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.HtmlControls.HtmlTable tblRest;
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        protected global::System.Web.UI.WebControls.Label lblMsg;
    }
}
