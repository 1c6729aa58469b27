/*
 * Records one entry tied to an order: its own Id, the OrderId, the RestId and RestName, the UserId
 * with UserContent, a Reply, a State and a PostTime.
 */
using System;
namespace sydania.Model
{
    public class HastenOrderInfo
    {
        private int _Id;
        private int _OrderId;
        private int _RestId;
        private string _RestName;
        private int _UserId;
        private string _UserContent;
        /// <summary>
        /// Reply starts null, and nothing here ties State to whether a Reply exists.
        /// </summary>
        private string _Reply;
        private int _State;
        /// <summary>
        /// A DateTime, so an unset time reads DateTime.MinValue.
        /// </summary>
        private DateTime _PostTime;
        public int Id { get { return _Id; } set { _Id = value; } }
        public int OrderId { get { return _OrderId; } set { _OrderId = value; } }
        public int RestId { get { return _RestId; } set { _RestId = value; } }
        public string RestName { get { return _RestName; } set { _RestName = value; } }
        public int UserId { get { return _UserId; } set { _UserId = value; } }
        public string UserContent { get { return _UserContent; } set { _UserContent = value; } }
        public string Reply { get { return _Reply; } set { _Reply = value; } }
        public int State { get { return _State; } set { _State = value; } }
        public DateTime PostTime { get { return _PostTime; } set { _PostTime = value; } }
    }
}
