/*
 * Collects web-page helpers: filtered DataTable copies, weekday arithmetic, list-control filling
 * and selection, redirects and alert scripts, script-tag escaping, and cookie storage of a cart
 * table and an order-number table. To save a table, DataTable2String flattens it into text
 * delimited by '|' and ';', the des field encrypts that text, and the ck field writes it under the
 * name held in cartName or orderNOName. Reading reverses those steps through string2DataTable. The
 * constructor sets both names, and the setters must run before any save or get for a new name to
 * apply. The redirect and script helpers end the current response.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using sydania.Utility;
namespace sydania.BLL
{
    /// <summary>
    /// SydaniaClass封装
    /// </summary>
    public class SydaniaClass
    {
        private string cartName;//购物车COOKIE名称
        private string orderNOName;//COOKIE名称

        /// <summary>
        /// Each SydaniaClass gets its own encryptor and cookie helper, and every cart and order
        /// save or get goes through them.
        /// </summary>
        myDESEncryptor des = new myDESEncryptor();
        Cookie ck = new Cookie();

        /// <summary>
        /// 构造函数
        /// </summary>
        public SydaniaClass()
        {
            // Default cookie names; call setCartName or setOrderNOName afterwards to use others.
            setCartName("sydaniaCart");
            setOrderNOName("sydaniaOrder");
        }

        /// <summary>
        /// 利用select获取数据表的指定内容
        /// </summary>
        /// <param name="dta">DataTable</param>
        /// <param name="sql">selet语句</param>
        /// <returns>DataTable</returns>
        public DataTable selectData(DataTable dta, string sql)
        {
            // Only column names and types are copied, so keys, constraints and default values of
            // the source table are absent from the result.
            DataTable dtb = new DataTable();

            for (int i = 0; i < dta.Columns.Count; i++)
            {
                DataColumn dtc = new DataColumn(dta.Columns[i].ColumnName, dta.Columns[i].DataType);
                dtb.Columns.Add(dtc);
            }
            // sql is a DataTable.Select filter expression, not a full SELECT statement; an empty
            // filter returns every row.
            DataRow[] dr = dta.Select(sql);
            foreach (DataRow d in dr)
            {
                // ImportRow keeps the row's values and state, and it works here because dtb has
                // the same column names.
                dtb.ImportRow(d);
            }
            return dtb;
        }


        /// <summary>
        /// 获取某天是星期几
        /// </summary>
        /// <param name="y">年</param>
        /// <param name="m">月</param>
        /// <param name="d">日</param>
        /// <returns>星期几</returns>
        public static int getWeekDay(int y, int m, int d)
        {
            // January and February count as months 13 and 14 of the previous year; for m=1 the
            // term 3*(m+1)/5 then uses m=13 and gives 3*14/5 = 8 by integer division.
            if (m == 1)
            {
                m = 13;
                y--;
            }
            if (m == 2)
            {
                m = 14;
                y--;
            }
            // y/4 - y/100 + y/400 adds the Gregorian leap days; the sum modulo 7 is 0 to 6, and
            // the +1 shifts the result into 1 to 7.
            int week = (d + 2 * m + 3 * (m + 1) / 5 + y + y / 4 - y / 100 + y / 400) % 7 + 1; //计算是星期几
            return week;
        }

        /// <summary>
        /// 返回当天星期几
        /// </summary>
        /// <returns></returns>
        public int dayInWeek()
        {

            // Compares the enum name string and gives 1 for Monday up to 7 for Sunday; 8 is only
            // the switch's fallback.
            switch (System.DateTime.Now.DayOfWeek.ToString())
            {
                case "Monday": return 1;
                case "Tuesday": return 2;
                case "Wednesday": return 3;
                case "Thursday": return 4;
                case "Friday": return 5;
                case "Saturday": return 6;
                case "Sunday": return 7;
                default: return 8;
            }
        }

        /// <summary>
        /// 绑定DropDownList
        /// </summary>
        /// <param name="ddl">HtmlControl.HtmlSelect</param>
        /// <param name="dt">表DataTable</param>
        public void bindDdl(HtmlSelect ddl, DataTable dt)
        {
            // The list is cleared first, so a null table leaves it empty rather than unchanged.
            ddl.Items.Clear();
            if (dt != null)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Column 1 becomes the visible text and column 0 the value, so the table needs
                    // at least two columns in that order.
                    ddl.Items.Add(new ListItem(dt.Rows[i][1].ToString(), dt.Rows[i][0].ToString()));
                }
            }
        }
        public void bindDdl(DropDownList ddl, DataTable dt)
        {
            ddl.Items.Clear();
            if (dt != null)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    ddl.Items.Add(new ListItem(dt.Rows[i][1].ToString(), dt.Rows[i][0].ToString()));
                }
            }
        }


        /// <summary>
        /// 通过值查找相应列表
        /// </summary>
        /// <param name="dropdownlist">列表控件</param>
        /// <param name="ddl_value">值</param>
        public void setDdlByValue(DropDownList dropdownlist, string ddl_value)
        {
            // Selects the first item whose value matches exactly and case-sensitively; with no
            // match the current selection stays as it was.
            for (int i = dropdownlist.Items.Count, j = 0; j < i; j++)
                if (dropdownlist.Items[j].Value == ddl_value)
                {
                    dropdownlist.SelectedIndex = j;
                    break;
                }
        }
        public void setDdlByValue(HtmlSelect dropdownlist, string ddl_value)
        {
            for (int i = dropdownlist.Items.Count, j = 0; j < i; j++)
                if (dropdownlist.Items[j].Value == ddl_value)
                {
                    dropdownlist.SelectedIndex = j;
                    break;
                }
        }


        /// <summary>
        /// Changes which cookie the cart is read from and written to, starting with the next save
        /// or get.
        /// </summary>
        public void setCartName(string name)
        {
            this.cartName = name;
        }

        public void setOrderNOName(string name)
        {
            this.orderNOName = name;
        }
        #region 加密类 数据转换类
        /// <summary>
        /// DataTable转换成可保存的string对象
        /// </summary>
        /// <param name="dt">数据DataTable</param>
        /// <returns></returns>
        public string DataTable2String(DataTable dt)
        {
            // Output format: a header segment of "name type|" pairs, then one segment of "value|"
            // items per row, and each segment ends with ';'. For one Int32 column a holding 1, the
            // result is "a System.Int32|;1|;".
            string tstr = "";
            int i = 0;

            tstr += "";
            for (i = 0; i < dt.Columns.Count; i++)
            {
                tstr = tstr + dt.Columns[i].ColumnName + " " + dt.Columns[i].DataType + "|";
            }
            tstr += ";";//table1
            for (i = 0; i < dt.Rows.Count; i++)
            {
                for (int j = 0; j < dt.Columns.Count; j++)
                    tstr = tstr + dt.Rows[i][j].ToString() + "|";
                tstr += ";";
            }
            return tstr;
        }

        /// <summary>
        /// 把字符串解码成DataTable
        /// </summary>
        /// <param name="s">字符串</param>
        /// <returns>DataTable</returns>
        public DataTable string2DataTable(string s)
        {
            DataTable dt = new DataTable();
            int i = 0;
            // Appending "abc" makes null count as empty, so null and "" both skip parsing and
            // return a table with no columns.
            if ((s + "abc").Length > 3)
            {
                string qq = s.Trim();
                // Every segment ends with ';' and every header item with '|', so each split leaves
                // a trailing empty element, hence the Length - 1 sizes below.
                string[] ts = qq.Split(';');
                string[] ts0 = ts[0].Split('|');
                string[] Name = new string[ts0.Length - 1];
                string[] Type = new string[ts0.Length - 1];
                string[] Context = new string[ts.Length - 1];

                for (i = 0; i < ts0.Length - 1; i++)
                {
                    Name[i] = ts0[i].Split(' ')[0];
                    // The name is the text before the first space and the type the text after it,
                    // so column names must not contain spaces.
                    Type[i] = ts0[i].Split(' ')[1];
                }
                for (i = 1; i < ts.Length; i++)
                {
                    Context[i - 1] = ts[i];
                }

                for (i = 0; i < Name.Length; i++)
                {
                    // Type.GetType resolves the full type name that DataTable2String wrote, such
                    // as System.Int32.
                    DataColumn dcb = new DataColumn(Name[i], System.Type.GetType(Type[i]));
                    dt.Columns.Add(dcb);
                }
                // Context's last element is the empty piece after the final ';' and is skipped;
                // with "a System.Int32|;1|;" Context is {"1|", ""} and one row is built.
                for (i = 0; i < Context.Length - 1; i++)
                {
                    DataRow dr = dt.NewRow();
                    for (int j = 0; j < Name.Length; j++)
                    {
                        // The text is assigned to a typed column, so DataRow converts it, for
                        // example "1" into Int32 1.
                        dr[j] = Context[i].Split('|')[j];
                    }
                    dt.Rows.Add(dr);
                }
            }
            return dt;
        }

        /// <summary>
        /// 保存订单号到cookie
        /// </summary>
        /// <param name="orderNO">订单号</param>
        public void saveOrder2Cookie(string orderNO)
        {
            // An empty or missing cookie gives a table with no rows and no columns, so the
            // three-column layout from initOrderRecordDataTable replaces it.
            DataTable dt = getOrderTable();
            if (dt.Rows.Count == 0)
                dt = initOrderRecordDataTable();
            // The key must be set before Find, which searches by primary key. orderNO is stored as
            // Int64, so the search value is parsed to long, and a non-numeric orderNO throws
            // FormatException.
            dt.PrimaryKey = new DataColumn[] { dt.Columns["orderNO"] };
            DataRow dr = dt.Rows.Find(long.Parse(orderNO));
            if (dr == null)
            {
                try
                {
                    dr = dt.NewRow();
                    dr["orderNO"] = long.Parse(orderNO);
                    dr["orderTime"] = System.DateTime.Now.ToString();
                    // This overload always records class 0; the overload with Class stores the
                    // caller's value.
                    dr["orderClass"] = 0;
                    dt.Rows.Add(dr);
                }
                catch //兼容早先的cookie 
                {
                    DataColumn dc = new DataColumn("orderClass", Type.GetType("System.Int32"));
                    dt.Columns.Add(dc);
                    dr = dt.NewRow();
                    dr["orderNO"] = long.Parse(orderNO);
                    dr["orderTime"] = System.DateTime.Now.ToString();
                    dr["orderClass"] = 0;
                    dt.Rows.Add(dr);
                }
            }
            else
            {
            }
            // When the order number is already present, its row and time are kept and the table is
            // written back unchanged.
            string tCookieString = DataTable2String(dt);
            // The length test only skips encrypting an empty string; a serialized table always has
            // at least the header's ';', so it is encrypted.
            if ((tCookieString + "abc").Length > 3)
                tCookieString = des.DesEncrypt(tCookieString);
            ck.SetCookie(orderNOName, tCookieString);

        }

        public void saveOrder2Cookie(string orderNO,int Class)
        {
            DataTable dt = getOrderTable();
            if (dt.Rows.Count == 0)
                dt = initOrderRecordDataTable();
            //兼容早先的cookie 
            if (!dt.Columns.Contains("orderClass"))
            {
                DataColumn dc = new DataColumn("orderClass", Type.GetType("System.Int32"));
                dc.DefaultValue = 0;
                dt.Columns.Add(dc);
            }
           
            // The orderClass column is added before the key is set, and rows from older cookies
            // take 0 from the column default.
            dt.PrimaryKey = new DataColumn[] { dt.Columns["orderNO"] };
            DataRow dr = dt.Rows.Find(long.Parse(orderNO));
            if (dr == null)
            {
                dr = dt.NewRow();
                dr["orderNO"] = long.Parse(orderNO);
                dr["orderTime"] = System.DateTime.Now.ToString();
                // Unlike the single-argument overload, the new row stores the caller's Class; an
                // existing row keeps its old class.
                dr["orderClass"] = Class;
                dt.Rows.Add(dr);
                
            }
            else
            {
            }
            string tCookieString = DataTable2String(dt);
            if ((tCookieString + "abc").Length > 3)
                tCookieString = des.DesEncrypt(tCookieString);
            ck.SetCookie(orderNOName, tCookieString);

        }
        public DataTable getOrderTable()
        {
            string temp_orderRecord = "";
            // The cookie value is decrypted only when it is not empty; an empty value goes
            // straight to string2DataTable and yields a table with no columns.
            temp_orderRecord = ck.GetCookieData(orderNOName);//取得字符串
            if ((temp_orderRecord + "abc").Length > 3)
                temp_orderRecord = des.DesDecrypt(temp_orderRecord);
            DataTable tab = string2DataTable(temp_orderRecord);
            //兼容早先的cookie 
            if (tab != null && !tab.Columns.Contains("orderClass"))
            {
                // A table read from an empty cookie also lacks orderClass and gains this column
                // alone; the save methods then replace it because it has no rows.
                DataColumn dc = new DataColumn("orderClass", Type.GetType("System.Int32"));
                dc.DefaultValue = 0;
                tab.Columns.Add(dc);
            }
            return tab;//转换成DataTable

        }

        /// <summary>
        /// 初始化订单号的DataTable
        /// </summary>
        /// <returns>表</returns>
        private DataTable initOrderRecordDataTable()
        {
            DataTable tempDataTable = new DataTable();
            // orderNO is Int64, so order numbers beyond the Int32 range fit and Find can take long
            // keys.
            DataColumn dcb001 = new DataColumn("orderNO", Type.GetType("System.Int64"));
            DataColumn dcb002 = new DataColumn("orderTime", Type.GetType("System.String"));
            DataColumn dcb003 = new DataColumn("orderClass", Type.GetType("System.Int32"));
            dcb003.DefaultValue = 0;
            tempDataTable.Columns.Add(dcb001);
            tempDataTable.Columns.Add(dcb002);
            tempDataTable.Columns.Add(dcb003);
            return tempDataTable;

        }

        /// <summary>
        /// 保存购物车到Cookie
        /// </summary>
        /// <param name="dt">购物车DataTable</param>
        public void saveCart2Cookie(DataTable dt)
        {
            // The caller's whole table is stored, schema included, so getCartFromCookie rebuilds
            // the same column names and types.
            string tCookieString = DataTable2String(dt);
            if ((tCookieString + "abc").Length > 3)
                tCookieString = des.DesEncrypt(tCookieString);
            ck.SetCookie(cartName, tCookieString);
        }

        /// <summary>
        /// 得到购物车DataTable
        /// </summary>
        /// <returns>购物车DataTable</returns>
        public DataTable getCartFromCookie()
        {
            string temp_CartString = "";
            temp_CartString = ck.GetCookieData(cartName);//取得字符串
            if ((temp_CartString + "abc").Length > 3)
                temp_CartString = des.DesDecrypt(temp_CartString);
            // With no cart cookie the result is a table with no columns and no rows, not null.
            DataTable tab = string2DataTable(temp_CartString);
            return tab;//转换成DataTable
        }
        #endregion


        #region 页面动作
        /// <summary>
        /// 返回该网站页标题
        /// </summary>
        public string getTitle()
        {
            // Returns the value Global.GetApp gives for the key "title".
            return Global.GetApp("title");
        }

        /// <summary>
        /// 跳转到指定页
        /// </summary>
        /// <param name="msg">提示信息</param>
        public void Location(string msg)
        {
            // Redirects to /msg.aspx with msg in the query string, and the current page does no
            // further processing.
            HttpContext.Current.Response.Redirect("/msg.aspx?msg=" + msg);
            HttpContext.Current.Response.End();
        }

        /// <summary>
        /// 跳转到本页
        /// </summary>
        /// <param name="msg">提示信息</param>
        public void locationSelf(string msg)
        {
            // RawUrl keeps the path and the query string, so after the alert the page reloads with
            // its original parameters.
            string url = HttpContext.Current.Request.RawUrl;
            location(msg, url);
        }

        /// <summary>
        /// 跳转到指定页面
        /// </summary>
        /// <param name="msg">提示信息</param>
        /// <param name="url">相对路径</param>
        public void location(string msg, string url)
        {
            location("", msg, url);
        }

        /// <summary>
        /// 跳转到指定页面(完整路径)
        /// </summary>
        /// <param name="js">js脚本</param>
        /// <param name="msg">提示信息</param>
        /// <param name="url">相对路径</param>
        public void location(string js, string msg, string url)
        {
            // JavaScriptStringEncode escapes quotes and backslashes in msg and url so they stay
            // inside their single-quoted literals; js goes in unencoded before the alert.
            HttpContext.Current.Response.Write("<script type=\"text/javascript\">" + js + " alert('" + HttpUtility.JavaScriptStringEncode(msg) + "');window.location='" + HttpUtility.JavaScriptStringEncode(url) + "'</script>");
            // End stops the page, so nothing it would render after this call is sent.
            HttpContext.Current.Response.End();
        }

        /// <summary>
        /// 返回页面并显示提示信息
        /// </summary>
        /// <param name="msg">提示信息</param>
        public void back(string msg)
        {
            // history.back returns to the previous page after the alert, and End stops any further
            // output.
            HttpContext.Current.Response.Write("<script type=\"text/javascript\">alert('" + HttpUtility.JavaScriptStringEncode(msg) + "');window.history.back();</script>");
            HttpContext.Current.Response.End();
        }

        #endregion

        #region 页面处理
        /// <summary>
        /// 报告错误
        /// </summary>
        public void Error()
        {
            HttpContext.Current.Response.Redirect("/msg.aspx?msg=错误");
            HttpContext.Current.Response.End();
        }

        /// <summary>
        /// 替换不安全的字符
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string replaceBadStr(string str)
        {
            string newStr;
            // Matching ignores case but the replacement text is fixed lower case, so "<SCRIPT>"
            // becomes "&lt;script>" here and "&lt;script&gt;" after the next step.
            newStr = replaceStr(str, "<script", "&lt;script");
            newStr = replaceStr(newStr, "script>", "script&gt;");
            // Runs last because the previous step has already turned "</script>" into
            // "</script&gt;", which this step completes as "&lt;/script&gt;".
            return newStr = replaceStr(newStr, "</script", "&lt;/script");
        }

        /// <summary>
        /// 替换字符串
        /// </summary>
        /// <param name="str">源字符串</param>
        /// <param name="oldStr">要替换掉的字符串</param>
        /// <param name="newStr">替换的内容</param>
        /// <returns></returns>
        public string replaceStr(string str, string oldStr, string newStr)
        {
            if (str != null)
            {
                // oldStr is a regular expression and newStr a replacement pattern, so callers must
                // escape characters such as '.', '(' or '$' when they mean them literally; null
                // input gives "".
                return System.Text.RegularExpressions.Regex.Replace(str, oldStr, newStr, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            }
            else
                return "";
        }
        #endregion

        #region 数据表处理
        /// <summary>
        /// 查找表某字段的值
        /// </summary>
        /// <param name="dt">表</param>
        /// <param name="field">字段</param>
        /// <returns>真or假</returns>
        public bool findValueInTable(DataTable dt, string field, string value)
        {
            bool result = false;
            if (dt != null)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Compares the field's ToString text, so values match by their text form, and
                    // the loop keeps scanning after a hit. A field name missing from a non-empty
                    // table throws ArgumentException.
                    if (value == dt.Rows[i][field].ToString())
                        result = true;
                }
            }
            return result;
        }




        #endregion

        #region 待移
        /// <summary>
        /// 返回一个字符串在一个数组的位置
        /// </summary>
        /// <returns></returns>
        public int findArrayPosition(string[] array, string c)
        {
            // -1 means not found; when c occurs more than once, the first index wins.
            int iPosition = -1;
            for (int i = 0; i < array.Length; i++)
            {
                if (array[i] == c)
                {
                    iPosition = i;
                    break;
                }
            }
            return iPosition;
        }

        /// <summary>
        /// 获得一星期的DataTable
        /// </summary>
        /// <returns></returns>
        public DataTable getWeekTable()
        {
            //设置DataTable
            DataTable dt = new DataTable();
            DataColumn dc = new DataColumn("deliverDayStr", typeof(System.String));
            dt.Columns.Add(dc);
            DataColumn dc1 = new DataColumn("deliverDay", typeof(System.Int32));
            dt.Columns.Add(dc1);
            for (int i = 0; i < 7; i++)
            {
                DataRow dr = dt.NewRow();
                // The column type converts "0" to Int32 0, so every row starts with deliverDay 0.
                dr["deliverDay"] = "0";
                dt.Rows.Add(dr);
            }

            // Rows run from Monday at index 0 to Sunday at index 6.
            dt.Rows[0]["deliverDayStr"] = "周一";
            dt.Rows[1]["deliverDayStr"] = "周二";
            dt.Rows[2]["deliverDayStr"] = "周三";
            dt.Rows[3]["deliverDayStr"] = "周四";
            dt.Rows[4]["deliverDayStr"] = "周五";
            dt.Rows[5]["deliverDayStr"] = "周六";
            dt.Rows[6]["deliverDayStr"] = "周日";
            return dt;
        }

        /// <summary>
        /// 得到送货日码
        /// </summary>
        /// <param name="days"></param>
        /// <returns></returns>
        public string getWeekDays(int days)
        {
            // Writes days as base-2 text padded to at least 7 digits, so 5 gives "0000101"; values
            // above 127 give more than 7 digits.
            string s = Convert.ToString(days, 2).PadLeft(7, '0');
            return s;
        }

        /// <summary>
        /// 得到送货日数
        /// </summary>
        /// <param name="days"></param>
        /// <returns></returns>
        public int getWeekDays(string days)
        {
            // Inverse of the int overload, so "0000101" parses back to 5; non-binary text throws
            // FormatException, and more than 16 digits overflow Int16.
            int i = Convert.ToInt16(days, 2);
            return i;
        }
        #endregion

    }
}
