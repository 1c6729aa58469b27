/*
 * Keeps a shopping cart of dish lines for one restaurant and checks and submits it as an order.
 * tempInfo.SourceID picks where the cart lives: 0 means a per-visitor cookie, 1 means a TempInfo
 * record. Every mutating method first reloads the cart into the shared obj list through GetOrder,
 * changes that list, then calls SaveOrder, which turns it into a DataTable string, compresses it,
 * Base64-encodes it and writes it back. Outcomes come back as integer codes. HotLabel and
 * HotLabelToRest pass each call straight to their data-access objects.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Security.Cryptography;
using System.Text;
using sydania.Model;
using sydania.IDAL;
using sydania.DataProviders;
namespace sydania.BLL
{
    public class SimpleOrderSubmit
    {
        /// <summary>
        /// Shared by every instance; only SubmitOrder uses it, to hand the finished order to the
        /// data layer.
        /// </summary>
        private static readonly IOrderSubmit dal = DALFactory.DataAccess.CreateOrderSubmit();
        private string _cookieName = "SimpleOrderSubmit";
        /// <summary>
        /// Working copy of the cart. GetOrder clears and refills this same list and returns it, so
        /// callers that assign obj = GetOrder() keep one instance.
        /// </summary>
        IList<SimpleOrderSubmitInfo> obj = new List<SimpleOrderSubmitInfo>();

        /// <summary>
        /// Its SourceID picks the cart storage in GetOrder, SaveOrder and Clear; for SourceID 1 it
        /// also carries the record's Content and State.
        /// </summary>
        public Model.TempInfo tempInfo = new Model.TempInfo();
        private TempInfo tmp = new TempInfo();

        /// <summary>
        /// 菜品可点数量限制
        /// </summary> 
        public int AmountMax = 500;

        public SimpleOrderSubmit()
        {
        }

        #region 上层方法
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="objAdd">订单实体</param>
        public int Add(SimpleOrderSubmitInfo objAdd)
        {
            return Add(-1, objAdd);
        }

        /// <summary>
        /// 添加订餐
        /// </summary>
        /// <param name="index">-1代表向后增加，0代表向前增加
        /// 注意，每次添加订单时，如果原订单中和添加的订单中餐馆ID不同，则会清空之前所有订单
        ///</param>
        /// <param name="objAdd">订单实体，对应数据库中SuiteMenuOrderSubmit表</param>
        /// <returns></returns>
        public int Add(int index, SimpleOrderSubmitInfo objAdd)
        {

            SuiteMenuOrderSubmit som = new SuiteMenuOrderSubmit();
            som.Clear();


            obj = GetOrder();
            if (obj.Count >= 20) return -2;
            if (obj.Count == 0)
            {
                obj.Add(objAdd);
                SaveOrder();
                return 1;
            }



            // A dish from another restaurant empties the cart through Clear. The loop then finds
            // nothing and the new line is added on its own.
            if (obj[0].RestID != objAdd.RestID)
            {
                Clear();
            }
            for (int i = 0; i < obj.Count; i++)
            {
                // A dish already in the cart is merged, not duplicated. For example, 498 plus 2
                // gives 500 and succeeds, while 498 plus 3 gives 501 and returns -101. The merged
                // line moves to the front of the list.
                if (obj[i].MenuID == objAdd.MenuID)
                {
                    if (obj[i].Amount == AmountMax)
                    {
                        return -100;
                    }
                    if (obj[i].Amount + objAdd.Amount > AmountMax)
                    {
                        return -101;
                    }
                    obj[i].Amount = obj[i].Amount + objAdd.Amount;

                    SimpleOrderSubmitInfo temp = new SimpleOrderSubmitInfo();
                    temp = obj[i];

                    obj.RemoveAt(i);
                    obj.Insert(0, temp);

                    SaveOrder();
                    return 1;
                }
            }
            if (obj.Count >= 15)
            {
                return -102;
            }
            if (index < 0)
                obj.Add(objAdd);
            else
                obj.Insert(index, objAdd);

            SaveOrder();
            return 1;

        }

        /// <summary>
        /// 数量减一
        /// </summary>
        /// <param name="index">位置</param>
        /// <returns></returns>
        public int ContentAmountSub(int index)
        {
            SuiteMenuOrderSubmit som = new SuiteMenuOrderSubmit();
            som.Clear();
            obj = GetOrder();
            // index is a position in the list. A line that drops to zero or below is removed, so a
            // decrement never leaves an empty line behind.
            if (index < obj.Count)
            {
                obj[index].Amount = obj[index].Amount - 1;
                if (obj[index].Amount <= 0) obj.RemoveAt(index);
                SaveOrder();
                return 1;
            }
            else
            {
                return -1;
            }
        }


        public int ContentAmountAdd(int index)
        {
            SuiteMenuOrderSubmit som = new SuiteMenuOrderSubmit();
            som.Clear();
            obj = GetOrder();
            if (index < obj.Count)
            {
                // Raises by one only below AmountMax; at 500 it returns -100 and saves nothing.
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
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// 清空Cookie
        /// </summary>
        public void Clear()
        {
            // With cookie storage, an empty cart is saved at once. With record storage, the record
            // is instead marked State 1 and nothing is saved. Any other SourceID leaves everything
            // as it was.
            if (tempInfo.SourceID == 0)
            {
                obj = new List<SimpleOrderSubmitInfo>();
                SaveOrder();
            }
            else if (tempInfo.SourceID == 1)
            {
                obj = new List<SimpleOrderSubmitInfo>();
                tempInfo.State = 1;//过期不再使用
                tmp.updateState(tempInfo);
            }
        }


        /// <summary>
        /// 删除整个菜单
        /// </summary>
        /// <param name="objDelete"></param>
        /// <returns></returns>
        public int Delete(SimpleOrderSubmitInfo objDelete)
        {
            // Each matching line adds 1 and then 3, so the result is 4 per removed line and 0 when
            // no line matched. The cart is saved after each removal, and any exception gives -1.
            int noChange = 0;
            try
            {
                obj = GetOrder();
                if (obj == null) return -10;
                for (int i = 0; i < obj.Count; i++)
                {
                    if (obj[i].MenuID == objDelete.MenuID)
                    {
                        noChange++;
                        obj.RemoveAt(i);
                        SaveOrder();
                        noChange += 3;
                    }
                }
                return noChange;
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Sums Amount × Price × Discount over the lines, so Discount acts as a multiplier. For
        /// example, 2 × 15.0 × 0.8 gives 24.0.
        /// </summary>
        public float Money()
        {
            obj = GetOrder();
            float m = 0;
            for (int i = 0; i < obj.Count; i++)
            {
                if (obj[i] != null)
                    m += obj[i].Amount * obj[i].Price * obj[i].Discount;
            }
            return m;

        }

        /// <summary>
        /// 返回购物车中菜品类型数
        /// </summary>
        /// <returns></returns>
        public int Count()
        {
            obj = GetOrder();
            int iCount = 0;
            for (int i = 0; i < obj.Count; i++)
            {
                if (obj[i] != null)
                    iCount++;
            }
            return iCount;
        }

        /// <summary>
        /// 查看餐厅是否营业
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="deliverTime"></param>
        /// <returns></returns>

        public bool IsRestDeliveTime(DeliverTimeInfo[] dt, string deliverTime)
        {
            bool isRestState = false;
            DateTime currTime = DateTime.Parse(deliverTime);
            // Turns the time into an hours.minutes number, so 9:30 becomes 9.30. StartClock and
            // EndClock must use the same form, such as "11.00", and both bounds are inclusive. A
            // null or empty slot array gives false.
            float dTime = currTime.Hour + currTime.Minute / 100.0f;
            if (dt != null)
            {
                if (dt.Length > 0)
                {
                    for (int i = 0; i < dt.Length; i++)
                    {
                        if (dTime >= float.Parse(dt[i].StartClock) && dTime <= float.Parse(dt[i].EndClock))
                        { isRestState = true; break; }
                    }
                }
            }

            return isRestState;
        }

        /// <summary>
        /// 提交订单
        /// </summary>
        /// <returns></returns>
        public OrderSubmitResultInfo SubmitOrder(OrderOtherInfo ooi)
        {
            return SubmitOrder(ooi, false);
        }

        /// <summary>
        /// 提交订单
        /// </summary>
        /// <param name="isCheck">true表示检查用户是否可以提交订单，不做提交动作，
        /// false为默认状态，即：表示作提交操作</param>
        /// <returns></returns>
        public OrderSubmitResultInfo SubmitOrder(OrderOtherInfo ooi, bool isCheck)
        {
            try
            {
                SubmitOrderDataInfo objSub = new SubmitOrderDataInfo();
                Rest r = new Rest();
                RestInfo ri = new RestInfo();
                ri = r.GetInfo(obj[0].RestID);
                if (ri != null)
                {
                    if (ri.RestId > 0 && ooi.RestID > 0)
                    {//从餐馆菜单Aspx页面调用该方法提交订单，避免刷新菜单时更新购物车，该判断确保餐馆匹配
                        // Returns -3 when the page's restaurant differs from the cart's, but only
                        // when both IDs are positive.
                        if (ooi.RestID != ri.RestId)
                        {
                            return new OrderSubmitResultInfo(0, -3);
                        }
                    }
                }

                //判断当前时区在送餐时间点
                DateTime currTime = DateTime.Parse("1980-1-1 " + ooi.DeliverTime);
                // The time checked against the restaurant's slots is the delivery time minus the
                // response time. For example, delivery at 12:00 with a 30-minute response checks
                // 11:30.
                currTime = currTime.AddMinutes(-ooi.ResponseTime);
                string sCurrTime = currTime.ToString("HH:mm:ss");
                if (!IsRestDeliveTime(ri.DeliverTime, sCurrTime))
                {
                    return new OrderSubmitResultInfo(0, -2, "您的送餐时间不在餐馆送餐时间范围内，欢迎下次订餐！");
                }

                // The lateness check below runs only when the delivery date is today.
                TimeSpan timespan = DateTime.Parse(ooi.DeliverDate).Date.Subtract(DateTime.Parse(DateTime.Now.ToShortDateString()));
                if (timespan.TotalDays == 0)
                {
                    DateTime dtd = Convert.ToDateTime(ooi.DeliverTime);
                    // An order counts as late when the delivery time is not after now plus the
                    // response time less 5 minutes. For example, at 11:50 with a 30-minute
                    // response the limit is 12:15, so 12:00 is late and 12:30 is offered. Code -20
                    // returns that offer when it falls inside a slot; otherwise the result is -2.
                    DateTime dtc = DateTime.Now.AddMinutes(ooi.ResponseTime - 5);
                    timespan = dtd.Subtract(dtc);
                    if (timespan.TotalMinutes <= 0)
                    {
                        DateTime dt = dtd.AddMinutes(ooi.ResponseTime);
                        string st = dt.ToString("HH:mm");
                        if (IsRestDeliveTime(ri.DeliverTime, st))
                        {
                            return new OrderSubmitResultInfo(0, st, -20, "本店送餐响应时间为" + ooi.ResponseTime + "分钟，您目前已延时下单，故送达时间将顺延至" + st + "，请确认后重新提交！");
                        }
                        return new OrderSubmitResultInfo(0, -2, "本店送餐响应时间为" + ooi.ResponseTime + "分钟，您目前已延时下单，送达时间已不在餐馆送餐时间范围内，欢迎您下次订餐！");
                    }
                }

                // The cart is reloaded so the submitted lines match what is stored, not what obj
                // held.
                objSub.SimpleOrderInfo = GetOrder();
                objSub.OrderOtherInfo = ooi;

                // In check mode every validation above runs, but 1 is returned without submitting.
                if (isCheck == true)
                    return new OrderSubmitResultInfo(0, 1);

                return dal.Submit(objSub);
            }
            catch (Exception ex)
            {
                return new OrderSubmitResultInfo(0, -10, ex.Message + ex.Source + ex.StackTrace);
            }

        }


        /// <summary>
        /// 读取订单 
        /// </summary>
        /// <returns></returns>
        public IList<SimpleOrderSubmitInfo> GetOrder()
        {
            // Clears the shared list first, then decodes in the reverse order of SaveOrder:
            // Base64, decompression, then string to DataTable. Exceptions are only logged, so the
            // caller gets the lines parsed before the failure, possibly none.
            obj.Clear();
            try
            {
                DataTable dt = new DataTable();
                string strOrder = "";
                if (tempInfo.SourceID == 0)
                {
                    Utility.Cookie cp = new Utility.Cookie(GetCacheName(), 40);
                    strOrder = cp.GetCookieData(_cookieName);
                }
                else if (tempInfo.SourceID == 1)
                {
                    // For record storage, the cart string is the Content of the TempInfo record
                    // matched by tempInfo.
                    Model.TempInfo tmpinfo = new Model.TempInfo();
                    tmpinfo = tmp.GetInfo(tempInfo);
                    strOrder = tmpinfo.Content;

                }
                string st = "";
                st = Compress.Compress.DecompressString(Compress.Compress.FromBase64String(strOrder));
                dt = Utility.Global.String2DataTable(st);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    SimpleOrderSubmitInfo som = new SimpleOrderSubmitInfo();
                    som.RestID = Int32.Parse(dt.Rows[i]["restID"].ToString());
                    som.ClassID = Int32.Parse(dt.Rows[i]["classID"].ToString());

                    som.MenuID = Int32.Parse(dt.Rows[i]["menuID"].ToString());
                    som.MenuName = dt.Rows[i]["menuName"].ToString();
                    som.Amount = Int32.Parse(dt.Rows[i]["amount"].ToString());
                    som.Price = float.Parse(dt.Rows[i]["price"].ToString());

                    som.Discount = float.Parse(dt.Rows[i]["discount"].ToString());
                    som.UserID = Int32.Parse(dt.Rows[i]["userID"].ToString());
                    obj.Add(som);
                }
            }
            catch (Exception ex)
            {
                errorCatchLog.Record(ex.Data + ex.Message + ex.Source + ex.StackTrace, "获取订单错误");
            }
            if (obj == null)
            {
                return new List<SimpleOrderSubmitInfo>();
            }
            else
            {

                return obj;
            }


        }

        /// <summary>
        /// 返回购物车数据表结构 
        /// </summary>
        /// <returns></returns> 
        private DataTable CartDataTable()
        {
            // Column names must match the keys GetOrder reads back. The Int16 amount column holds
            // the AmountMax of 500.
            DataTable table = new DataTable();
            DataColumn clnRestID = new DataColumn("restID", Type.GetType("System.Int32"));
            DataColumn clnClassID = new DataColumn("classID", Type.GetType("System.Int32"));
            DataColumn clnMenuID = new DataColumn("menuID", Type.GetType("System.Int32"));
            DataColumn clnMenuName = new DataColumn("menuName", Type.GetType("System.String"));
            DataColumn clnPrice = new DataColumn("price", Type.GetType("System.Double"));
            DataColumn clnDiscount = new DataColumn("discount", Type.GetType("System.Double"));
            DataColumn clnAmount = new DataColumn("amount", Type.GetType("System.Int16"));
            DataColumn clnUserID = new DataColumn("userID", Type.GetType("System.Int32"));
            table.Columns.Add(clnRestID);
            table.Columns.Add(clnClassID);
            table.Columns.Add(clnMenuID);
            table.Columns.Add(clnMenuName);
            table.Columns.Add(clnPrice);
            table.Columns.Add(clnDiscount);
            table.Columns.Add(clnAmount);
            table.Columns.Add(clnUserID);

            return table;
        }

        /// <summary>
        /// 保存订单入cookie
        /// </summary>
        private void SaveOrder()
        {
            // Failures are only logged, so a caller's return code of 1 does not show whether the
            // write succeeded.
            try
            {


                SubmitOrderDataInfoArray sda = new SubmitOrderDataInfoArray();
                DataTable dt = CartDataTable();

                for (int i = 0; i < obj.Count; i++)
                {
                    DataRow dr = dt.NewRow();
                    dr["restID"] = obj[i].RestID;
                    dr["classID"] = obj[i].ClassID;
                    dr["menuID"] = obj[i].MenuID;
                    dr["menuName"] = obj[i].MenuName;
                    dr["price"] = obj[i].Price;
                    dr["discount"] = obj[i].Discount;
                    dr["amount"] = obj[i].Amount;
                    dr["userID"] = obj[i].UserID;
                    dt.Rows.Add(dr);
                }
                string str = "";
                str = Utility.Global.DataTable2String(dt);

                string comp = "";
                comp = Compress.Compress.ToBase64String(Compress.Compress.CompressString(str));

                if (tempInfo.SourceID == 0)
                {
                    Utility.Cookie cp = new Utility.Cookie(GetCacheName(), 40);
                    cp.SetCookie(_cookieName, comp);
                }
                else if (tempInfo.SourceID == 1)
                {
                    // For record storage, the encoded cart is set as the record's Content and
                    // passed to tmp.Add.
                    tempInfo.Content = comp;
                    tmp.Add(tempInfo);
                }
            }
            catch (Exception ex)
            {
                errorCatchLog.Record(ex.Data + ex.Message + ex.Source + ex.StackTrace, "保存订单错误");
            }
        }

        /// <summary>
        /// 检查用户是否可以提交订单
        /// </summary>
        /// <returns>
        /// -1为餐馆不支持外卖；
        /// 1为允许提交订单；
        /// -3为订单中无菜品；
        /// -4为订单中菜品总价小于零
        /// -5为订单中菜品总价小于餐馆起送价
        /// -10为程序错误
        /// </returns>
        public int checkOrder(int pageSource, int userID)
        {
            // The checks run in this order: empty cart, then restaurant lookup, then delivery
            // support, then total above zero, then total at or above DeliverMoney. For example,
            // DeliverMoney "20" with a total of 18.5 gives -5. A non-numeric DeliverMoney or a
            // failed lookup gives -10.
            try
            {//检查购物车中是否有菜品
                Rest r = new Rest();
                RestInfo ri = new RestInfo();
                obj = GetOrder();
                int deliverMoney = 0;
                if (obj.Count == 0) return -3;
                ri = r.GetInfo(obj[0].RestID);
                deliverMoney = int.Parse(ri.IntroInfo.DeliverMoney);
                if (ri.IsDeliver < 1) return -1; //检查餐馆是否支持外卖
                if (Money() <= 0) return -4;      //检查订单中菜品总价是否大于0
                if (Money() < deliverMoney)
                { return -5; }
                return 1;
            }
            catch
            {
                return -10;
            }
        }

        /// <summary>
        /// 获取cookie名字
        /// </summary>
        /// <returns></returns>
        private string GetCacheName()
        {
            // Builds the per-visitor cart cookie name. It prefers the ID already stored in the
            // SimpleOrderSubmit cookie, then the user's ID, then a random string when that ID is
            // "0". It rewrites the ID cookie each call, so the visitor keeps the same cart; an ID
            // of 1024 gives "SimpleOrderSubmit_1024".
            sydaniaUser du = new sydaniaUser();
            Utility.Cookie ck = new Utility.Cookie(_cookieName, 240);
            string ckV = "";
            ckV = ck.GetCookieData(_cookieName);
            if (ckV.Trim() == "" || ckV == null) ckV = du.getUserID().ToString();
            if (ckV == "0" || ckV == null) ckV = GenerateString();
            ck.SetCookie(_cookieName, ckV);


            return _cookieName + "_" + ckV;
        }


        /// <summary>
        /// Builds 8 characters from a cryptographic generator, with the sign bit masked off. An
        /// even number gives a digit from iTmp % 10, which can only be even, so 14 gives '4'. An
        /// odd number gives a letter from iTmp % 26, which can only be odd, so 37 gives 'L'.
        /// </summary>
        private string GenerateString()
        {
            int iTmp;
            Char cTmp;

            string strFinal = string.Empty;
            byte[] rndBytes = new byte[4];

            using (RandomNumberGenerator rndBase = RandomNumberGenerator.Create())
            {
                for (int i = 0; i < 8; i++)
                {
                    rndBase.GetBytes(rndBytes);
                    iTmp = BitConverter.ToInt32(rndBytes, 0) & int.MaxValue;

                    if ((iTmp % 2) == 0)
                    {
                        cTmp = (char)('0' + ((ushort)(iTmp % 10)));
                    }
                    else
                    {
                        cTmp = (char)('A' + ((ushort)(iTmp % 26)));
                    }
                    strFinal = strFinal + cTmp.ToString();
                }
            }
            return strFinal;
        }


        #endregion



    }
    /// <summary>
    /// Forwards list, append, update and delete of hot labels to the data-access object unchanged.
    /// </summary>
    public class HotLabel
    {
        private readonly IHotLabel DAL = DALFactory.DataAccess.CreateHotLabel();
        public System.Data.DataTable GetList()
        {
            return DAL.GetList();
        }

        public bool Append(int ClassId,string Name)
        {
            return DAL.Append(ClassId, Name);
        }

        public bool Update(int Id,int ClassId, string Name)
        {
            return DAL.Update(Id,ClassId, Name);
        }

        public bool Delete(int Id)
        {
            return DAL.Delete(Id);
        }
    }

    /// <summary>
    /// Forwards the links between hot labels and restaurants to the data-access object unchanged;
    /// there are two list overloads, one by label ID and one by parameter object.
    /// </summary>
    public class HotLabelToRest
    {
        private readonly IHotLabelToRest DAL = DALFactory.DataAccess.CreateHotLabelToRest();

        public System.Data.DataTable GetList(int HotLabelId)
        {
            return DAL.GetList(HotLabelId);
        }

        public RestHotLabelList GetList(RestHostLabelListParaInfo info)
        {
            return DAL.GetList(info);
        }

        public bool Append(int HotLabelId, int RestId)
        {
            return DAL.Append(HotLabelId, RestId);
        }

        public bool Delete(int Id)
        {
            return DAL.Delete(Id);
        }
    }
}
