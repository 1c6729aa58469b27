/*
 * Gives list, paged, add, update and delete operations for premium records and for their classes.
 * Each operation is a thin wrapper that loads parameters into the shared DP field and runs one
 * stored procedure. Records and classes both travel in PremiumInfo; the class methods use only its
 * ClassID, ClassName and PhotoID fields, plus the count fields in PremiumClassCountget. Write
 * methods hand back the procedure's scalar unchanged, leaving callers to read its meaning. Paged
 * reads either hand PageSize and PageIndex to execSPGetPageDataTable or, in PremiumClassCountget,
 * read paging figures from a second result table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using sydania.IDAL;
using sydania.Model;

namespace sydania.DataProviders
{
    public class Premium:IPremium
    {
        /// <summary>
        /// One data port per instance; its parameter list is shared state between every method
        /// below.
        /// </summary>
        SqlDataport DP = new SqlDataport();

        /// <summary>
        /// 列表查询
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public IList<PremiumInfo> PremiumSelect(PremiumInfo info)
        {
            DP.ClearSqlPareamters();
            // The same PremiumInfo carries both the id filter and the name, class and date
            // filters; the procedure decides which of them apply.
            DP.addParamenters("@id", info.ID);
            DP.addParamenters("@name", info.Name);
            DP.addParamenters("@classID", info.ClassID);
            DP.addParamenters("@startDate", info.StartDate);
            DP.addParamenters("@endDate", info.EndDate);
            DataTable dt = DP.execSPGetDataTable("sp_premiumSelect");
            IList<PremiumInfo> list = new List<PremiumInfo>();
            PremiumInfo model;
            foreach (DataRow row in dt.Rows)
            {
                model = new PremiumInfo();
                // Convert.ToInt32 throws InvalidCastException on a DBNull, so these columns must
                // never be null.
                model.ID = Convert.ToInt32(row["id"]);
                model.Name = row["name"].ToString();
                model.ClassID = Convert.ToInt32(row["classID"]);
                model.ClassName = row["className"].ToString();
                model.Num = Convert.ToInt32(row["num"]);
                model.FilePathID = Convert.ToInt32(row["filePathID"]);
                model.BigPhotoID = Convert.ToInt32(row["bigphotoID"]);
                // Dates are kept as whatever text ToString produces, and are not parsed.
                model.PostTime = row["postTime"].ToString();
                model.StartDate = row["startDate"].ToString();
                model.EndDate = row["endDate"].ToString();
                // FilePathStr holds the path text from the filepath column, apart from the numeric
                // FilePathID.
                model.FilePathStr = row["filepath"].ToString();
                list.Add(model);
            }
            return list;
        }

        /// <summary>
        /// 分页查询
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public DataTableData PremiumPageSelect(PremiumInfo info)
        {
            DP.ClearSqlPareamters();
            // Uses the same procedure as PremiumSelect, but sends no @id and adds a sort string.
            DP.addParamenters("@name", info.Name);
            DP.addParamenters("@classID", info.ClassID);
            DP.addParamenters("@startDate", info.StartDate);
            DP.addParamenters("@endDate", info.EndDate);
            DP.addParamenters("@sortStr", info.SortStr);
            // Page size and index go to the paging helper rather than becoming procedure
            // parameters.
            return DP.execSPGetPageDataTable("sp_premiumSelect",info.PageSize, info.PageIndex);
        }

        /// <summary>
        /// 优惠券点击次数更新
        /// </summary>
        /// <param name="id"></param>
        /// <returns>点击次数</returns>
        public int PremiumDownNumUP(int id)
        {
            DP.addParamenters("@id", id);
            return DP.execSPScalar("dp_PremiumDown_Up");
        }


        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public int PremiumAdd(PremiumInfo info)
        {
            DP.ClearSqlPareamters();
            DP.addParamenters("@name", info.Name);
            DP.addParamenters("@classID", info.ClassID);
            DP.addParamenters("@startDate", info.StartDate);
            DP.addParamenters("@endDate", info.EndDate);
            // The count is set only when adding; PremiumUpdate leaves it alone, and
            // PremiumNumUpdate changes it.
            DP.addParamenters("@num", info.Num);
            DP.addParamenters("@bigPhotoID", info.BigPhotoID);
            DP.addParamenters("@filePathID", info.FilePathID);
            DP.addParamenters("@note", info.Note);
            return DP.execSPScalar("sp_premiumAdd");
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public int PremiumUpdate(PremiumInfo info)
        {
            DP.ClearSqlPareamters();
            // Updates the same fields as PremiumAdd except @num, matched by @id.
            DP.addParamenters("@id", info.ID);
            DP.addParamenters("@name", info.Name);
            DP.addParamenters("@classID", info.ClassID);
            DP.addParamenters("@startDate", info.StartDate);
            DP.addParamenters("@endDate", info.EndDate);
            DP.addParamenters("@bigPhotoID", info.BigPhotoID);
            DP.addParamenters("@filePathID", info.FilePathID);
            DP.addParamenters("@note", info.Note);
            return DP.execSPScalar("sp_premiumUpdate");
        }

        /// <summary>
        /// 发布数修改
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public int PremiumNumUpdate(PremiumInfo info)
        {
            DP.ClearSqlPareamters();
            // Sends only the id and the new count, so no other field changes.
            DP.addParamenters("@id", info.ID);
            DP.addParamenters("@num", info.Num);
            return DP.execSPScalar("sp_premiumNumUpdate");
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public int PremiumDelete(PremiumInfo info)
        {
            DP.addParamenters("@id", info.ID);
            return DP.execSPScalar("sp_premiumDelete");
        }

        /// <summary>
        /// 查询类型列表
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public IList<PremiumInfo> PremiumClassSelect(PremiumInfo info) 
        {
            DP.ClearSqlPareamters();
            // The class id travels as @ID, and the rows read back describe classes, not premium
            // records.
            DP.addParamenters("@ID", info.ClassID);
            DataSet ds = DP.execSPGetDataSet("sp_premiumClassSelect");
            IList<PremiumInfo> list = new List<PremiumInfo>();
            PremiumInfo model;
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                model = new PremiumInfo();
                // Only the class fields are filled; every record field keeps its default value.
                model.ClassID = Convert.ToInt32(row["ID"]);
                model.ClassName = row["name"].ToString();
                model.PhotoID = Convert.ToInt32(row["photoId"]);
                list.Add(model);
            }
            return list;
        }

        /// <summary>
        /// 查询类型列表
        /// </summary>
        /// <param name="objParams"></param>
        /// <returns></returns>
        public PremiumInfoList PremiumClassCountget(PremiumInfo objParams)
        {
            PremiumInfoList ly_info = new PremiumInfoList();
            DP.addParamenters("@PageIndex", objParams.PageIndex);
            DP.addParamenters("@PageSize", objParams.PageSize);
            DataSet ds = DP.execSPGetDataSet("sp_premiumClass_Count");
            IList<PremiumInfo> list = new List<PremiumInfo>();
            PremiumInfo model;
            // A null data set gives an empty PremiumInfoList, not null, so callers get no paging
            // figures in that case.
            if (ds != null)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    model = new PremiumInfo();
                    model.ClassID = Convert.ToInt32(row["ID"]);
                    model.ClassName = row["name"].ToString();
                    model.PhotoID = Convert.ToInt32(row["photoId"]);
                    // Each class row carries its total count and its valid count, read into ZCount
                    // and CanCount.
                    model.ZCount  = Convert.ToInt32(row["totalcount"].ToString());
                    model.CanCount = Convert.ToInt32(row["validCount"].ToString());
                    ly_info.Items.Add(model);
                }
                // The second table's first row holds the paging figures for the whole class list.
                DataRow page = ds.Tables[1].Rows[0];
                    ly_info.PageInfo.PageIndex = int.Parse(page["PageIndex"].ToString());
                    ly_info.PageInfo.PageSize = int.Parse(page["PageSize"].ToString());
                    ly_info.PageInfo.TotalPage = int.Parse(page["TotalPage"].ToString());
                    ly_info.PageInfo.TotalCount = int.Parse(page["TotalCount"].ToString());
                // The data set is disposed only after every value has been copied into ly_info.
                ds.Dispose();
            }
            return ly_info;
        }



        /// <summary>
        /// 分页查询类型列表
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public DataTableData PremiumClassPageSelect(PremiumInfo info)
        {
            DP.ClearSqlPareamters();
            DP.addParamenters("@id", info.ClassID);
            // Shares its procedure with PremiumClassSelect and PremiumClassinfo, with paging added
            // by execSPGetPageDataTable.
            return DP.execSPGetPageDataTable("sp_premiumClassSelect", info.PageSize, info.PageIndex);
        }
        /// <summary>
        /// 检查类型名称
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public int PremiumClassReName(PremiumInfo info)
        {
            DP.ClearSqlPareamters();
            DP.addParamenters("@name", info.ClassName);
            // The scalar from the name check is returned raw; callers decide what counts as a name
            // already in use.
            return DP.execSPScalar("sp_premiumClass_check");
        }
        /// <summary>
        /// 添加类型
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public int PremiumClassAdd(PremiumInfo info) 
        {
            DP.ClearSqlPareamters();
            DP.addParamenters("@name", info.ClassName);
            DP.addParamenters("@photoID", info.PhotoID);
            // The scalar from the add procedure is passed straight back to the caller.
            return DP.execSPScalar("sp_premiumClassAdd");
        }

        /// <summary>
        /// 更新类型
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public int PremiumClassUpdate(PremiumInfo info) 
        {
            DP.ClearSqlPareamters();
            DP.addParamenters("@id", info.ClassID);
            DP.addParamenters("@name", info.ClassName);
            DP.addParamenters("@photoid", info.PhotoID);
            // Matched by class id; the name and photo id are both overwritten.
            return DP.execSPScalar("sp_premiumClassUpdate");
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public int PremiumClassDelete(PremiumInfo info)
        {
            DP.ClearSqlPareamters();
            DP.addParamenters("@id", info.ClassID);
            return DP.execSPScalar("sp_premiumClassDelete");
        }

        /// <summary>
        /// 类型详细
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public PremiumInfo PremiumClassinfo(int id)
        {
            DP.addParamenters("@id",id);
            // Takes a single row from the class select procedure.
            DataRow row = DP.execSPGetDataRow("sp_premiumClassSelect");
            if (row != null)
            {
                PremiumInfo info = new PremiumInfo();
                // Only ClassName and PhotoID are filled; ClassID keeps its default.
                info.ClassName = row["name"].ToString();
                info.PhotoID = int.Parse(row["photoid"].ToString());
                return info;
            }
            else
            {
                // No matching class gives null.
                return null;
            }
        }
    }
}
