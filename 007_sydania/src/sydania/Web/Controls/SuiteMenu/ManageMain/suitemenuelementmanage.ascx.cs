/*
 * Backs a restaurant's management page for suite-menu elements. On first load it reads restID from
 * the request into a hidden field, calls CheckManger on it and shows the restaurant's name. The
 * AjaxMethod members then let browser script list element classes and add, fetch or delete
 * elements. Each of these except the class list checks IsManager before acting, using the
 * restaurant id passed in for add and class delete, or the stored element's RestID for fetch and
 * delete, and signals refusal through its return value.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.BLL;
using sydania.Model;
using sydania.Utility;
using System.Collections.Generic;
using AjaxPro;

namespace sydania.Web.Controls.SuiteMenu.ManageMain
{
    using SuiteMenu = sydania.BLL.SuiteMenu;
    using Rest = sydania.BLL.Rest;

    public class SuiteMenuElementManage : System.Web.UI.UserControl
    {
        protected Label lblRestName;
        /// <summary>
        /// Holds the restaurant id as text; Page_Load parses it back with int.Parse, so it must
        /// contain an integer string.
        /// </summary>
        protected HiddenField hidRestID;
        protected HiddenField hidID;

        protected new DefaultProfile Profile
        {
            get { return (DefaultProfile)base.Context.Profile; }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)base.Context.ApplicationInstance; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {

            // Runs on every request, postbacks included, so the client proxy for the AjaxMethod
            // members is registered each time the control loads.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(SuiteMenuElementManage));
            if (!Page.IsPostBack)
            {
                //餐厅ID
                hidRestID.Value = Global.RequestInt("restID");

                Rest dcRest = new Rest();
                // CheckManger is called before GetInfo, so the restaurant name is loaded only
                // after the manager check call.
                dcRest.CheckManger(int.Parse(hidRestID.Value));

                RestInfo infoRest = new RestInfo();
                infoRest = dcRest.GetInfo(int.Parse(hidRestID.Value));

                lblRestName.Text = infoRest.Name;
            }
        }
        #region 配品类别列表
        [AjaxMethod]
        public IList<SuiteMenuElementClassInfo> SuiteMenuElementClassGetList()
        {
            SuiteMenu dcSuiteMenu = new SuiteMenu();

            IList<SuiteMenuElementClassInfo> list = dcSuiteMenu.SuiteMenuElementClassGet();

            return list;
        }
        #endregion

        #region 增加配品
        [AjaxMethod]
        public string SuiteMenuElementAdd(int restID, int ID, string Name,
            int ClassID, int Amount, string Note)
        {
            Rest dcRest = new Rest();
            // Checks run in order: permission, then name, then Amount. The first failing check
            // returns its message, so the client sees one error at a time.
            if (dcRest.IsManager(restID) == false)
            {
                return "您没有管理权限";
            }
            if (Name.Trim().Length == 0)
            {
                return "请填写元素名称";
            }
            if (Amount < 0)
            {
                return "提供份数大于等于0";
            }

            SuiteMenu dcSuiteMenu = new SuiteMenu();
            SuiteMenuElementInfo info = new SuiteMenuElementInfo();

            info.RestID = restID;
            info.ID = ID;
            info.Name = Name.Trim();
            info.ClassID = ClassID;
            info.Amount = Amount;
            info.Note = Note.Trim();

            // The business-layer result is sent back as text, so the client tells success apart
            // from the message strings above.
            return dcSuiteMenu.SuiteMenuElementAdd(info).ToString();
        }
        #endregion

        [AjaxMethod]
        public IList<SuiteMenuElementInfo> SuiteMenuElementGetInfo(int ID)
        {
            SuiteMenu dcSuiteMenu = new SuiteMenu();

            // Zeros go in the first three filter arguments and the element ID in the last; the
            // first entry's RestID decides the permission check.
            IList<SuiteMenuElementInfo> list = dcSuiteMenu.SuiteMenuElementGet(0, 0, 0, ID);

            Rest dcRest = new Rest();
            if (dcRest.IsManager(list[0].RestID) == false)
            {
                // A null list tells the client that permission was refused.
                return null;
            }

            return list;
        }

        #region 删除配品
        [AjaxMethod]
        public int SuiteMenuElementDelete(int ID)
        {
            SuiteMenu dcSuiteMenu = new SuiteMenu();

            IList<SuiteMenuElementInfo> list = dcSuiteMenu.SuiteMenuElementGet(0, 0, 0, ID);

            Rest dcRest = new Rest();
            if (dcRest.IsManager(list[0].RestID) == false)
            {
                // -1 signals refusal; any other value comes from SuiteMenuElementDelete.
                return -1;
            }

            int result = dcSuiteMenu.SuiteMenuElementDelete(list[0]);

            return result;
        }

        [AjaxMethod]
        public int SuiteMenuElementDeleteByClassID(int restID, int classID)
        {
            //验证用户
            sydaniaUser dcUser = new sydaniaUser();
            // A negative IsLogin result and a failed IsManager check both return -1, so the caller
            // cannot tell them apart.
            if (dcUser.IsLogin() < 0)
            {
                return -1;
            }

            Rest dcRest = new Rest();
            if (dcRest.IsManager(restID) == false)
            {
                return -1;
            }

            SuiteMenu dcSuiteMenu = new SuiteMenu();

            SuiteMenuElementInfo info = new SuiteMenuElementInfo();

            // Only RestID and ClassID are set; for example, restID 5 and classID 2 reach the
            // business layer as an element with just those two fields filled.
            info.RestID = restID;
            info.ClassID = classID;

            int result = dcSuiteMenu.SuiteMenuElementDeleteByClassID(info);

            return result;

        }
        #endregion

    }
}
