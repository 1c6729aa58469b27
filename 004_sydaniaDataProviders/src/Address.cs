/*
 * Reads and writes building ("area") records and their province, city, region and zone lookups
 * through one SqlDataport held per instance. Most methods load named parameters onto that port and
 * run a single stored procedure, then return a scalar, a row, a table, a mapped model or a paged
 * DataTableData. The lookup pickers and the standard-area search instead build SQL text and run it
 * directly. Some methods first clear the port's parameters with ClearSqlPareamters or
 * DelParamenters, and the rest add straight onto it. Rows are mapped into AddressInfo or
 * StandardAreaInfo by column name, and both list readers take a rows table followed by a one-row
 * paging table.
 */
using System;
using System.Data;
using sydania.Model;
using sydania.IDAL;
using System.Data.SqlClient;


namespace sydania.DataProviders
{
    /// <summary>
    /// Implements IAddress, and every member works through the dp field below rather than opening
    /// its own connection.
    /// </summary>
    public class Address : IAddress
    {
        /// <summary>
        /// Shared by every method of this instance; the parameters added by one method live on this
        /// object until it executes, so nothing else may use the same instance in between.
        /// </summary>
        SqlDataport dp = new SqlDataport();
        /// <summary>
        /// Reused scratch text for the SQL the picker methods build; each of them reassigns it from
        /// scratch before appending filters.
        /// </summary>
        string sql = "";
        /// <summary>
        /// Holds the procedure name for the methods that set it; methods that declare their own
        /// local sp leave this field untouched.
        /// </summary>
        string sp = "";

        /// <summary>
        /// Sends every AddressInfo field, including the three AreaMapInfo values, so AreaMapInfo
        /// must be set on the input; the procedure's scalar result is returned as the new row's id.
        /// </summary>
        public int AddInfo(AddressInfo addressInfo)
        {
            dp.addParamenters("@id", addressInfo.AreaId);
            dp.addParamenters("@provinceID", addressInfo.ProvinceId);
            dp.addParamenters("@cityID", addressInfo.CityId);
            dp.addParamenters("@regionID", addressInfo.RegionId);
            dp.addParamenters("@zoneID", addressInfo.ZoneId);
            dp.addParamenters("@name", addressInfo.AreaName);
            dp.addParamenters("@address", addressInfo.AreaAddress);
            dp.addParamenters("@note", addressInfo.AreaNote);
            dp.addParamenters("@userId", addressInfo.UserId);
            dp.addParamenters("@classID", addressInfo.AreaClassId);
            dp.addParamenters("@mapCity", addressInfo.AreaMapInfo.MapCity);
            dp.addParamenters("@mapX", addressInfo.AreaMapInfo.MapX);
            dp.addParamenters("@mapY", addressInfo.AreaMapInfo.MapY);
            dp.addParamenters("@state", addressInfo.AreaState);
            dp.addParamenters("@photoId", addressInfo.PhotoID);
            int rowID = dp.execSPScalar("[sp_addArea]");
            return rowID;
        }

        /// <summary>
        /// Clears leftover parameters first, then asks the procedure to check the name against the
        /// id and zone; the scalar it returns is passed back uninterpreted.
        /// </summary>
        public int CheckAreaName(AddressInfo addressInfo)
        {
            dp.ClearSqlPareamters();
            dp.addParamenters("@id", addressInfo.AreaId);
            dp.addParamenters("@zoneID", addressInfo.ZoneId);
            dp.addParamenters("@name", addressInfo.AreaName);
            int CheckResult = dp.execSPScalar("sp_CheckAreaName");
            return CheckResult;
        }

