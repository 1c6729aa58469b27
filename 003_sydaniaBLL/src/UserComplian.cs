using sydania.Model;
using sydania.DALFactory;

namespace sydania.BLL
{
    public class UserComplian
    {
        /// <summary>
        /// One data-access instance per UserComplian object.
        /// </summary>
        private sydania.IDAL.IUserComplain dal = sydania.DALFactory.DataAccess.CreateUserComplain();
        /// <summary>
        /// 获取投诉列表
        /// </summary>
        /// <param name="objpram"></param>
        /// <returns></returns>
        public UserComplainList getList(UserComplainInfo objpram)
        {

            return dal.getList(objpram);
        }

        /// <summary>
        /// 增加投诉
        /// </summary>
        /// <param name="objinfo"></param>
        /// <returns></returns>
        public int AddComplain(UserComplainInfo objinfo) 
        {
            return dal.AddComplain(objinfo);
        }

        /// <summary>
        /// 投诉处理
        /// </summary>
        /// <param name="id"></param>
        /// <param name="state"></param>
        /// <param name="TrackLog"></param>
        /// <returns></returns>
        public int UpComplain(int id, int state, string TrackLog)
        {

            // The new state and the track log are written together in one data-layer call.
            return dal.UpComplain(id, state, TrackLog);
        }
        /// <summary>
        /// 可用
        /// </summary>
        public UserComplainInfo getInfo(int id)
        {

            return dal.getInfo(id);
        }

        
        /// <summary>
        /// 可用
        /// </summary>
        
        public int IsCp(int orderid)
        {
            // The result comes straight from the data layer for the given order id.
            return dal.IsCp(orderid);
        }
    }
}
