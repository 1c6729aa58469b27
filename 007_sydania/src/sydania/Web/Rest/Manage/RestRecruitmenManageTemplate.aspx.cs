/*
 * Recruitment template page whose class declares only a RestManageRecruitmentTemplate control
 * field; Page_Load is empty, so that control supplies all behavior.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace sydania.Web.Rest.Manage
{
    /// <summary>
    /// 招聘拍拍模板管理页面
    /// </summary>
    public partial class RestRecruitmentManageTemplate : System.Web.UI.Page
    {
        protected sydania.Web.Controls.Rest.Manage.RestManageRecruitmentTemplate RestRecruitmentManageTemplate1;

        protected void Page_Load(object sender, EventArgs e)
        {

        }

       
    }
}
