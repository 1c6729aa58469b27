/*
 * Plain data holder for one bid in the integral sale activity: who bid (UserId and Nickname), in
 * which group, the Integral amount and when it was posted. It has no logic. Unset ints stay 0,
 * Nickname stays null and PostTime stays DateTime.MinValue.
 */
using System;
namespace sydania.Model.Activity.IntegralSale
{
    public class BidInfo
    {
        private int _Id;
        private int _GroupId;
        private int _UserId;
        private string _Nickname;
        private int _Integral;
        private DateTime _PostTime;
        public int Id { get { return _Id; } set { _Id = value; } }
        public int GroupId { get { return _GroupId; } set { _GroupId = value; } }
        public int UserId { get { return _UserId; } set { _UserId = value; } }
        public string Nickname { get { return _Nickname; } set { _Nickname = value; } }
        public int Integral { get { return _Integral; } set { _Integral = value; } }
        public DateTime PostTime { get { return _PostTime; } set { _PostTime = value; } }
    }
}
