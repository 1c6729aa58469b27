/*
 * Header control that serves AjaxPro methods for search boxes. One method suggests areas by name,
 * paging through standard areas of one fixed province and city. Three methods return stored search
 * history as string arrays. Two of the history lists come from one shared history object, chosen
 * by an integer argument; the menu history comes from the restaurant business object.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace sydania.Web.Controls
{
    public partial class NewTop : System.Web.UI.UserControl
    {
        #region 成员变量
        /// <summary>
        /// Created with each control instance and reused by the Ajax methods below.
        /// </summary>
        sydania.BLL.Address objAddress = new sydania.BLL.Address();
        sydania.BLL.History.SearchHistory objSearchHistory = new sydania.BLL.History.SearchHistory();
        #endregion

        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }
        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }
	
        #region 页面操作
        protected void Page_Load(object sender, System.EventArgs e)
        {

        }
        #endregion

        #region 联想式搜索
        /// <summary>
        /// 查找匹配的数据
        /// </summary>
        /// <returns>楼宇列表</returns>
        [AjaxPro.AjaxMethod]
        public sydania.Model.StandardAreaListInfo GetSuggestAreaList(string Name, int PageIndex, int PageSize)
        {
            sydania.Model.StandardAreaParamInfo model = new sydania.Model.StandardAreaParamInfo();
            // Province and city are fixed in code, so the client can only choose the name filter
            // and the paging.
            model.ProvinceId = 6;
            model.CityId = 6;
            model.Name = Name;
            model.PageIndex = PageIndex;
            model.PageSize = PageSize;
            // PageIndex and PageSize are passed unchecked to the address business layer.
            return objAddress.GetStandardAreaList(model);
        }
        #endregion

        #region 获取自动联想记录
        /// <summary>
        /// 读取搜索历史记录
        /// </summary>
        /// <returns>字符串数组</returns>
        [AjaxPro.AjaxMethod]
        public string[] GetAreaHistory()
        {
            // The argument 2 here and 1 in GetEatHistory select different lists from the same
            // history object.
            string[] strArray = objSearchHistory.GetHistoryArray(2);
            return strArray;
        }

        /// <summary>
        /// 读取搜索历史记录
        /// </summary>
        /// <returns>字符串数组</returns>
        [AjaxPro.AjaxMethod]
        public string[] GetMenuHistory()
        {
            // Menu history comes from a new Rest business object on each call, not from the shared
            // history field.
            sydania.BLL.Rest obj = new sydania.BLL.Rest();
            string[] strArray = obj.SearchMenuHistoryGetMenuArray();
            return strArray;
        }

        /// <summary>
        /// 读取搜索历史记录
        /// </summary>
        /// <returns>字符串数组</returns>
        [AjaxPro.AjaxMethod]
        public string[] GetEatHistory()
        {
            string[] strArray = objSearchHistory.GetHistoryArray(1);
            return strArray;
        }
        #endregion
    }
}
