/*
 * Edits a restaurant's contact and ordering details. On first load it checks the login and the
 * management rights for the restID query value, then copies stored fields into the text boxes and
 * radio buttons. On submit it builds a new RestInfo from the form and saves it with
 * UpdateOtherInfo, passing text fields through dc.replaceBadStr first.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.BLL;
using sydania.Utility;

namespace sydania.Web.Controls.Rest.Manage
{
    /// <summary>
    /// host:快餐送餐 / RestUpdate2、3 编辑送餐配送...、其他设置
    /// </summary>
    public partial class RestUpdate3 : System.Web.UI.UserControl
    {
        sydaniaUser du = new sydaniaUser();
        SydaniaClass dc = new SydaniaClass();

        protected void Page_Load(object sender, EventArgs e)
        { 
            if (!IsPostBack)
            {
                du.checkLogin();

                lblID.Text = sydania.Utility.Global.RequestInt("restID");

                sydania.BLL.Rest bll = new sydania.BLL.Rest();
                bll.CheckManger(int.Parse(lblID.Text));

                loadData();
            }
        }
        
        private void loadData()
        {
            // Stored values are loaded only for ids above 0; otherwise nothing is filled in here.
            if (int.Parse(lblID.Text) > 0)
            {
                sydania.Model.RestInfo r = new sydania.Model.RestInfo();
                sydania.BLL.Rest bll = new sydania.BLL.Rest();
                r = bll.GetInfo(int.Parse(lblID.Text));

                lblRestName.Text = r.Name;
                tbEmail.Text = r.IntroInfo.Email;
                tbQQMsn.Text = r.IntroInfo.MsnQQ;
                tbHttp.Text = r.IntroInfo.URL;
                tbSettlement.Text = r.IntroInfo.Settlement;
                // OrderNote is stored as text. The first or the second expected string checks the
                // matching radio button, and any other value leaves both unchecked.
                if (r.IntroInfo.OrderNote == "可以")
                {
                    rdbOrderNote1.Checked = true;
                    rdbOrderNote2.Checked = false;
                }
                else if (r.IntroInfo.OrderNote == "不可以")
                {
                    rdbOrderNote1.Checked = false;
                    rdbOrderNote2.Checked = true;
                }
                else
                {
                    rdbOrderNote1.Checked = false;
                    rdbOrderNote2.Checked = false;
                }
                tbStallAmount.Text = r.IntroInfo.StallAmount.ToString();
                tbPAmount.Text = r.IntroInfo.Pamount.ToString();
                tbBAmount.Text = r.IntroInfo.Bamount.ToString();
                tbPolicy.Text = r.IntroInfo.Policy;
                tbDiscount.Text = r.IntroInfo.Discount.ToString();
                tbTraffic.Text = r.IntroInfo.Traffic;
            }
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            sydania.Model.RestInfo r = new sydania.Model.RestInfo();

            r.RestId = int.Parse(lblID.Text);
            r.IntroInfo.Email = dc.replaceBadStr(tbEmail.Text.Trim());
            r.IntroInfo.MsnQQ = dc.replaceBadStr(tbQQMsn.Text.Trim());
            r.IntroInfo.URL = dc.replaceBadStr(tbHttp.Text.Trim());
            r.IntroInfo.Settlement = dc.replaceBadStr(tbSettlement.Text.Trim());
            // When the first button is not checked, the second button's text is saved, even if
            // neither is checked.
            if (rdbOrderNote1.Checked)
                r.IntroInfo.OrderNote = dc.replaceBadStr(rdbOrderNote1.Text);
            else
                r.IntroInfo.OrderNote = dc.replaceBadStr(rdbOrderNote2.Text);
            // All four numbers are parsed together. One bad value, such as tbPAmount holding
            // 'abc', shows the message and returns before anything is saved.
            try
            {
                r.IntroInfo.StallAmount = int.Parse(tbStallAmount.Text.Trim());
                r.IntroInfo.Pamount = int.Parse(tbPAmount.Text.Trim());
                r.IntroInfo.Bamount = int.Parse(tbBAmount.Text.Trim());
                r.IntroInfo.Discount = float.Parse(tbDiscount.Text.Trim());
            }
            catch
            {
                dc.locationSelf("数字格式不正确！");
                return;
            }
            r.IntroInfo.Policy = dc.replaceBadStr(tbPolicy.Text.Trim());
            r.IntroInfo.Traffic = dc.replaceBadStr(tbTraffic.Text.Trim());

            sydania.BLL.Rest bllrest = new sydania.BLL.Rest();
            int i1 = 0;
            i1 = bllrest.UpdateOtherInfo(r);
            // The cached entry for this id is cleared right after the update and before the
            // success message.
            bllrest.ClearCacheForGetInfo(r.RestId);

            dc.locationSelf("提交成功！");
        }
    }
}