        public AddressInfo GetAreaInfo(int areaId, int userId)
        {
            // Any failure inside, including a missing row or an unconvertible column, is swallowed
            // and turned into a null return.
            try
            {
                DataRow dr = null;
                AddressInfo addressInfo = new AddressInfo();
                dp.addParamenters("@id", areaId);
                dp.addParamenters("@userID", userId);

                DataSet ds = dp.execSPGetDataSet("[sp_getArea]");
                // With an empty result, Rows[0] throws and the catch returns null, so a null
                // return covers both "not found" and a mapping error.
                dr = ds.Tables[0].Rows[0];
                if (dr != null)
                {
                    addressInfo.AreaId = Convert.ToInt32(dr["id"]);
                    addressInfo.ProvinceId = Convert.ToInt32(dr["ProvinceId"]);
                    addressInfo.CityId = Convert.ToInt32(dr["cityId"]);
                    addressInfo.RegionId = Convert.ToInt32(dr["regionId"]);
                    addressInfo.ZoneId = Convert.ToInt32(dr["zoneId"]);
                    addressInfo.RegionName = dr["regionName"].ToString();
                    addressInfo.AreaName = dr["name"].ToString();
                    addressInfo.AreaAddress = dr["address"].ToString();
                    addressInfo.AreaNote = dr["note"].ToString();
                    // classId and Photoid go through ToString before conversion, so a non-numeric
                    // value raises a format error and lands in the catch.
                    addressInfo.AreaClassId = Convert.ToInt32(dr["classId"].ToString());
                    addressInfo.PhotoID = Convert.ToInt32(dr["Photoid"].ToString());
                    AreaMapInfo areaMapInfo = new AreaMapInfo();
                    areaMapInfo.AreaID = Convert.ToInt32(dr["id"]);
                    areaMapInfo.MapCity = dr["mapCity"].ToString();
                    // DBNull.ToString() gives an empty string, so a NULL mapX or mapY leaves MapX
                    // or MapY at their default instead of failing the conversion.
                    if (dr["mapX"].ToString().Length > 0) areaMapInfo.MapX = Convert.ToInt32(dr["mapX"]);
                    if (dr["mapY"].ToString().Length > 0) areaMapInfo.MapY = Convert.ToInt32(dr["mapY"]);
                    addressInfo.AreaMapInfo = areaMapInfo;
                }
                return addressInfo;
            }
            catch
            {
                return null;
            }
           
        }

        /// <summary>
        /// Returns true only when the procedure's scalar is greater than zero; zero or a negative
        /// value gives false.
        /// </summary>
        public bool UpdateAreaMapInfo(int AreaId, int MapX, int MapY)
        {
           

            dp.addParamenters("@AreaId",AreaId);
            dp.addParamenters("@MapX",MapX);
            dp.addParamenters("@MapY",MapY);
            int i = dp.execSPScalar("sp_AreaMap_update");
            if (i > 0) return true;
                return false;

        }

        /// <summary>
        /// Looks up by name within the given province, city, region and zone, and writes the found
        /// values back into the same object it was given, which it then returns.
        /// </summary>
        public AddressInfo GetAreaInfoByName(AddressInfo addressInfo)
        {
           
            DataRow dr = null;
            dp.addParamenters("@AreaName",addressInfo.AreaName);
            dp.addParamenters("@provinceID",addressInfo.ProvinceId);
            dp.addParamenters("@cityID",addressInfo.CityId);
            dp.addParamenters("@RegionID", addressInfo.RegionId);
            dp.addParamenters("@ZoneID", addressInfo.ZoneId);
            dr = dp.execSPGetDataRow("[sp_AreaSelectByName]");
            // With no row, the input object comes back unchanged, so callers can tell "not found"
            // only by AreaId still holding its incoming value; unlike GetAreaInfo, conversion
            // errors here are not caught.
            if (dr != null)
            {

                addressInfo.AreaId = Convert.ToInt32(dr["id"]);
                addressInfo.ProvinceId = Convert.ToInt32(dr["ProvinceId"]);
                addressInfo.CityId = Convert.ToInt32(dr["cityId"]);
                addressInfo.RegionId = Convert.ToInt32(dr["regionId"]);
                addressInfo.ZoneId = Convert.ToInt32(dr["zoneId"]);
                addressInfo.AreaName = dr["name"].ToString();
                addressInfo.AreaAddress = dr["address"].ToString();
                addressInfo.AreaNote = dr["note"].ToString();
                addressInfo.AreaClassId = Convert.ToInt32(dr["classId"].ToString());
            }
            return addressInfo;
        }
        /// <summary>
        /// 楼宇删除
        /// </summary>
        /// <param name="areaId">楼宇id</param>
        public int AreaDelete(int areaId,int state)
        {
            dp.addParamenters("@id", areaId);
            dp.addParamenters("@state", state);
            return dp.execSPScalar("[sp_AreaDelete]");
        }

        /// <summary>
        /// 获取楼宇列表
        /// </summary>
        public DataTable GetAreaTable(AddressInfo address)
        {
            DataTable dt = null;
            // The state value has single quotes doubled before it is placed inside the quoted
            // literal; a null state becomes an empty string, which matches state=''.
            sql = "select id,name from tbl_area where isdelete=0 and state='" + (address.AreaState ?? "").Replace("'", "''") + "'";
            if (address.RegionId > 0)
                sql += " and regionID=" + address.RegionId.ToString();
            if (address.ZoneId > 0)
                sql += " and zoneID=" + address.ZoneId.ToString();
            if (address.AreaId > 0)
                sql += " and id=" + address.AreaId.ToString();
            // Any class id other than 10 adds a class filter; for example RegionId 5, ZoneId 0,
            // AreaId 0, AreaClassId 10 and state "1" give "select id,name from tbl_area where
            // isdelete=0 and state='1' and regionID=5 order by name".
            if (address.AreaClassId != 10)
                sql += " and classId=" + address.AreaClassId.ToString();
            sql += " order by name";

            dt = dp.getTableResult(sql);
            return dt;
        }

