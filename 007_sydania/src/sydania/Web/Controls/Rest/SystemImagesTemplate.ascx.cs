/*
 * Shows one page of the dishes belonging to the restaurant ID in the SystemRestaurantid app
 * setting, as an image list. Page_Load reads pageNo and menuType. repBind fetches the page, adds a
 * photoID column and binds dltImg. dltImg_ItemDataBound then shortens long names.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.BLL;
using sydania.Model;
using sydania.Utility;

namespace sydania.Web.Controls.Rest
{
    public partial class SystemImagesTemplate : System.Web.UI.UserControl
    {
        private int pageNo = 0;
        private int menuType = 0;

        protected void Page_Load(object sender, EventArgs e)
        {
            pageNo = Global.RequestInt("pageNo", 1);
            menuType = Global.RequestInt("menuType", 0);

            repBind();
        }
        private void repBind()
        {
            int restId = int.Parse(Global.GetApp("SystemRestaurantid"));
            DataTableData dtData = null;

            // The requested menuType is replaced by 0 here, so the menu-table query below runs.
            menuType = 0;

            if (menuType == 0)
            {
                MenuTable mt = new MenuTable();
                MenuTableInfo mtInfo = new MenuTableInfo();

                this.MyPageControl1.CurrentPageIndex = pageNo;

                mtInfo.RestID = restId;
                // Class -1, an empty keyword and sort 0 are passed, together with the pager's size
                // and the page from the request.
                dtData = mt.GetPageData(mtInfo.RestID, -1, "", 0, MyPageControl1.PageSize, MyPageControl1.CurrentPageIndex);
                if (dtData != null)
                {
                    if (dtData.RecordCount > 0)
                    {
                        // photoID copies menuPhotoID for each row and is added only when records
                        // exist.
                        dtData.Data.Columns.Add(new DataColumn("photoID", typeof(int)));

                        for (int i = 0; i < dtData.Data.Rows.Count; i++)
                        {
                            dtData.Data.Rows[i]["photoID"] = dtData.Data.Rows[i]["menuPhotoID"].ToString();
                        }
                    }
                }

            }
            else if (menuType == 1)
            {
                sydania.BLL.SuiteMenu sMenu = new sydania.BLL.SuiteMenu();
                SuiteMenuTableInfo smInfo = new SuiteMenuTableInfo();
                MyPageControl1.CurrentPageIndex = pageNo;
                smInfo.RestID = restId;
                smInfo.IsSystemImg = 1;
                dtData = sMenu.SuiteMenuTableGet(smInfo, MyPageControl1.PageSize, MyPageControl1.CurrentPageIndex);

            }

            if (dtData.Data != null)
            {
                this.MyPageControl1.TotalRecord = dtData.RecordCount;
            }
            // A total of 0 hides the pager.
            if (this.MyPageControl1.TotalRecord == 0)
            {
                MyPageControl1.Visible = false;
            }
            this.dltImg.DataSource = dtData.Data;
            this.dltImg.DataBind();
        }

        protected void dltImg_ItemDataBound(object sender, DataListItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                Label lblName = (Label)e.Item.FindControl("lblName");                
                int TitleLimit = int.Parse(lblTitleLimit.Text);
                // A name longer than lblTitleLimit keeps limit - 1 characters plus "..", so limit
                // 8 on a 12-character name shows 7 characters and "..".
                if (lblName.Text.Length > TitleLimit)
                {
                    lblName.Text = lblName.Text.Substring(0, TitleLimit - 1) + "..";
                }
            }
        }
    }
}
