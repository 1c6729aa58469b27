/*
 * Maps restaurant operations onto stored procedures, plus two raw SQL statements, through one
 * SqlDataport instance, and implements IRest. Each method names a procedure, either in the shared
 * sp field or directly in the exec call, adds named parameters to dp, and runs one of dp's exec
 * methods. Scalar results are returned as int or turned into bool by a greater-than-zero test.
 * Table results are returned raw or copied row by row into model objects. Paged lists take their
 * items from the first result table and their page counts from the first row of the second.
 * Because dp, sp and sql are instance fields used by every method, calls on one instance must not
 * overlap.
 */
using System;
using System.Data;
using System.Collections.Generic;
using sydania.Model;
using sydania.IDAL;


namespace sydania.DataProviders
{
    /// <summary>
    /// Rest 的摘要说明
    /// </summary>
    public class Rest:IRest
    {
        /// <summary>
        /// Data port used by every method of this instance. Exec calls receive only a procedure
        /// name, so parameters added through addParamenters are held on this object between the add
        /// calls and the next exec call.
        /// </summary>
        SqlDataport dp = new SqlDataport();
        /// <summary>
        /// Procedure name for the current call. Each method that uses it assigns it before
        /// executing, so a value left over from an earlier call is never run.
        /// </summary>
        string sp = "";
        /// <summary>
        /// SQL text, used only by Shop2AreaAdd and GetRestAreaByRestId, the two methods that run
        /// statements instead of procedures.
        /// </summary>
        string sql = "";

        #region Shop Tcm

        /// <summary>
        /// 判断是否为店铺的管理员
        /// </summary>
        /// <param name="restId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public bool IsManager(int restId, int userId)
        {
            // Called first so that parameters left on the shared dp by an earlier call are cleared
            // before @userID and @restID are added.
            dp.ClearSqlPareamters();
            sp = "[sp_isRestManager]";
            dp.addParamenters("@userID", userId);
            dp.addParamenters("@restID", restId);

            bool returnVal;
            // The scalar is treated as a count. Any result above zero, such as 1 or 3, gives true;
            // 0 or a negative value gives false.
            int result = dp.execSPScalar(sp);
            if (result > 0)
                returnVal = true;
            else
                returnVal = false;

            return returnVal;
        }

        #region 基本信息

        /// <summary>
        /// 添加店铺信息
        /// </summary>        
        /// <returns></returns>
        public int AddInfo(RestInfo rest)
        {
            // Sends every field of a new restaurant to sp_rest_add. rest.IntroInfo and
            // rest.RestMapInfo are dereferenced below, so both must be set or a
            // NullReferenceException is thrown before anything executes.
            sp = "[sp_rest_add]";
            dp.ClearSqlPareamters();
            dp.addParamenters("@id",rest.RestId);
            dp.addParamenters("@name",rest.Name);
            dp.addParamenters("@userId", rest.UserId);
            // Province, city, region, zone and class ids are sent in their string form, while
            // RestId, UserId, ChainRelationId and LogoPhotoId are passed as they are.
            dp.addParamenters("@provinceID", rest.ProvinceId.ToString());
            dp.addParamenters("@cityID", rest.CityId.ToString());
            dp.addParamenters("@regionID", rest.RegionId.ToString());
            dp.addParamenters("@zoneID", rest.ZoneId.ToString());
            dp.addParamenters("@classID",rest.ClassId.ToString());
            dp.addParamenters("@address",rest.Address);
            dp.addParamenters("@LinkMan", rest.LinkMan);
            dp.addParamenters("@phone", rest.Phone);
            dp.addParamenters("@mobile", rest.IntroInfo.Mobile);
            dp.addParamenters("@colorMobile", rest.IntroInfo.ColorMobile);
            dp.addParamenters("@fax", rest.IntroInfo.Fax);
            dp.addParamenters("@Expenditure", rest.IntroInfo.Expenditure);
            // Food-mode ids and, further on, the label string reach the procedure as single string
            // values built by RestInfo, not as separate parameters per item.
            dp.addParamenters("@foodModeIds", rest.FoodModeInfoIdToString());
            dp.addParamenters("@isDeliver", rest.IsDeliver.ToString());
            dp.addParamenters("@ChainRelationId", rest.ChainRelationId);
            dp.addParamenters("@LogoPhotoId", rest.LogoPhotoId);
            dp.addParamenters("@labelString", rest.LabelString);
            dp.addParamenters("@Note", rest.Note);
            dp.addParamenters("@agree", rest.IntroInfo.Agree);
            dp.addParamenters("@mapCity", rest.RestMapInfo.MapCity);
            dp.addParamenters("@mapX", rest.RestMapInfo.MapX);
            dp.addParamenters("@mapY", rest.RestMapInfo.MapY);
            int result = 0;
            // Returns the procedure's scalar unchanged; the meaning of the number is left to the
            // caller.
            result = dp.execSPScalar(sp);
            return result;
        }

        /// <summary>
        /// 更新店铺信息(主要信息)
        /// </summary>
        /// <returns></returns>
        public int UpdateMainInfo(RestInfo rest)
        {
            // Updates the ordering and delivery settings of an existing restaurant, identified by
            // RestId, which is sent as a string.
            sp = "sp_rest_editMain";
            dp.ClearSqlPareamters();
            dp.addParamenters("@id",rest.RestId.ToString());
            dp.addParamenters("@reserveDays", rest.ReserveDays.ToString());
            dp.addParamenters("@reserveMenuMode", rest.ReserveMenuMode.ToString());
            dp.addParamenters("@UpdateCyc", rest.IntroInfo.UpdateCyc);
            // Delivery times, business times and area ids are each flattened into one string by
            // RestInfo helpers before being sent, so their format is set by those helpers.
            dp.addParamenters("@deliverTimeS", rest.DeliverTimeToString());
            dp.addParamenters("@businessTimes", rest.BusinessTimesTostring());
            dp.addParamenters("@responseTime", rest.ResponseTime);
            dp.addParamenters("@DeliverMoney", rest.IntroInfo.DeliverMoney);
            dp.addParamenters("@SenderAmount", rest.IntroInfo.SenderAmount);
            dp.addParamenters("@DeliverArea", rest.IntroInfo.DeliverArea);            
            dp.addParamenters("@DeliverNote", rest.IntroInfo.DeliverNote);
            dp.addParamenters("@AreaIdS", rest.AreaInfoAreaIdToString());
            // Returns the scalar from sp_rest_editMain as is.
            int result = dp.execSPScalar(sp);
            return result;
        }

        /// <summary>
        /// 更新店铺信息(其他信息)
        /// </summary>
        /// <returns></returns>
        public int UpdateOtherInfo(RestInfo rest)
        {
            // Sends the contact, settlement, stall and policy fields of rest.IntroInfo for the
            // restaurant with rest.RestId, and returns the procedure's scalar. IntroInfo must be
            // non-null.
            sp = "[sp_rest_editOther]";
            dp.addParamenters("@id",rest.RestId);
            dp.addParamenters("@email",rest.IntroInfo.Email);
            dp.addParamenters("@msnqq",rest.IntroInfo.MsnQQ);
            dp.addParamenters("@url",rest.IntroInfo.URL);
            dp.addParamenters("@settlement",rest.IntroInfo.Settlement);
            dp.addParamenters("@OrderNote",rest.IntroInfo.OrderNote);
            dp.addParamenters("@stallAmount",rest.IntroInfo.StallAmount);
            dp.addParamenters("@PAmount",rest.IntroInfo.Pamount);
            dp.addParamenters("@BAmount",rest.IntroInfo.Bamount);
            dp.addParamenters("@policy",rest.IntroInfo.Policy);
            dp.addParamenters("@Discount",rest.IntroInfo.Discount);
            dp.addParamenters("@traffic",rest.IntroInfo.Traffic);            
            int result = dp.execSPScalar(sp);
            return result;
        }