        /// <summary>
        /// Uses the same [sp_getArea] as GetAreaInfo but through the paged executor, passing the
        /// page size and page number separately from the procedure parameters.
        /// </summary>
        public DataTableData GetAreaData(AddressInfo address,int pageSize,int currentPage)
        {
            sp = "[sp_getArea]";
            dp.addParamenters("@ID", address.AreaId);
            dp.addParamenters("@userID", address.UserId);
            dp.addParamenters("@regionID", address.RegionId);
            dp.addParamenters("@state", address.AreaState);
            return dp.execSPGetPageDataTable(sp, pageSize, currentPage);
        }

        /// <summary>
        /// 获取城市列表
        /// </summary>
        public DataTable GetCityTable(AddressInfo address)
        {
            DataTable dt = null;
            sql = "select id,name from tbl_city ";
            // If both ProvinceId and CityId are set, the second filter is joined with AND.
            // Callers pass one or both of them, or neither to list every city.
            if (address.ProvinceId > 0)
                sql += " where provinceID=" + address.ProvinceId.ToString();
            // For example ProvinceId 0 and CityId 7 give "select id,name from tbl_city  where ID=7
            // order by id,name", which returns that single city.
            if(address.CityId >0)
                sql += (address.ProvinceId > 0 ? " and" : " where") + " ID=" + address.CityId.ToString();
            sql += " order by id,name";

            dt = dp.getTableResult(sql);
            return dt;
        }

        /// <summary>
        /// 获取区域列表
        /// </summary>
        public DataTable GetRegionTable(AddressInfo address)
        {
            DataTable dt = null;
            sql = "select id,name from tbl_region ";
            // As with cities, CityId and RegionId may both be set; the second filter is joined with AND.
            if (address.CityId > 0)
                sql += " where cityID=" + address.CityId.ToString();
            // For example CityId 2 and RegionId 0 give all regions of city 2, ordered by id and
            // then name.
            if (address.RegionId > 0)
                sql += (address.CityId > 0 ? " and" : " where") + " ID=" + address.RegionId.ToString();
            sql += " order by id,name";

            dt = dp.getTableResult(sql);
            return dt;
        }

        /// <summary>
        /// 获取商圈列表
        /// </summary>
        public DataTable GetZoneTable(AddressInfo address)
        {
            DataTable dt = null;
            sql = "select id,name from tbl_zone ";
            // RegionId and ZoneId may both be set; the second filter is joined with AND. The zone list is
            // ordered by name only, unlike the other pickers, which order by id then name.
            if (address.RegionId > 0)
                sql += " where regionID=" + address.RegionId.ToString();
            if(address.ZoneId>0 )
                sql += (address.RegionId > 0 ? " and" : " where") + " ID=" + address.ZoneId.ToString();
           sql+= " order by name";

            dt = dp.getTableResult(sql);
            return dt;
        }

        /// <summary>
        /// Adds a filter on the provinceId column only when ProvinceId is positive; otherwise every
        /// province is listed.
        /// </summary>
        public DataTable GetProvinceTable(AddressInfo address)
        {
            DataTable dt = null;
            sql = "select id ,name from tbl_province";
            if(address.ProvinceId>0)
            {
                sql += " where provinceId=" + address.ProvinceId;
            }
            sql += " order by id,name";

            dt = dp.getTableResult(sql);
            return dt;
        }

         #region 标准楼宇
         

