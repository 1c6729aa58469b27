/*
 * Wraps the gift-class add, delete and get stored procedures with one SqlDataport per instance.
 * Add and delete return the procedure's scalar, and get returns its table.
 */
using System.Data;
using sydania.Model;

namespace sydania.DataProviders
{
    public class GiftClass : sydania.IDAL.IGiftClass
    {
        private SqlDataport dp = new SqlDataport();
        #region IGiftClass 成员
        
        public int AddGiftClass(string name, int id)
        {
            dp.addParamenters("@Name", name);
            dp.addParamenters("@Id", id);
            return dp.execSPScalar("dp_GiftClass_Add");
        }
        /// <summary>
        /// Removes a gift class rather than a gift: the id goes to dp_GiftClass_Del.
        /// </summary>
        public int DelGift(int id)
        {

            dp.addParamenters("@Id", id);
            return dp.execSPScalar("dp_GiftClass_Del");
        }

        public DataTable GetClass(int id)
        {
            dp.addParamenters("@id", id);
            return dp.execSPGetDataTable("dp_GiftClass_Get");
        }
        #endregion
    }
}
