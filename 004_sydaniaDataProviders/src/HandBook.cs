/*
 * Maps handbook classes and topics between stored procedures and model objects through one
 * SqlDataport per instance. Read methods turn a DataTable, DataSet or DataRow into
 * HandbookClassInfo or HandbookTopicInfo objects by parsing each column's string form. Write
 * methods send parameters and turn the procedure's scalar into a bool or a status code. Adding a
 * class and deleting a class each run a check procedure first, and call the write procedure only
 * when that check returns 0.
 */
using System;
using sydania.Model;
using sydania.IDAL;
using System.Data;

namespace sydania.DataProviders
{
    public class HandBook:IHandBook
    {
        /// <summary>
        /// Shared by every method of an instance; each method adds its parameters just before the
        /// procedure call that uses them.
        /// </summary>
        private SqlDataport _Dt = new SqlDataport();

        #region IHandBook 成员
        public HandBookClassList GetHandBookClassList()
        {
            // Created before the query, so a null table still yields an empty list rather than
            // null.
            HandBookClassList objClassList = new HandBookClassList();
            //返回DataTable
            DataTable objTable= _Dt.execSPGetDataTable("sp_HandbookClass_get");
            if (objTable != null)
            {
                foreach (DataRow dr in objTable.Rows)
                {
                    HandbookClassInfo objInfo = new HandbookClassInfo();
                    // Numeric columns are read through ToString and int.Parse, so a DBNull value
                    // becomes an empty string and throws FormatException.
                    objInfo.Id = int.Parse(dr["id"].ToString());
                    objInfo.Name = dr["Name"].ToString();
                    objInfo.IsDelete = int.Parse(dr["IsDelete"].ToString());
                    objInfo.IsPublic = int.Parse(dr["IsPublic"].ToString());
                    objInfo.Position = int.Parse(dr["Position"].ToString());
                    objClassList.Items.Add(objInfo);
                }
            }
            return objClassList;
        }

        public int AddClass(string Name)
        {
            _Dt.addParamenters("@Name", Name);
            // Any nonzero result from sp_HandBookClass_IsreName skips the insert and returns -1.
            // On 0, the name is sent again and the add procedure's scalar is returned.
            if (_Dt.execSPScalar("sp_HandBookClass_IsreName") == 0)
            {
                _Dt.addParamenters("@Name",Name);
                return _Dt.execSPScalar("sp_HandBookclass_add");
            }
            else
            {
                return -1;
            }
        }

        

        public bool EditClass(int Id, string Name)
        {
            _Dt.addParamenters("@Id", Id);
            _Dt.addParamenters("@Name", Name);
            // Only a scalar of exactly 1 counts as success.
            if (_Dt.execSPScalar("sp_HandbookClass_add") == 1)
                return true;
            else
                return false  ;
        }

        /// <summary>
        /// Returns a status code: 2 when sp_HandBookTopic_canDel returns nonzero, 0 when the delete
        /// procedure then returns 1, and 1 when it returns any other value.
        /// </summary>
        public int IsDeleteClass(int Id, int IsDelete)
        {
            _Dt.addParamenters("@Id", Id);
            _Dt.addParamenters("@IsDelete", IsDelete);
            if (_Dt.execSPScalar("sp_HandBookTopic_canDel")==0)
            {
                // The Id and the flag are added again for the delete procedure, this time under
                // the name @Isdelete.
                _Dt.addParamenters("@Id", Id);
                _Dt.addParamenters("@Isdelete", IsDelete);
                if (_Dt.execSPScalar("sp_handbookclass_delete") == 1)
                    return 0;
                else
                    return 1;
            }
            else
            {
                return 2;
            }
        }

        public bool IsPublicClass(int Id, int IsPublic)
        {
            _Dt.addParamenters("@Id", Id);
            _Dt.addParamenters("@IsPublic", IsPublic);
            if (_Dt.execSPScalar("sp_Handbookclass_ispub") == 1)
                return true;
            else
                return false;
        }