        public StandardAreaInfo StandardArea_GetInfo(int AreaId)
        {
            // Clears the port first, then maps the single row; no row gives null.
            dp.ClearSqlPareamters();
            dp.addParamenters("@AreaId",AreaId);
            DataRow dr = dp.execSPGetDataRow("sp_StandardArea_getInfo");
            if (dr == null) return null;
            StandardAreaInfo info = new StandardAreaInfo();
            // int.Parse on ToString means a NULL numeric column, which becomes an empty string,
            // throws a FormatException to the caller.
            info.Id = int.Parse(dr["Id"].ToString());
            info.Name = dr["Name"].ToString();
            info.ProvinceId = int.Parse(dr["ProvinceId"].ToString());
            info.CityId = int.Parse(dr["CityId"].ToString());
            info.RegionId = int.Parse(dr["RegionId"].ToString());
            info.ZoneId = int.Parse(dr["ZoneId"].ToString());
            info.ProvinceName = dr["ProvinceName"].ToString();
            info.CityName = dr["CityName"].ToString();
            info.RegionName = dr["RegionName"].ToString();
            info.ZoneName = dr["ZoneName"].ToString();
            info.Address = dr["Address"].ToString();
            info.PhotoId = int.Parse(dr["Photoid"].ToString());
            return info;
        }

