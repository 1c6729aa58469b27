/*
 * Serializable detail record for one shop. It holds its own Id, the RestID of the shop it
 * describes, contact channels, delivery and settlement text, several amounts, a discount and map
 * text. Many of the values are strings, including DeliverMoney and PostTime, so formatting and
 * parsing happen in the code that fills or reads them. RestInfo creates one of these for each
 * instance, so a new shop record already has an intro whose numbers are 0 and whose strings are
 * null.
 */
using System;
namespace sydania.Model
{
    /// <summary>
    /// 店铺介绍信息（RestInfo.IntroInfo）
    /// </summary>
    [Serializable]
    public class RestIntroInfo
    {
        private int _Id;
        /// <summary>
        /// Set independently of the owning RestInfo.RestId. Assigning RestInfo.IntroInfo does not
        /// copy the id across.
        /// </summary>
        private int _RestID;
        private int _ClassID;
        private string _Content;
        private string _Mobile;
        private int _ColorMobile;
        private string _Fax;
        private string _Email;
        private string _MsnQQ;
        private string _URL;
        private string _Expenditure;
        private string _Agree;
        private string _ChainMsg;
        private string _UpdateCyc;
        /// <summary>
        /// A string here, while RestSearchInfo.DeliverMoney is an int, so moving the value between
        /// them needs a conversion.
        /// </summary>
        private string _DeliverMoney;
        private int _SenderAmount;
        private string _DeliverArea;
        private string _DeliverNote;
        private string _Settlement;
        private string _OrderNote;
        /// <summary>
        /// StallAmount, Pamount and Bamount are independent int counts, each 0 until set.
        /// </summary>
        private int _StallAmount;
        private int _Pamount;
        private int _Bamount;
        private string _Policy;
        /// <summary>
        /// A float with no range check in this class.
        /// </summary>
        private float _Discount;
        private string _DiscountNote;
        private string _Traffic;
        /// <summary>
        /// MapUrl and NPosition are text and are kept apart from the integer MapX and MapY in
        /// RestMapInfo.
        /// </summary>
        private string _MapUrl;
        private string _NPosition;
        /// <summary>
        /// Separate from RestInfo.IsPost; setting one does not change the other.
        /// </summary>
        private int _IsPost;
        private string _PostTime;
        public int Id { get { return _Id; } set { _Id = value; } }
        public int RestID { get { return _RestID; } set { _RestID = value; } }
        public int ClassID { get { return _ClassID; } set { _ClassID = value; } }
        public string Content { get { return _Content; } set { _Content = value; } }
        public string Mobile { get { return _Mobile; } set { _Mobile = value; } }
        public int ColorMobile { get { return _ColorMobile; } set { _ColorMobile = value; } }
        public string Fax { get { return _Fax; } set { _Fax = value; } }
        public string Email { get { return _Email; } set { _Email = value; } }
        public string MsnQQ { get { return _MsnQQ; } set { _MsnQQ = value; } }
        public string URL { get { return _URL; } set { _URL = value; } }
        public string Expenditure { get { return _Expenditure; } set { _Expenditure = value; } }
        public string Agree { get { return _Agree; } set { _Agree = value; } }
        public string ChainMsg { get { return _ChainMsg; } set { _ChainMsg = value; } }
        public string UpdateCyc { get { return _UpdateCyc; } set { _UpdateCyc = value; } }
        public string DeliverMoney { get { return _DeliverMoney; } set { _DeliverMoney = value; } }
        public int SenderAmount { get { return _SenderAmount; } set { _SenderAmount = value; } }
        public string DeliverArea { get { return _DeliverArea; } set { _DeliverArea = value; } }
        public string DeliverNote { get { return _DeliverNote; } set { _DeliverNote = value; } }
        public string Settlement { get { return _Settlement; } set { _Settlement = value; } }
        public string OrderNote { get { return _OrderNote; } set { _OrderNote = value; } }
        public int StallAmount { get { return _StallAmount; } set { _StallAmount = value; } }
        public int Pamount { get { return _Pamount; } set { _Pamount = value; } }
        public int Bamount { get { return _Bamount; } set { _Bamount = value; } }
        public string Policy { get { return _Policy; } set { _Policy = value; } }
        public float Discount { get { return _Discount; } set { _Discount = value; } }
        public string DiscountNote { get { return _DiscountNote; } set { _DiscountNote = value; } }
        public string Traffic { get { return _Traffic; } set { _Traffic = value; } }
        public string MapUrl { get { return _MapUrl; } set { _MapUrl = value; } }
        public string NPosition { get { return _NPosition; } set { _NPosition = value; } }
        public int IsPost { get { return _IsPost; } set { _IsPost = value; } }
        public string PostTime { get { return _PostTime; } set { _PostTime = value; } }
    }
}
