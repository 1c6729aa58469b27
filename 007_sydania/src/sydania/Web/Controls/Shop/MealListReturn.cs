/*
 * Two serializable containers for list output: MealListReturn carries a list string, a price-list
 * string and a PageInfo, while PriceListReturn carries a price-list string, a count and a first
 * price. The strings start empty rather than null, and the numbers start at zero.
 */
using System;

namespace sydania.Web.Controls.Shop
{
    [Serializable]
    public class MealListReturn
    {
        private string _ListStr = "";
        private string _PriceListStr = "";
        public sydania.Model.PageInfo PageInfo = new sydania.Model.PageInfo();

        public string ListStr
        {
            get { return _ListStr; }
            set { _ListStr = value; }
        }

        public string PriceListStr
        {
            get { return _PriceListStr; }
            set { _PriceListStr = value; }
        }
    }

    [Serializable]
    public class PriceListReturn
    {
        public string PriceListStr = "";
        public int Count = 0;
        public float FirstPrice = 0f;
    }
}