        public HandBookTopicListinfo GetList(HandBookTopicParamsInfo objParams)
        {
            HandBookTopicListinfo objTopicList = new HandBookTopicListinfo();
            _Dt.addParamenters("@Title", objParams.BookTitle);
            // Page index and size go to the procedure as parameters, and the paging result comes
            // back in a second table.
            _Dt.addParamenters("@PageIndex", objParams.PageIndex);
            _Dt.addParamenters("@PageSize", objParams.PageSize);
            _Dt.addParamenters("@ClassId", objParams.ClassId);
            //返回DataSet
            DataSet objDataSet= _Dt.execSPGetDataSet("sp_HandBookTopic_get");
             // The DataSet must hold two tables: topic rows in Tables[0] and one paging row in
             // Tables[1]. When the set is null, the method returns an empty list with untouched
             // page info.
             if (objDataSet != null)
            {
                //获取列表数据
                foreach (DataRow dr in objDataSet.Tables[0].Rows)
                {
                    HandbookTopicInfo objInfo = new HandbookTopicInfo();
                    objInfo.Id = int.Parse(dr["Id"].ToString());
                    objInfo.Title = dr["Title"].ToString();
                    objInfo.PostTime = Convert.ToDateTime(dr["PostTime"].ToString());
                    objInfo.Content = dr["Content"].ToString();
                    objInfo.IsPublic =int.Parse(dr["IsPublic"].ToString());
                    // ClassName is read from the Name column, while Title holds the topic's own
                    // title.
                    objInfo.ClassName = dr["Name"].ToString();
                    objTopicList.Items.Add(objInfo);
                }
                //获取分页数据
                DataRow dp=objDataSet.Tables[1].Rows[0];
                 // Only the first row of Tables[1] is read; if that table has no rows, Rows[0]
                 // throws.
                 objTopicList.PageInfo.PageIndex = int.Parse(dp["PageIndex"].ToString());
                 objTopicList.PageInfo.PageSize = int.Parse(dp["PageSize"].ToString());
                 objTopicList.PageInfo.TotalPage = int.Parse(dp["TotalPage"].ToString());
                 objTopicList.PageInfo.TotalCount=int.Parse(dp["TotalCount"].ToString());
            }

             // The DataSet is disposed only after its values have been copied into model objects.
             if (objDataSet != null) objDataSet.Dispose();
             return objTopicList;
        }

        public bool AddHandBook(HandbookTopicInfo objInfo)
        {
            _Dt.addParamenters("@Title", objInfo.Title);
            _Dt.addParamenters("@Content", objInfo.Content);
            _Dt.addParamenters("@ClassId",objInfo.ClassId );
            if (_Dt.execSPScalar("sp_HandbookTopic_Add") == 1)
                return true;
            else
                return false;
        }

        public bool EditHandBook(HandbookTopicInfo objInfo)
        {
            _Dt.addParamenters("@Id", objInfo.Id);
            _Dt.addParamenters("@Title", objInfo.Title);
            _Dt.addParamenters("@Content", objInfo.Content);
            _Dt.addParamenters("@ClassId", objInfo.ClassId);
            // Sends the same fields as AddHandBook plus @Id, to the same procedure name apart from
            // letter case.
            if (_Dt.execSPScalar("sp_HandBookTopic_Add")== 1)
                return true;
            else
                return false;
        }

        public bool IsDeleteHandBook(int Id, int IsDelete)
        {
            _Dt.addParamenters("@Id", Id);
            _Dt.addParamenters("@IsDelete", IsDelete);
            if (_Dt.execSPScalar("sp_HandBookTopic_Isdel") == 1)
                return true;
            else
                return false;
        }

        public bool  IsPublicHandBook(int Id, int IsPublic)
        {
            _Dt.addParamenters("@Id", Id);
            _Dt.addParamenters("@IsPublic", IsPublic);
            if (_Dt.execSPScalar("sp_HandBookTopic_Ispub") == 1)
                return true;
            else
                return false;
        }      

        public HandbookTopicInfo GetInfo(int Id)
        {
            _Dt.addParamenters("@Id", Id);
            // A null row makes GetInfo return null. Otherwise ClassId is filled as well, which the
            // list query leaves unset.
            DataRow dr=_Dt.execSPGetDataRow("sp_HandBookTopic_get");
            if (dr != null)
            {
                HandbookTopicInfo objInfo = new HandbookTopicInfo();
                objInfo.Id = int.Parse(dr["Id"].ToString());
                objInfo.Title =dr["Title"].ToString();
                objInfo.PostTime = Convert.ToDateTime(dr["PostTime"].ToString());
                objInfo.Content =  dr["Content"].ToString();
                objInfo.IsPublic = int.Parse(dr["IsPublic"].ToString());
                objInfo.ClassId = int.Parse(dr["ClassId"].ToString());
                objInfo.ClassName = dr["Name"].ToString();
                return objInfo;
            }
            else
            {
                return null;
            }
        }
        #endregion
    }
}
