namespace sydania.Web.Controls.Rest.Manage
{
    public partial class RestUpdate2
    {
        protected RestManageGuide RestManageGuide1;
        protected System.Web.UI.WebControls.Label lblRestName;
        protected System.Web.UI.WebControls.DropDownList ddlReserveDays;
        protected System.Web.UI.WebControls.RadioButton rdbReserveMenuMode0;
        protected System.Web.UI.WebControls.RadioButton rdbReserveMenuMode1;
        protected System.Web.UI.WebControls.TextBox tbUpdateCyc;
        protected System.Web.UI.WebControls.Label lblID;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected System.Web.UI.WebControls.RangeValidator RangeValidator2;
        protected System.Web.UI.WebControls.ListBox lbDeliverTime;
        protected System.Web.UI.WebControls.TextBox tbDeliverTime;
        protected System.Web.UI.WebControls.DropDownList ddlStartTime;
        protected System.Web.UI.WebControls.DropDownList ddlStartMin;
        protected System.Web.UI.WebControls.DropDownList ddlEndTime;
        protected System.Web.UI.WebControls.DropDownList ddlEndMin;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected System.Web.UI.WebControls.ListBox BusinessTime_row;
        protected System.Web.UI.WebControls.TextBox tbBusinessTime_row;
        protected System.Web.UI.WebControls.DropDownList BusinessStartTime;
        protected System.Web.UI.WebControls.DropDownList BusinessStartMin;
        protected System.Web.UI.WebControls.DropDownList BusinessEndTime;
        protected System.Web.UI.WebControls.DropDownList BusinessEdnMin;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
        protected System.Web.UI.WebControls.TextBox tbResponseTime;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        protected System.Web.UI.WebControls.RangeValidator RangeValidator4;
        protected System.Web.UI.WebControls.TextBox tbDeliverMoney;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
        protected System.Web.UI.WebControls.RangeValidator RangeValidator3;
        protected System.Web.UI.WebControls.TextBox tbSenderAmount;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.RangeValidator RangeValidator1;
        protected System.Web.UI.WebControls.TextBox tbDeliverArea;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
        protected FredCK.FCKeditorV2.FCKeditor tbDeliverNote;
        protected System.Web.UI.WebControls.DropDownList ddlProvince;
        protected System.Web.UI.WebControls.DropDownList ddlCity;
        protected System.Web.UI.WebControls.DropDownList ddlRegion;
        protected System.Web.UI.WebControls.DropDownList ddlZone;
        protected System.Web.UI.WebControls.DropDownList ddlBuildingClass;
        protected System.Web.UI.WebControls.TextBox tbProvinceValue;
        protected System.Web.UI.WebControls.TextBox tbCityValue;
        protected System.Web.UI.WebControls.TextBox tbRegionValue;
        protected System.Web.UI.WebControls.TextBox tbZoneValue;
        protected System.Web.UI.WebControls.ListBox lbArea;
        protected System.Web.UI.WebControls.ListBox lbRestArea;
        protected System.Web.UI.WebControls.TextBox tbRestArea;
        protected System.Web.UI.WebControls.ListBox lbAreaNoChecked;
        protected System.Web.UI.WebControls.Button btnSubmit;
        protected System.Web.UI.HtmlControls.HtmlTable tblRest;
        protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        protected System.Web.UI.WebControls.Label lblMsg;
    }
}
