/*
 * Edits the contact, order and pricing details held in a Rest record's IntroInfo. The first load
 * checks the login, copies restID from the query string into lblID, calls CheckManger and fills
 * the form; lblID then carries the ID through postbacks for both buttons. Submit copies the
 * trimmed, replaceBadStr-filtered inputs into a new RestInfo. It saves that with UpdateOtherInfo
 * and clears the GetInfo cache for the ID before reporting success. Prev returns to the
 * delivery-area page with the same ID.
 */
namespace sydania.Web.Controls.Rest.Manage
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using sydania.BLL;
    using sydania.Model;
    using sydania.Utility;
    

    public class RestAdd3 : System.Web.UI.UserControl
    {
        protected Label lblRestName;
        protected Label lblID;
        protected TextBox tbEmail;
        protected TextBox tbQQMsn;
        protected TextBox tbHttp;
        protected TextBox tbSettlement;
        protected RadioButton rdbOrderNote1;
        protected RadioButton rdbOrderNote2;
        protected TextBox tbStallAmount;
        protected TextBox tbPAmount;
        protected TextBox tbBAmount;
        protected TextBox tbPolicy;
        protected TextBox tbDiscount;
        protected TextBox tbTraffic;
        protected Button btnPrev;
        protected Button btnSubmit;
        protected ValidationSummary ValidationSummary1;

        sydaniaUser du = new sydaniaUser();
        SydaniaClass dc = new SydaniaClass();
        

        protected DefaultProfile Profile
        {
            get { return ((DefaultProfile)(this.Context.Profile)); }
        }
        
        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)(this.Context.ApplicationInstance); }
        }
        //================================
        protected void Page_Load(object sender, EventArgs e)
        {
            // All of this runs only on the first request, so the user's edits in the text boxes
            // are not overwritten by a reload on postback.
            if (!IsPostBack)
            {
                du.checkLogin();

                this.lblID.Text = Global.RequestInt("restID").ToString();
                sydania.BLL.Rest restBll = new sydania.BLL.Rest();
                restBll.CheckManger(int.Parse(lblID.Text));

                this.loadData();
            }
        }

        /// <summary>
        /// 载入数据
        /// </summary>
        private void loadData()
        {
            // An ID of 0 or less leaves every field empty.
            if (int.Parse(lblID.Text) > 0)
            {
                RestInfo restModel = new RestInfo();
                sydania.BLL.Rest restBll = new sydania.BLL.Rest();
                restModel = restBll.GetInfo(int.Parse(lblID.Text));

                this.lblRestName.Text = restModel.Name;

                this.tbEmail.Text = restModel.IntroInfo.Email;
                this.tbQQMsn.Text = restModel.IntroInfo.MsnQQ;
                this.tbHttp.Text = restModel.IntroInfo.URL;

                this.tbSettlement.Text = restModel.IntroInfo.Settlement;
                // OrderNote is matched exactly against the two stored phrases. Any other value,
                // including an empty one, leaves both radio buttons unchecked.
                if (restModel.IntroInfo.OrderNote == "可以")
                {
                    this.rdbOrderNote1.Checked = true;
                    this.rdbOrderNote2.Checked = false;
                }
                else if (restModel.IntroInfo.OrderNote == "不可以")
                {
                    this.rdbOrderNote1.Checked = false;
                    this.rdbOrderNote2.Checked = true;
                }
                else
                {
                    this.rdbOrderNote1.Checked = false;
                    this.rdbOrderNote2.Checked = false;
                }

                // Numeric values are shown through ToString, so a stored 0 appears as "0" rather
                // than as a blank box.
                this.tbStallAmount.Text = restModel.IntroInfo.StallAmount.ToString();
                this.tbPAmount.Text = restModel.IntroInfo.Pamount.ToString();
                this.tbBAmount.Text = restModel.IntroInfo.Bamount.ToString();
                this.tbPolicy.Text = restModel.IntroInfo.Policy;
                this.tbDiscount.Text = restModel.IntroInfo.Discount.ToString();

                this.tbTraffic.Text = restModel.IntroInfo.Traffic;
            }

        }

        protected void btnPrev_Click(object sender, EventArgs e)
        {
            // Only the ID is passed on, and unsaved edits on this form are dropped.
            Response.Redirect("RestDeliveryAreaAdd.aspx?restID=" + lblID.Text);
        }

        /// <summary>
        /// 提交按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            sydania.Model.RestInfo restModel = new sydania.Model.RestInfo();
            restModel.RestId = int.Parse(lblID.Text);
            restModel.IntroInfo.Email = dc.replaceBadStr(this.tbEmail.Text.Trim());
            restModel.IntroInfo.MsnQQ =dc.replaceBadStr( this.tbQQMsn.Text.Trim());
            restModel.IntroInfo.URL = dc.replaceBadStr(this.tbHttp.Text.Trim());
            restModel.IntroInfo.Settlement = dc.replaceBadStr(this.tbSettlement.Text.Trim());
            // The saved OrderNote is the radio button's own Text, so the labels in the markup must
            // equal the phrases loadData compares against. When neither button is checked, the
            // second button's text is saved.
            if (this.rdbOrderNote1.Checked)
                restModel.IntroInfo.OrderNote = dc.replaceBadStr(this.rdbOrderNote1.Text);
            else
                restModel.IntroInfo.OrderNote = dc.replaceBadStr(this.rdbOrderNote2.Text);
            // All four numbers are parsed before anything is saved. An empty or non-numeric box,
            // such as "abc" in tbPAmount or "" in tbDiscount, throws; the failure message is then
            // shown and the method returns without calling UpdateOtherInfo. float.Parse follows
            // the current culture, so "8.5" gives 8.5 where the decimal separator is a dot.
            try
            {
                
                restModel.IntroInfo.StallAmount = int.Parse(this.tbStallAmount.Text.Trim());
                restModel.IntroInfo.Pamount = int.Parse(this.tbPAmount.Text.Trim());
                restModel.IntroInfo.Bamount = int.Parse(this.tbBAmount.Text.Trim());
                restModel.IntroInfo.Discount = float.Parse(this.tbDiscount.Text.Trim());
            }
            catch
            {
                dc.Location("提交失败!");
                return;
            }
            restModel.IntroInfo.Policy = dc.replaceBadStr(this.tbPolicy.Text.Trim());

            restModel.IntroInfo.Traffic = dc.replaceBadStr(this.tbTraffic.Text.Trim());

            sydania.BLL.Rest restBll = new sydania.BLL.Rest();

            int returnValue = 0;
            returnValue = restBll.UpdateOtherInfo(restModel);
            // Clearing the cache after the update makes the next GetInfo for this ID, such as
            // loadData on a later visit, read the new values.
            restBll.ClearCacheForGetInfo(restModel.RestId);

            // Passes the success message together with the path of the menu management list.
            dc.location("提交成功!","/Rest/Manage/RestManage_RestMenu.aspx");
        }
    }
}
