/*
 * Holds a shop's business times as one string plus a float StartClock; [Serializable] lets
 * serializers that honor the attribute copy all three fields.
 */
using System;
namespace sydania.Model.Shop
{
    [Serializable]
    public class ShopBusinessTimeinfo
    {
        private int _ShopId;
        private string _Businesstimes;
        private float _StartClock;
        public int ShopId { get { return _ShopId; } set { _ShopId = value; } }
        public string Businesstimes { get { return _Businesstimes; } set { _Businesstimes = value; } }
        public float StartClock { get { return _StartClock; } set { _StartClock = value; } }
    }
}