        /// <summary>
        /// 根据ID获取Rest的情况
        /// </summary>
        /// <param name="rest"></param>
        /// <returns></returns>
        public DataTable GetTable(RestInfo rest)
        {
            // Uses the same procedure as GetDataTableData and both GetInfo overloads, here with
            // id, user, class, sort and date filters, and returns the resulting table without
            // paging.
            sp = "[sp_getRestaurant]";
            dp.addParamenters("@id",rest.RestId.ToString());            
            dp.addParamenters("@userID",rest.UserId.ToString());
            dp.addParamenters("@sclassID", rest.SClassId.ToString());
            dp.addParamenters("@sortName", rest.SortStr);
            dp.addParamenters("@startDate",rest.StartDate);
            dp.addParamenters("@endDate",rest.EndDate);
            dp.addParamenters("@isPost",rest.IsPost);
            DataTable dt = dp.execSPGetDataTable(sp);
            return dt;
        }

        /// <summary>
        /// Paged restaurant listing. pageSize and currentPage go to the procedure as string
        /// parameters, and execSPGetPageDataTable is called with the name only.
        /// GetRelation(ChainRelationInfo) instead passes the page values to the exec call.
        /// </summary>
        public DataTableData GetDataTableData(RestInfo restInfo,int pageSize,int currentPage)
        {
            DataTableData returnVal = null;
            // Clears parameters first, so only the eleven filters below reach sp_getRestaurant.
            dp.ClearSqlPareamters();
            sp = "[sp_getRestaurant]";
            dp.addParamenters("@userID", restInfo.UserId);
            dp.addParamenters("@restName", restInfo.Name);
            dp.addParamenters("@regionID", restInfo.RegionId);
            dp.addParamenters("@pageSize", pageSize.ToString());
            dp.addParamenters("@pageIndex", currentPage.ToString());
            dp.addParamenters("@sclassID", restInfo.SClassId);
            dp.addParamenters("@sortName", restInfo.SortStr);
            dp.addParamenters("@startDate", restInfo.StartDate);
            dp.addParamenters("@endDate", restInfo.EndDate);
            dp.addParamenters("@isPost", restInfo.IsPost);
            // ClassIDsIn is passed through as given; GetInfo(int, string) sends the same
            // parameter.
            dp.addParamenters("@ClassIDsIn", restInfo.ClassIDsIn);
            returnVal = dp.execSPGetPageDataTable(sp);
            return returnVal;
        }


        /// <summary>
        /// 新商家点击,后台系统提示添加
        /// </summary>
        /// <param name="restID"></param>
        /// <param name="sl"></param>
        /// <returns></returns>
        public int CheckNewRest(int restID, SystemLog sl)
        {
            // Sends the restaurant id together with sl.Userid as @adminID, so sl must not be null.
            // Returns the procedure's scalar.
            sp = "sp_CheckNewRest";
            dp.addParamenters("@restID", restID);
            dp.addParamenters("@adminID", sl.Userid);
            return dp.execSPScalar(sp);
        }

        /// <summary>
        /// 尚未审核的店铺数量
        /// </summary>
        /// <returns></returns>
        public int NoCheckRestCount()
        {
            // Adds no parameters of its own and returns the procedure's scalar as the count.
            sp = "sp_noCheckRestCount";
            return dp.execSPScalar(sp);
        }

        #endregion

        #endregion

        #region 二级域名相关

        /// <summary>
        /// 取得推荐二级域名列表
        /// </summary>
        /// <returns></returns>
        public IList<CommendZoneInfo> GetCommendZoneList()
        {
            // Builds a list of recommended zones. Null from the data port yields an empty list
            // rather than null.
            IList<CommendZoneInfo> objList = new List<CommendZoneInfo>();
            CommendZoneInfo objInfo;
            DataTable objTable = dp.execSPGetDataTable("sp_Rest_Commend_Zone_getList");
            if (objTable != null)
            {
                foreach (DataRow objRow in objTable.Rows)
                {
                    objInfo = new CommendZoneInfo();
                    // ZoneId and OrderNumber go through ToString and int.Parse, so a DBNull value
                    // becomes an empty string and throws FormatException.
                    objInfo.ZoneId = int.Parse(objRow["ZoneId"].ToString());
                    objInfo.ZoneName = objRow["ZoneName"].ToString();
                    objInfo.OrderNumber = int.Parse(objRow["OrderNumber"].ToString());
                    objInfo.ProvinceName = objRow["ProvinceName"].ToString();
                    objInfo.CityName = objRow["CityName"].ToString();
                    objInfo.RegionName = objRow["RegionName"].ToString();
                    objList.Add(objInfo);
                }
            }
            return objList;
        }

        public IList<CommendZoneInfo> GetCommendZoneList1(int regionID,int zoneID)
        {
            IList<CommendZoneInfo> objList = new List<CommendZoneInfo>();
            dp.addParamenters("@zoneID", zoneID);
            dp.addParamenters("@regionID",regionID);
            CommendZoneInfo objInfo;
            DataTable objTable = dp.execSPGetDataTable("sp_Rest_Commend_Zone_getList");
            if (objTable != null)
            {
                foreach (DataRow objRow in objTable.Rows)
                {
                    objInfo = new CommendZoneInfo();
                    objInfo.ZoneId = int.Parse(objRow["ZoneId"].ToString());
                    objInfo.ZoneName = objRow["ZoneName"].ToString();
                    objInfo.OrderNumber = int.Parse(objRow["OrderNumber"].ToString());
                    objInfo.ProvinceName = objRow["ProvinceName"].ToString();
                    objInfo.CityName = objRow["CityName"].ToString();
                    objInfo.RegionName = objRow["RegionName"].ToString();
                    // Convert.ToInt32 on the raw value: DBNull throws InvalidCastException here
                    // rather than FormatException.
                    objInfo.RegionID = Convert.ToInt32(objRow["regionID"]);
                    objList.Add(objInfo);
                }
            }
            return objList;
        }

        /// <summary>
        /// 获取推荐店铺相关区县列表
        /// </summary>
        /// <returns></returns>
        public DataTable GetCommendRegionInfo()
        {
            // Returns the region table from sp_getRegion unchanged and adds no parameters of its
            // own.
            return dp.execSPGetDataTable("sp_getRegion");
        }


