namespace sydania.Web.Rest.Manage {
    
    
    public partial class RestNewsManage {
        
        /// <summary>
        /// RestNewsManage1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::sydania.Web.Controls.Rest.Manage.RestNewsManage RestNewsManage1;
    }
}
