/*
 * Reads building classes, either all of them as a DataTable or one by id as a BuildingClassInfo,
 * by delegating to a shared data object.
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
	public class BuildingClass
	{
		/// <summary>
		/// Created once for the type and shared by every BuildingClass instance and every thread
		/// that uses it.
		/// </summary>
		private static readonly sydania.IDAL.IBuildingClass dal=sydania.DALFactory.DataAccess.CreateBuildingClass();

		public DataTable GetTable()
		{
			return dal.GetTable();
		}

		public BuildingClassInfo GetInfo(int buildingClassId)
		{
			return dal.GetInfo(buildingClassId);
		}
	}
}
