/*
 * Reads delivery times for one shop id, either as a raw DataTable or as a typed DeliverTimeInfo
 * array, by delegating to a single shared data object.
 */
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using sydania.IDAL;
using sydania.DALFactory;
using sydania.Model;
using sydania.Utility;

namespace sydania.BLL
{
	public class DeliverTime
	{
		private static readonly sydania.IDAL.IDeliverTime dal=sydania.DALFactory.DataAccess.CreateDeliverTime();

		public DataTable GetTable(int restId)
		{
			return dal.GetTable(restId);
		}

		public DeliverTimeInfo[] GetList(int restId)
		{
			return dal.GetList(restId);
		}
	}
}
