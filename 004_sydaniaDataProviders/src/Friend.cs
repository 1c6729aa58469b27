/*
 * Maps friend-group and friend-entry operations onto stored procedures through the single data
 * port in _DP. Each change method clears the parameters, adds its own and runs one procedure
 * through execSPScalar. It reports success only when the scalar equals exactly 1. GetInfo reads a
 * two-table data set, with groups first and friend entries second, into one FriendInfo. Each entry
 * carries its own group id and name, so GetInfo does no grouping.
 */
using System;
using sydania.IDAL;
using sydania.Model;
using System.Data;

namespace sydania.DataProviders
{
    public class Friend : IFriend
    {
        /// <summary>
        /// Shared by every method, so the parameter list must be cleared at the start of each call.
        /// </summary>
        private SqlDataport _DP = new SqlDataport();

        public bool ClassAppend(int UserId, string Name)
        {
            _DP.ClearSqlPareamters();
            
            _DP.addParamenters("@UserId", UserId);
            _DP.addParamenters("@Name", Name);

            // Only a scalar of exactly 1 counts as success: a procedure result of 0, 2 or -1 all
            // give false.
            if (_DP.execSPScalar("sp_Friend_Class_append") == 1)
                return true;
            else
                return false;
        }
        public bool ClassDelete(int UserId, int ClassId)
        {
            _DP.ClearSqlPareamters();

            _DP.addParamenters("@UserId", UserId);
            _DP.addParamenters("@ClassId", ClassId);

            if (_DP.execSPScalar("sp_Friend_Class_delete") == 1)
                return true;
            else
                return false;
        }
        public bool ClassRename(int UserId, int ClassId, string Name)
        {
            _DP.ClearSqlPareamters();

            _DP.addParamenters("@UserId", UserId);
            _DP.addParamenters("@ClassId", ClassId);
            _DP.addParamenters("@Name", Name);

            if (_DP.execSPScalar("sp_Friend_Class_rename") == 1)
                return true;
            else
                return false;
        }

        public bool ItemAppend(int UserId, int ClassId, int FriendUserId, string CustomName)
        {
            _DP.ClearSqlPareamters();

            _DP.addParamenters("@UserId", UserId);
            _DP.addParamenters("@ClassId", ClassId);
            _DP.addParamenters("@FriendUserId", FriendUserId);
            _DP.addParamenters("@CustomName", CustomName);

            if (_DP.execSPScalar("sp_Friend_Item_append") == 1)
                return true;
            else
                return false;
        }
        /// <summary>
        /// The entry is picked by the owner and friend user ids alone; no group id is sent.
        /// </summary>
        public bool ItemDelete(int UserId, int FriendUserId)
        {
            _DP.ClearSqlPareamters();

            _DP.addParamenters("@UserId", UserId);
            _DP.addParamenters("@FriendUserId", FriendUserId);

            if (_DP.execSPScalar("sp_Friend_Item_delete") == 1)
                return true;
            else
                return false;
        }
        public bool ItemUpdateCustomName(int UserId, int FriendUserId, string CustomName)
        {
            _DP.ClearSqlPareamters();

            _DP.addParamenters("@UserId", UserId);
            _DP.addParamenters("@FriendUserId", FriendUserId);
            _DP.addParamenters("@CustomName", CustomName);

            if (_DP.execSPScalar("sp_Friend_Item_updateCustomName") == 1)
                return true;
            else
                return false;
        }
        /// <summary>
        /// The friend stays identified by the user pair, and the procedure moves the entry to
        /// TargetClassId.
        /// </summary>
        public bool ItemChangeClass(int UserId, int FriendUserId, int TargetClassId)
        {
            _DP.ClearSqlPareamters();

            _DP.addParamenters("@UserId", UserId);
            _DP.addParamenters("@FriendUserId", FriendUserId);
            _DP.addParamenters("@TargetClassId", TargetClassId);

            if (_DP.execSPScalar("sp_Friend_Item_changeClass") == 1)
                return true;
            else
                return false;
        }
        public FriendInfo GetInfo(int UserId)
        {
            _DP.ClearSqlPareamters();

            _DP.addParamenters("@UserId", UserId);

            DataSet dtst = _DP.execSPGetDataSet("sp_Friend_getInfo");

            // A null data set returns null, which differs from a FriendInfo with zero groups and
            // zero entries.
            if (dtst != null)
            {
                FriendInfo info = new FriendInfo();

                #region 读取分类信息

                // Tables are taken by position, so the procedure must return groups first.
                DataTable classDatatable = dtst.Tables[0];
                foreach (DataRow drow in classDatatable.Rows)
                {
                    FriendClassInfo item = new FriendClassInfo();

                    // Id is parsed from text; a null column becomes an empty string and makes
                    // int.Parse throw.
                    item.Id = int.Parse(drow["Id"].ToString());
                    item.Name = drow["Name"].ToString();

                    info.Class.Add(item);
                }

                #endregion
                #region 读取特定分类下的好友信息

                // The second table holds entries across all groups, each row naming its own
                // ClassId and ClassName.
                DataTable itemDatatable = dtst.Tables[1];
                foreach (DataRow drow in itemDatatable.Rows)
                {
                    FriendItemInfo item = new FriendItemInfo();

                    item.Id = int.Parse(drow["Id"].ToString());
                    item.FriendUserId = int.Parse(drow["FriendUserId"].ToString());
                    item.FriendUserEmail = drow["FriendUserEmail"].ToString();
                    item.FriendUserNickName = drow["FriendUserNickName"].ToString();
                    item.ClassId = int.Parse(drow["ClassId"].ToString());
                    item.ClassName = drow["ClassName"].ToString();
                    item.CustomName = drow["CustomName"].ToString();
                    // DateTime.Parse reads the text with the current culture, so the format must
                    // match that culture.
                    item.AddTime = DateTime.Parse(drow["AddTime"].ToString());

                    info.Items.Add(item);
                }
                #endregion

                return info;
            }
            else
            {
                return null;
            }
        }
    }
}