        /// <summary>
        /// Builds one T-SQL batch as text with all filter values written into it, runs it, and
        /// hands the result sets to ReadStandardAreaList.
        /// </summary>
        public StandardAreaListInfo GetStandardAreaList(StandardAreaParamInfo objParamInfo)
        {
            // Starting the WHERE text with "1=1" lets every optional filter be appended with a
            // leading AND; for example ProvinceId 3 and CityId 0 give " where 1=1 AND
            // ProvinceId=3".
            System.Text.StringBuilder sbWhere = new System.Text.StringBuilder(" where 1=1");
            System.Text.StringBuilder sbSql = new System.Text.StringBuilder();            

            if (objParamInfo.ProvinceId > 0)
            {
                sbWhere.Append(" AND ProvinceId=" + objParamInfo.ProvinceId);
            }
            if (objParamInfo.CityId > 0)
            {
                sbWhere.Append(" AND CityId=" + objParamInfo.CityId);
            }
            if (objParamInfo.RegionId > 0)
            {
                sbWhere.Append(" AND RegionId=" + objParamInfo.RegionId);
            }
            // Writes the wildcarded name back into the caller's parameter object; for example "abc
            // " becomes "%abc%", and the batch later wraps it in % again, giving LIKE '%%abc%%',
            // which matches the same rows.
            if (objParamInfo.Name != "")
            {
                objParamInfo.Name = "%" + objParamInfo.Name.Trim() + "%";
            }
            // An empty letter leaves @Letter as N'', which makes @LetterWhere empty; a letter such
            // as "b" yields "  AND spy LIKE 'b%'".
            string letter = "";
            if (objParamInfo.Letter != "")
            {
                letter = objParamInfo.Letter.Trim();
            }

          
            // Quotes are doubled once in C# so the values fit the outer literals, then doubled
            // again by REPLACE in the batch because they are embedded a second time inside dynamic
            // SQL. The derived table joins tbl_area to at most AllowAreaCount tbl_shop2Area rows
            // and to its location names, keeping undeleted rows with state 1 whose id equals
            // parentID, and the name filter is tried against Name, spy and qpy.
            sbSql.Append(@"
            DECLARE @Sql NVARCHAR(4000)
            DECLARE @TotalCount INT
            DECLARE @TotalPage INT
            DECLARE @StartRowId INT
            DECLARE @EndRowId INT

            DECLARE @AreaName NVARCHAR(4000)
            DECLARE @Letter NVARCHAR(4000)
            DECLARE @LetterWhere NVARCHAR(4000)
            DECLARE @PageIndex int
			DECLARE @PageSize int
            DECLARE @tablestr varchar(4000)

            set @AreaName=N'"+(objParamInfo.Name == null ? null : objParamInfo.Name.Replace("'", "''"))+@"'
            set @AreaName=REPLACE(@AreaName, N'''', N'''''')
            set @Letter=N'"+letter.Replace("'", "''")+@"'
            set @LetterWhere=CASE WHEN @Letter=N'' THEN N'' ELSE N'  AND spy LIKE ''' + REPLACE(@Letter, N'''', N'''''') + N'%''' END
            set @PageIndex="+objParamInfo.PageIndex+@"
			set @PageSize="+objParamInfo.PageSize+@"
            set @tablestr='
		    (
            SELECT     Area.id, Area.name, Area.PhotoId, Area.provinceID, Area.cityID, Area.regionID, Area.zoneID, Area.classID, Area.userID, Area.address, Area.note, 
            Area.state, Area.spy, Area.qpy, Area.Label, Province.name AS provinceName, City.name AS cityName, Region.name AS regionName, 
            Zone.name AS zoneName, Class.name AS className
            ,restid as shopid,ResponseTime,DeliveryMoney
            FROM dbo.tbl_area AS Area inner join (select top "+objParamInfo.AllowAreaCount+@"  * FROM tbl_shop2Area WHERE
            id IN (SELECT top "+objParamInfo.AllowAreaCount+@" tsa.id FROM tbl_shop2Area tsa LEFT JOIN tbl_area ta ON ta.id=tsa.areaID
            )) as aa on area.id=aa.areaid
            iNNER JOIN  dbo.tbl_province AS Province ON Province.id = Area.provinceID INNER JOIN
            dbo.tbl_city AS City ON City.id = Area.cityID INNER JOIN
            dbo.tbl_region AS Region ON Region.id = Area.regionID INNER JOIN
            dbo.tbl_zone AS Zone ON Zone.id = Area.zoneID LEFT OUTER JOIN
            dbo.tbl_buildingClass AS Class ON Class.id = Area.classID
            WHERE     (Area.isDelete = 0) AND (Area.id = Area.parentID) AND (Area.state = 1)
            ) as  v '
           
	--TotoalCount
	SET @Sql = N'SELECT @TotalCountOut=Count(Id) FROM ('
		+ 'select * from '+@tablestr+ ' "+sbWhere+@"' + @LetterWhere + ' and (Name like ''%' + @AreaName + '%'' or spy like ''%' + @AreaName + '%'' or qpy like ''%' + @AreaName + '%'')'
		+ ') as area'
    --select @sql as ddd
	EXEC sp_executesql @Sql, N'@TotalCountOut INT OUTPUT', @TotalCountOut=@TotalCount OUTPUT

	--TotalPage
	if @TotalCount<="+objParamInfo.AllowAreaCount+@" 
            begin
                SET @TotalPage = CEILING((@TotalCount + 0.0) / @PageSize)
            end
            else
            begin
                SET @TotalPage = CEILING(("+objParamInfo.AllowAreaCount+@" + 0.0) / @PageSize)
            end
	
	--CheckPageIndex
	IF @PageIndex < 1 SET @PageIndex = 1
	IF (@PageIndex > @TotalPage and @TotalPage!=0) SET @PageIndex = @TotalPage

	--RowRange
    SET @StartRowId = (@PageIndex - 1) * @PageSize + 1
    set @EndRowId = @StartRowId + @PageSize - 1

	SET @Sql ='('
		+ 'SELECT top "+objParamInfo.AllowAreaCount+@" * FROM ('
		+ 'select *, 1 as unionid from '+@tablestr+ ' "+sbWhere+@"' + @LetterWhere + ' and (Name like ''%' + @AreaName + '%'' or spy like ''%' + @AreaName + '%'' or qpy like ''%' + @AreaName + '%'')'
		+ ') as area'
		+ ') AS T'
	
	--EXEC
exec UP_GetDataList @strGetFields='*, 1 as rowid',@doCount=1,
                @tblName=@Sql,@fldName='name', @PageSize=@PageSize, @PageIndex=@PageIndex,@strWhere=''
	--EXEC (@Sql)
   -- select (@sql)
	--PageInfo
	SELECT @PageIndex AS PageIndex, @PageSize AS PageSize, @TotalCount AS TotalCount, @TotalPage AS TotalPage
");



  
            // The batch caps paging at AllowAreaCount rows: a count of 45 with AllowAreaCount 30
            // and PageSize 10 gives CEILING(30/10) = 3 pages, while a count of 25 gives 3 as well.
            // PageIndex below 1 becomes 1 and above TotalPage becomes TotalPage unless TotalPage
            // is 0; the last SELECT returns these paging values.
            DataSet ds = dp.getDataSetResult(sbSql.ToString());

            // The rows come from UP_GetDataList and the paging row from the final SELECT;
            // ReadStandardAreaList takes table 0 as rows and table 1 as paging.
            return ReadStandardAreaList(ds);
        }

        /// <summary>
        /// 获取全部标准楼宇列表（不限于商家的配送区域）
        /// </summary>
        public StandardAreaListInfo GetAllStandardAreaList(StandardAreaParamInfo objParamInfo)
        {
            // Same output shape as GetStandardAreaList, but the filters and paging go to a stored
            // procedure as parameters, and the name is passed without added wildcards.
            dp.ClearSqlPareamters();
            dp.addParamenters("@ProvinceId", objParamInfo.ProvinceId);
            dp.addParamenters("@CityId", objParamInfo.CityId);
            dp.addParamenters("@RegionId", objParamInfo.RegionId);
            dp.addParamenters("@Name", objParamInfo.Name);
            dp.addParamenters("@PageIndex", objParamInfo.PageIndex);
            dp.addParamenters("@PageSize", objParamInfo.PageSize);
            return ReadStandardAreaList(dp.execSPGetDataSet("sp_StandardArea_getList"));
        }

        /// <summary>
        /// 标准楼宇列表：第一个结果集为楼宇，第二个为分页信息
        /// </summary>
        private static StandardAreaListInfo ReadStandardAreaList(DataSet ds)
        {
            StandardAreaListInfo objListInfo = new StandardAreaListInfo();

            // A null DataSet yields an empty list with default paging; otherwise table 1 must
            // contain at least one row or Rows[0] throws.
            if (ds != null)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    StandardAreaInfo info = new StandardAreaInfo();
                    // Every numeric column is parsed from its text, so a NULL in Id, any location
                    // id or Photoid raises a FormatException.
                    info.Id = int.Parse(dr["Id"].ToString());
                    info.Name = dr["Name"].ToString();
                    info.ProvinceId = int.Parse(dr["ProvinceId"].ToString());
                    info.CityId = int.Parse(dr["CityId"].ToString());
                    info.RegionId = int.Parse(dr["RegionId"].ToString());
                    info.ZoneId = int.Parse(dr["ZoneId"].ToString());
                    info.ProvinceName = dr["ProvinceName"].ToString();
                    info.CityName = dr["CityName"].ToString();
                    info.RegionName = dr["RegionName"].ToString();
                    info.ZoneName = dr["ZoneName"].ToString();
                    info.PhotoId = int.Parse(dr["Photoid"].ToString());
                    info.Address = dr["Address"].ToString();
                    objListInfo.Items.Add(info);
                }
                DataRow drPage = ds.Tables[1].Rows[0];
                objListInfo.PageInfo.PageIndex = int.Parse(drPage["PageIndex"].ToString());
                objListInfo.PageInfo.PageSize = int.Parse(drPage["PageSize"].ToString());
                objListInfo.PageInfo.TotalCount = int.Parse(drPage["TotalCount"].ToString());
                objListInfo.PageInfo.TotalPage = int.Parse(drPage["TotalPage"].ToString());

            }
            return objListInfo;
        }

        #endregion

        /// <summary>
        /// 经理模块楼宇列表读取
        /// </summary>
        public DataTableData AreaParentIDSelect(AddressInfo address,string keyWord,string startTime,string endTime,int pageSize,int currPage,int stand)
        {
            // Clears leftover parameters before loading this call's filters, then returns one page
            // of the result.
            dp.DelParamenters();
            sp = "[sp_AreaParentIDSelect]";
            dp.addParamenters("@ID",address.AreaId);
            dp.addParamenters("@ParentID", address.ParentID);
            dp.addParamenters("@provinceID", address.ProvinceId);
            dp.addParamenters("@cityID", address.CityId);
            dp.addParamenters("@regionID", address.RegionId);
            dp.addParamenters("@zoneID", address.ZoneId);
            dp.addParamenters("@keyWord",keyWord );
            dp.addParamenters("@startTime",startTime );
            dp.addParamenters("@endTime",endTime );
            dp.addParamenters("@stand",stand);
            return dp.execSPGetPageDataTable(sp, pageSize, currPage);
        }

        /// <summary>
        /// 楼宇数据导出，不分页
        /// </summary>
        public DataTable AreaStandSelect(AddressInfo address, string keyWord, string startTime, string endTime)
        {
            dp.DelParamenters();
            sp = "[sp_AreaParentIDSelect]";
            dp.addParamenters("@provinceID", address.ProvinceId);
            dp.addParamenters("@cityID", address.CityId);
            dp.addParamenters("@regionID", address.RegionId);
            dp.addParamenters("@zoneID", address.ZoneId);
            dp.addParamenters("@keyWord", keyWord);
            dp.addParamenters("@startTime", startTime);
            dp.addParamenters("@stand", 1);
            dp.addParamenters("@endTime", endTime);
            return dp.execSPGetDataTable(sp);
        }

        
        /// <summary>
        /// 楼宇修改
        /// </summary>
        public int AreaParentIDUpdate(AddressInfo address)
        {
            // Sends only the id and the new parent id; the procedure's scalar is returned.
            dp.DelParamenters();
            sp = "sp_AreaParentIDUpdate";
            dp.addParamenters("@ID",address.AreaId);
            dp.addParamenters("@ParentID", address.ParentID);
            return dp.execSPScalar(sp);
        }

        /// <summary>
        /// Clears the port, then links the photo to the building and returns the procedure's
        /// scalar.
        /// </summary>
        public int SetAreaPhoto(int AreaId,int PhotoId)
        {
            dp.DelParamenters();
            dp.addParamenters("@AreaId",AreaId);
            dp.addParamenters("@PhotoId",PhotoId);
            return dp.execSPScalar("sp_SetAreaPhoto");
        }

        /// <summary>
        /// Maps only PhotoId, name and regionName; the other StandardAreaInfo fields keep their
        /// defaults, and no row gives null.
        /// </summary>
        public StandardAreaInfo GetStandardAreaInfo(int AreaId)
        {
            dp.addParamenters("@AreaId",AreaId);
            DataRow dr =dp.execSPGetDataRow("sp_GetStandardAreaInfo");
            if (dr != null)
            {
                StandardAreaInfo info = new StandardAreaInfo();
                info.PhotoId = int.Parse(dr["PhotoId"].ToString());
                info.Name = dr["name"].ToString();
                info.RegionName = dr["regionName"].ToString();
                return info;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 企业楼宇统计
        /// </summary>
        public DataTableData GetOrderBuildingList(AddressInfo address, int orderType, int orderState, string startTime, string endTime, int pageSize, int pageIndex, string sortStr, int type)
        {
            // sortStr is passed through unchanged to the procedure, which applies it along with
            // the location, order and date filters.
            dp.DelParamenters();
            sp = "[sp_OrdersBuildingAnalyze]";
            dp.addParamenters("@provinceID", address.ProvinceId);
            dp.addParamenters("@cityID", address.CityId);
            dp.addParamenters("@regionID", address.RegionId);
            dp.addParamenters("@zoneID", address.ZoneId);
            dp.addParamenters("@parentID", address.ParentID);
            dp.addParamenters("@OrderType", orderType);
            dp.addParamenters("@orderState", orderState);
            dp.addParamenters("@startDate", startTime);
            dp.addParamenters("@endDate", endTime);
            dp.addParamenters("@type", type);
            dp.addParamenters("@sortStr", sortStr);
            return dp.execSPGetPageDataTable(sp, pageSize, pageIndex);
        }

        /// <summary>
        /// 企业楼宇总统计
        /// </summary>
        public DataRow GetOrderBuildingTotal(AddressInfo address, int orderType, int orderState, string startTime, string endTime,int type)
        {
            // Uses the same location, order and date filters as GetOrderBuildingList, minus
            // parentID and sorting, and returns the single totals row.
            dp.DelParamenters();
            sp = "[sp_OrdersBuildingTotal]";
            dp.addParamenters("@provinceID", address.ProvinceId);
            dp.addParamenters("@cityID", address.CityId);
            dp.addParamenters("@regionID", address.RegionId);
            dp.addParamenters("@zoneID", address.ZoneId);
            dp.addParamenters("@orderType", orderType);
            dp.addParamenters("@orderState", orderState);
            dp.addParamenters("@startDate", startTime);
            dp.addParamenters("@endDate", endTime);
            dp.addParamenters("@type", type);
            return dp.execSPGetDataRow(sp);
        }



        /// <summary>
        /// 通过参数获取楼宇信息列表
        /// </summary>
        public AddressInfoList GetAddressInfoList(AddressInfo info)
        {
            // Paging is done by the procedure through @pageSize and @pageIndex, not by the paged
            // executor used elsewhere.
            dp.addParamenters("@areaId",info.AreaId);
            dp.addParamenters("@AreaName",info.AreaName);
            dp.addParamenters("@provinceId",info.ProvinceId);
            dp.addParamenters("@cityID",info.CityId);
            dp.addParamenters("@regionId",info.RegionId);
            dp.addParamenters("@zoneId",info.ZoneId);
            dp.addParamenters("@type",info.Type);
            dp.addParamenters("@state", info.AreaState);
            dp.addParamenters("@pageSize",info.PageSize);
            dp.addParamenters("@pageIndex",info.PageIndex);
            DataSet ds=dp.execSPGetDataSet("sp_v_AreaSelect");
            AddressInfoList model=new AddressInfoList();
            // Table 0 gives the buildings and table 1 row 0 the paging values; with a null DataSet
            // an empty list with default paging is returned.
            if (ds != null)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    AddressInfo Ai = new AddressInfo();
                    Ai.AreaName = dr["Name"].ToString();
                    // Convert.ToInt32 on a DBNull column throws InvalidCastException, so every id,
                    // classId, isDelete, parentId and photoId column must be non-null.
                    Ai.AreaId = Convert.ToInt32(dr["id"]);
                    Ai.ProvinceId = Convert.ToInt32(dr["provinceId"]);
                    Ai.ProvinceName = dr["provinceName"].ToString();
                    Ai.CityId = Convert.ToInt32(dr["cityId"]);
                    Ai.CityName = dr["cityName"].ToString();
                    Ai.RegionId = Convert.ToInt32(dr["regionId"]);
                    Ai.RegionName = dr["regionName"].ToString();
                    Ai.ZoneId = Convert.ToInt32(dr["zoneId"]);
                    Ai.ZoneName = dr["zoneName"].ToString();
                    Ai.AreaAddress = dr["address"].ToString();
                    Ai.PostTime = dr["postTime"].ToString();
                    Ai.AreaState = dr["state"].ToString();
                    Ai.AreaNote = dr["note"].ToString();
                    Ai.AreaClassId = Convert.ToInt32(dr["classId"]);
                    Ai.AreaClassName = dr["className"].ToString();
                    Ai.IsDelete = Convert.ToInt32(dr["isDelete"]);
                    Ai.ParentID = Convert.ToInt32(dr["parentId"]);
                    Ai.AreaFullAddress = dr["fullAddress"].ToString();
                    Ai.PhotoID = Convert.ToInt32(dr["photoId"]);
                    Ai.AreaLabel = dr["label"].ToString();
                    model.AreaAddressInfoList.Add(Ai);
                }
                model.AreaPageInfo.PageIndex =int.Parse(ds.Tables[1].Rows[0]["PageIndex"].ToString());
                model.AreaPageInfo.PageSize = int.Parse(ds.Tables[1].Rows[0]["PageSize"].ToString());
                model.AreaPageInfo.TotalCount =int.Parse(ds.Tables[1].Rows[0]["TotalCount"].ToString());
                model.AreaPageInfo.TotalPage = int.Parse(ds.Tables[1].Rows[0]["TotalPage"].ToString());
                
            }
            return model;

        }

        /// <summary>
        /// 修改楼宇状态
        /// </summary>
        public int UpdateBuildingState(AddressInfo Ai)
        {
            // The local name shadows nothing shared, so the sp field keeps whatever an earlier
            // method set.
            string Sp="sp_AreaUpdate";
            dp.addParamenters("@AreaId", Ai.AreaId);
            // AreaState is a string converted here; "1" becomes 1, a null string becomes 0, and
            // non-numeric text throws FormatException.
            dp.addParamenters("@state",Convert.ToInt32(Ai.AreaState));
            return dp.execSPScalar(Sp);
        }

        /// <summary>
        /// 修改楼宇名称
        /// </summary>
        public int UpdateBuildingName(AddressInfo Ai)
        {
            // Sends the id, zone and new name, and returns the procedure's scalar uninterpreted.
            string Sp="sp_UpdateAreaStandName";
            dp.addParamenters("@id", Ai.AreaId);
            dp.addParamenters("@zoneId",Ai.ZoneId);
            dp.addParamenters("@Name",Ai.AreaName);
            return dp.execSPScalar(Sp);
        }

        /// <summary>
        /// 设置地址信息
        /// </summary>
        public int UpdateBuildingAddress(AddressInfo addressInfo)
        {
            // The local sp hides the field of the same name, so the field is unchanged by this
            // call.
            string sp = "sp_addAreaStand";
            dp.addParamenters("@id", addressInfo.AreaId);
            dp.addParamenters("@provinceID", addressInfo.ProvinceId);
            dp.addParamenters("@cityID", addressInfo.CityId);
            dp.addParamenters("@regionID", addressInfo.RegionId);
            dp.addParamenters("@zoneID", addressInfo.ZoneId);
            dp.addParamenters("@name", addressInfo.AreaName);
            dp.addParamenters("@address", addressInfo.AreaAddress);
            dp.addParamenters("@label", addressInfo.AreaLabel);
            dp.addParamenters("@state", addressInfo.AreaState);
            dp.addParamenters("@photoId", addressInfo.PhotoID);
            return dp.execSPScalar(sp);
        }


        /// <summary>
        /// Returns the procedure's table as is; the delivery date range, state, restaurant and user
        /// come from the order parameter object.
        /// </summary>
        public DataTable GetOrderAreaList(GeneralOrderParamsInfo info)
        {
            dp.addParamenters("@areaName",info.AreaName);
            dp.addParamenters("@restId",info.RestId);
            dp.addParamenters("@startDate",info.BeginDeliverDate);
            dp.addParamenters("@endDate",info.EndDeliverDate);
            dp.addParamenters("@state",info.State);
            dp.addParamenters("@userId",info.UserId);
            return dp.execSPGetDataTable("dp_orderAreaList");

        }
    }
}
