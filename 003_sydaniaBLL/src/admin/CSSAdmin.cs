/*
 * Admin-side reporting helpers that call the same IAdminWSR data layer as AdminWSR but take no
 * SystemUser and perform no login check. GetNewCount returns the data layer's DataSet unchanged.
 * GetRegisterUserList1 reshapes a page of registered users into two tables: user rows with status
 * labels and numbered contact addresses, then a one-row paging table.
 */
using System;
using System.Data;
using System.Collections.Generic;
using sydania.DALFactory;
using sydania.IDAL;
using sydania.Model;

namespace sydania.BLL.admin
{
    /// <summary>
    /// CSSAdmin 的摘要说明
    /// </summary>
    public class CSSAdmin
    {
        /// <summary>
        /// Built once per class from the same factory as the instance AdminWSR holds, and shared by
        /// every CSSAdmin.
        /// </summary>
        private static readonly sydania.IDAL.IAdminWSR dal = sydania.DALFactory.DataAccess.CreateAdminWSR();


        public CSSAdmin()
        {
        }

        public DataSet GetNewCount()
        {
            return dal.GetNewCount();
        }

        /// <summary>
        /// Produces the same tables as AdminWSR.GetRegisterUserList1 but without the credential
        /// check, so it returns a DataSet rather than null.
        /// </summary>
        public DataSet GetRegisterUserList1(UserInfo info)
        {
            DataSet ld = new DataSet();
            DataTable dt = new DataTable();
            sydania.BLL.User userBLL = new sydania.BLL.User();
            // Columns added by name alone are string columns, so copied values are stored as text.
            dt.Columns.Add("num");
            dt.Columns.Add("id");
            dt.Columns.Add("email");
            dt.Columns.Add("nickName");
            dt.Columns.Add("regTime");
            dt.Columns.Add("address");
            dt.Columns.Add("pass");
            dt.Columns.Add("passName");
            dt.Columns.Add("adminName");
            dt.Columns.Add("adminId");
            dt.Columns.Add("callNote");
            string pwdStr = string.Empty;
            int pass = 0;
            // The data layer must return Tables[0] with the user rows and Tables[1] with the
            // paging row.
            DataSet ds = dal.GetRegisterUserList1(info);
            DataTable dtUser = ds.Tables[0];
            IList<UserAddressInfo> userAddressList = null;
            for (int i = 0; i < dtUser.Rows.Count; i++)
            {
                DataRow dr1 = dtUser.Rows[i];
                // Labels exist for pass values 0, 1 and 2; any other value keeps the previous
                // row's label, and a DBNull pass throws.
                pass = Convert.ToInt32(dr1["pass"]);
                if (pass == 0)
                { pwdStr = "未处理"; }
                else if (pass == 1)
                { pwdStr = "已阅读"; }
                else if (pass == 2)
                { pwdStr = "已回访"; }
                int id1 = Convert.ToInt32(dr1["id"]);
                // One address lookup per user row.
                userAddressList = userBLL.GetAddressList(id1);
                int j = 0;
                string address = "";
                for (j = 0; j < userAddressList.Count; j++)
                {
                    // Addresses are numbered from 1 and separated by \r\n; a user with none gets
                    // an empty string.
                    address = address + string.Format("{0}", (j + 1) + ".联系人：" + userAddressList[j].ContactPerson + "  联系电话:" + userAddressList[j].ContactPhone+"  "+userAddressList[j].ContactMobile+"地址：" + userAddressList[j].AreaName+" "+userAddressList[j].Address + "\r\n");
                }
                DataRow dr = dt.NewRow();
                // num is the position within this page, starting at 1.
                dr["num"] = i + 1;
                dr["id"] = dr1["id"];
                dr["email"] = dr1["email"];
                dr["nickName"] = dr1["nickName"];
                dr["regTime"] = dr1["regTime"];
                dr["address"] = address;
                dr["pass"] = dr1["pass"];
                dr["passName"] = pwdStr;
                dr["adminName"] = dr1["adminName"];
                dr["adminId"] = dr1["adminId"];
                dr["callNote"] = dr1["callNote"];
                dt.Rows.Add(dr);
            }

            DataTable dtPage = ds.Tables[1];
            DataTable dtP = new DataTable();
            dtP.Columns.Add("totalPage");
            dtP.Columns.Add("totalCount");
            dtP.Columns.Add("pageSize");
            dtP.Columns.Add("pageIndex");
            DataRow dr2 = dtP.NewRow();

            // Only the first paging row is read; an empty paging table makes the indexer throw.
            dr2["totalPage"] = dtPage.Rows[0]["totalPage"];
            dr2["totalCount"] = dtPage.Rows[0]["totalCount"];
            dr2["pageSize"] = dtPage.Rows[0]["pageSize"];
            dr2["pageIndex"] = dtPage.Rows[0]["pageIndex"];

            dtP.Rows.Add(dr2);
            ld.Tables.Add(dt);
            ld.Tables.Add(dtP);
            return ld;
        }


    }
}
