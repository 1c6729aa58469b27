/*
 * Lists, adds, renames and deletes hot labels through stored procedures on the shared DP field.
 * GetList returns the procedure's table as is. Each write method returns true only when its
 * procedure's scalar is exactly 1; any other value gives false.
 */
using System.Data;
using sydania.IDAL;
using sydania.Model;

namespace sydania.DataProviders
{
    /// <summary>
    /// HotLabel 的摘要说明
    /// </summary>
    public class HotLabel : IHotLabel
    {
        private SqlDataport DP = new SqlDataport();


        public DataTable GetList()
        {
            return DP.execSPGetDataTable("sp_HotLabel_getList");
        }

        /// <summary>
        /// Name and ClassId are added in a different order than the method's arguments.
        /// </summary>
        public bool Append(int ClassId, string Name)
        {
            DP.addParamenters("@Name", Name);
            DP.addParamenters("@ClassId", ClassId);

            if (DP.execSPScalar("sp_HotLabel_append") == 1)
                return true;
            else
                return false;
        }

        public bool Update(int Id, int ClassId, string Name)
        {
            DP.addParamenters("@Id", Id);
            DP.addParamenters("@ClassId", ClassId);
            DP.addParamenters("@Name", Name);

            if (DP.execSPScalar("sp_HotLabel_update") == 1)
                return true;
            else
                return false;
        }

        public bool Delete(int Id)
        {
            DP.addParamenters("@Id", Id);

            if (DP.execSPScalar("sp_HotLabel_delete") == 1)
                return true;
            else
                return false;
        }
    }
}
