/*
 * Admin-side data access for site content: geographic zones, buildings and their classes,
 * restaurant classes, bulletins, restaurant records and sub-accounts, the weekly, monthly and
 * new-restaurant lists, shop comments, and deduction reports. Every method drives the shared dp
 * field in the same order: it stages named parameters with addParamenters, then runs one stored
 * procedure by name. Writes use execSPScalar and return its int unchanged. Reads use
 * execSPGetDataTable. List reads copy each row into a model, mostly by column position and
 * sometimes by column name, parsing numbers from the cell text, then dispose the table. Report
 * methods return the DataTable itself, calling GetNullRecord when a report comes back empty.
 */
using System;
using System.Collections.Generic;
using System.Data;

using sydania.IDAL.admin;
using sydania.Model;
using sydania.Utility;

namespace sydania.DataProviders
{
    public partial class AdminUser : IAdminUser
    {
        #region IAdminUser 成员
        /// <summary>
        /// Returns the zones matching the three ids passed to sp_ZoneSelect; how zero or unmatched
        /// ids filter is left to the procedure. Columns 0 to 9 are read by position, so the
        /// procedure's column order is part of the contract: zone id and name, then the region,
        /// city and province id/name pairs, then note and color. No cell is guarded, so a NULL in
        /// any of the four id columns gives empty text, int.Parse throws FormatException, and the
        /// whole call fails through the catch below.
        /// </summary>
        public IList<sydania.Model.Zone> ZoneSelect(int provinceID, int cityID, int RegionID)
        {
            // Any exception in this block, whether from staging, the query or a parse, is replaced
            // by a new Exception with a fixed message and no inner exception, so callers see
            // neither the original type nor its text.
            try
            {
                IList<sydania.Model.Zone> list = new List<Zone>();
                string sp = "sp_ZoneSelect";
                dp.addParamenters("@provinceID", provinceID);
                dp.addParamenters("@cityID", cityID);
                dp.addParamenters("@RegionID", RegionID);
                DataTable dt = dp.execSPGetDataTable(sp);
                // A null table yields an empty list rather than an error.
                if (dt != null)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        sydania.Model.Zone model = new Zone();
                        model.ZoneId = int.Parse(dt.Rows[i][0].ToString());
                        model.ZoneName = dt.Rows[i][1].ToString();
                        model.RegionId = int.Parse(dt.Rows[i][2].ToString());
                        model.RegionName = dt.Rows[i][3].ToString();
                        model.CityID = int.Parse(dt.Rows[i][4].ToString());
                        model.CityName = dt.Rows[i][5].ToString();
                        model.ProvinceID = int.Parse(dt.Rows[i][6].ToString());
                        model.ProvName = dt.Rows[i][7].ToString();
                        model.Note = dt.Rows[i][8].ToString();
                        model.Color = dt.Rows[i][9].ToString();
                        list.Add(model);
                    }
                    // The table is disposed only after every row has been copied into models
                    // holding plain strings and ints, so the returned list does not depend on it.
                    dt.Dispose();
                }
                return list;
            }
            catch
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }
        /// <summary>
        /// Creates a zone under the given region, city and province; zn.ZoneId is not sent, and the
        /// meaning of the returned int rests with sp_ZoneAdd.
        /// </summary>
        public int ZoneAdd(Zone zn)
        {
            string sp = "sp_ZoneAdd";
            dp.addParamenters("@ZoneName", zn.ZoneName);
            dp.addParamenters("@RegionId", zn.RegionId);
            dp.addParamenters("@CityID", zn.CityID);
            dp.addParamenters("@ProvinceID", zn.ProvinceID);
            return dp.execSPScalar(sp);
        }
        /// <summary>
        /// Only the id and new name are sent, so a zone's region, city and province cannot be
        /// changed through this method.
        /// </summary>
        public int ZoneUpdate(Zone zn)
        {
            string spUpdateSysmbol = "sp_ZoneUpdate";
            dp.addParamenters("@ZoneID", zn.ZoneId);
            dp.addParamenters("@ZoneName", zn.ZoneName);
            return dp.execSPScalar(spUpdateSysmbol);
        }
        /// <summary>
        /// Only zn.ZoneId is read; the other fields of the model may be left unset.
        /// </summary>
        public int ZoneDelete(Zone zn)
        {
            string sp = "sp_ZoneDelete";
            dp.addParamenters("@ZoneID", zn.ZoneId);
            return dp.execSPScalar(sp);
        }

        /// <summary>
        /// Searches areas by name and by the four geographic ids through sp_AreaSelect, mapping 18
        /// columns by position. There is no outer catch here, so exceptions from dp or from the
        /// unguarded columns reach the caller with their original type.
        /// </summary>
        public IList<sydania.Model.AddressInfo> BuildingSelect(string AreaName, int provinceID, int cityID, int RegionID, int ZoneID)
        {
            IList<sydania.Model.AddressInfo> list = new List<sydania.Model.AddressInfo>();
            string sp = "sp_AreaSelect";
            dp.addParamenters("@AreaName", AreaName);
            dp.addParamenters("@provinceID", provinceID);
            dp.addParamenters("@cityID", cityID);
            dp.addParamenters("@RegionID", RegionID);
            dp.addParamenters("@ZoneID", ZoneID);
            DataTable dt = dp.execSPGetDataTable(sp);
            if (dt != null)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    sydania.Model.AddressInfo model = new sydania.Model.AddressInfo();
                    // The area id and name are not guarded; a row with a NULL area id fails the
                    // whole call with FormatException.
                    model.AreaId = int.Parse(dt.Rows[i][0].ToString());
                    model.AreaName = dt.Rows[i][1].ToString();
                    // Each optional id/name pair shares one try block, so a failure in either cell
                    // resets both. Example: if zone column 2 is NULL, its text is empty, int.Parse
                    // throws, and the model gets ZoneId 0 and an empty ZoneName, even though
                    // column 3 was never read. The row still stays in the list, with 0 in place of
                    // the link.
                    try
                    {
                        model.ZoneId = int.Parse(dt.Rows[i][2].ToString());
                        model.ZoneName = dt.Rows[i][3].ToString();
                    }
                    catch
                    {
                        model.ZoneId = 0;
                        model.ZoneName = string.Empty;
                    }
                    try
                    {
                        model.RegionId = int.Parse(dt.Rows[i][4].ToString());
                        model.RegionName = dt.Rows[i][5].ToString();
                    }
                    catch
                    {
                        model.RegionId = 0;
                        model.RegionName = string.Empty;
                    }
                    try
                    {
                        model.CityId = int.Parse(dt.Rows[i][6].ToString());
                        model.CityName = dt.Rows[i][7].ToString();
                    }
                    catch
                    {
                        model.CityId = 0;
                        model.CityName = string.Empty;
                    }
                    try
                    {
                        model.ProvinceId = int.Parse(dt.Rows[i][8].ToString());
                        model.ProvinceName = dt.Rows[i][9].ToString();
                    }
                    catch
                    {
                        model.ProvinceId = 0;
                        model.ProvinceName = string.Empty;
                    }
                    // The class pair in columns 10 and 11 follows the same reset-both rule.
                    try
                    {
                        model.AreaClassId = int.Parse(dt.Rows[i][10].ToString());
                        model.AreaClassName = dt.Rows[i][11].ToString();
                    }
                    catch
                    {
                        model.AreaClassId = 0;
                        model.AreaClassName = string.Empty;
                    }
                    // The user pair in columns 12 and 13 also resets together; BuildingAdd later
                    // sends only the user name.
                    try
                    {
                        model.UserId = int.Parse(dt.Rows[i][12].ToString());
                        model.UserName = dt.Rows[i][13].ToString();
                    }
                    catch
                    {
                        model.UserId = 0;
                        model.UserName = string.Empty;
                    }
                    // Columns 14 to 17 are read without guards. A NULL IsDelete throws
                    // FormatException out of the method. AreaState is kept as text and is parsed
                    // to a number only by BuildingUpdate.
                    model.AreaAddress = dt.Rows[i][14].ToString();
                    model.AreaNote = dt.Rows[i][15].ToString();
                    model.IsDelete = int.Parse(dt.Rows[i][16].ToString());
                    model.AreaState = dt.Rows[i][17].ToString();
                    list.Add(model);
                }
                dt.Dispose();
            }
            return list;
        }
        public int BuildingAdd(AddressInfo Ai)
        {
            string sp = "sp_AreaAdd";
            dp.addParamenters("@AreaName", Ai.AreaName);
            dp.addParamenters("@note", Ai.AreaNote);
            dp.addParamenters("@address", Ai.AreaAddress);
            dp.addParamenters("@userName", Ai.UserName);
            dp.addParamenters("@classID", Ai.AreaClassId);
            dp.addParamenters("@ZoneID", Ai.ZoneId);
            dp.addParamenters("@RegionId", Ai.RegionId);
            dp.addParamenters("@CityID", Ai.CityId);
            dp.addParamenters("@ProvinceID", Ai.ProvinceId);
            return dp.execSPScalar(sp);
        }
        /// <summary>
        /// Changes only an area's state. AreaState holds text, as BuildingSelect stores it, and is
        /// parsed here. int.Parse throws ArgumentNullException for null and FormatException for
        /// non-numeric text, and either happens before sp_AreaUpdate runs.
        /// </summary>
        public int BuildingUpdate(AddressInfo Ai)
        {
            string sp = "sp_AreaUpdate";
            dp.addParamenters("@AreaId", Ai.AreaId);
            dp.addParamenters("@state", int.Parse(Ai.AreaState));
            return dp.execSPScalar(sp);
        }
        public int BuildingDelete(AddressInfo Ai)
        {
            string sp = "sp_AreaDelete";
            dp.addParamenters("@Id", Ai.AreaId);
            return dp.execSPScalar(sp);
        }

        public IList<sydania.Model.AddressInfo> BuildingClassSelect(int BuildingClassID)
        {
            try
            {
                IList<AddressInfo> list = new List<AddressInfo>();
                string sp = "sp_BuildingClassSelect";
                dp.addParamenters("@id", BuildingClassID);
                DataTable dt = dp.execSPGetDataTable(sp);
                if (dt != null)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        AddressInfo model = new AddressInfo();
                        model.AreaClassId = int.Parse(dt.Rows[i][0].ToString());
                        model.AreaClassName = dt.Rows[i][1].ToString();
                        model.AreaClassNote = dt.Rows[i][2].ToString();
                        list.Add(model);
                    }
                    dt.Dispose();
                }
                return list;
            }
            catch
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }
        /// <summary>
        /// Uses only AreaClassName and AreaClassNote from Ai; the same AddressInfo type carries
        /// both areas and area classes, so callers fill in just these fields.
        /// </summary>
        public int BuildingClassAdd(AddressInfo Ai)
        {
            string sp = "sp_BuildingClassAdd";
            dp.addParamenters("@name", Ai.AreaClassName);
            dp.addParamenters("@note", Ai.AreaClassNote);
            return dp.execSPScalar(sp);
        }
        /// <summary>
        /// Id, name and note are sent together, so each call supplies the full set of class fields
        /// rather than only the ones that changed.
        /// </summary>
        public int BuildingClassUpdate(AddressInfo Ai)
        {
            string sp = "sp_BuildingClassUpdate";
            dp.addParamenters("@id", Ai.AreaClassId);
            dp.addParamenters("@name", Ai.AreaClassName);
            dp.addParamenters("@note", Ai.AreaClassNote);
            return dp.execSPScalar(sp);
        }
        /// <summary>
        /// Only AreaClassId is read from Ai.
        /// </summary>
        public int BuildingClassDelete(AddressInfo Ai)
        {
            string sp = "sp_BuildingClassDelete";
            dp.addParamenters("@id", Ai.AreaClassId);
            return dp.execSPScalar(sp);
        }

        /// <summary>
        /// Same three-column mapping as BuildingClassSelect, into RestClassInfo. The id column is
        /// parsed without a guard, so a NULL id fails the call with the catch's fixed message.
        /// </summary>
        public IList<sydania.Model.RestClassInfo> RestClassSelect(int RestClassID)
        {
            try
            {
                IList<RestClassInfo> list = new List<RestClassInfo>();
                string sp = "sp_RestClassSelect";
                dp.addParamenters("@id", RestClassID);
                DataTable dt = dp.execSPGetDataTable(sp);
                if (dt != null)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        RestClassInfo model = new RestClassInfo();
                        model.RestClassId = int.Parse(dt.Rows[i][0].ToString());
                        model.Name = dt.Rows[i][1].ToString();
                        model.Note = dt.Rows[i][2].ToString();
                        list.Add(model);
                    }
                    dt.Dispose();
                }
                return list;
            }
            catch
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }
        /// <summary>
        /// Sends name and note only; the class id comes from the procedure side.
        /// </summary>
        public int RestClassAdd(RestClassInfo Ri)
        {
            string sp = "sp_RestClassAdd";
            dp.addParamenters("@name", Ri.Name);
            dp.addParamenters("@note", Ri.Note);
            return dp.execSPScalar(sp);
        }
        /// <summary>
        /// As with building classes, id, name and note are always sent together.
        /// </summary>
        public int RestClassUpdate(RestClassInfo Ri)
        {
            string sp = "sp_RestClassUpdate";
            dp.addParamenters("@id", Ri.RestClassId);
            dp.addParamenters("@name", Ri.Name);
            dp.addParamenters("@note", Ri.Note);
            return dp.execSPScalar(sp);
        }
        /// <summary>
        /// Only RestClassId is read from Ri.
        /// </summary>
        public int RestClassDelete(RestClassInfo Ri)
        {
            string sp = "sp_RestClassDelete";
            dp.addParamenters("@id", Ri.RestClassId);
            return dp.execSPScalar(sp);
        }

        /// <summary>
        /// Every column of a bulletin row has its own try block, so one bad cell sets only that
        /// field to 0 or empty and the row is still added. For the string fields a NULL cell
        /// already gives empty text, so their catches matter only when the result has fewer than
        /// seven columns and the index throws IndexOutOfRangeException. PostTime is kept as text.
        /// </summary>
        public IList<sydania.Model.RestBulletinInfo> RestBulletinSelect(int RestBulletinID)
        {
            try
            {
                IList<RestBulletinInfo> list = new List<RestBulletinInfo>();
                string sp = "sp_RestBulletinSelect";
                dp.addParamenters("@id", RestBulletinID);
                DataTable dt = dp.execSPGetDataTable(sp);
                if (dt != null)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        RestBulletinInfo model = new RestBulletinInfo();
                        try
                        {
                            model.RestBulletId = int.Parse(dt.Rows[i][0].ToString());
                        }
                        catch
                        {
                            model.RestBulletId = 0;
                        }
                        try
                        {
                            model.RestId = int.Parse(dt.Rows[i][1].ToString());
                        }
                        catch
                        {
                            model.RestId = 0;
                        }
                        try
                        {
                            model.RestName = dt.Rows[i][2].ToString();
                        }
                        catch
                        {
                            model.RestName = string.Empty;
                        }
                        try
                        {
                            model.Title = dt.Rows[i][3].ToString();
                        }
                        catch
                        {
                            model.Title = string.Empty;
                        }

                        try
                        {
                            model.ToUrl = dt.Rows[i][4].ToString();
                        }
                        catch
                        {
                            model.ToUrl = string.Empty;
                        }
                        try
                        {
                            model.Content = dt.Rows[i][5].ToString();
                        }
                        catch
                        {
                            model.Content = string.Empty;
                        }
                        try
                        {
                            model.PostTime = dt.Rows[i][6].ToString();
                        }
                        catch
                        {
                            model.PostTime = string.Empty;
                        }

                        list.Add(model);
                    }
                    dt.Dispose();
                }
                return list;
            }
            catch(Exception ex)
            {
                // Failures outside the per-cell guards, such as those from dp, are rethrown with
                // the fixed message followed by a <br> separator and the original message.
                throw new Exception("The method or operation is not implemented.<br>" + ex.Message);
            }
        }
        /// <summary>
        /// RestBulletId is not sent. PostTime travels as text and is converted back with
        /// DateTime.Parse under the current culture, so it must be in a form that culture accepts;
        /// otherwise FormatException is thrown before the procedure runs.
        /// </summary>
        public int RestBulletinAdd(RestBulletinInfo RB)
        {
            string sp = "sp_RestBulletinAdd";
            dp.addParamenters("@restID", RB.RestId);
            dp.addParamenters("@title", RB.Title);
            dp.addParamenters("@toUrl", RB.ToUrl);
            dp.addParamenters("@content", RB.Content);
            dp.addParamenters("@postTime", DateTime.Parse(RB.PostTime.ToString()));
            return dp.execSPScalar(sp);
        }
        /// <summary>
        /// Unlike RestBulletinAdd, neither RestId nor ToUrl is sent, so a bulletin's restaurant and
        /// link are not changed here; the time is parsed the same way.
        /// </summary>
        public int RestBulletinUpdate(RestBulletinInfo RB)
        {
            string sp = "sp_RestBulletinUpdate";
            dp.addParamenters("@id", RB.RestBulletId);
            dp.addParamenters("@title", RB.Title);
            dp.addParamenters("@content", RB.Content);
            dp.addParamenters("@postTime", DateTime.Parse(RB.PostTime.ToString()));
            return dp.execSPScalar(sp);
        }
        public int RestBulletinDelete(RestBulletinInfo RB)
        {
            string sp = "sp_RestBulletinDelete";
            dp.addParamenters("@id", RB.RestBulletId);
            return dp.execSPScalar(sp);
        }

        /// <summary>
        /// Filters by id and name together. Columns 0 and 1 are required, while the two user-name
        /// columns fall back to empty only when the result lacks them. The catch keeps the original
        /// message but drops its type and stack trace.
        /// </summary>
        public IList<sydania.Model.RestInfo> RestInfoSelect(int RestID, string RestName)
        {
            try
            {
                IList<RestInfo> list = new List<RestInfo>();
                string sp = "sp_RestInfoSelect";
                dp.addParamenters("@id", RestID);
                dp.addParamenters("@RestName", RestName);
                DataTable dt = dp.execSPGetDataTable(sp);
                if (dt != null)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        RestInfo model = new RestInfo();
                        model.RestId = int.Parse(dt.Rows[i][0].ToString());
                        model.Name = dt.Rows[i][1].ToString();
                        try
                        {
                            model.UserName = dt.Rows[i][2].ToString();
                        }
                        catch
                        {
                            model.UserName = string.Empty;
                        }
                        try
                        {
                            model.MUserName = dt.Rows[i][3].ToString();
                        }
                        catch
                        {
                            model.MUserName = string.Empty;
                        }

                        list.Add(model);
                    }
                    dt.Dispose();
                }
                return list;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }


        /// <summary>
        /// Reads list entries as entry id, restaurant id and restaurant name, by position. Sign is
        /// not read back, although WeekTopUpdate sends it.
        /// </summary>
        public IList<sydania.Model.WeekTop10Info> WeekTopSelect(int RestID)
        {
            try
            {
                IList<WeekTop10Info> list = new List<WeekTop10Info>();
                string sp = "sp_WeekTopSelect";
                dp.addParamenters("@restID", RestID);
                DataTable dt = dp.execSPGetDataTable(sp);
                if (dt != null)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        WeekTop10Info model = new WeekTop10Info();
                        model.Id = int.Parse(dt.Rows[i][0].ToString());
                        model.RestID = int.Parse(dt.Rows[i][1].ToString());
                        model.RestName = dt.Rows[i][2].ToString();                        

                        list.Add(model);
                    }
                    dt.Dispose();
                }
                return list;
            }
            catch
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }
        public int WeekTopUpdate(WeekTop10Info WT)
        {
            string sp = "sp_WeekTopUpdate";
            dp.addParamenters("@restID", WT.RestID);
            dp.addParamenters("@sign", WT.Sign);
            return dp.execSPScalar(sp);
        }
        /// <summary>
        /// Deletion is also keyed by restaurant id.
        /// </summary>
        public int WeekTopDelete(WeekTop10Info WT)
        {
            string sp = "sp_WeekTopDelete";
            dp.addParamenters("@restID", WT.RestID);
            return dp.execSPScalar(sp);
        }

        /// <summary>
        /// Mirrors WeekTopSelect against the monthly procedure, with the same three positional
        /// columns.
        /// </summary>
        public IList<sydania.Model.MonthTop10Info> MonthTopSelect(int RestID)
        {
            try
            {
                IList<MonthTop10Info> list = new List<MonthTop10Info>();
                string sp = "sp_MonthTopSelect";
                dp.addParamenters("@restID", RestID);
                DataTable dt = dp.execSPGetDataTable(sp);
                if (dt != null)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        MonthTop10Info model = new MonthTop10Info();
                        model.Id = int.Parse(dt.Rows[i][0].ToString());
                        model.RestID = int.Parse(dt.Rows[i][1].ToString());
                        model.RestName = dt.Rows[i][2].ToString();

                        list.Add(model);
                    }
                    dt.Dispose();
                }
                return list;
            }
            catch
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        /// <summary>
        /// As with the weekly list, entries are keyed by restaurant id, with Sign as the value
        /// sent.
        /// </summary>
        public int MonthTopUpdate(MonthTop10Info MT)
        {
            string sp = "sp_MonthTopUpdate";
            dp.addParamenters("@restID", MT.RestID);
            dp.addParamenters("@sign", MT.Sign);
            return dp.execSPScalar(sp);
        }
        public int MonthTopDelete(MonthTop10Info MT)
        {
            string sp = "sp_MonthTopDelete";
            dp.addParamenters("@restID", MT.RestID);
            return dp.execSPScalar(sp);
        }

        /// <summary>
        /// Columns 0 to 2 are read by position and StyleName by name, so the result must carry a
        /// column with exactly that name. If it does not, the DataRow indexer throws
        /// ArgumentException, which the catch replaces with the fixed message.
        /// </summary>
        public IList<sydania.Model.NewRestInfo> NewRestSelect(int RestID)
        {
            try
            {
                IList<NewRestInfo> list = new List<NewRestInfo>();
                string sp = "sp_NewRestSelect";
                dp.addParamenters("@restID", RestID);
                DataTable dt = dp.execSPGetDataTable(sp);
                if (dt != null)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        NewRestInfo model = new NewRestInfo();
                        model.Id = int.Parse(dt.Rows[i][0].ToString());
                        model.RestID = int.Parse(dt.Rows[i][1].ToString());
                        model.RestName = dt.Rows[i][2].ToString();
                        model.StyleName = dt.Rows[i]["StyleName"].ToString();
                        list.Add(model);
                    }
                    dt.Dispose();
                }
                return list;
            }
            catch
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        public NewRestInfo NewRestSelectInfo(NewRestInfo info)
        {
            string sp = "sp_NewRestSelect";
            dp.addParamenters("@restID", info.RestID);
            dp.addParamenters("@sortID", info.Id);
            DataTable dt = dp.execSPGetDataTable(sp);
            NewRestInfo model = new NewRestInfo();
            if (dt != null && dt.Rows.Count > 0)
            {
                model.Id = int.Parse(dt.Rows[0][0].ToString());
                model.RestID = int.Parse(dt.Rows[0][1].ToString());
                model.RestName = dt.Rows[0][2].ToString();
                model.StyleName = dt.Rows[0]["StyleName"].ToString();
            }
            return model;
        }

        public int NewRestAddStyle(NewRestInfo info)
        {
            dp.addParamenters("@sortID", info.Id);
            dp.addParamenters("@restID", info.RestID);
            dp.addParamenters("@StyleName", info.StyleName);
            return dp.execSPScalar("sp_NewRestAddStyle");
        }

        /// <summary>
        /// Keyed by restaurant id, with NI.Sign as the value, like the weekly and monthly updates.
        /// </summary>
        public int NewRestUpdate(NewRestInfo NI)
        {
            string sp = "sp_NewRestUpdate";
            dp.addParamenters("@restID", NI.RestID);
            dp.addParamenters("@sign", NI.Sign);
            return dp.execSPScalar(sp);
        }
        public int NewRestDelete(NewRestInfo NI)
        {
            string sp = "sp_NewRestDelete";
            dp.addParamenters("@restID", NI.RestID);
            return dp.execSPScalar(sp);
        }


        /// <summary>
        /// Lists shop comments filtered by audit flag and restaurant name. The comment id, shop id,
        /// four point scores, user id, post time and audit flag are unguarded; Title, FMenu,
        /// PersonAvg, ClassLabel, CarStation, Content and IP fall back to empty or 0.
        /// </summary>
        public IList<sydania.Model.ShopCommentsInfo> ShopCommentSelect(int AuditSign, string RestName)
        {
            try
            {
                IList<ShopCommentsInfo> list = new List<ShopCommentsInfo>();
                string sp = "sp_ShopCommentSelect";
                dp.addParamenters("@AuditSign", AuditSign);
                dp.addParamenters("@RestName", RestName);
                
                DataTable dt = dp.execSPGetDataTable(sp);
                if (dt != null)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        ShopCommentsInfo model = new ShopCommentsInfo();
                        model.ShopCommentsID = int.Parse(dt.Rows[i][0].ToString());
                        try
                        {
                            model.Title = dt.Rows[i][1].ToString();
                        }
                        catch
                        {
                            model.Title = string.Empty;
                        }
                        model.ShopId = int.Parse(dt.Rows[i][2].ToString());
                        model.KPoint = int.Parse(dt.Rows[i][3].ToString());
                        model.HPoint = int.Parse(dt.Rows[i][4].ToString());
                        model.SPoint = int.Parse(dt.Rows[i][5].ToString());
                        model.FPoint = int.Parse(dt.Rows[i][6].ToString());
                        try
                        {
                            model.FMenu = dt.Rows[i][7].ToString();
                        }
                        catch
                        {
                            model.FMenu = string.Empty;
                        }
                        try
                        {
                            // float.Parse uses the current culture. A NULL average gives empty
                            // text, the parse throws, and PersonAvg becomes 0 instead of failing
                            // the row.
                            model.PersonAvg = float.Parse(dt.Rows[i][8].ToString());
                        }
                        catch
                        {
                            model.PersonAvg = 0;
                        }
                        try
                        {
                            model.ClassLabel = dt.Rows[i][9].ToString();
                        }
                        catch
                        {
                            model.ClassLabel = string.Empty;
                        }
                        try
                        {
                            model.CarStation = dt.Rows[i][10].ToString();
                        }
                        catch
                        {
                            model.CarStation = string.Empty;
                        }
                        try
                        {
                            model.Content = dt.Rows[i][11].ToString();
                        }
                        catch
                        {
                            model.Content = string.Empty;
                        }
                        model.UserId = int.Parse(dt.Rows[i][12].ToString());
                        model.PostTime = dt.Rows[i][13].ToString();
                        try
                        {
                            model.IP = dt.Rows[i][14].ToString();
                        }
                        catch
                        {
                            model.IP = string.Empty;
                        }
                        // Column 15 is not read: the audit flag comes from position 16, and the
                        // remaining fields are looked up by name, so the procedure must keep both
                        // its column order and these column names.
                        model.Auditing = int.Parse(dt.Rows[i][16].ToString());
                        model.RestName = dt.Rows[i]["name"].ToString();
                        model.NickName = dt.Rows[i]["nickName"].ToString();
                        model.Email = dt.Rows[i]["email"].ToString();
                        model.Reply = dt.Rows[i]["reply"].ToString();
                        // Convert.ToInt32 on a DBNull cell throws InvalidCastException, so a
                        // comment with no reply source or reply user id fails the whole call
                        // through the catch below.
                        model.ReplySource = Convert.ToInt32(dt.Rows[i]["replySource"]);
                        model.ReplySourceName = dt.Rows[i]["replySourceName"].ToString();
                        model.ReplyUserId = Convert.ToInt32(dt.Rows[i]["replyUserID"]);
                        model.ReplyUserName = dt.Rows[i]["replyUserName"].ToString();
                        list.Add(model);
                    }
                    dt.Dispose();
                }
                return list;
            }
            catch
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }
        public int ShopCommentUpdate(ShopCommentsInfo SC)
        {
            string sp = "sp_ShopCommentUpdate";
            dp.addParamenters("@id", SC.ShopCommentsID);
            dp.addParamenters("@AuditSign", SC.Auditing);

            return dp.execSPScalar(sp);
        }
        public int ShopCommentDelete(ShopCommentsInfo SC)
        {
            string sp = "sp_ShopCommentDelete";
            dp.addParamenters("@id", SC.ShopCommentsID);

            return dp.execSPScalar(sp);
        }

        /// <summary>
        /// AdminId and Content go with the change, as in RestUserAdd and RestUserDelete; the
        /// restaurant's Name is not sent.
        /// </summary>
        public int RestInfoUpdate(RestInfo RI)
        {
            string sp = "sp_RestInfoUpdate";

            dp.addParamenters("@RestId", RI.RestId);
            dp.addParamenters("@UserName", RI.UserName);
            dp.addParamenters("@MUserName", RI.MUserName);
            dp.addParamenters("@Content", RI.Content);
            dp.addParamenters("@adminId", RI.AdminId);
            return dp.execSPScalar(sp);
        }

        #region 餐厅子账户
        /// <summary>
        /// No outer catch here: a NULL or non-numeric entry id in column 0 throws FormatException
        /// to the caller, while the user id and name fall back to 0 and empty.
        /// </summary>
        public IList<RestUserInfo> RestUserSelect(int restID)
        {
            IList<RestUserInfo> list = new List<RestUserInfo>();
            string sp = "sp_RestUserSelect";
            dp.addParamenters("@restID", restID);
            DataTable dt = dp.execSPGetDataTable(sp);
            if (dt != null)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    RestUserInfo model = new RestUserInfo();
                    model.Id = int.Parse(dt.Rows[i][0].ToString());
                    try
                    {
                        model.UserID = int.Parse(dt.Rows[i][1].ToString());
                    }
                    catch
                    {
                        model.UserID = 0;
                    }
                    try
                    {
                        model.UserName = dt.Rows[i][2].ToString();
                    }
                    catch
                    {
                        model.UserName = string.Empty;
                    }
                    list.Add(model);
                }
                dt.Dispose();
            }
            return list;
        }
        /// <summary>
        /// Identifies the user by name, with AdminId and Content alongside; the model's Id is not
        /// sent.
        /// </summary>
        public int RestUserAdd(RestUserInfo RUI)
        {
            string sp = "sp_RestUserAdd";
            dp.addParamenters("@restID", RUI.RestID);
            dp.addParamenters("@userName", RUI.UserName);
            dp.addParamenters("@adminId", RUI.AdminId);
            dp.addParamenters("@content", RUI.Content);
            return dp.execSPScalar(sp);
        }
        /// <summary>
        /// Removes a sub-account by entry Id, the value in column 0 of RestUserSelect, not by
        /// UserID.
        /// </summary>
        public int RestUserDelete(RestUserInfo RUI)
        {
            string sp = "sp_RestUserDelete";
            dp.addParamenters("@id", RUI.Id);
            dp.addParamenters("@adminId", RUI.AdminId);
            dp.addParamenters("@content", RUI.Content);
            return dp.execSPScalar(sp);
        }
        #endregion        

        public int RestInfoDelete(RestInfo RI)
        {
            string sp = "sp_RestInfoDelete";
            dp.addParamenters("@id", RI.RestId);
            return dp.execSPScalar(sp);
        }
        /// <summary>
        /// Sends only the restaurant id and RI.SClassId.
        /// </summary>
        public int RestSClassUpdate(RestInfo RI)
        {
            string sp = "sp_RestSClassUpdate";

            dp.addParamenters("@RestId", RI.RestId);
            dp.addParamenters("@SClassId", RI.SClassId);
            return dp.execSPScalar(sp);
        }
        /// <summary>
        /// Sends only the restaurant id and RI.State.
        /// </summary>
        public int RestStateUpdate(RestInfo RI)
        {
            string sp = "sp_RestStateUpdate";
            dp.addParamenters("@RestId", RI.RestId);
            dp.addParamenters("@State", RI.State);
            return dp.execSPScalar(sp);
        }

        /// <summary>
        /// Adds a restaurant to the weekly list with RI.UserId; the monthly and new-restaurant
        /// variants below differ only in procedure name. These write the entries that
        /// WeekTopSelect, MonthTopSelect and NewRestSelect read.
        /// </summary>
        public int RestToWeek(RestInfo RI)
        {
            string sp = "sp_WeekTop10Add";
            dp.addParamenters("@RestId", RI.RestId);
            dp.addParamenters("@UserId", RI.UserId);
            return dp.execSPScalar(sp);
        }
        public int RestToMonth(RestInfo RI)
        {
            string sp = "sp_MonthTop10Add";
            dp.addParamenters("@RestId", RI.RestId);
            dp.addParamenters("@UserId", RI.UserId);
            return dp.execSPScalar(sp);
        }
        public int RestToNewRest(RestInfo RI)
        {
            string sp = "sp_NewRestAdd";
            dp.addParamenters("@RestId", RI.RestId);
            dp.addParamenters("@UserId", RI.UserId);
            return dp.execSPScalar(sp);
        }
        #endregion

        /// <summary>
        /// Reads a deduction report filtered by the four geographic ids, a date range and a
        /// restaurant name.
        /// </summary>
        public DataTable SydaniaDeductsReportStatis(int ProvinceID, int CityID, int RegionID, int ZoneID, DateTime StartDate, DateTime EndDate,string restName)
        {
            string sp = "sp_SydaniaDeductsReportStatis";
            dp.addParamenters("@ProvinceID", ProvinceID);
            dp.addParamenters("@CityID", CityID);
            dp.addParamenters("@RegionID", RegionID);
            dp.addParamenters("@ZoneID", ZoneID);
            dp.addParamenters("@StartDate",StartDate );
            dp.addParamenters("@EndDate", EndDate);
            dp.addParamenters("@restName", restName);
          
            DataTable dt= dp.execSPGetDataTable(sp);
            if (dt.Rows.Count == 0)
            {
                // An empty result is not returned as is: GetNullRecord is handed these five column
                // names and its table is returned instead.
                string[] columns = {"id","name","TotalCount","SumCount","SydaniaDeduct"};
                return GetNullRecord(columns);
            }
            else
            {
                return dt;
            }
        }

        /// <summary>
        /// Unlike the other report methods, the table is returned exactly as dp produced it, with
        /// no substitute for an empty result.
        /// </summary>
        public DataTable SydaniaDeductsReportStatisByRestId(DateTime StartDate,DateTime EndDate,int restId)
        {
            string sp = "dp_GetSydaniaDeductByRestId";
            dp.addParamenters("@StartDate", StartDate);
            dp.addParamenters("@EndDate", EndDate);
            dp.addParamenters("@restId", restId);

          DataTable dt=  dp.execSPGetDataTable(sp);
          return dt;

        }

        /// <summary>
        /// Per-order deductions for one restaurant in a date range; an empty result goes through
        /// GetNullRecord with the five order columns below.
        /// </summary>
        public DataTable RestOrdersDeductsReportStatis( int RestId,DateTime StartDate, DateTime EndDate)
        {
            string sp = "sp_RestOrdersDeductsReportStatis";
            dp.addParamenters("@RestId", RestId);
            dp.addParamenters("@StartDate", StartDate);
            dp.addParamenters("@EndDate", EndDate);
            
            DataTable dt= dp.execSPGetDataTable(sp);
            if (dt.Rows.Count == 0)
            {
                string[] columns = { "orderclass", "id", "deliverDate", "total", "deductTotal" };
                return GetNullRecord(columns);
            }
            else
            {
                return dt;
            }
        }

        /// <summary>
        /// Totals for all signs by geography and date range, with no restaurant-name filter; an
        /// empty result goes through GetNullRecord with three columns.
        /// </summary>
        public DataTable AllSignsDeductsReportStatis(int ProvinceID, int CityID, int RegionID, int ZoneID, DateTime StartDate, DateTime EndDate)
        {
            string sp = "sp_AllSignsDeductsReportStatis";
            dp.addParamenters("@ProvinceID", ProvinceID);
            dp.addParamenters("@CityID", CityID);
            dp.addParamenters("@RegionID", RegionID);
            dp.addParamenters("@ZoneID", ZoneID);
            dp.addParamenters("@StartDate", StartDate);
            dp.addParamenters("@EndDate", EndDate);

            DataTable dt= dp.execSPGetDataTable(sp);
            if (dt.Rows.Count == 0)
            {
                string[] columns = { "name", "TotalCount", "Deducts" };
                return GetNullRecord(columns);
            }
            else
            {
                return dt;
            }
        }
    }
}
