namespace sydania.Web.Controls.Rest
{
    public partial class RestInfoShow
    {
        protected System.Web.UI.WebControls.Label lblID;
        protected System.Web.UI.WebControls.Label lblRestName;
        protected System.Web.UI.WebControls.Label lblAddress;
        protected System.Web.UI.WebControls.HyperLink hlAddrPhoto;
        protected System.Web.UI.WebControls.HyperLink hlDeliverNote;
        protected System.Web.UI.WebControls.Label lblL;
        protected System.Web.UI.WebControls.Image restLogo;
        protected System.Web.UI.WebControls.HyperLink hl;
    }
}
