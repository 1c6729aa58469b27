/*
 * Records one order by building a single T-SQL batch as a string and running it with getRowResult.
 * Inside one try/transaction, the batch takes a new order id from tbl_orderNumber and resolves the
 * area and address from a saved address. It then calls sp_lastRest_add and inserts the header rows
 * and one detail row per item. It also raises the rest's waiting-order counter, then commits and
 * selects 1 with the id. On error it rolls back and selects -1 with 0. Simple menu items are
 * handled first, suite items only when there are no simple items, and Result is -10 when both
 * lists are empty.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


using sydania.Model;
using sydania.IDAL;

using sydania.DataProviders;


namespace sydania.DataProviders
{
    public class OrderSubmit : IOrderSubmit
    {      
        SqlDataport dp = new SqlDataport();   
        public OrderSubmit()
        { }

        /// <summary>
        /// Gives an empty string for null. Otherwise it doubles each single quote so the text can
        /// go inside a '...' literal, so it's becomes it''s.
        /// </summary>
        private static string Quote(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        public OrderSubmitResultInfo Submit(SubmitOrderDataInfo obj)
        {
            // A local SqlDataport, separate from the dp field, runs the batch.
            SqlDataport sql = new SqlDataport();
            OrderSubmitResultInfo info = new OrderSubmitResultInfo();

            string sqlExec = "";
            // Opens the try block and transaction. The sub string built below closes both.
            string cmd = "declare @orderID bigint;begin try begin tran;";
            string ret = "";
            // Inserting a row here creates the new order number, and @@IDENTITY then returns it
            // for all later inserts in the batch.
            cmd += " INSERT INTO tbl_orderNumber(date_time,sourceID)values(getDate()," + obj.OrderOtherInfo.SourceID.ToString() + ");";
            cmd += " SET @orderID = @@IDENTITY;";
            cmd += " declare @areaID int,@address varchar(50),@addressID int;";

            // The caller's area, address id and address text are the defaults.
            cmd += " set @areaID=" + obj.OrderOtherInfo.AreaID + ";";
            cmd += " set @addressID=" + obj.OrderOtherInfo.AddressID + ";";
            cmd += " set @address ='" + Quote(obj.OrderOtherInfo.Address) + "';";

            // When a saved address id is given, the view's area and address replace the caller's
            // values.
            cmd += " if(@addressID>0) begin select @areaID=areaID,@address=Address from v_userAddress where id=@addressID;";
            cmd += " end;";
            int restId = 0;
            // The rest id comes from the first simple item or, failing that, the first suite item.
            // It stays 0 if both lists are empty.
            if (obj.SimpleOrderInfo.Count > 0) restId = obj.SimpleOrderInfo[0].RestID; else if (obj.SuiteMenuOrderInfo.Count > 0) restId = obj.SuiteMenuOrderInfo[0].RestID;

            cmd += " exec sp_lastRest_add " + obj.OrderOtherInfo.UserID + "," + restId + ",@orderID;";

            // On success the row is (1, new id). In the catch block, any open transaction is
            // rolled back and the row is (-1, 0).
            string sub = " commit select 1,@orderID ";
            sub += " end try begin catch if @@trancount>0 rollback ";
            sub += " set @orderID=0  select -1,@orderID end catch;";

            string updateWaitOrder = string.Empty;
            // The comparison is against midnight at the start of tomorrow, made by formatting
            // tomorrow as a short date and parsing it back. Delivery tomorrow or later raises
            // waitOrderPre; delivery today or earlier raises waitOrder.
            if (Convert.ToDateTime(obj.OrderOtherInfo.DeliverDate) >= Convert.ToDateTime((DateTime.Now.AddDays(1)).ToShortDateString()))
            {
                updateWaitOrder = " update tbl_rest_manager set waitOrderPre=waitOrderPre+1 where restid = '" + restId + "'";
            }
            else
            {
                updateWaitOrder = " update tbl_rest_manager set waitOrder=waitOrder+1 where restid = '" + restId + "'";
            }

            if (obj.SimpleOrderInfo.Count > 0)
            {
                if (obj.SimpleOrderInfo.Count > 0)
                {
                    // Builds the order text and the discounted total from all simple items.
                    string orderContent = "";
                    float total = 0;
                    for (int i = 0; i < obj.SimpleOrderInfo.Count; i++)
                    {
                        // For items A×2 and B×1 this gives "A2份 + B1份 + ".
                        orderContent = orderContent + obj.SimpleOrderInfo[i].MenuName + obj.SimpleOrderInfo[i].Amount + "份 + ";
                        // The total is the sum of Price × Amount × Discount, for example 10 × 2 ×
                        // 0.8 = 16. Delivery money is not included.
                        total = total + obj.SimpleOrderInfo[i].Price * obj.SimpleOrderInfo[i].Amount*obj.SimpleOrderInfo[i].Discount;

                    }
                    // A delivery fee below 0 or above 5 is reset to 0, so 7 becomes 0 and 5 stays
                    // 5.
                    if (obj.OrderOtherInfo.DeliveryMoney < 0 || obj.OrderOtherInfo.DeliveryMoney > 5)
                        obj.OrderOtherInfo.DeliveryMoney = 0;
                    // Drops the last two characters, "+ ", so the example text becomes "A2份 + B1份
                    // " with a trailing space.
                    orderContent = orderContent.Substring(0, orderContent.Length - 2);
                    // The header row uses the batch variables @orderID, @areaID and @address. The
                    // phone column holds Phone and Mobile joined by a space.
                    sqlExec += "insert into tbl_order(id,userID,restID,name,phone";
                    sqlExec += ",addressID,areaID,total,DeliveryMoney,address,deliverDate,deliverTime,orderContent,ip,note)values(";
                    sqlExec += "@orderID,";
                    sqlExec += obj.OrderOtherInfo.UserID.ToString();
                    sqlExec += "," + obj.SimpleOrderInfo[0].RestID.ToString();
                    sqlExec += ",'" + Quote(obj.OrderOtherInfo.Name) + "'";
                    sqlExec += ",'" + Quote(obj.OrderOtherInfo.Phone) + " " + Quote(obj.OrderOtherInfo.Mobile) + "'";
                    sqlExec += "," + obj.OrderOtherInfo.AddressID + ",@areaID";
                    sqlExec += "," + total;
                    sqlExec += "," + obj.OrderOtherInfo.DeliveryMoney;
                    sqlExec += ",@address";
                    sqlExec += ",'" + Quote(obj.OrderOtherInfo.DeliverDate) + "'";
                    sqlExec += ",'" + Quote(obj.OrderOtherInfo.DeliverTime) + "'";
                    sqlExec += ",N'" + Quote(orderContent) + "'";
                    sqlExec += ",'" + Quote(obj.OrderOtherInfo.IP) + "'";
                    sqlExec += ",'" + Quote(obj.OrderOtherInfo.Note) + "')";
                    sqlExec += ";";

                    // The same header values go into tbl_runningorder with orderType 1.
                    sqlExec += "insert into tbl_runningorder(id,userID,restID,name,phone";
                    sqlExec += ",addressID,areaID,total,DeliveryMoney,address,deliverDate,deliverTime,orderContent,ip,note,orderType)values(";
                    sqlExec += "@orderID,";
                    sqlExec += obj.OrderOtherInfo.UserID.ToString();
                    sqlExec += "," + obj.SimpleOrderInfo[0].RestID.ToString();
                    sqlExec += ",'" + Quote(obj.OrderOtherInfo.Name) + "'";
                    sqlExec += ",'" + Quote(obj.OrderOtherInfo.Phone) + " " + Quote(obj.OrderOtherInfo.Mobile) + "'";
                    sqlExec += "," + obj.OrderOtherInfo.AddressID + ",@areaID";
                    sqlExec += "," + total;
                    sqlExec += "," + obj.OrderOtherInfo.DeliveryMoney;
                    sqlExec += ",@address";
                    sqlExec += ",'" + Quote(obj.OrderOtherInfo.DeliverDate) + "'";
                    sqlExec += ",'" + Quote(obj.OrderOtherInfo.DeliverTime) + "'";
                    sqlExec += ",N'" + Quote(orderContent) + "'";
                    sqlExec += ",'" + Quote(obj.OrderOtherInfo.IP) + "'";
                    sqlExec += ",'" + Quote(obj.OrderOtherInfo.Note) + "',1)";
                    sqlExec += ";";


                    // Each item declares its own @MenuName variable, numbered by index, because
                    // all DECLAREs share one batch. The name is looked up by menu id and rest id,
                    // and stays '' if nothing matches.
                    for (int i = 0; i < obj.SimpleOrderInfo.Count; i++)
                    {
                        sqlExec += "declare @MenuName" + i + " nvarchar(50);";
                        sqlExec += "set @MenuName" + i + "='';";
                        sqlExec += "select @MenuName" + i + "=name from tbl_menuTable where id=" + obj.SimpleOrderInfo[i].MenuID;
                        sqlExec += " and restID=" + obj.SimpleOrderInfo[i].RestID.ToString() + ";";

                        sqlExec += "insert into tbl_orderDetail(orderID,menuID,menuName,amount,price,menuSum)";
                        sqlExec += "values(@orderID";
                        sqlExec += "," + obj.SimpleOrderInfo[i].MenuID;
                        sqlExec += ",@MenuName" + i;
                        sqlExec += "," + obj.SimpleOrderInfo[i].Amount;
                        sqlExec += "," + obj.SimpleOrderInfo[i].Price;
                        // menuSum is the item's discounted line total, worked out as in total
                        // above.
                        sqlExec += "," + obj.SimpleOrderInfo[i].Price * obj.SimpleOrderInfo[i].Amount*obj.SimpleOrderInfo[i].Discount;
                        sqlExec += ");";
                    }


                    // The counter update sits before sub, so it runs inside the try and is rolled
                    // back along with the inserts on error.
                    ret = cmd + sqlExec + updateWaitOrder + sub;
                   
                    DataRow row = sql.getRowResult(ret);
                    // Result is 1 or -1, and OrderID is the new id or 0, as selected by sub.
                    info.Result = int.Parse(row[0].ToString());
                    info.OrderID = int.Parse(row[1].ToString());
                }
            }
            else
            {
                 
                if (obj.SuiteMenuOrderInfo.Count > 0)
                {
                    string orderContent = "";
                    float total = 0;
                    int integral = 0;
                    for (int i = 0; i < obj.SuiteMenuOrderInfo.Count; i++)
                    {
                        // Each suite item adds text such as "Name (Config:Content)2份 + ", and the
                        // last "+ " is trimmed below.
                        orderContent = orderContent + obj.SuiteMenuOrderInfo[i].MenuName + " (" + obj.SuiteMenuOrderInfo[i].ConfigName;
                        orderContent = orderContent + ":" + obj.SuiteMenuOrderInfo[i].OrderContent;
                        orderContent = orderContent + ")" + obj.SuiteMenuOrderInfo[i].Amount + "份 + ";
                        total = total + obj.SuiteMenuOrderInfo[i].Price * obj.SuiteMenuOrderInfo[i].Amount * obj.SuiteMenuOrderInfo[i].Discount;

                        // With RuleMark 0, points scale with price and are truncated: 12.5 × 2 × 1
                        // gives 25. Otherwise they are fixed per unit: Amount 2 × Integral 3 gives
                        // 6.
                        if (obj.SuiteMenuOrderInfo[i].RuleMark == 0)
                            integral += (int)(obj.SuiteMenuOrderInfo[i].Price * obj.SuiteMenuOrderInfo[i].Amount * obj.SuiteMenuOrderInfo[i].Integral);
                        else
                            integral += obj.SuiteMenuOrderInfo[i].Amount * obj.SuiteMenuOrderInfo[i].Integral;

                    }
                    if (obj.OrderOtherInfo.DeliveryMoney < 0 || obj.OrderOtherInfo.DeliveryMoney > 5)
                        obj.OrderOtherInfo.DeliveryMoney = 0;
                    orderContent = orderContent.Substring(0, orderContent.Length - 2);
                    // The header goes to tbl_suiteMenuOrder, which also records the summed points
                    // and the order mode.
                    sqlExec = "insert into tbl_suiteMenuOrder(id,userID,restID,name,phone";
                    sqlExec += ",addressID,areaID,total,DeliveryMoney,address,deliverDate,deliverTime,orderContent,ip,note,Integral,OrderMode)values(";
                    sqlExec += "@orderID";
                    sqlExec += "," + obj.OrderOtherInfo.UserID.ToString();
                    sqlExec += "," + obj.SuiteMenuOrderInfo[0].RestID.ToString();
                    sqlExec += ",'" + Quote(obj.OrderOtherInfo.Name) + "'";
                    sqlExec += ",'" + Quote(obj.OrderOtherInfo.Phone) + " " + Quote(obj.OrderOtherInfo.Mobile) + "'";
                    sqlExec += "," + obj.OrderOtherInfo.AddressID + ",@areaID";
                    sqlExec += "," + total;
                    sqlExec += "," + obj.OrderOtherInfo.DeliveryMoney;
                    sqlExec += ",@address";
                    sqlExec += ",'" + Quote(obj.OrderOtherInfo.DeliverDate) + "'";
                    sqlExec += ",'" + Quote(obj.OrderOtherInfo.DeliverTime) + "'";
                    sqlExec += ",N'" + Quote(orderContent) + "'";
                    sqlExec += ",'" + Quote(obj.OrderOtherInfo.IP) + "'";
                    sqlExec += ",'" + Quote(obj.OrderOtherInfo.Note) + "'," + integral + "," + obj.OrderOtherInfo.OrderMode + ")";
                    sqlExec += ";";

                    sqlExec += "insert into tbl_runningorder(id,userID,restID,name,phone";
                    sqlExec += ",addressID,areaID,total,DeliveryMoney,address,deliverDate,deliverTime,orderContent,ip,note,orderType,Integral,OrderMode)values(";
                    sqlExec += "@orderID";
                    sqlExec += "," + obj.OrderOtherInfo.UserID.ToString();
                    sqlExec += "," + obj.SuiteMenuOrderInfo[0].RestID.ToString();
                    sqlExec += ",'" + Quote(obj.OrderOtherInfo.Name) + "'";
                    sqlExec += ",'" + Quote(obj.OrderOtherInfo.Phone) + " " + Quote(obj.OrderOtherInfo.Mobile) + "'";
                    sqlExec += "," + obj.OrderOtherInfo.AddressID + ",@areaID";
                    sqlExec += "," + total;
                    sqlExec += "," + obj.OrderOtherInfo.DeliveryMoney;
                    sqlExec += ",@address";
                    sqlExec += ",'" + Quote(obj.OrderOtherInfo.DeliverDate) + "'";
                    sqlExec += ",'" + Quote(obj.OrderOtherInfo.DeliverTime) + "'";
                    sqlExec += ",N'" + Quote(orderContent) + "'";
                    sqlExec += ",'" + Quote(obj.OrderOtherInfo.IP) + "'";
                    // Suite orders are written to tbl_runningorder with orderType 2.
                    sqlExec += ",'" + Quote(obj.OrderOtherInfo.Note) + "',2," + integral + "," + obj.OrderOtherInfo.OrderMode + ")";
                    sqlExec += ";";

                    for (int i = 0; i < obj.SuiteMenuOrderInfo.Count; i++)
                    {
                        sqlExec += "declare @MenuName" + i + " nvarchar(50);";
                        sqlExec += "set @MenuName" + i + "='';";
                        sqlExec += "select @MenuName" + i + "=name from tbl_suiteMenuTable where id=" + obj.SuiteMenuOrderInfo[i].MenuID;
                        sqlExec += " and restID=" + obj.SuiteMenuOrderInfo[i].RestID.ToString() + ";";
                        // Each detail row stores integral as 0, along with ten element slots, m1
                        // to m10.
                        sqlExec += "insert into tbl_suiteMenuOrderDetail(orderID,menuID,menuName,configID,menuContent,amount,price,integral,menuSum,m1,m2,m3,m4,m5,m6,m7,m8,m9,m10)";
                        sqlExec += "values(@orderID";
                        sqlExec += "," + obj.SuiteMenuOrderInfo[i].MenuID;
                        sqlExec += ",@MenuName" + i;
                        sqlExec += "," + obj.SuiteMenuOrderInfo[i].ConfigID;
                        sqlExec += ",N'" + Quote(obj.SuiteMenuOrderInfo[i].OrderContent) + "'";
                        sqlExec += "," + obj.SuiteMenuOrderInfo[i].Amount;
                        sqlExec += "," + obj.SuiteMenuOrderInfo[i].Price;
                        sqlExec += ",0";
                        sqlExec += "," + obj.SuiteMenuOrderInfo[i].Price * obj.SuiteMenuOrderInfo[i].Amount * obj.SuiteMenuOrderInfo[i].Discount;
                        // Fills exactly ten slots. Three elements give their three ids and then
                        // seven 0s, and any elements past the tenth are left out.
                        for (int j = 0; j < 10; j++)
                        {
                            if (j < obj.SuiteMenuOrderInfo[i].ElementDetail.Count)
                                sqlExec += "," + obj.SuiteMenuOrderInfo[i].ElementDetail[j].ElementID;
                            else
                                sqlExec += ",0";
                        }
                        sqlExec += ");";
                    }

                    // The batch is assembled in the same order as in the simple branch, with the
                    // counter update inside the transaction.
                    ret = cmd + sqlExec + updateWaitOrder + sub;

                    DataRow row = sql.getRowResult(ret);
                    info.Result = int.Parse(row[0].ToString());
                    info.OrderID = int.Parse(row[1].ToString());

                }
                else
                    info.Result = -10;

            }

            return info;
        }
    }
}
