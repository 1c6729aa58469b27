/*
 * Data access for a shop's delivery areas: each method runs SQL text or a stored procedure through
 * the single SqlDataport in _Dataport and maps the returned rows into DeliverAreaInfo or
 * DeliverAreaListInfo objects. GetList builds one dynamic T-SQL batch that counts matching rows,
 * works out paging and calls UP_GetDataList, then reads an items table followed by a one-row
 * paging table. Each procedure-based method calls ClearSqlPareamters on the shared instance before
 * adding its own parameters. AllowAreaCount caps how many of a shop's area links GetList and the
 * two-argument DeliverAreaTotalCount start from.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using sydania.IDAL.Shop;
using sydania.Model.Shop; namespace sydania.DataProviders.Shop
{

    public class DeliverArea : IDeliverArea
    {
        /// <summary>
        /// One instance serves every method of this object, so its parameter list is shared between
        /// calls.
        /// </summary>
        private SqlDataport _Dataport = new SqlDataport();
        #region IDeliverArea 成员

        /// <summary>
        /// 查询商家配送区域列表
        /// </summary>
        /// <param name="objParamtersInfo">查询参数</param>
        /// <returns>列表</returns>
        public DeliverAreaListInfo GetList(DeliverAreaParamtersInfo objParamtersInfo)
        {
            StringBuilder strSql = new StringBuilder();
            // ListWhere starts with "where 1=1" so each optional filter can append " AND ..."
            // without checking whether it is first; the same text is reused in the count query
            // and, with "where 1=1" cut down to "1=1", as UP_GetDataList's @strWhere.
            StringBuilder ListWhere = new StringBuilder();
            ListWhere.Append(" where 1=1");
            // ShopId and RegionId filter only when positive; 0 or a negative value means no filter
            // on that column.
            if (objParamtersInfo.ShopId > 0)
            {
                ListWhere.Append(" AND ShopId=" + objParamtersInfo.ShopId);
            }
            if (objParamtersInfo.RegionId > 0)
            {
                ListWhere.Append(" AND RegionId=" + objParamtersInfo.RegionId);
            }
            // AreaName and Letter must not be null; an empty string skips the filter, and a
            // non-empty value is trimmed and written back onto the caller's parameter object.
            if (objParamtersInfo.AreaName != "")
            {
                objParamtersInfo.AreaName = objParamtersInfo.AreaName.Trim();
                // The term lands inside a quoted literal that sits inside another literal (the
                // @Sql string or the @strWhere argument), so each single quote is written as four:
                // the outer parse leaves two, the inner parse one. O'Brien becomes O''''Brien here
                // and is matched as O'Brien.
                string areaName = objParamtersInfo.AreaName.Replace("'", "''''");
                // The term may appear anywhere in AreaName, Spy or Qpy.
                ListWhere.Append(" AND (AreaName LIKE ''%" + areaName + "%'' OR Spy LIKE ''%" + areaName + "%'' OR Qpy LIKE ''%" + areaName + "%'')");
            }
            if (objParamtersInfo.Letter != "")
            {
                objParamtersInfo.Letter = objParamtersInfo.Letter.Trim();
                string letter = objParamtersInfo.Letter.Replace("'", "''''");
                // Unlike AreaName, Letter is a prefix match: Letter b gives the pattern b% on Spy
                // or Qpy.
                ListWhere.Append(" AND (Spy LIKE ''" + letter + "%'' OR Qpy LIKE ''" + letter + "%'')");
            }
            // Negative sortType sorts ascending and positive descending, with 1 for area name, 2
            // for delivery money and 3 for response time; any other value leaves the text empty.
            // With " order by" stripped this becomes UP_GetDataList's @fldName, e.g. "areaName
            // desc" for sortType 1.
            StringBuilder orderFilesList = new StringBuilder();
            switch (objParamtersInfo.sortType)
            {
                case -1:
                    orderFilesList.Append(" order by areaName");
                    break;
                case 1:
                    orderFilesList.Append(" order by areaName desc");
                    break;
                case -2:
                    orderFilesList.Append(" order by DeliveryMoney");
                    break;
                case 2:
                    orderFilesList.Append(" order by DeliveryMoney desc");
                    break;
                case -3:
                    orderFilesList.Append(" order by ResponseTime");
                    break;
                case 3:
                    orderFilesList.Append(" order by ResponseTime desc");
                    break;
                default:
                    break;
            }
            // The batch counts all matches into @TotalCount, then either selects everything when
            // PageSize is -1 (page 1 of 1) or computes TotalPage, clamps PageIndex and calls
            // UP_GetDataList; the final SELECT is the paging row. TotalPage uses the smaller of
            // TotalCount and AllowAreaCount: 25 matches, AllowAreaCount 10, PageSize 4 gives
            // CEILING(10/4.0)=3, while AllowAreaCount 30 gives CEILING(25/4.0)=7. With no matches
            // TotalPage is 0 and PageIndex is only raised to at least 1.
            strSql.Append(@"
            DECLARE @Sql NVARCHAR(4000)
	        DECLARE @TotalCount INT
	        DECLARE @TotalPage INT
	        DECLARE @StartRowId INT
            DECLARE @EndRowId INT

            DECLARE @PageIndex int
			DECLARE @PageSize int
            set @PageIndex=" + objParamtersInfo.PageIndex + @"
			set @PageSize=" + objParamtersInfo.PageSize + @"
                    --TotoalCount
	        SET @Sql = N'SELECT @TotalCountOut=Count(Id) FROM v_Shop_DeliverArea " + ListWhere + @"'
	        EXEC sp_executesql @Sql, N'@TotalCountOut INT OUTPUT', @TotalCountOut=@TotalCount OUTPUT

	        IF @PageSize = -1 -- -1为全部
	        BEGIN
		        SELECT @PageIndex=1, @TotalPage=1
		        SET @Sql = 'SELECT * FROM v_Shop_DeliverArea  " + ListWhere + @" ORDER BY Name'
	        END
	        ELSE
	        BEGIN
		        --TotalPage
                if " + objParamtersInfo.AllowAreaCount + @" >= @TotalCount
                begin 
		            SET @TotalPage = CEILING((@TotalCount + 0.0) / @PageSize)
        		end
                else
                begin
                    SET @TotalPage = CEILING((" + objParamtersInfo.AllowAreaCount + @"  + 0.0) / @PageSize)
                end

		        --CheckPageIndex
		        IF @PageIndex < 1 SET @PageIndex = 1
		        IF (@PageIndex > @TotalPage and @TotalPage!=0) SET @PageIndex = @TotalPage

		        --RowRange
	            SET @StartRowId = (@PageIndex - 1) * @PageSize + 1
	            set @EndRowId = @StartRowId + @PageSize - 1
		        --SQL
		        SET @Sql = ''
	        END

	        IF @PageSize = -1 -- -1为全部
	        BEGIN
				EXEC (@Sql)
	        END
	        ELSE
	        begin
	        exec UP_GetDataList @strGetFields='*, 1 as rowid',@doCount=1,
                @tblName='(SELECT    
                aa.id as id,Area.id  as areaid, Area.name as areaname, Area.PhotoId, Area.provinceID, Area.cityID, Area.regionID, Area.zoneID, Area.address, Area.state, Area.isDelete, Area.spy, 
                Area.qpy,Province.name AS ProvinceName, City.name AS CityName, Region.name AS RegionName, Zone.name AS ZoneName
                ,restid as shopid,ResponseTime,DeliveryMoney  FROM  dbo.tbl_area AS Area 
                inner join (select top " + objParamtersInfo.AllowAreaCount + @" * FROM tbl_shop2Area WHERE
                id IN (SELECT top " + objParamtersInfo.AllowAreaCount + @" tsa.id FROM tbl_shop2Area tsa LEFT JOIN tbl_area ta ON ta.id=tsa.areaID" + (objParamtersInfo.ShopId > 0 ? " WHERE tsa.RestID=" + objParamtersInfo.ShopId : "") + @"
                )) as aa on area.id=aa.areaid
                INNER JOIN dbo.tbl_province AS Province ON Province.id = Area.provinceID INNER JOIN
                dbo.tbl_city AS City ON City.id = Area.cityID INNER JOIN
                dbo.tbl_region AS Region ON Region.id = Area.regionID INNER JOIN
                dbo.tbl_zone AS Zone ON Zone.id = Area.zoneID
                WHERE     (Area.id = Area.parentID) ) as v',@fldName='" + orderFilesList.Replace(" order by", "") + @"', @PageSize=@PageSize, @PageIndex=@PageIndex,@strWhere='" + ListWhere.ToString().Replace(" where 1=1", "1=1") + @"'
	        end 
	        SELECT
		        @PageIndex AS PageIndex, @PageSize AS PageSize,
		        @TotalCount AS TotalCount, @TotalPage AS TotalPage
            ");
            DataSet dataSet;
            DeliverAreaListInfo deliver = new DeliverAreaListInfo();
            // A null DataSet returns an empty list with default paging info instead of throwing.
            dataSet = _Dataport.getDataSetResult(strSql.ToString());
            if (dataSet == null)
                return deliver;
            DataTable items;
            items = dataSet.Tables[0];
            // Rows come from the first table; a NULL in a column read with int.Parse throws
            // FormatException, and a NULL ResponseTime or DeliveryMoney makes Convert.ToInt32
            // throw InvalidCastException.
            foreach (DataRow item in items.Rows)
            {
                DeliverAreaInfo deliverInfo = new DeliverAreaInfo();
                deliverInfo.Id = int.Parse(item["Id"].ToString());
                deliverInfo.ShopId = int.Parse(item["ShopId"].ToString());
                deliverInfo.AreaId = int.Parse(item["AreaId"].ToString());
                deliverInfo.AreaName = item["AreaName"].ToString();
                deliverInfo.RegionId = int.Parse(item["RegionId"].ToString());
                deliverInfo.RegionName = item["RegionName"].ToString();
                deliverInfo.Address = item["Address"].ToString();
                deliverInfo.ResponseTime = Convert.ToInt32(item["ResponseTime"]);
                deliverInfo.DeliveryMoney = Convert.ToInt32(item["DeliveryMoney"]);
                deliver.Items.Add(deliverInfo);
            }
            // The second table holds the batch's final single row; its PageIndex is the clamped
            // value and can differ from the one requested.
            DataTable pageData = dataSet.Tables[1];
            DataRow data = pageData.Rows[0];
            deliver.PageInfo.PageIndex = int.Parse(data["PageIndex"].ToString());
            deliver.PageInfo.PageSize = int.Parse(data["PageSize"].ToString());
            deliver.PageInfo.TotalCount = int.Parse(data["TotalCount"].ToString());
            deliver.PageInfo.TotalPage = int.Parse(data["TotalPage"].ToString());
            return deliver;
        }

        /// <summary>
        /// 是否已存在该配送区域
        /// </summary>
        /// <returns>存在或不存在</returns>
        public bool IsInByAreaId(int ShopId, int AreaId)
        {
            _Dataport.ClearSqlPareamters();
            _Dataport.addParamenters("@ShopId", ShopId);
            _Dataport.addParamenters("@AreaId", AreaId);
            int returnId = _Dataport.execSPScalar("sp_Shop_DeliverArea_isInByAreaId");
            // True only when the procedure's scalar is exactly 1; 0 or any other number gives
            // false.
            if (returnId == 1)
                return true;
            return false;
        }
        /// <summary>
        /// 获取配送时间与配送费用
        /// </summary>
        /// <param name="ShopId">商家ID</param>
        /// <param name="AreaId">配送区域ID</param>
        /// <returns>时间与费用信息</returns>
        public DeliverAreaInfo GetDeliveTimeandMoney(int ShopId, int AreaId)
        {
            _Dataport.ClearSqlPareamters();
            _Dataport.addParamenters("@ShopId", ShopId);
            _Dataport.addParamenters("@AreaId", AreaId);
            DataRow data = _Dataport.execSPGetDataRow("sp_Shop_DeliverArea_getTimeMoney");
            // Null when the procedure returns no row; otherwise only ResponseTime and
            // DeliveryMoney are filled on the returned object.
            if (data == null)
                return null;
            DeliverAreaInfo deliverInfo = new DeliverAreaInfo();
            deliverInfo.ResponseTime = int.Parse(data["responseTime"].ToString());
            deliverInfo.DeliveryMoney = int.Parse(data["DeliveryMoney"].ToString());
            return deliverInfo;
        }
        /// <summary>
        /// 获取配送区域数量
        /// </summary>
        /// <param name="ShopId">商家id</param>
        /// <returns>配送区域数</returns>
        public DeliverAreaListInfo GetDeliveAreaCount(int ShopId)
        {
            _Dataport.ClearSqlPareamters();
            _Dataport.addParamenters("@ShopId", ShopId);
            DataSet dataSet = _Dataport.execSPGetDataSet("sp_Shop_DeliveArea_count");
            DeliverAreaListInfo areaCount = new DeliverAreaListInfo();
            DataTable dataTable = dataSet.Tables[0];
            // One item per row of the first table, holding a region's id, name and its area count
            // in RegionNum; the list's PageInfo is left as created.
            foreach (DataRow item in dataTable.Rows)
            {
                DeliverAreaInfo deliverInfo = new DeliverAreaInfo();
                deliverInfo.RegionName = item["RegionName"].ToString();
                deliverInfo.RegionNum = int.Parse(item["Num"].ToString());
                deliverInfo.RegionId = int.Parse(item["regionid"].ToString());
                areaCount.Items.Add(deliverInfo);
            }
            return areaCount;
        }
        #endregion
        /// <summary>
        /// 获取未存在的配送区域
        /// </summary>
        public DataTable GetNoInShopDeliverArea(NotInDeliverAreaParamtersInfo prm)
        {
            _Dataport.ClearSqlPareamters();
            _Dataport.addParamenters("@shopId", prm.ShopId);
            _Dataport.addParamenters("@zoneId", prm.ZoneId);
            _Dataport.addParamenters("@RegionId", prm.RegionId);
            _Dataport.addParamenters("@areaName", prm.AreaName);
            _Dataport.addParamenters("@provinceId", prm.ProvinceId);
            _Dataport.addParamenters("@cityId", prm.CityId);
            // All six filter values go to the procedure as given; AreaName is not trimmed or
            // escaped here.
            return _Dataport.execSPGetDataTable("dp_ShopDeliveryAreaNotIn");
        }

        public int DeliverAreaAdd(sydania.Model.Shop.DeliverAreaInfo info)
        {
            _Dataport.ClearSqlPareamters();
            _Dataport.addParamenters("@Id", info.strId);
            _Dataport.addParamenters("@shopID", info.ShopId);
            _Dataport.addParamenters("@AreaID", info.AreaId);
            _Dataport.addParamenters("@AreaIdArr", info.AreaIdArr);
            _Dataport.addParamenters("@ResponseTime", info.ResponseTime);
            _Dataport.addParamenters("@DeliverMoney", info.DeliveryMoney);
            return _Dataport.execSPScalar("dp_DeliveryAreaAdd");
        }

        public int DeliverAreaDelete(string id)
        {
            _Dataport.ClearSqlPareamters();
            _Dataport.addParamenters("@id", id);
            return _Dataport.execSPScalar("dp_DeliveryAreaDelete");
        }


        /// <summary>
        /// This overload leaves counting entirely to the procedure and applies no AllowAreaCount
        /// cap.
        /// </summary>
        public int DeliverAreaTotalCount(int shopId)
        {
            _Dataport.ClearSqlPareamters();
            _Dataport.addParamenters("@shopId", shopId);
            return _Dataport.execSPScalar("dp_DeliveryAreaCount");
        }


        /// <summary>
        /// Counts the shop's areas the same way GetList limits them: at most allowAreaCount link
        /// rows of tbl_shop2Area are taken first, then only areas with isDelete 0 and state 1 are
        /// counted, so 15 links with allowAreaCount 10 start from 10 rows.
        /// </summary>
        public int DeliverAreaTotalCount(int shopId,int allowAreaCount)
        {
            _Dataport.ClearSqlPareamters();
            _Dataport.addParamenters("@shopId", shopId);
            string sql = @"select count(*) from 
                    (SELECT     Data.id, Data.RestID AS ShopId, Area.id AS AreaId, Area.name AS AreaName, Area.regionID, Area.RegionName, Area.address, Area.spy, Area.qpy, 
                    Data.ResponseTime, Data.DeliveryMoney
                    FROM
                    (select top "+allowAreaCount+@" * FROM tbl_shop2Area WHERE
                    id IN (
                    SELECT top " + allowAreaCount + @" tsa.id FROM tbl_shop2Area tsa LEFT JOIN tbl_area ta ON ta.id=tsa.areaID WHERE tsa.RestID=" + shopId + @"
                    )) as Data INNER JOIN
                                          dbo.v_Location_Area AS Area ON Area.id = Data.areaID
                    WHERE     (Area.isDelete = 0) AND (Area.state = 1)
                    ) as aa";
            return _Dataport.getScalarResult(sql);
        }

        /// <summary>
        /// Passes areaId and num to dp_NewShopList and returns its table as is.
        /// </summary>
        public DataTable GetNewAreaShop(int areaId, int num)
        {
            _Dataport.ClearSqlPareamters();
            _Dataport.addParamenters("@areaId", areaId);
            _Dataport.addParamenters("@num", num);
            return _Dataport.execSPGetDataTable("dp_NewShopList");
        }


        /// <summary>
        /// Same shape as GetNewAreaShop, differing only in the procedure called.
        /// </summary>
        public DataTable GetTopAreaShop(int areaId, int num)
        {
            _Dataport.ClearSqlPareamters();
            _Dataport.addParamenters("@areaId", areaId);
            _Dataport.addParamenters("@num", num);
            return _Dataport.execSPGetDataTable("dp_TopOrderRestList");
        }
    }
}
