namespace sydania.Web.Rest.Manage {
    
    
    public partial class RestAdd2 {
        
        /// <summary>
        /// RestAdd2_1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::sydania.Web.Controls.Rest.Manage.RestAdd2 RestAdd2_1;
    }
}
