/*
 * Lists chain restaurants related to the restaurant given by the restID query value. It binds them
 * into a data list on every load, postbacks included, and points the "more" link at that
 * restaurant.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using sydania.Utility;
using sydania.BLL;
using sydania.Model;

namespace sydania.Web.Controls.Rest
{
    public partial class RestChainRelation : System.Web.UI.UserControl
    { 
        private int restID = 0;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The one-argument RequestInt result is parsed again here. int.Parse throws unless
            // that result is an integer string.
            restID = int.Parse(sydania.Utility.Global.RequestInt("restID"));
            this.hLnkMoreRelation.NavigateUrl = this.hLnkMoreRelation.NavigateUrl.Replace("{0}", restID.ToString());

            dltBind();
        }

        /// <summary>
        /// 绑定需要被关联的连锁餐厅
        /// </summary>
        public void dltBind()
        {
            sydania.BLL.Rest restBLL = new sydania.BLL.Rest();
            

            dlt.DataSource = restBLL.GetRelation(-2, -this.restID);//从全部的连锁餐厅(mainRest设定为-2)中寻找（相关）连锁餐厅(SubRestID只能设定为连锁餐厅)
            ChainRelationInfo chainRelationInfo = new ChainRelationInfo();
            chainRelationInfo.MainRestID = -2;//-2为只限制连锁餐厅，而不是所有餐厅中查找
            // The restaurant id is sent negated, as in the two-argument call above. For example,
            // restID 15 goes out as -15.
            chainRelationInfo.SubRestID = -this.restID;
            // hidLimit must hold an integer, or int.Parse throws before anything is bound.
            chainRelationInfo.Limit = int.Parse(hidLimit.Value);
            chainRelationInfo.PageSize = -1;
            chainRelationInfo.PageIndex = 1;
            DataTableData dtd = restBLL.GetRelation(chainRelationInfo);
            // Only the table returned by the object-based GetRelation call reaches DataBind.
            dlt.DataSource = dtd.Data;
            dlt.DataBind();
        }
    }
}
