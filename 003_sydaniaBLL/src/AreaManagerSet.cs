/*
 * Business wrapper for assigning areas to managers. It lists assignments, finds areas not yet
 * assigned, adds and deletes assignments, and reads a table through Getqyjl, each with one call to
 * the data object.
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



namespace sydania.BLL
{
    public class AreaManagerSet
    {
        /// <summary>
        /// This is an instance field, so each new AreaManagerSet gets its own data object from the
        /// factory.
        /// </summary>
        private IAreaManagerSet dal = DataAccess.CreateManagerSet();
        public AreaManagerSet() { }

      public    AreaManagerSetList GetList(AreaManagerSetInfo objpram){return dal.GetList(objpram);}

      public DataTable GetAreanotinManager(AreaManagerSetInfo objinfo) { return dal.GetAreanotinManager(objinfo); }

    
      public int AddManagerArea(AreaManagerSetInfo objinfo) { return dal.AddManagerArea(objinfo); }

      public int DelManagerArea(string strid) { return dal.DelManagerArea(strid); }

      public DataTable Getqyjl() { return dal.Getqyjl(); }



    }
}
