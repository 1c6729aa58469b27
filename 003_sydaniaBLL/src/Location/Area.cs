using sydania.Model.Location;

namespace sydania.BLL.Location
{
    /// <summary>
    /// 地区数据操作逻辑层
    /// </summary>
    public class Area
    {
        //访问IDAL层接口
        private sydania.IDAL.Location.IArea _DAL = sydania.DALFactory.DataAccess.CreateLocationArea();

        /// <summary>
        /// 根据Id取在中国行政区信息
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public AreaInfo GetInfoById(int Id)
        {
            // Unlike the static fields in the other classes, this DAL is an instance field, so
            // each Area creates its own through the factory.
            return _DAL.GetInfoById(Id);
        }

        /// <summary>
        /// 查询列表
        /// </summary>
        /// <param name="areaParamInfo">参数实体</param>
        /// <returns>列表数据</returns>
        public AreaListInfo GetList(AreaParamInfo areaParamInfo)
        {
            // Filtering and paging are defined entirely by areaParamInfo.
            return _DAL.GetList(areaParamInfo);
        }
    }
}
