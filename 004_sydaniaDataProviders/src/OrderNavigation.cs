/*
 * Builds one page of restaurants for the order navigation list. The request filters are bound to a
 * single stored procedure, which returns restaurant rows in its first table and paging totals in
 * its second. Each restaurant row is copied into an OrderNavigationRestInfo. Its delivery times
 * are then fetched one restaurant at a time through DeliverTime and joined into a display string.
 * The filled list and page info come back in one OrderNavigationRestList.
 */
using System;
using System.Data;
using sydania.Model;
using sydania.IDAL;
using sydania.Utility;
namespace sydania.DataProviders
{
    public class OrderNavigation : IOrderNavigation
    {
        public sydania.Model.OrderNavigationRestList GetList(OrderNavigationRestParameters objParam)
        {
            // A new SqlDataport is created on every call, so no parameters or state carry over
            // between calls.
            SqlDataport dp = new SqlDataport();
            sydania.Model.OrderNavigationRestList model = new sydania.Model.OrderNavigationRestList();
            // One DeliverTime provider is reused for every restaurant row in the loop below.
            sydania.DataProviders.DeliverTime deliveryTime = new sydania.DataProviders.DeliverTime();
            dp.addParamenters("@ProvinceId", objParam.ProvinceId);
            dp.addParamenters("@CityId", objParam.CityId);
            dp.addParamenters("@RegionId", objParam.RegionId);
            dp.addParamenters("@ZoneId", objParam.ZoneId);
            dp.addParamenters("@AreaId", objParam.AreaId);
            dp.addParamenters("@DeliverMoneyRange", objParam.DeliverMoneyRange);
            dp.addParamenters("@RestName", objParam.RestName);
            dp.addParamenters("@MenuClass", objParam.MenuClass);
            dp.addParamenters("@MenuName", objParam.MenuName);
            dp.addParamenters("@FoodMode", objParam.FoodMode);
            dp.addParamenters("@DeliverDateRange", objParam.DeliverDateRange);
            dp.addParamenters("@PriceRange", objParam.PriceRange);
            dp.addParamenters("@AreaName", objParam.AreaName);
            dp.addParamenters("@PageIndex", objParam.PageIndex);
            dp.addParamenters("@PageSize", objParam.PageSize);
            dp.addParamenters("@OrderByFieldId", objParam.OrderByFieldId);
            dp.addParamenters("@OrderByDirectionId", objParam.OrderByDirectionId);
            dp.addParamenters("@DeliverDay", objParam.DeliverDay);
            // The method expects table 0 to hold restaurant rows and table 1 to hold the paging
            // row.
            DataSet ds = dp.execSPGetDataSet("sp_Rest_getOrderNavigationList");
            if (ds.Tables[0] != null)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    sydania.Model.OrderNavigationRestInfo item = new sydania.Model.OrderNavigationRestInfo();
                    // Numeric columns go through ToString and int.Parse, so a database NULL
                    // becomes an empty string and int.Parse throws a FormatException.
                    item.RestId = int.Parse(dr["RestId"].ToString());
                    item.Name = dr["Name"].ToString();
                    item.LogoPhotoId = int.Parse(dr["LogoPhotoId"].ToString());
                    item.DeliverMoney = int.Parse(dr["DeliverMoney"].ToString());
                    item.Expenditure = int.Parse(dr["Expenditure"].ToString());
                    item.SClassId = int.Parse(dr["SClassId"].ToString());
                    item.ClassName = dr["ClassName"].ToString();
                    item.Address = dr["Address"].ToString();
                    item.Phone = dr["Phone"].ToString();
                    item.Note = dr["Note"].ToString();
                    item.ResponseTime = int.Parse(dr["ResponseTime"].ToString());
                    item.SPoint = int.Parse(dr["SPoint"].ToString());
                    item.FPoint = int.Parse(dr["FPoint"].ToString());
                    item.MapX = int.Parse(dr["MapX"].ToString());
                    item.MapY = int.Parse(dr["MapY"].ToString());
                    // This is a separate lookup for each restaurant, so a page of N rows makes N
                    // further calls.
                    sydania.Model.DeliverTimeInfo[] deliveryTimes = deliveryTime.GetList(item.RestId);
                    string strDeliverTime = string.Empty;
                    if (deliveryTimes != null)
                    {
                        foreach (sydania.Model.DeliverTimeInfo dt in deliveryTimes)
                        {
                            // A space goes before every entry except the first, so entries come
                            // out space-separated with no leading space.
                            if (strDeliverTime != string.Empty) strDeliverTime += " ";
                            // Dots become colons; for example, entries "11.30" and "17.00" give
                            // "11:30 17:00". With no entries, or a null array, DeliverTimes is an
                            // empty string.
                            strDeliverTime += dt.DeliverTimeS.Replace('.', ':');
                        }
                    }
                    item.DeliverTimes = strDeliverTime;

                    model.Items.Add(item);
                }
            }
            if (ds.Tables[1] != null)
            {
                // Only the first row of the paging table is read; any further rows are ignored.
                DataRow dataRow = ds.Tables[1].Rows[0];
                model.PageInfo.PageIndex = int.Parse(dataRow["PageIndex"].ToString());
                model.PageInfo.PageSize = int.Parse(dataRow["PageSize"].ToString());
                model.PageInfo.TotalCount = int.Parse(dataRow["TotalCount"].ToString());
                model.PageInfo.TotalPage = int.Parse(dataRow["TotalPage"].ToString());
            }
            // The DataSet is disposed once all values have been copied into the model.
            ds.Dispose();
            return model;
        }
    }
}
