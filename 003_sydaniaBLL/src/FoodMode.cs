/*
 * Business wrapper for food modes. It lists them globally or per shop, fetches one by id, adds and
 * deletes, and forwards every call unchanged to one static IFoodMode object.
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
	public class FoodMode
	{
		private static readonly sydania.IDAL.IFoodMode dal=sydania.DALFactory.DataAccess.CreateFoodMode();

		public DataTable GetTable()
		{
			return dal.GetTable();
		}

		/// <summary>
		/// This overload narrows the listing to one shop id, while the parameterless GetTable above
		/// takes no filter at all.
		/// </summary>
		public DataTable GetTable(int restId)
		{
			return dal.GetTable(restId);
		}

		public FoodModeInfo GetInfo(int foodModeId)
		{
			return dal.GetInfo(foodModeId);
		}

		public int AddInfo(FoodModeInfo foodMode)
		{
			return dal.AddInfo(foodMode);
		}

		public int Delete(FoodModeInfo foodMode)
		{
			return dal.Delete(foodMode);
		}
	}
}
