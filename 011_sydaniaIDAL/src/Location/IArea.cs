using sydania.Model.Location;
namespace sydania.IDAL.Location
{
    /// <summary>
    /// Data access for location areas.
    /// </summary>
    public interface IArea
    {
        AreaInfo GetInfoById(int Id);
        AreaListInfo GetList(AreaParamInfo areaParamInfo);
    }
}
