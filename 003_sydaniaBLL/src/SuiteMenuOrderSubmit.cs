/*
 * Keeps a cart of set-menu order lines for one restaurant and stores it between requests, either
 * in a per-visitor cookie (tempInfo.SourceID 0) or in a TempInfo record (SourceID 1). Nearly every
 * public operation first reloads the cart through GetOrder, which reads the stored text,
 * Base64-decodes and decompresses it, parses it into a DataTable and rebuilds the lines with their
 * nested element details. Changes are then written back through SaveOrder, which runs the same
 * steps in reverse. The field obj is the shared working list. SubmitOrder and SubmitOrderMobile
 * read obj[0] without reloading it, so an earlier call on the same instance, such as checkOrder,
 * must have filled it. Add merges a new line into an equal existing line, limits quantities and
 * line counts, and reports each refusal with its own negative code.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using sydania.Compress;
using sydania.IDAL;
using sydania.DALFactory;
using sydania.Model;
using sydania.DataProviders;
using System.Collections.Generic;
namespace sydania.BLL
{
    /// <summary>
    /// SuiteMenuOrderSubmit 的摘要说明
    /// </summary>
    public class SuiteMenuOrderSubmit
    {
        /// <summary>
        /// This is the key of the cart value inside the cart cookie and the name of the cookie that
        /// holds the visitor id. GetCacheName also uses it as the prefix of the cart cookie's name.
        /// </summary>
        private string _cookieName = "OrderSubmit";
        /// <summary>
        /// This is the working copy of the cart. GetOrder clears and refills this same list, and
        /// SaveOrder serialises whatever it holds at that moment.
        /// </summary>
        private IList<SuiteMenuOrderSubmitInfo> obj = new List<SuiteMenuOrderSubmitInfo>();
        /// <summary>
        /// This is static, so every instance shares one order data-access object. SubmitOrder and
        /// SubmitOrderMobile use it for the final submit.
        /// </summary>
        private static readonly IOrderSubmit dal = DataAccess.CreateOrderSubmit();
        /// <summary>
        /// SourceID picks the storage: 0 for the cookie, 1 for the TempInfo record passed to tmp.
        /// With any other value, SaveOrder and Clear store nothing.
        /// </summary>
        public sydania.Model.TempInfo tempInfo = new sydania.Model.TempInfo();
        /// <summary>
        /// This object performs the record reads and writes (GetInfo, Add, updateState) for
        /// SourceID 1. It always passes tempInfo as the argument.
        /// </summary>
        private TempInfo tmp = new TempInfo();
        /// <summary>
        /// This is the upper limit on the Amount of a single line, checked by Add and
        /// ContentAmountAdd. The cart table stores amount as Int16, so the limit must stay within
        /// that range.
        /// </summary>
        public int AmountMax = 500;

        public SuiteMenuOrderSubmit()
        {            
        }

        /// <summary>
        /// Passing index -1 makes the new line go to the end when it is not merged.
        /// </summary>
        public int Add(SuiteMenuOrderSubmitInfo objAdd)
        {
            return Add(-1, objAdd);
        }

        /// <summary>
        /// Returns 1 on success. It returns -100 when the matching line is already at AmountMax,
        /// -101 when the merged amount would pass AmountMax, and -102 when 15 lines already exist.
        /// No refusal saves anything. For example, with a matching line at 498, adding 3 gives 501,
        /// which is over 500, so the result is -101.
        /// </summary>
        public int Add(int index, SuiteMenuOrderSubmitInfo objAdd)
        {
            // ContentAmountSub and ContentAmountAdd make this same SimpleOrderSubmit Clear call
            // before changing this cart.
            SimpleOrderSubmit _s = new SimpleOrderSubmit();
            _s.Clear();
            
            obj = GetOrder();
            // An empty cart takes the first line directly, with no restaurant, merge or count
            // checks.
            if(obj.Count==0)
            {
                obj.Add(objAdd);
                SaveOrder();
                return 1;
            }
            // A line from another restaurant empties the cart first. For SourceID 0 or 1, Clear
            // leaves obj empty, so the loop finds nothing and the new line becomes the only one.
            if(obj[0].RestID!=objAdd.RestID)
            {
                Clear();
            }
            for(int i=0;i<obj.Count;i++)
            {
                if(obj[i].ConfigID == objAdd.ConfigID)
                {
                    // A line merges only when the ConfigID matches and the element details match
                    // position by position.
                    if(IListCompare(obj[i].ElementDetail,objAdd.ElementDetail))
                    {
                        {
                            // A full line gives -100, and a sum above the limit gives -101. The
                            // stored amount is left unchanged in both cases.
                            if(obj[i].Amount==AmountMax)
                            {
                                return -100;
                            }

                            if (obj[i].Amount + objAdd.Amount > AmountMax)
                            {
                                return -101;
                            }
                        }
                        // The merged line is moved to index 0, which shifts the index of every
                        // line before it. Callers of ContentAmountSub and ContentAmountAdd must
                        // use indexes from a fresh GetOrder.
                        obj[i].Amount += objAdd.Amount;
                        SuiteMenuOrderSubmitInfo o = new SuiteMenuOrderSubmitInfo();
                        o = obj[i];
                        obj.RemoveAt(i);
                        obj.Insert(0, o);
                        SaveOrder();
                        return 1;
                    }
                }
            }
            // At most 15 distinct lines are allowed. Merging into an existing line, handled above,
            // still works when the cart is full.
            if(obj.Count >= 15)
            {
                return -102;
            }
            // A negative index appends. Otherwise List.Insert is used, which throws
            // ArgumentOutOfRangeException when the index is greater than Count, and that exception
            // is not caught here.
            if (index < 0)
                obj.Add(objAdd);
            else
                obj.Insert(index, objAdd);

            SaveOrder();
            return 1;
        }

        /// <summary>
        /// Removes one unit from the line at index. It returns 1, or -1 when index is not below
        /// Count. A negative index reaches the list indexer and throws.
        /// </summary>
        public int ContentAmountSub(int index)
        {
            SimpleOrderSubmit _s = new SimpleOrderSubmit();
            _s.Clear();

            obj = GetOrder();
            
            if(index<obj.Count)
            {
                // A line that falls to 0 or below is removed, so pressing minus at amount 1
                // deletes the line.
                obj[index].Amount = obj[index].Amount -1;
                if (obj[index].Amount <= 0)
                    obj.RemoveAt(index);
                SaveOrder();

                return 1;
            }
            return -1;
        }

        /// <summary>
        /// Adds one unit to the line at index. It returns 1, -100 when the line is already at
        /// AmountMax (for example 500), or -1 when index is out of range.
        /// </summary>
        public int ContentAmountAdd(int index)
        {
            SimpleOrderSubmit _s = new SimpleOrderSubmit();
            _s.Clear();

            obj = GetOrder();

            if (index < obj.Count)
            {
                if (obj[index].Amount < AmountMax)
                {
                    obj[index].Amount = obj[index].Amount + 1;
                    SaveOrder();

                    return 1;
                }
                else
                {
                    return -100;
                }
            }
            return -1;
        }

        /// <summary>
        /// For the cookie store, the cart is saved as an empty table. For SourceID 1, only the
        /// in-memory list is emptied and the record gets State 1 through updateState; SaveOrder is
        /// not called.
        /// </summary>
        public void Clear()
        {
            if (tempInfo.SourceID == 0)
            {
                obj = new List<SuiteMenuOrderSubmitInfo>();
                SaveOrder();
            }
            else if (tempInfo.SourceID == 1)
            {
                obj = new List<SuiteMenuOrderSubmitInfo>();
                tempInfo.State = 1;
                tmp.updateState(tempInfo);
            }
        }

        /// <summary>
        /// Compares ID, ClassID, ConfigID and ElementID at each position. Name, RestID, Amount and
        /// ExpendAmount are ignored, and the same elements in a different order do not match.
        /// GetOrder always gives a stored line a non-null list, so a new line with null
        /// ElementDetail never matches a stored line, even one whose list is empty.
        /// </summary>
        private bool IListCompare(IList<SuiteMenuElementDetailInfo> a, IList<SuiteMenuElementDetailInfo> b)
        {
            if(a==null&&b==null)
                return true;
            if(a==null||b==null)
                return false;
            if(a.Count!=b.Count)
                return false;
            for(int i=0;i<a.Count;i++)
            {
                if(a[i].ID!=b[i].ID)
                    return false;
                if(a[i].ClassID!=b[i].ClassID)
                    return false;
                if(a[i].ConfigID!=b[i].ConfigID)
                    return false;
                if(a[i].ElementID!=b[i].ElementID)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// The result adds 1 for every line with the same ConfigID, and 3 more for every such line
        /// that is also removed. For example, one exact match gives 4, a ConfigID match with
        /// different details gives 1, and no match gives 0. Any exception gives -1.
        /// </summary>
        public int Delete(SuiteMenuOrderSubmitInfo objDelete)
        {
            int _count = 0;

            try
            {
                obj = GetOrder();
                if (obj == null)
                    return -10;
                for (int i = 0; i < obj.Count; i++)
                {
                    if (obj[i].ConfigID == objDelete.ConfigID)
                    {
                        _count += 1;
                        if (IListCompare(obj[i].ElementDetail, objDelete.ElementDetail))
                        {
                            // The cart is saved after each removal rather than once at the end.
                            obj.RemoveAt(i);
                            SaveOrder();
                            _count += 3;
                        }
                    }
                }
                return _count;
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Sums Amount × Price × Discount over the reloaded cart. For example, amount 2 at price 15
        /// with discount 0.8 adds 24.
        /// </summary>
        public float Money()
        {
            obj = GetOrder();
            float _m = 0f;
            for (int i = 0; i < obj.Count; i++)
            {
                if (obj[i] != null)
                    _m += ((float)obj[i].Amount * obj[i].Price * obj[i].Discount);
            }
            return _m;
        }

        /// <summary>
        /// Counts lines, not units: a single line with amount 3 counts as 1.
        /// </summary>
        public int Count()
        {
            obj = GetOrder();
            int _m = 0;
            for (int i = 0; i < obj.Count; i++)
            {
                if (obj[i] != null)
                    _m += 1;
            }
            return _m;
        }

        /// <summary>
        /// Turns the time into hours plus minutes/100, so "11:45" becomes 11.45. It checks that
        /// value against StartClock and EndClock, both inclusive, which must therefore be written
        /// in the same H.MM form that float.Parse accepts under the current culture. A null or
        /// empty array gives false, and text that cannot be parsed throws FormatException.
        /// </summary>
        public bool IsRestDeliveTime(DeliverTimeInfo[] dt, string deliverTime)
        {
            bool isInRangTimeFromConfine = false;
            DateTime dty = DateTime.Parse(deliverTime);
            float deliverTimeF = dty.Hour + dty.Minute / 100f;
            if (dt != null)
            {
                if (dt.Length > 0)
                    for (int i = 0; i < dt.Length; i++)
                    {
                        if (deliverTimeF >= float.Parse(dt[i].StartClock) && deliverTimeF <= float.Parse(dt[i].EndClock))
                        {
                            isInRangTimeFromConfine = true;
                            break;
                        }
                    }
            }
            return isInRangTimeFromConfine;
        }

        /// <summary>
        /// Runs every check and then submits for real.
        /// </summary>
        public OrderSubmitResultInfo SubmitOrder(OrderOtherInfo ooi)
        {
            return SubmitOrder(ooi, false);
        }

        /// <summary>
        /// Result codes are -3 for a restaurant mismatch, -2 for a time outside the delivery hours,
        /// -20 for a late order with a proposed new time, 1 for check-only success, the data
        /// layer's result when submitting, and -10 for any exception. The exception case includes
        /// an empty obj or a restaurant that is not found.
        /// </summary>
        public OrderSubmitResultInfo SubmitOrder(OrderOtherInfo ooi, bool isCheck)
        {
            try
            {
                SubmitOrderDataInfo _so = new SubmitOrderDataInfo();
                Rest r = new Rest();
                RestInfo rs = new RestInfo();
                    rs = r.GetInfo(obj[0].RestID);
                if (rs != null)
                {
                    // The restaurant check runs only when both ids are positive, so an order with
                    // RestID 0 skips it.
                    if (rs.RestId > 0 && ooi.RestID > 0)
                    {
                        if (ooi.RestID != rs.RestId)
                        {
                            return new OrderSubmitResultInfo(0, -3);
                        }
                    }
                }


                string deliverTimeString;
               

                    // Joining DeliverTime to a fixed date means only its time of day counts.
                    // Subtracting ResponseTime gives the time preparation must start, and that is
                    // what is checked. For example, DeliverTime 12:30 with ResponseTime 40 checks
                    // 11:50.
                    DateTime dty = DateTime.Parse("1980-1-1 " + ooi.DeliverTime);

                    dty = dty.AddMinutes(-ooi.ResponseTime);
                    deliverTimeString = dty.ToString("HH:mm:ss");
                    if(IsRestDeliveTime(rs.DeliverTime, deliverTimeString))
                    {
                    }
                    else
                    {
                        return new OrderSubmitResultInfo(0, -2, "您的送餐时间不在餐馆送餐时间范围内，欢迎下次订餐！");
                    }
                
                    // Both dates are cut to whole days, so timeSp is 0 only when delivery is for
                    // today. Only then is the lateness test applied.
                    dty = DateTime.Parse(ooi.DeliverDate);
                    dty = DateTime.Parse(dty.ToShortDateString());
                    TimeSpan timeSp = dty.Subtract(DateTime.Parse(DateTime.Now.ToShortDateString()));
                    if (timeSp.TotalDays == 0)
                    {
                        // Convert.ToDateTime on a time-only string gives that time today. The
                        // order is late when the delivery time comes before now plus ResponseTime
                        // minus 5 minutes. For example, at 11:50 with ResponseTime 30 and
                        // DeliverTime 12:10, the gap is 12:10 − 12:15 = −5, which is late. The
                        // proposed time is then 12:20: -20 if it is within delivery hours,
                        // otherwise -2.
                        DateTime deliverTime = Convert.ToDateTime(ooi.DeliverTime);
                        dty = DateTime.Now;

                        timeSp = deliverTime.Subtract(dty.AddMinutes(ooi.ResponseTime - 5));
                        if (timeSp.TotalMinutes < 0)
                        {
                            dty = DateTime.Now;
                            dty = dty.AddMinutes(Convert.ToDouble(ooi.ResponseTime));
                            deliverTimeString = dty.ToString("HH:mm");
                            if(this.IsRestDeliveTime(rs.DeliverTime, deliverTimeString))
                            {
                                return new OrderSubmitResultInfo(0, deliverTimeString, -20, "本店送餐响应时间为" + ooi.ResponseTime + "分钟，您目前已延时下单，故送达时间将顺延至" + deliverTimeString + "，请确认后重新提交！");
                            }
                            else
                            {
                                return new OrderSubmitResultInfo(0, -2, "本店送餐响应时间为" + ooi.ResponseTime + "分钟，您目前已延时下单，送达时间已不在餐馆送餐时间范围内，欢迎您下次订餐！");
                            }
                        }
                    }
                // The cart is reloaded from storage for the data sent. With isCheck set, the
                // method returns 1 without submitting.
                _so.SuiteMenuOrderInfo = GetOrder();
                _so.OrderOtherInfo = ooi;
                if (isCheck)
                    return new OrderSubmitResultInfo(0, 1);
                    return dal.Submit(_so);
            }
            catch(Exception ex)
            {
                return new OrderSubmitResultInfo(0, -10, ex.Message + ex.StackTrace + ex.Source);
            }
        }

        /// <summary>
        /// Runs the same restaurant check as SubmitOrder but no delivery-time checks. It also needs
        /// obj to be filled by an earlier call.
        /// </summary>
        public OrderSubmitResultInfo SubmitOrderMobile(OrderOtherInfo ooi, bool isCheck)
        {
            try
            {
                SubmitOrderDataInfo _so = new SubmitOrderDataInfo();
                Rest r = new Rest();
                RestInfo rs = new RestInfo();
                    rs = r.GetInfo(obj[0].RestID);
                if (rs != null)
                {
                    if (rs.RestId > 0 && ooi.RestID > 0)
                    {
                        if (ooi.RestID != rs.RestId)
                        {
                            return new OrderSubmitResultInfo(0, -3);
                        }
                    }
                }
                _so.SuiteMenuOrderInfo = GetOrder();
                _so.OrderOtherInfo = ooi;
                if (isCheck)
                    return new OrderSubmitResultInfo(0, 1);
                return dal.Submit(_so);
            }
            catch (Exception ex)
            {
                return new OrderSubmitResultInfo(0, -10, ex.Message + ex.StackTrace + ex.Source);
            }
        }

        
        /// <summary>
        /// Returns obj itself, emptied and refilled, so a list a caller got from an earlier call
        /// changes too. Every column is parsed with int.Parse or float.Parse. On any failure the
        /// error is logged and a new empty list is returned.
        /// </summary>
        public IList<SuiteMenuOrderSubmitInfo> GetOrder()
        {
            try
            {
                obj.Clear();

            DataTable dt = new DataTable();
            string cookieData = "";
            if (tempInfo.SourceID == 0)
            {
                // The cart cookie's name is per visitor (see GetCacheName), and the cart text is
                // stored inside it under _cookieName.
                Utility.Cookie cookie = new Utility.Cookie(GetCacheName(), 40);
                cookieData = cookie.GetCookieData(_cookieName);
            }
            else if (tempInfo.SourceID == 1)
            {
                sydania.Model.TempInfo tmlocal = new sydania.Model.TempInfo();
                tmlocal = tmp.GetInfo(tempInfo);
                cookieData = tmlocal.Content;
            }
            string uncompressString = "";
            uncompressString = Compress.Compress.DecompressString(Compress.Compress.FromBase64String(cookieData));

            dt = sydania.Utility.Global.String2DataTable(uncompressString);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                SuiteMenuOrderSubmitInfo _suiteMenuOrderInfo = new SuiteMenuOrderSubmitInfo();
                _suiteMenuOrderInfo.RestID = int.Parse(dt.Rows[i]["restID"].ToString());
                _suiteMenuOrderInfo.ClassID = int.Parse(dt.Rows[i]["classID"].ToString());
                _suiteMenuOrderInfo.MenuID = int.Parse(dt.Rows[i]["menuID"].ToString());
                _suiteMenuOrderInfo.MenuName = dt.Rows[i]["menuName"].ToString();
                _suiteMenuOrderInfo.ConfigID = int.Parse(dt.Rows[i]["configID"].ToString());
                _suiteMenuOrderInfo.ConfigName = dt.Rows[i]["configName"].ToString();
                _suiteMenuOrderInfo.Amount = int.Parse(dt.Rows[i]["amount"].ToString());
                _suiteMenuOrderInfo.Price = float.Parse(dt.Rows[i]["price"].ToString());
                _suiteMenuOrderInfo.Discount = float.Parse(dt.Rows[i]["discount"].ToString());
                _suiteMenuOrderInfo.UserID = int.Parse(dt.Rows[i]["userID"].ToString());
                _suiteMenuOrderInfo.OrderContent = dt.Rows[i]["orderContent"].ToString();
                _suiteMenuOrderInfo.Integral = int.Parse(dt.Rows[i]["Integral"].ToString());
                _suiteMenuOrderInfo.RuleMark = int.Parse(dt.Rows[i]["RuleMark"].ToString());

                string elementDetail = "";
                // This reverses the UrlEncode that SaveOrder applies to the nested element table's
                // text. The nested table is then parsed with the same String2DataTable format as
                // the outer one.
                elementDetail = System.Web.HttpContext.Current.Server.UrlDecode(dt.Rows[i]["elementDetail"].ToString());
                DataTable dt2 = new DataTable();
                dt2 = sydania.Utility.Global.String2DataTable(elementDetail);
                // ElementDetail is always a non-null list here, even when no element rows exist.
                // IListCompare depends on this.
                _suiteMenuOrderInfo.ElementDetail = (IList<SuiteMenuElementDetailInfo>)new List<SuiteMenuElementDetailInfo>();
                if (dt2.Rows.Count > 0)
                {
                    for (int n = 0; n < dt2.Rows.Count; n++)
                    {
                        SuiteMenuElementDetailInfo _elementDetail = new SuiteMenuElementDetailInfo();
                        _elementDetail.ID = int.Parse(dt2.Rows[n]["ID"].ToString());
                        _elementDetail.RestID = int.Parse(dt2.Rows[n]["restID"].ToString());
                        _elementDetail.ClassID = int.Parse(dt2.Rows[n]["classID"].ToString());
                        _elementDetail.ConfigID = int.Parse(dt2.Rows[n]["configID"].ToString());
                        _elementDetail.ElementID = int.Parse(dt2.Rows[n]["elementID"].ToString());
                        _elementDetail.Name = dt2.Rows[n]["name"].ToString();
                        _elementDetail.Amount = int.Parse(dt2.Rows[n]["amount"].ToString());
                        _elementDetail.ExpendAmount = int.Parse(dt2.Rows[n]["expendAmount"].ToString());
                        _suiteMenuOrderInfo.ElementDetail.Add(_elementDetail);
                    }
                }
                obj.Add(_suiteMenuOrderInfo);
            }
            if (obj == null)
            {
                return new List<SuiteMenuOrderSubmitInfo>();
            }
            else
            {

                return obj;
            }
            }
            catch (Exception ex)
            {
                // Read failures are logged and treated as an empty cart.
                DataProviders.errorCatchLog.Record(ex.Data + ex.Message + ex.Source + ex.StackTrace, "获取订单错误");
                return new List<SuiteMenuOrderSubmitInfo>();
            }
        }

        /// <summary>
        /// Writes obj to the store chosen by SourceID. Errors are logged and swallowed, so callers
        /// such as Add still return 1 when nothing was stored.
        /// </summary>
        private void SaveOrder()
        {
            try
            {
                SubmitOrderDataInfoArray soa = new SubmitOrderDataInfoArray();
                DataTable dt = new DataTable();
                // These column names must match the ones GetOrder reads back.
                dt = CartDataTable();
                for (int i = 0; i < obj.Count; i++)
                {
                    DataRow dr = dt.NewRow();
                    dr["restID"] = obj[i].RestID;
                    dr["classID"] = obj[i].ClassID;
                    dr["menuID"] = obj[i].MenuID;
                    dr["menuName"] = obj[i].MenuName;
                    dr["configID"] = obj[i].ConfigID;
                    dr["configName"] = obj[i].ConfigName;
                    dr["price"] = obj[i].Price;
                    dr["discount"] = obj[i].Discount;
                    dr["amount"] = obj[i].Amount;
                    dr["userID"] = obj[i].UserID;
                    dr["orderContent"] = obj[i].OrderContent;
                    dr["Integral"] = obj[i].Integral;
                    dr["RuleMark"] = obj[i].RuleMark;
                    // A null or empty detail list is stored as an empty string, and GetOrder reads
                    // it back as an empty list when the nested parse returns no rows.
                    if (obj[i].ElementDetail == null)
                        dr["elementDetail"] = "";
                    else
                    {
                        if (obj[i].ElementDetail.Count > 0)
                        {
                            DataTable dt2 = new DataTable();
                            dt2 = ElementDetailDataTable();
                            for (int n = 0; n < obj[i].ElementDetail.Count; n++)
                            {
                                DataRow dr2 = dt2.NewRow();
                                dr2["ID"] = obj[i].ElementDetail[n].ID;
                                dr2["restID"] = obj[i].ElementDetail[n].RestID;
                                dr2["classID"] = obj[i].ElementDetail[n].ClassID;
                                dr2["configID"] = obj[i].ElementDetail[n].ConfigID;
                                dr2["elementID"] = obj[i].ElementDetail[n].ElementID;
                                dr2["name"] = obj[i].ElementDetail[n].Name;
                                dr2["amount"] = obj[i].ElementDetail[n].Amount;
                                dr2["expendAmount"] = obj[i].ElementDetail[n].ExpendAmount;
                                dt2.Rows.Add(dr2);
                            }
                            string elementDetail = "";
                            elementDetail = Utility.Global.DataTable2String(dt2);
                            // The nested table's text is URL-encoded so that it can sit inside a
                            // single column of the outer table.
                            dr["elementDetail"] = System.Web.HttpContext.Current.Server.UrlEncode(elementDetail);
                        }
                        else
                            dr["elementDetail"] = "";
                    }

                    dt.Rows.Add(dr);
                }

                string temp = "";
                temp = Utility.Global.DataTable2String(dt);

                string compressString = "";
                // Serialise, compress, then Base64-encode: the exact reverse of GetOrder's read
                // path.
                compressString = Compress.Compress.ToBase64String(Compress.Compress.CompressString(temp));


                if (tempInfo.SourceID == 0)
                {
                    Utility.Cookie cookie = new sydania.Utility.Cookie(GetCacheName(), 40);
                    cookie.SetCookie(_cookieName, compressString);
                }
                else if (tempInfo.SourceID == 1)
                {
                    // The compressed text goes into tempInfo.Content, and tmp.Add stores the
                    // record.
                    tempInfo.Content = compressString;
                    tmp.Add(tempInfo);
                }
            }
            catch (Exception ex)
            {
                DataProviders.errorCatchLog.Record(ex.Data + ex.Message + ex.Source + ex.StackTrace, "保存订单错误");
            }
        }

        /// <summary>
        /// Defines the 14 columns of the cart table. Storing amount as Int16 means amounts above
        /// 32767 throw on assignment, and SaveOrder catches that.
        /// </summary>
        private DataTable CartDataTable()
        {
            DataTable dt = new DataTable();
            DataColumn c1 = new DataColumn("restID", System.Type.GetType("System.Int32"));
            DataColumn c2 = new DataColumn("classID", System.Type.GetType("System.Int32"));
            DataColumn c3 = new DataColumn("menuID", System.Type.GetType("System.Int32"));
            DataColumn c4 = new DataColumn("menuName", System.Type.GetType("System.String"));
            DataColumn c5 = new DataColumn("configID", System.Type.GetType("System.Int32"));
            DataColumn c6 = new DataColumn("configName", System.Type.GetType("System.String"));
            DataColumn c7 = new DataColumn("price", System.Type.GetType("System.Double"));
            DataColumn c8 = new DataColumn("discount", System.Type.GetType("System.Double"));
            DataColumn c9 = new DataColumn("amount", System.Type.GetType("System.Int16"));
            DataColumn c10 = new DataColumn("userID", System.Type.GetType("System.Int32"));
            DataColumn c11 = new DataColumn("orderContent", System.Type.GetType("System.String"));
            DataColumn c12 = new DataColumn("elementDetail", System.Type.GetType("System.String"));
            DataColumn c13 = new DataColumn("Integral", System.Type.GetType("System.Int32"));
            DataColumn c14 = new DataColumn("RuleMark", System.Type.GetType("System.Int32"));
            dt.Columns.Add(c1); dt.Columns.Add(c2); dt.Columns.Add(c3); dt.Columns.Add(c4);
            dt.Columns.Add(c5); dt.Columns.Add(c6); dt.Columns.Add(c7); dt.Columns.Add(c8);
            dt.Columns.Add(c9); dt.Columns.Add(c10); dt.Columns.Add(c11); dt.Columns.Add(c12); dt.Columns.Add(c13); dt.Columns.Add(c14);
            return dt;
        }

        /// <summary>
        /// Writes and reads use "name" while this column is "Name". DataTable column lookup falls
        /// back to a case-insensitive match, so both still resolve to this column.
        /// </summary>
        private DataTable ElementDetailDataTable()
        {
            DataTable dt = new DataTable();
            DataColumn c1 = new DataColumn("ID", System.Type.GetType("System.Int32"));
            DataColumn c2 = new DataColumn("restID", System.Type.GetType("System.Int32"));
            DataColumn c3 = new DataColumn("classID", System.Type.GetType("System.Int32"));
            DataColumn c4 = new DataColumn("configID", System.Type.GetType("System.Int32"));
            DataColumn c5 = new DataColumn("elementID", System.Type.GetType("System.Int32"));
            DataColumn c6 = new DataColumn("Name", System.Type.GetType("System.String"));
            DataColumn c7 = new DataColumn("amount", System.Type.GetType("System.Int16"));
            DataColumn c8 = new DataColumn("expendAmount", System.Type.GetType("System.Int32"));
            dt.Columns.Add(c1); dt.Columns.Add(c2); dt.Columns.Add(c3); dt.Columns.Add(c4); dt.Columns.Add(c5);
            dt.Columns.Add(c6); dt.Columns.Add(c7); dt.Columns.Add(c8);
            return dt;
        }

        /// <summary>
        /// Reloads obj, which the SubmitOrder overloads then read. It returns -3 for an empty cart,
        /// -1 if the restaurant's IsDeliver is below 1, -4 for a zero total, -5 below the minimum
        /// DeliverMoney, 1 when all checks pass, and -10 on any exception. An exception occurs, for
        /// example, when DeliverMoney is not an integer. For example, with DeliverMoney "20", a
        /// total of 18.5 gives -5.
        /// </summary>
        public int checkOrder(int pageSource, int userID)
        {
            try
            {
                Rest r = new Rest();
                RestInfo rs = new RestInfo();

                obj = GetOrder();
                int deliverMoney=0;
                if(obj.Count==0)
                    return -3;
                    rs = r.GetInfo(obj[0].RestID);
                deliverMoney = int.Parse(rs.IntroInfo.DeliverMoney);
                if(rs.IsDeliver<1)
                    return - 1;
                if (Money() <= 0f)
                    return -4;
                if (Money() < deliverMoney)
                    return -5;
                return 1;
            }
            catch(Exception)
            {
                return -10;
            }
        }

        /// <summary>
        /// The visitor id comes from the _cookieName cookie, then the user id, then, when that is
        /// "0", a random string. The id is written back each call, and the result is "OrderSubmit_"
        /// plus the id.
        /// </summary>
        private string GetCacheName()
        {
            sydaniaUser du = new sydaniaUser();
            Utility.Cookie cookie = new sydania.Utility.Cookie(_cookieName, 240);
            string sid = "";
            sid = cookie.GetCookieData(_cookieName);
            if (sid.Trim() == "" || sid == null)
                sid = du.getUserID().ToString();
            if (sid == "0" || sid == null)
                sid = GenerateString();

            cookie.SetCookie(_cookieName, sid);
            return _cookieName + "_" + sid;
        }

        /// <summary>
        /// Builds 8 characters. An even random value gives the digit value mod 10, and an odd value
        /// gives the capital letter at value mod 26. For example, 1234 gives '4', and 1235 gives
        /// 13, which is 'N'.
        /// </summary>
        private string GenerateString()
        {
            int intTemp;
            char charTemp;
            string _str = string.Empty;
            Random rdRandom = new Random();
            for (int i = 0; i < 8; i++)
            {
                intTemp = rdRandom.Next();
                if (intTemp % 2 == 0)
                    charTemp = (char)(48 + (char)(intTemp % 10));
                else
                    charTemp = (char)(65 + (char)(intTemp % 26));
                _str += charTemp.ToString();
            }

            return _str;
        }

    }
}
