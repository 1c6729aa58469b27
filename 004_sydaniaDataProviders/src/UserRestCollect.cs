/*
 * Stores and reads users' submissions about restaurants to bring online; each method passes its
 * parameters to a stored procedure through the _DP field declared at the end of the class. Append
 * and Update turn the procedure's scalar into a success flag, GetList maps a page of records plus
 * a paging row, and GetInfo maps a single record. The _DP initializer runs during construction,
 * before any method, so its position at the bottom of the class does not matter.
 */
using System.Data;
using sydania.IDAL;
using sydania.Model;

namespace sydania.DataProviders
{
    /// <summary>
    /// 餐厅上线收集页面
    /// </summary>
    public class UserRestCollect : IUserRestCollect
    {
        /// <summary>
        /// 添加餐厅上线订单
        /// </summary>
        /// <param name="objInfo">餐厅上线订单实体</param>
        /// <returns>添加成功or失败</returns>
        public bool Append(sydania.Model.UserRestCollectInfo objInfo)
        {
            _DP.addParamenters("@Name",objInfo.Name);
            _DP.addParamenters("@Phone", objInfo.Phone);
            _DP.addParamenters("@Principal", objInfo.Principal);
            _DP.addParamenters("@Address", objInfo.Address);
            _DP.addParamenters("@DeliverInfo", objInfo.DeliverInfo);
            _DP.addParamenters("@LinkInfo", objInfo.LinkInfo);
            _DP.addParamenters("@UserID", objInfo.UserId);
            // Success means the scalar is greater than zero; zero or a negative value returns
            // false.
            if (_DP.execSPScalar("sp_Member_RestCollect_append") > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 获取餐厅上线订单列表
        /// </summary>
        /// <param name="objParams">查询参数实体</param>
        /// <returns>结果集</returns>
        public sydania.Model.UserRestCollectListInfo GetList(sydania.Model.UserRestCollectParamsInfo objParams)
        {
            // Starting from an empty list means a null DataSet returns no items with default
            // paging info.
            UserRestCollectListInfo retValue = new UserRestCollectListInfo();
            _DP.addParamenters("@State",objParams.State);
            _DP.addParamenters("@UserId",objParams.UserId);
            _DP.addParamenters("@PageIndex",objParams.PageIndex);
            _DP.addParamenters("@PageSize",objParams.PageSize);
            DataSet ds = _DP.execSPGetDataSet("sp_Member_RestCollect_getList");
            if (ds != null)
            {
                // The first table holds the page's records; a NULL Id, UserId or State gives an
                // empty string, and int.Parse then throws FormatException.
                foreach (DataRow rw in ds.Tables[0].Rows)
                {
                    UserRestCollectInfo _rw = new UserRestCollectInfo();
                    _rw.Id = int.Parse(rw["Id"].ToString());
                    _rw.Name = rw["Name"].ToString();
                    _rw.Phone = rw["Phone"].ToString();
                    _rw.Principal = rw["Principal"].ToString();
                    _rw.Address = rw["Address"].ToString();
                    _rw.DeliverInfo = rw["DeliverInfo"].ToString();
                    _rw.LinkInfo = rw["LinkInfo"].ToString();
                    _rw.UserId = int.Parse(rw["UserId"].ToString());
                    _rw.UserEmail = rw["UserEmail"].ToString();
                    _rw.UserNickName = rw["UserNickName"].ToString();
                    _rw.Feedback = rw["Feedback"].ToString();
                    _rw.State = int.Parse(rw["State"].ToString());
                    retValue.Items.Add(_rw);
                }
                // The second table must have at least one row with PageIndex, PageSize, TotalCount
                // and TotalPage; an empty table makes Rows[0] throw IndexOutOfRangeException.
                DataRow drPageInfo = ds.Tables[1].Rows[0];
                retValue.PageInfo.PageIndex = int.Parse(drPageInfo["PageIndex"].ToString());
                retValue.PageInfo.PageSize = int.Parse(drPageInfo["PageSize"].ToString());
                retValue.PageInfo.TotalCount = int.Parse(drPageInfo["TotalCount"].ToString());
                retValue.PageInfo.TotalPage = int.Parse(drPageInfo["TotalPage"].ToString());
            }
            return retValue;
        }

        public sydania.Model.UserRestCollectInfo GetInfo(int Id)
        {
            _DP.addParamenters("@Id", Id);
            DataRow rw = _DP.execSPGetDataRow("sp_Member_RestCollect_getInfo");
            // Returns null when no row matches Id, whereas GetList never returns null.
            if (rw != null)
            {
                UserRestCollectInfo objInfo = new UserRestCollectInfo();
                objInfo.Id = int.Parse(rw["Id"].ToString());
                objInfo.Name = rw["Name"].ToString();
                objInfo.Phone = rw["Phone"].ToString();
                objInfo.Principal = rw["Principal"].ToString();
                objInfo.Address = rw["Address"].ToString();
                objInfo.DeliverInfo = rw["DeliverInfo"].ToString();
                objInfo.LinkInfo = rw["LinkInfo"].ToString();
                objInfo.UserId = int.Parse(rw["UserId"].ToString());
                objInfo.UserEmail = rw["UserEmail"].ToString();
                objInfo.UserNickName = rw["UserNickName"].ToString();
                objInfo.Feedback = rw["Feedback"].ToString();
                objInfo.State = int.Parse(rw["State"].ToString());
                return objInfo;
            }
            else
                return null;
        }

        public bool Update(sydania.Model.UserRestCollectInfo objInfo)
        {
            // Only Id, State and Feedback are sent, so the other fields of objInfo have no effect;
            // true when the scalar is above zero.
            _DP.addParamenters("@Id", objInfo.Id);
            _DP.addParamenters("@State",objInfo.State);
            _DP.addParamenters("@Feedback",objInfo.Feedback);
            if (_DP.execSPScalar("sp_Member_RestCollect_update") > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Shared by every method of this instance.
        /// </summary>
        private SqlDataport _DP = new SqlDataport();
    }

}