        /// <summary>
        /// 增加推荐二级域名
        /// </summary>
        /// <param name="ZoneId"></param>
        /// <returns></returns>
        public bool AppendCommendZone(int ZoneId)
        {
            dp.addParamenters("@ZoneId", ZoneId);
            // True only when the append procedure returns a scalar above zero, such as 1; 0 gives
            // false.
            if (dp.execSPScalar("sp_Rest_Commend_Zone_append") > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 删除推荐二级域名
        /// </summary>
        /// <param name="ZoneId"></param>
        /// <returns></returns>
        public bool DeleteCommendZone(int ZoneId)
        {
            dp.addParamenters("@ZoneId", ZoneId);
            // True only when the delete procedure returns a scalar above zero.
            if (dp.execSPScalar("sp_Rest_Commend_Zone_delete") > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 改变推荐二级域名排序号,如果Direction = 1 , 则将当前ZoneId和上一个ZoneId对换
        ///  如果 Direction = 0,则将当前ZoneId和下一个ZoneId对换
        /// </summary>
        /// <param name="ZoneId"></param>
        /// <param name="Direction">排序号调换方向</param>
        /// <returns></returns>
        public bool ChangeCommedZoneOrderNumber(int ZoneId, int Direction)
        {
            dp.addParamenters("@ZoneId", ZoneId);
            dp.addParamenters("@Direction", Direction);
            // Sends the zone id and the direction value unchanged; the swap itself is done by the
            // procedure. True when its scalar is above zero.
            if (dp.execSPScalar("sp_Rest_Commend_Zone_changeOrderNumber") > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Creates a sub-zone named SubZoneName under ZoneID and returns the procedure's scalar.
        /// </summary>
        public int RestCommendSubZoneAppend(CommendSubZoneInfo subZoneInfo)
        {
            dp.ClearSqlPareamters();
            dp.addParamenters("@zoneID", subZoneInfo.ZoneID);
            dp.addParamenters("@name",subZoneInfo.SubZoneName);
            return dp.execSPScalar("sp_Rest_Commend_SubZone_append");
        }

        /// <summary>
        /// Updates the name and Num of the sub-zone identified by ID. ZoneID is not sent, so the
        /// sub-zone is found by ID alone.
        /// </summary>
        public int RestCommendSubZoneUpdate(CommendSubZoneInfo subZoneInfo)
        {
            dp.ClearSqlPareamters();
            dp.addParamenters("@name", subZoneInfo.SubZoneName);
            dp.addParamenters("@subZoneID", subZoneInfo.ID);
            dp.addParamenters("@num", subZoneInfo.Num);
            return dp.execSPScalar("sp_Rest_Commend_SubZone_Update");
        }

        /// <summary>
        /// Only subZoneInfo.ID is sent; the other fields of the argument are ignored.
        /// </summary>
        public int RestCommendSubZoneDelete(CommendSubZoneInfo subZoneInfo)
        {
            dp.ClearSqlPareamters();
            dp.addParamenters("@subZoneID",subZoneInfo.ID);
            return dp.execSPScalar("sp_Rest_Commend_SubZone_Delete");
        }

        /// <summary>
        /// Lists the sub-zones of subZoneInfo.ZoneID. dt is iterated without a null check, so the
        /// procedure must return a table.
        /// </summary>
        public IList<CommendSubZoneInfo> RestCommendSubZoneSelect(CommendSubZoneInfo subZoneInfo)
        {
            dp.ClearSqlPareamters();
            dp.addParamenters("@ZoneID", subZoneInfo.ZoneID);
            DataTable dt = dp.execSPGetDataTable("sp_Rest_Commend_SubZone_getList");
            CommendSubZoneInfo info;
            IList<CommendSubZoneInfo> returnVal = new List<CommendSubZoneInfo>();
            foreach (DataRow row in dt.Rows)
            {
                info = new CommendSubZoneInfo();
                // Columns are read with Convert.ToInt32 and ToString. Each row's own zoneID and
                // zoneName are copied, not taken from the argument.
                info.ZoneID = Convert.ToInt32(row["zoneID"]);
                info.ZoneName = row["zoneName"].ToString();
                info.ID = Convert.ToInt32(row["subZoneID"]);
                info.SubZoneName = row["subZoneName"].ToString();
                info.Num = Convert.ToInt32(row["num"]);
                returnVal.Add(info);                
            }
            return returnVal;
        }

        /// <summary>
        /// 增加推荐店铺
        /// </summary>
        /// <returns></returns>
        public bool AppendCommendRestInfo(int RestId, int ZoneId,int SubZoneID)
        {
            // Links a restaurant to a zone and a sub-zone. True when the procedure returns a
            // scalar above zero.
            dp.addParamenters("@RestId", RestId);
            dp.addParamenters("@ZoneId", ZoneId);
            dp.addParamenters("@SubZoneId", SubZoneID);
            if (dp.execSPScalar("sp_Rest_Commend_append") > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 改变推荐店铺排序
        /// Type = 1 , 将当前Position 与 Position -1 的店铺交换
        /// Type = 0 , 将当前Position 与 Position + 1 的店铺交换
        /// </summary>
        /// <param name="RestId"></param>
        /// <param name="ZoneId"></param>
        /// <param name="Type"></param>
        /// <returns></returns>
        public bool ChangeCommendRestPostion(int RestId, int ZoneId, int Type, int SubZoneId)
        {
            // Clears parameters, then sends restaurant, zone, sub-zone and the Type direction. The
            // swap itself happens in sp_Rest_Commend_changePosition; true when its scalar is above
            // zero.
            dp.ClearSqlPareamters();
            dp.addParamenters("@RestId", RestId);
            dp.addParamenters("@ZoneId", ZoneId);
            dp.addParamenters("@SubZoneId", SubZoneId);
            dp.addParamenters("@Type", Type);
            if (dp.execSPScalar("sp_Rest_Commend_changePosition") > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 删除推荐店铺
        /// </summary>
        /// <param name="RestId"></param>
        /// <param name="ZoneId"></param>
        /// <returns></returns>
        public bool DeleteCommendRestInfo(int RestId, int ZoneId,int subZoneID)
        {
            // Removes the restaurant from the given zone and sub-zone. True when the procedure
            // returns a scalar above zero.
            dp.addParamenters("@RestId", RestId);
            dp.addParamenters("@ZoneId", ZoneId);
            dp.addParamenters("@subZoneID", subZoneID);
            if (dp.execSPScalar("sp_Rest_Commend_delete") > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 取得二级域名列表
        /// </summary>
        /// <param name="objParams">
        /// ParentZoneId:所属二级域名系统Id;PageIndex:页码;PageSize:每页显示数据量;
        /// SubZoneID:二级域名系统Id;Type:排序类型{0:不论;1:本月排名;2:新店排名};SortStr:排序类型字符串
        /// </param>
        /// <returns></returns>
        public CommendRestList GetCommendList(CommendRestParamters objParams)
        {
            // Starts from an empty CommendRestList. If the data port returns null, that list is
            // returned with no items and its PageInfo left at default values.
            CommendRestList objList = new CommendRestList();
            // Called so that only the six paging and sorting parameters below reach
            // sp_Rest_Commend_getList.
            dp.DelParamenters();
            dp.addParamenters("@ParentZoneId", objParams.ParentZoneId);
            dp.addParamenters("@PageIndex", objParams.PageIndex);
            dp.addParamenters("@PageSize", objParams.PageSize);
            dp.addParamenters("@subZoneID", objParams.SubZoneID);
            dp.addParamenters("@type",objParams.Type);
            dp.addParamenters("@sortStr",objParams.SortStr);
            DataSet objSet = dp.execSPGetDataSet("sp_Rest_Commend_getList");
            CommendRestInfo objInfo;
            if (objSet != null)
            {
                // The first table holds one row per recommended restaurant, copied in procedure
                // order into objList.Items.
                foreach (DataRow objRow in objSet.Tables[0].Rows)
                {
                    objInfo = new CommendRestInfo();
                    objInfo.RestId = int.Parse(objRow["RestId"].ToString());
                    objInfo.Position = int.Parse(objRow["Position"].ToString());
                    objInfo.RestName = objRow["RestName"].ToString();
                    objInfo.LogoPhotoId = int.Parse(objRow["LogoPhotoId"].ToString());
                    objInfo.AddUserId = int.Parse(objRow["AddUserId"].ToString());
                    objInfo.Color = objRow["Color"].ToString();
                    objInfo.ClassName = objRow["ClassName"].ToString();
                    objInfo.Note = objRow["Note"].ToString();
                    objInfo.SClassId = int.Parse(objRow["SClassId"].ToString());
                    // DeliverMoney is parsed to int here, while GetInfo keeps the same-named
                    // column as a string.
                    objInfo.DeliverMoney = int.Parse(objRow["DeliverMoney"].ToString());
                    objInfo.DeliverArea = objRow["DeliverArea"].ToString();
                    objInfo.Address = objRow["Address"].ToString();
                    objInfo.ResponseTime = int.Parse(objRow["responseTime"].ToString());
                    objInfo.BusinessStateStr = objRow["BusinessStateStr"].ToString();
                    // Rate uses Convert.ToInt32 on the raw value, while the other numbers use
                    // int.Parse on its string form; both throw on DBNull.
                    objInfo.Rate = Convert.ToInt32(objRow["Rate"]);
                    objInfo.SignUpDate = objRow["signUpDate"].ToString();
                    objList.Items.Add(objInfo);
                }
                // Paging totals come from the first row of the second result table. A DataSet
                // without that table or row throws here.
                objList.PageInfo.PageIndex = int.Parse(objSet.Tables[1].Rows[0]["PageIndex"].ToString());
                objList.PageInfo.PageSize = int.Parse(objSet.Tables[1].Rows[0]["PageSize"].ToString());
                objList.PageInfo.TotalCount = int.Parse(objSet.Tables[1].Rows[0]["TotalCount"].ToString());
                objList.PageInfo.TotalPage = int.Parse(objSet.Tables[1].Rows[0]["TotalPage"].ToString());
            }
            return objList;
        }

        /// <summary>
        /// 获取本月店铺排名列表
        /// </summary>
        /// <returns></returns>
        public IList<RestMonthTopTenInfo> GetMonthTopTenList()
        {
            // Returns the month's ranking rows in procedure order. An empty list is returned when
            // the table is null.
            IList<RestMonthTopTenInfo> objList = new List<RestMonthTopTenInfo>();
            RestMonthTopTenInfo objInfo = new RestMonthTopTenInfo();
            // Called before a procedure that takes no parameters, so none left from an earlier
            // call are sent with it.
            dp.DelParamenters();
            DataTable objTable = dp.execSPGetDataTable("sp_Rest_MonthTopTen_getList");
            if (objTable != null)
            {
                foreach (DataRow objRow in objTable.Rows)
                {
                    objInfo = new RestMonthTopTenInfo();
                    objInfo.SortId = int.Parse(objRow["SortId"].ToString());
                    objInfo.RestId = int.Parse(objRow["RestId"].ToString());
                    objInfo.RestName = objRow["RestName"].ToString();
                    objInfo.StyleName = objRow["StyleName"].ToString();
                    objInfo.Color = objRow["Color"].ToString();
                    objList.Add(objInfo);
                }
            }
            return objList;
        }

        /// <summary>
        /// Looks up one ranking entry by restID and id. The returned row is read without a null
        /// check, so the procedure must find a row.
        /// </summary>
        public RestMonthTopTenInfo GetMonthTopTenInfo(RestMonthTopTenInfo info)
        {
             dp.addParamenters("@restID",info.RestId);
            dp.addParamenters("@id",info.SortId);
            DataRow row = dp.execSPGetDataRow("sp_MonthTopSelect");
            RestMonthTopTenInfo result = new RestMonthTopTenInfo();
            // The column names here differ from the list procedure: id maps to SortId and name
            // maps to RestName. Color is not read.
            result.SortId = Convert.ToInt32(row["id"]);
            result.RestId = Convert.ToInt32(row["restID"]);
            result.RestName = row["name"].ToString();            
            result.StyleName=row["styleName"].ToString();
            return result;
        }

        /// <summary>
        /// Sends restID, SortID and the new StyleName, and returns the procedure's scalar.
        /// </summary>
        public int UpdateStyleName(RestMonthTopTenInfo info)
        {
            dp.addParamenters("@restID", info.RestId);
            dp.addParamenters("@SortID", info.SortId);
            dp.addParamenters("@StyleName",info.StyleName);
            return dp.execSPScalar("sp_MonthTopUpdateInfo");
        }


        /// <summary>
        /// 获取本月新店排名列表
        /// </summary>
        /// <returns></returns>
        public IList<RestTopInfo> GetNewTopList()
        {
            // Returns the new-restaurant ranking in procedure order, or an empty list when the
            // table is null.
            IList<RestTopInfo> objList = new List<RestTopInfo>();
            dp.DelParamenters();
            RestTopInfo objInfo;
            DataTable objTable = dp.execSPGetDataTable("sp_Rest_NewTop_getList");
            if (objTable != null)
            {
                foreach (DataRow objRow in objTable.Rows)
                {
                    objInfo = new RestTopInfo();
                    objInfo.SortId = int.Parse(objRow["SortId"].ToString());
                    objInfo.RestId = int.Parse(objRow["RestId"].ToString());
                    objInfo.RestName = objRow["RestName"].ToString();
                    objInfo.RestLogoPhotoId = int.Parse(objRow["RestLogoPhotoId"].ToString());
                    objInfo.Color = objRow["Color"].ToString();
                    objInfo.StyleName = objRow["StyleName"].ToString();
                    objInfo.AddUserId = int.Parse(objRow["AddUserId"].ToString());
                    // AddTime is converted to text and parsed back by Convert.ToDateTime, which
                    // uses the current culture's date format.
                    objInfo.AddTime = Convert.ToDateTime(objRow["AddTime"].ToString());
                    objList.Add(objInfo);
                }
            }
            return objList;
        }

        /// <summary>
        /// 获取地图指针列表
        /// </summary>
        /// <returns></returns>
        public IList<RestMapTopInfo> GetMapTopList()
        {
            // Returns the map pointer entries with their coordinates, or an empty list when the
            // table is null.
            IList<RestMapTopInfo> objList = new List<RestMapTopInfo>();
            dp.DelParamenters();
            RestMapTopInfo objInfo;
            DataTable objTable = dp.execSPGetDataTable("sp_Rest_MapTop_getList");
            if (objTable != null)
            {
                foreach (DataRow objRow in objTable.Rows)
                {
                    objInfo = new RestMapTopInfo();
                    objInfo.SortId = int.Parse(objRow["SortId"].ToString());
                    objInfo.RestId = int.Parse(objRow["RestId"].ToString());
                    objInfo.RestName = objRow["RestName"].ToString();
                    objInfo.AddTime = Convert.ToDateTime(objRow["AddTime"].ToString());
                    // The column is looked up as "AdduserId". DataRow lookup falls back to a
                    // case-insensitive match, so it finds an AddUserId column.
                    objInfo.AddUserId = int.Parse(objRow["AdduserId"].ToString());
                    objInfo.MapX = int.Parse(objRow["MapX"].ToString());
                    objInfo.MapY = int.Parse(objRow["MapY"].ToString());
                    objInfo.Color = objRow["Color"].ToString();
                    objList.Add(objInfo);
                }
            }
            return objList;
        }



        #endregion

        #region 店铺列表

        /// <summary>
        /// 获取经理店铺列表
        /// </summary>
        /// <param name="UserId"></param>
        /// <param name="RestName"></param>
        /// <returns></returns>
        public DataTable GetListByManager(int UserId, string RestName)
        {
            // Clears parameters, then filters by manager user id and restaurant name. Returns the
            // procedure's table unchanged.
            dp.DelParamenters();
            dp.addParamenters("@UserId", UserId);
            dp.addParamenters("@RestName", RestName);
            return dp.execSPGetDataTable("sp_Rest_getListByManager");
        }

        /// <summary>
        /// 根据名称获取店铺列表
        /// </summary>
        /// <param name="Name"></param>
        /// <returns></returns>
        public IList<RestSimpleInfo> GetListByName(string Name)
        {
            // Returns id and name pairs for restaurants matching Name, or an empty list when the
            // table is null.
            IList<RestSimpleInfo> objList = new List<RestSimpleInfo>();
            dp.addParamenters("@Name", Name);
            RestSimpleInfo objInfo;
            DataTable objTable = dp.execSPGetDataTable("sp_Rest_getListByName");
            if (objTable != null)
            {
                foreach (DataRow objRow in objTable.Rows)
                {
                    objInfo = new RestSimpleInfo();
                    // The procedure's RestId column fills RestSimpleInfo.Id.
                    objInfo.Id = int.Parse(objRow["RestId"].ToString());
                    objInfo.Name = objRow["Name"].ToString();
                    objList.Add(objInfo);
                }
            }
            return objList;
        }


        #endregion

        #region 地图相关

        /// <summary>
        /// 根据店铺id获得街坊的其它信息
        /// </summary>
        /// <param name="restId"></param>
        /// <returns></returns>
        public RestInfo GetInfo(int restId, string classIDsIn)
        {
            // Builds a full RestInfo from the first row that sp_getRestaurant returns for the id
            // and ClassIDsIn filter. Any failure inside is logged and replaced by a generic
            // exception.
            try
            {
                dp.DelParamenters();
                sp = "sp_getRestaurant ";
                dp.addParamenters("@id", restId);
                dp.addParamenters("@ClassIDsIn", classIDsIn);

                // Only one row is used. When no row comes back, a default RestInfo is returned
                // instead of null, so callers cannot tell a missing restaurant by a null check.
                DataRow dr = dp.execSPGetDataRow(sp);
                RestInfo rest = new RestInfo();
                if (dr != null)
                {
                    //读取申请的信息内容
                    rest.Address = dr["address"].ToString();
                    rest.AddrPhoto = dr["addrPhoto"].ToString();
                    rest.AddTime = dr["AddTime"].ToString();
                    // Numeric columns are read through ToString and int.Parse or float.Parse. A
                    // DBNull in any of them throws, and the exception is turned into the generic
                    // one below.
                    rest.AreaId = int.Parse(dr["AreaId"].ToString());
                    rest.CityId = int.Parse(dr["CityId"].ToString());
                    rest.ClassId = int.Parse(dr["ClassId"].ToString());
                    // Delivery times and food modes are loaded through separate classes using the
                    // restId argument, not the Id column of the row. Each one is a further data
                    // call.
                    rest.DeliverTime = new DeliverTime().GetList(restId);
                    rest.IsDeliver = int.Parse(dr["IsDeliver"].ToString());
                    rest.LinkMan = dr["LinkMan"].ToString();
                    rest.LogoPhotoId = Convert.ToInt32(dr["logoPhotoId"]);
                    rest.Logo = dr["Logo"].ToString();
                    rest.MuserID = int.Parse(dr["MuserID"].ToString());
                    rest.Name = dr["Name"].ToString();
                    rest.Note = dr["Note"].ToString();
                    rest.Phone = dr["Phone"].ToString();
                    rest.PointAverage = float.Parse(dr["PointAverage"].ToString());
                    rest.ProvinceId = int.Parse(dr["ProvinceId"].ToString());
                    rest.RegionId = int.Parse(dr["RegionId"].ToString());
                    rest.ResponseTime = dr["ResponseTime"].ToString();
                    // RestId is taken from the row's Id column, so it equals restId only when the
                    // procedure matched that id.
                    rest.RestId = int.Parse(dr["Id"].ToString());
                    rest.SClassId = int.Parse(dr["SClassId"].ToString());
                    rest.State = int.Parse(dr["State"].ToString());
                    rest.SubmitUserName = dr["UserName"].ToString();
                    rest.Rate = Convert.ToInt32(dr["rate"]);
                    rest.UserId = int.Parse(dr["UserId"].ToString());
                    rest.ZoneId = int.Parse(dr["ZoneId"].ToString());
                    rest.FoodModeInfo = new FoodMode().GetList(restId);
                    rest.LabelString = dr["labelString"].ToString();
                    rest.MenuType = int.Parse(dr["menutype"].ToString());
                    rest.ReserveDays = Convert.ToInt32(dr["reserveDays"]);
                    rest.ReserveMenuMode = Convert.ToInt32(dr["reserveMenuMode"]);

                    //基本信息内容
                    rest.IntroInfo.Bamount = int.Parse(dr["Bamount"].ToString());
                    rest.IntroInfo.ChainMsg = dr["ChainMsg"].ToString();
                    rest.IntroInfo.ClassID = int.Parse(dr["ClassID"].ToString());
                    rest.IntroInfo.Content = dr["Content"].ToString();
                    rest.IntroInfo.DeliverArea = dr["DeliverArea"].ToString();
                    rest.IntroInfo.DeliverMoney = dr["DeliverMoney"].ToString();
                    rest.IntroInfo.DeliverNote = dr["DeliverNote"].ToString();
                    rest.IntroInfo.Discount = float.Parse(dr["Discount"].ToString());
                    rest.IntroInfo.DiscountNote = dr["DiscountNote"].ToString();
                    rest.IntroInfo.Email = dr["Email"].ToString();
                    rest.IntroInfo.Fax = dr["Fax"].ToString();
                    // IntroInfo.Id and IntroInfo.RestID both come from the same column, because
                    // "Id" and "ID" resolve to one column under DataRow's case-insensitive lookup.
                    rest.IntroInfo.Id = int.Parse(dr["Id"].ToString());
                    rest.IntroInfo.IsPost = int.Parse(dr["IsPost"].ToString());
                    rest.IntroInfo.MapUrl = dr["MapUrl"].ToString();
                    rest.IntroInfo.Mobile = dr["Mobile"].ToString();
                    rest.IntroInfo.ColorMobile = Convert.ToInt32(dr["colorMobile"]);
                    rest.IntroInfo.MsnQQ = dr["MsnQQ"].ToString();
                    rest.IntroInfo.NPosition = dr["NPosition"].ToString();
                    rest.IntroInfo.OrderNote = dr["OrderNote"].ToString();
                    rest.IntroInfo.Pamount = int.Parse(dr["Pamount"].ToString());
                    rest.IntroInfo.Policy = dr["Policy"].ToString();
                    rest.IntroInfo.PostTime = dr["PostTime"].ToString();
                    rest.IntroInfo.RestID = int.Parse(dr["ID"].ToString());
                    rest.IntroInfo.Settlement = dr["Settlement"].ToString();
                    rest.IntroInfo.Expenditure = dr["expenditure"].ToString();
                    rest.IntroInfo.StallAmount = int.Parse(dr["StallAmount"].ToString());
                    rest.IntroInfo.Traffic = dr["Traffic"].ToString();
                    rest.IntroInfo.URL = dr["URL"].ToString();
                    rest.IntroInfo.ChainMsg = dr["chainMsg"].ToString();
                    rest.IntroInfo.UpdateCyc = dr["updateCyc"].ToString();
                    rest.IntroInfo.SenderAmount = Convert.ToInt32(dr["senderAmount"].ToString());
                    rest.IntroInfo.Agree = dr["agree"].ToString();
                }
                return rest;
            }
            catch (Exception e)
            {
                // Message and stack trace are recorded under the label given, then a new Exception
                // with a fixed text is thrown. The original is not attached as InnerException, so
                // its details remain only in the log.
                errorCatchLog.Record(e.Message + e.StackTrace, "套餐操作错误");
                throw new Exception("套餐数据库操作错误,已经写入系统错误日志表.");
            }
        }

        public RestInfo GetInfo(int restId)
        {
            try
            {
                dp.DelParamenters();
                sp = "sp_getRestaurant ";
                dp.addParamenters("@id", restId);
                // Takes the first row only. A missing row gives back an empty RestInfo, not null.
                DataRow dr = dp.execSPGetDataRow(sp);
                RestInfo rest = new RestInfo();
                if (dr != null)
                {
                    //读取申请的信息内容
                    rest.Address = dr["address"].ToString();
                    rest.AddrPhoto = dr["addrPhoto"].ToString();
                    rest.AddTime = dr["AddTime"].ToString();
                    rest.AreaId = int.Parse(dr["AreaId"].ToString());
                    rest.CityId = int.Parse(dr["CityId"].ToString());
                    rest.ClassId = int.Parse(dr["ClassId"].ToString());
                    rest.DeliverTime = new DeliverTime().GetList(restId);
                    rest.IsDeliver = int.Parse(dr["IsDeliver"].ToString());
                    rest.LinkMan = dr["LinkMan"].ToString();
                    rest.LogoPhotoId = Convert.ToInt32(dr["logoPhotoId"]);
                    rest.Logo = dr["Logo"].ToString();
                    rest.MuserID = int.Parse(dr["MuserID"].ToString());
                    rest.Name = dr["Name"].ToString();
                    rest.Note = dr["Note"].ToString();
                    rest.Phone = dr["Phone"].ToString();
                    rest.PointAverage = float.Parse(dr["PointAverage"].ToString());
                    rest.ProvinceId = int.Parse(dr["ProvinceId"].ToString());
                    rest.RegionId = int.Parse(dr["RegionId"].ToString());
                    rest.ResponseTime = dr["ResponseTime"].ToString();
                    rest.RestId = int.Parse(dr["Id"].ToString());
                    rest.SClassId = int.Parse(dr["SClassId"].ToString());
                    rest.State = int.Parse(dr["State"].ToString());
                    rest.SubmitUserName = dr["UserName"].ToString();
                    rest.Rate = Convert.ToInt32(dr["rate"]);
                    // Integral is read only in this overload. The other GetInfo leaves it at the
                    // RestInfo default.
                    rest.Integral = Convert.ToInt32(dr["Integral"]);
                    rest.UserId = int.Parse(dr["UserId"].ToString());
                    rest.ZoneId = int.Parse(dr["ZoneId"].ToString());
                    rest.FoodModeInfo = new FoodMode().GetList(restId);
                    rest.LabelString = dr["labelString"].ToString();
                    rest.MenuType = int.Parse(dr["menutype"].ToString());
                    rest.ReserveDays = Convert.ToInt32(dr["reserveDays"]);
                    rest.ReserveMenuMode = Convert.ToInt32(dr["reserveMenuMode"]);

                    //基本信息内容
                    rest.IntroInfo.Bamount = int.Parse(dr["Bamount"].ToString());
                    rest.IntroInfo.ChainMsg = dr["ChainMsg"].ToString();
                    rest.IntroInfo.ClassID = int.Parse(dr["ClassID"].ToString());
                    rest.IntroInfo.Content = dr["Content"].ToString();
                    rest.IntroInfo.DeliverArea = dr["DeliverArea"].ToString();
                    rest.IntroInfo.DeliverMoney = dr["DeliverMoney"].ToString();
                    rest.IntroInfo.DeliverNote = dr["DeliverNote"].ToString();
                    rest.IntroInfo.Discount = float.Parse(dr["Discount"].ToString());
                    rest.IntroInfo.DiscountNote = dr["DiscountNote"].ToString();
                    rest.IntroInfo.Email = dr["Email"].ToString();
                    rest.IntroInfo.Fax = dr["Fax"].ToString();
                    rest.IntroInfo.Id = int.Parse(dr["Id"].ToString());
                    rest.IntroInfo.IsPost = int.Parse(dr["IsPost"].ToString());
                    rest.IntroInfo.MapUrl = dr["MapUrl"].ToString();
                    rest.IntroInfo.Mobile = dr["Mobile"].ToString();
                    rest.IntroInfo.ColorMobile = Convert.ToInt32(dr["colorMobile"]);
                    rest.IntroInfo.MsnQQ = dr["MsnQQ"].ToString();
                    rest.IntroInfo.NPosition = dr["NPosition"].ToString();
                    rest.IntroInfo.OrderNote = dr["OrderNote"].ToString();
                    rest.IntroInfo.Pamount = int.Parse(dr["Pamount"].ToString());
                    rest.IntroInfo.Policy = dr["Policy"].ToString();
                    rest.IntroInfo.PostTime = dr["PostTime"].ToString();
                    rest.IntroInfo.RestID = int.Parse(dr["ID"].ToString());
                    rest.IntroInfo.Settlement = dr["Settlement"].ToString();
                    rest.IntroInfo.Expenditure = dr["expenditure"].ToString();
                    rest.IntroInfo.StallAmount = int.Parse(dr["StallAmount"].ToString());
                    rest.IntroInfo.Traffic = dr["Traffic"].ToString();
                    rest.IntroInfo.URL = dr["URL"].ToString();
                    rest.IntroInfo.ChainMsg = dr["chainMsg"].ToString();
                    rest.IntroInfo.UpdateCyc = dr["updateCyc"].ToString();
                    rest.IntroInfo.SenderAmount = Convert.ToInt32(dr["senderAmount"].ToString());
                    rest.IntroInfo.Agree = dr["agree"].ToString();
                }
                return rest;
            }
            catch (Exception e)
            {
                // Same handling as the other overload: the error is logged, then a generic
                // exception replaces the original one.
                errorCatchLog.Record(e.Message + e.StackTrace, "套餐操作错误");
                throw new Exception("套餐数据库操作错误,已经写入系统错误日志表.");
            }
        }

        /// <summary>
        /// 获取右键菜单店铺简要信息
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public RestSimpleInfo GetSimpleInfo(int Id)
        {
            // Clears parameters, then asks for one restaurant's short info. Null is returned both
            // when the table is null and when it has no rows.
            dp.DelParamenters();
            dp.addParamenters("@Id", Id);
            DataTable objTable = dp.execSPGetDataTable("sp_Rest_getSimpleInfo");
            DataRow objRow;
            RestSimpleInfo objRestSimpleInfo;
            if (objTable != null)
            {
                if (objTable.Rows.Count > 0)
                {
                    // Only the first row is used. Its RestName column fills Name, and MapX and
                    // MapY are parsed as ints.
                    objRow = objTable.Rows[0];
                    objRestSimpleInfo = new RestSimpleInfo();
                    objRestSimpleInfo.Id = int.Parse(objRow["RestId"].ToString());
                    objRestSimpleInfo.Name = objRow["RestName"].ToString();
                    objRestSimpleInfo.MapX = int.Parse(objRow["MapX"].ToString());
                    objRestSimpleInfo.MapY = int.Parse(objRow["MapY"].ToString());
                    objRestSimpleInfo.State = int.Parse(objRow["State"].ToString());
                    return objRestSimpleInfo;
                }
                else
                    return null;
            }
            else
                return null;
        }
        #endregion


        #region 商家区域关系

        public void Shop2AreaAdd(shop2AreaInfo shop2Area)
        {
            // Values are joined straight into the INSERT text rather than sent as parameters.
            // Nothing is returned, so the caller gets no confirmation.
            sql = "insert into tbl_shop2Area(restID,areaID)values(" + shop2Area.RestId + "," + shop2Area.AreaId + ")";
            dp.ExeSql(sql);
        }

        public DataTable GetRestAreaByRestId(int restId)
        {
            DataTable dt = null;
            // restId is an int, so the appended text is its digits. The subquery collects the area
            // ids linked to the restaurant, areas flagged isdelete=1 are excluded, and the result
            // is ordered by name.
            sql = "select id,name from tbl_area where id in(select areaID from tbl_shop2Area where restID=" + restId + ") and isdelete=0  order by name";
            dt = dp.getTableResult(sql);
            return dt;
        }
        #endregion


        #region 店铺链关系

        public int GetChainRelationAmount(int mainRestID, int restID)
        {
            // Sends the main and related restaurant ids and returns the procedure's scalar as the
            // amount.
            sp = "[sp_restChainRelation_getAmount]";
            dp.addParamenters("@mainRestID", mainRestID);
            dp.addParamenters("@restID", restID);
            return dp.execSPScalar(sp);
        }
        #endregion

        #region 店铺名是否存在

        public int isRestNameExist(RestInfo restInfo)
        {
            // Sends the restaurant id, zone and name. The scalar is returned unchanged, and
            // callers decide whether a given value means the name exists.
            sp = "[sp_rest_isRestNameExist]";
            dp.addParamenters("@id",restInfo.RestId);
            dp.addParamenters("@zoneID", restInfo.ZoneId);
            dp.addParamenters("@name", restInfo.Name);
            int result = dp.execSPScalar(sp);
            return result;
        }
        #endregion

        #region 设置客户类型

        /// <summary>
        /// 设置商家类型
        /// </summary>
        /// <param name="restID">商家Id</param>
        /// <param name="userID">用户Id</param>
        /// <param name="menuType">商家类型{0 一般;1 重点}</param>
        /// <returns>设置是否成功</returns>
        public int SetMenuType(int restID,int userID,int menuType)
        {
            sp = "[sp_rest_SetMenuType]";
            dp.addParamenters("@restID", restID);
            dp.addParamenters("@userID", userID);
            dp.addParamenters("@menuType", menuType);
            // restID, userID and menuType are sent as ints, and the scalar is returned unchanged
            // as the success value.
            return dp.execSPScalar(sp);
        }
        #endregion

        #region

        /// <summary>
        /// RESTt++ restID
        /// </summary>
        /// <param name="restId"></param>
        /// <returns></returns>
        public void UpdateClickAmount(int restId)
        {
            // Clears parameters, sends restId as a string and runs the procedure through execSP,
            // which returns nothing.
            dp.DelParamenters();
            sp = "[sp_rest_updateClickAmount]";
            dp.addParamenters("@restId", restId.ToString());
            dp.execSP(sp);
        }
        #endregion

        /// <summary>
        /// 添加链Rest
        /// </summary>
        /// <param name="mainRestID"></param>
        /// <param name="subRestID"></param>
        /// <returns></returns>
        public int SetRelation(int mainRestID, int subRestID)
        {
            // Links subRestID under mainRestID and returns the procedure's scalar.
            sp = "sp_rest_setRelation";
            dp.addParamenters("@mainRestID", mainRestID);
            dp.addParamenters("@subRestID", subRestID);
            return dp.execSPScalar(sp);

        }

        public int DeleteRelation(int mainRestID, int subRestID)
        {
            // Removes the link between the two restaurants and returns the procedure's scalar.
            sp = "sp_rest_DeleteRelation";
            dp.addParamenters("@mainRestID", mainRestID);
            dp.addParamenters("@subRestID", subRestID);
            return dp.execSPScalar(sp);
        }

        public DataTable GetRelation(int mainRestID, int subRestID, int userID)
        {
            // Unpaged form: returns the whole relation table filtered by main restaurant, related
            // restaurant and user.
            sp = "sp_rest_getRelation";
            dp.addParamenters("@mainRestID", mainRestID);
            dp.addParamenters("@subRestID", subRestID);
            dp.addParamenters("@userID", userID);
            return dp.execSPGetDataTable(sp);
        }

        /// <summary>
        /// Paged form of GetRelation. It also sends info.Limit and hands PageSize and PageIndex to
        /// the exec call instead of adding them as parameters.
        /// </summary>
        public DataTableData GetRelation(ChainRelationInfo info)
        {
            sp = "sp_rest_getRelation";
            dp.addParamenters("@mainRestID", info.MainRestID);
            dp.addParamenters("@subRestID", info.SubRestID);
            dp.addParamenters("@userID", info.UserID);
            dp.addParamenters("@limit", info.Limit);
            DataTableData dtd = dp.execSPGetPageDataTable(sp,info.PageSize,info.PageIndex);
            return dtd;
        }

        public int IsRelationRest(int  restID)
        {
            // Returns the procedure's scalar for the single restaurant id.
            sp = "[sp_rest_isRelationRest]";
            dp.addParamenters("@restID", restID);
            return dp.execSPScalar(sp);
        }

        /// <summary>
        /// Search with name, delivery clock range, area and ordering filters. The data port
        /// returning null yields an empty result with default paging.
        /// </summary>
        public RestSearchListInfo GetSearchList(RestSearchParamInfo objParamInfo)
        {
            dp.addParamenters("@Name", objParamInfo.Name);
            dp.addParamenters("@StartDeliverClock", objParamInfo.StartDeliverClock);
            dp.addParamenters("@EndDeliverClock", objParamInfo.EndDeliverClock);
            dp.addParamenters("@AreaId", objParamInfo.AreaId);
            dp.addParamenters("@OrderByName", objParamInfo.OrderByName);
            dp.addParamenters("@OrderByDirection", objParamInfo.OrderByDirection);
            dp.addParamenters("@PageIndex", objParamInfo.PageIndex);
            dp.addParamenters("@PageSize", objParamInfo.PageSize);
            DataSet objSet = dp.execSPGetDataSet("sp_Search_Rest");
            RestSearchListInfo objSearchListInfo = new RestSearchListInfo();
            DeliverTime objDeliverTime;
            if (objSet != null)
            {
                // One DeliverTime instance serves every row, but each row still makes its own
                // GetList call, so a page of N restaurants makes N extra data calls.
                objDeliverTime = new DeliverTime();
                foreach (DataRow objRow in objSet.Tables[0].Rows)
                {
                    RestSearchInfo objInfo = new RestSearchInfo();
                    objInfo.Id = int.Parse(objRow["Id"].ToString());
                    objInfo.Name = objRow["Name"].ToString();
                    objInfo.LogoPhotoId = int.Parse(objRow["LogoPhotoId"].ToString());
                    // The procedure's samoney and satime columns fill DeliverMoney and
                    // ResponseTime.
                    objInfo.DeliverMoney = int.Parse(objRow["samoney"].ToString());
                    objInfo.ResponseTime = int.Parse(objRow["satime"].ToString());
                    objInfo.Rank = int.Parse(objRow["Rank"].ToString());
                    objInfo.ClassName = objRow["ClassName"].ToString();
                    objInfo.Rate = int.Parse(objRow["Rate"].ToString());
                    objInfo.BusinessStateStr = objRow["BusinessStateStr"].ToString();
                    objInfo.SingUp = objRow["signUpdate"].ToString();

                    DeliverTimeInfo[] deliverTimes = objDeliverTime.GetList(objInfo.Id);
                    string deliverTimeResult = string.Empty;
                    if (deliverTimes != null)
                    {
                        foreach (DeliverTimeInfo delivelTime in deliverTimes)
                        {
                            // A space is added only between entries, never before the first, so
                            // one entry gives no separator.
                            if (deliverTimeResult != string.Empty)
                                deliverTimeResult += " ";
                            // Dots in each delivery time become colons. For example, entries
                            // "11.30" and "17.00" give "11:30 17:00". A null array leaves the
                            // string empty.
                            deliverTimeResult += delivelTime.DeliverTimeS.Replace('.', ':');
                        }
                    }
                    objInfo.DeliverTimes = deliverTimeResult;
                    objSearchListInfo.Items.Add(objInfo);
                }
                // Paging totals come from the first row of the second table, which must exist.
                DataRow objPageRow = objSet.Tables[1].Rows[0];
                objSearchListInfo.PageInfo.PageIndex = int.Parse(objPageRow["PageIndex"].ToString());
                objSearchListInfo.PageInfo.PageSize = int.Parse(objPageRow["PageSize"].ToString());
                objSearchListInfo.PageInfo.TotalCount = int.Parse(objPageRow["TotalCount"].ToString());
                objSearchListInfo.PageInfo.TotalPage = int.Parse(objPageRow["TotalPage"].ToString());
            }
            return objSearchListInfo;
        }

        public RestMenuSearchInfoList RestMenuSearch(RestMenuSearchParamInfo paramInfo)
        {
            // Menu-item search with area, price, day, delivery-time, menu-type and ordering
            // filters, paged by paramInfo.PageInfo.
            sp = "[sp_rest_menuSearch]";
            dp.addParamenters("@elementName", paramInfo.ElementName);
            dp.addParamenters("@areaName", paramInfo.AreaName);
            // The numeric filters and page values are sent as strings; only the name and order
            // fields go as they are.
            dp.addParamenters("@areaID", paramInfo.AreaID.ToString());
            dp.addParamenters("@startPrice", paramInfo.StartPrice.ToString());
            dp.addParamenters("@endPrice", paramInfo.EndPrice.ToString());
            dp.addParamenters("@deliverDay", paramInfo.DeliverDay.ToString());
            dp.addParamenters("@startDeliverTime", paramInfo.StartDeliverTime.ToString());
            dp.addParamenters("@endDeliverTime", paramInfo.EndDeliverTime.ToString());
            dp.addParamenters("@PageSize", paramInfo.PageInfo.PageSize.ToString());
            dp.addParamenters("@PageIndex", paramInfo.PageInfo.PageIndex.ToString());
            dp.addParamenters("@menuType", paramInfo.MenuType.ToString());
            dp.addParamenters("@orderColumn", paramInfo.OrderColumn);
            dp.addParamenters("@orderDirect", paramInfo.OrderDirect);
            DataSet ds = dp.execSPGetDataSet(sp);
            RestMenuSearchInfoList returnVal = new RestMenuSearchInfoList();
            RestMenuSearchInfo info;
            if (ds != null)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    info = new RestMenuSearchInfo();
                    info.ConfigContent = row["configContent"].ToString();
                    info.ConfigID = Convert.ToInt32(row["configID"]);
                    info.ConfigName = row["configName"].ToString();
                    info.IsDeliver = Convert.ToInt32(row["isDeliver"]);
                    info.MenuID = Convert.ToInt32(row["menuID"]);
                    info.MenuName = Convert.ToString(row["MenuName"]);
                    info.MenuType = Convert.ToInt32(row["menuType"]);
                    info.PhotoID = Convert.ToInt32(row["photoID"]);
                    // Price is read with Convert.ToSingle. All other numeric columns use
                    // Convert.ToInt32, which throws InvalidCastException on DBNull.
                    info.Price = Convert.ToSingle(row["price"]);
                    info.RestID = Convert.ToInt32(row["restID"]);
                    info.RestName = Convert.ToString(row["RestName"]);                    
                    returnVal.Items.Add(info);
                }
                if (ds.Tables[1] != null)
                {
                    // Paging totals are read from the first row of the second table.
                    returnVal.PageInfo.PageIndex = Convert.ToInt32(ds.Tables[1].Rows[0]["PageIndex"]);
                    returnVal.PageInfo.PageSize = Convert.ToInt32(ds.Tables[1].Rows[0]["PageSize"]);
                    returnVal.PageInfo.TotalCount = Convert.ToInt32(ds.Tables[1].Rows[0]["TotalCount"]);
                    returnVal.PageInfo.TotalPage = Convert.ToInt32(ds.Tables[1].Rows[0]["TotalPage"]);
                }
            }
            // ds is disposed only when the procedure returned a DataSet.
            if (ds != null)
                ds.Dispose();
            return returnVal;
        }

        #region 报名数量

        public DataTable GetRestSignUpHistory(int restId)
        {
            // Clears parameters, then returns the sign-up history table for one restaurant
            // unchanged.
            dp.ClearSqlPareamters();
            dp.addParamenters("@restId", restId);
            DataTable dt= dp.execSPGetDataTable("dp_restSignUpHistoryList");
            return dt;
        }
        #endregion

        #region 用户点击历史及数量
        public DataTable GetUserRestHisotry(int restId)
        {
            // Clears parameters, then returns the user click history table for one restaurant
            // unchanged.
            dp.ClearSqlPareamters();
            dp.addParamenters("@restId", restId);
            DataTable dt = dp.execSPGetDataTable("dp_restUserHistory");
            return dt;
        }
        #endregion
    }
}
