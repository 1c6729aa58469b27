namespace sydania.Web.Rest.Manage {
    
    
    public partial class RestUpdate1 {
        
        /// <summary>
        /// RestUpdate1_1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::sydania.Web.Controls.Rest.Manage.RestUpdate1 RestUpdate1_1;
    }
}
