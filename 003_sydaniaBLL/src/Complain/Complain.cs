/*
 * Business-layer access to complaints and suggestions. Each public method passes its arguments
 * unchanged to an IComplain data-access object from DALFactory and returns that object's result as
 * is. Nothing is checked, cached or changed here, so any rules on dates, sign values or states are
 * applied behind the interface.
 */
using System;
using System.Data;
using System.Collections.Generic;
using sydania.IDAL.Complain;

namespace sydania.BLL.Complain
{
    public class Complain
    {
        /// <summary>
        /// The factory creates this once per instance at construction, and every method below
        /// shares it.
        /// </summary>
        private IComplain dal = sydania.DALFactory.DataAccess.CreateComplain();

        public Complain()
        {
        }

        public DataTable GetRestListByUserId(int UserId)
        {
            return dal.GetRestListByUserId(UserId);
        }

        public bool AppendComplainInfo(sydania.Model.ComplainInfo objInfo)
        {
            return dal.AppendComplainInfo(objInfo);
        }

        public IList<sydania.Model.ComplainInfo> GetComplainList(
              int Sign
            , DateTime StartDate
            , DateTime EndDate
            )
        {
            return dal.GetComplainList(
                Sign
                , StartDate
                , EndDate
            );
        }

        /// <summary>
        /// 修改状态值
        /// </summary>
        public bool UpdateComplainListState(sydania.Model.ComplainInfo CI)
        {
            return dal.UpdateComplainListState(CI);
        }

        /// <summary>
        /// 获取未回复投诉建议数量
        /// </summary>
        public int GetUntreatedComplainCount(
            DateTime StartDate
            , DateTime EndDate
            )
        {
            return dal.GetUntreatedComplainCount(
                StartDate
                , EndDate
            );
        }
    }
}
