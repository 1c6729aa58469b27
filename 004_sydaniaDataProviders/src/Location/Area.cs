/*
 * Reads area records through two stored procedures: one fetches a single area by id and the other
 * fetches a filtered, paged list. Both map the same columns into AreaInfo, covering location ids
 * and names, address, photo id, state and the delete flag. All calls share the _Dataport field and
 * clear its parameters before adding new ones. The list result gets its items from the first table
 * and its paging figures from the first row of the second table.
 */
using sydania.IDAL.Location;
using sydania.Model.Location;
using System.Data;

namespace sydania.DataProviders.Location
{
    public class Area : IArea
    {
        /// <summary>
        /// One data port per instance, whose parameter list is reset at the start of each method.
        /// </summary>
        private SqlDataport _Dataport = new SqlDataport();

        public AreaInfo GetInfoById(int Id)
        {
            _Dataport.ClearSqlPareamters();
            _Dataport.addParamenters("@Id", Id);

            // Only one row is expected; when nothing is found the method returns null instead of
            // an empty AreaInfo.
            DataRow drow = _Dataport.execSPGetDataRow("sp_Location_Area_getInfoById");
            if (drow == null)
            {
                return null;
            }
            else
            {
                AreaInfo item = new AreaInfo();

                // Each numeric column is parsed from its text, so a DBNull in any of them throws a
                // FormatException.
                item.Id = int.Parse(drow["Id"].ToString());
                item.Name = drow["Name"].ToString();

                item.PhotoId = int.Parse(drow["PhotoId"].ToString());

                item.ProvinceId = int.Parse(drow["ProvinceId"].ToString());
                item.ProvinceName = drow["ProvinceName"].ToString();

                item.CityId = int.Parse(drow["CityId"].ToString());
                item.CityName = drow["CityName"].ToString();

                item.RegionId = int.Parse(drow["RegionId"].ToString());
                item.RegionName = drow["RegionName"].ToString();

                item.ZoneId = int.Parse(drow["ZoneId"].ToString());
                item.ZoneName = drow["ZoneName"].ToString();

                item.Address = drow["Address"].ToString();

                // State and IsDelete stay as plain integers here; their meaning is left to
                // callers.
                item.State = int.Parse(drow["State"].ToString());

                item.IsDelete = int.Parse(drow["IsDelete"].ToString());

                return item;
            }
        }

        public AreaListInfo GetList(AreaParamInfo areaParamInfo)
        {
            _Dataport.ClearSqlPareamters();

            // Every filter is sent, including zero or empty values, and the procedure decides
            // which ones apply.
            _Dataport.addParamenters("@ProvinceId", areaParamInfo.ProvinceId);
            _Dataport.addParamenters("@CityId", areaParamInfo.CityId);
            _Dataport.addParamenters("@RegionId", areaParamInfo.RegionId);
            _Dataport.addParamenters("@ZoneId", areaParamInfo.ZoneId);
            // The model's Name property travels as @AreaName.
            _Dataport.addParamenters("@AreaName", areaParamInfo.Name);

            _Dataport.addParamenters("@State", areaParamInfo.State);
            _Dataport.addParamenters("@IsDelete", areaParamInfo.IsDelete);

            _Dataport.addParamenters("@PageIndex", areaParamInfo.PageIndex);
            _Dataport.addParamenters("@PageSize", areaParamInfo.PageSize);

            DataSet dtst = _Dataport.execSPGetDataSet("sp_Location_Area_getList");

            AreaListInfo list = new AreaListInfo();

            #region 读取小区信息

            // The first table supplies the area rows; its column mapping must stay in step with
            // GetInfoById.
            if (dtst.Tables[0] != null)
            {
                foreach (DataRow drow in dtst.Tables[0].Rows)
                {
                    AreaInfo item = new AreaInfo();

                    item.Id = int.Parse(drow["Id"].ToString());
                    item.Name = drow["Name"].ToString();

                    item.PhotoId = int.Parse(drow["PhotoId"].ToString());

                    item.ProvinceId = int.Parse(drow["ProvinceId"].ToString());
                    item.ProvinceName = drow["ProvinceName"].ToString();

                    item.CityId = int.Parse(drow["CityId"].ToString());
                    item.CityName = drow["CityName"].ToString();

                    item.RegionId = int.Parse(drow["RegionId"].ToString());
                    item.RegionName = drow["RegionName"].ToString();

                    item.ZoneId = int.Parse(drow["ZoneId"].ToString());
                    item.ZoneName = drow["ZoneName"].ToString();

                    item.Address = drow["Address"].ToString();

                    item.State = int.Parse(drow["State"].ToString());

                    item.IsDelete = int.Parse(drow["IsDelete"].ToString());

                    list.Items.Add(item);
                }
            }

            #endregion
            #region 读取分页信息

            // Paging figures come straight from the procedure and are not worked out here; with 45
            // rows and a PageSize of 10, TotalPage is whatever the procedure reports.
            if (dtst.Tables[1] != null)
            {
                // Only the first row of the second table is read.
                DataRow drow = dtst.Tables[1].Rows[0];

                list.PageInfo.PageIndex = int.Parse(drow["PageIndex"].ToString());
                list.PageInfo.PageSize = int.Parse(drow["PageSize"].ToString());
                list.PageInfo.TotalPage = int.Parse(drow["TotalPage"].ToString());
                list.PageInfo.TotalCount = int.Parse(drow["TotalCount"].ToString());
            }
            #endregion

            // With no area rows the list comes back empty but still carries the paging figures.
            return list;
        }
    }
}
