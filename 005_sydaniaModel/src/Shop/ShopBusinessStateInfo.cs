/*
 * Records a business state for a user id: the shop name, an integer State, a text Content and a
 * RestroeTime string, all unvalidated get/set pairs with null or zero defaults.
 */
namespace sydania.Model.Shop
{
    public class ShopBusinessStateInfo
    {
        private int _UserId;
        private string _ShopName;
        private int _State;
        private string _Content;
        private string _RestroeTime;
        public int UserId { get { return _UserId; } set { _UserId = value; } }
        public string ShopName { get { return _ShopName; } set { _ShopName = value; } }
        public int State { get { return _State; } set { _State = value; } }
        public string Content { get { return _Content; } set { _Content = value; } }
        public string RestroeTime { get { return _RestroeTime; } set { _RestroeTime = value; } }
    }
}
