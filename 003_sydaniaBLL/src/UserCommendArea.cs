/*
 * Passes each call straight to an IUserCommendArea data-access object and returns its result
 * unchanged. It adds no checks or logic of its own.
 */
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.Model;
using sydania.IDAL;
using sydania.DALFactory;

namespace sydania.BLL
{
	/// <summary>
    /// UserCommendArea 的摘要说明
	/// </summary>
    public class UserCommendArea
	{
        /// <summary>
        /// Created per instance, so each UserCommendArea has its own data-access object.
        /// </summary>
        IUserCommendArea dal = DataAccess.CreateUserCommendArea();
		public UserCommendArea()
		{

		}

        public UserCommendAreaList GetUserCommendArea(UserCommendAreaPram param)
        {
            return dal.GetUserCommendArea(param);
        }

        public int UserCommendAreaAppend(UserCommendAreaInfo info)
        {
            return dal.UserCommendAreaAppend(info);
        }

        public int UserCommendAreaAuiting(UserCommendAreaInfo info)
        {
            return dal.UserCommendAreaAuiting(info);
        }

        public DataRow GetUserCommendInfo(UserCommendAreaInfo info)
        {
            return dal.GetUserCommendInfo(info);
        }

        public DataRow GetUserCommendTotal(UserCommendAreaInfo info)
        {
            return dal.GetUserCommendTotal(info);
        }
	}
}
