/*
 * Summary row for a shop search: id, name, logo photo id, DeliverMoney, ResponseTime, Rank, Rate,
 * a class name, a business state string, SingUp and a single DeliverTimes string.
 */
namespace sydania.Model
{
    public class RestSearchInfo
    {
        private int _Id;
        private string _Name;
        private int _LogoPhotoId;
        /// <summary>
        /// DeliverMoney and ResponseTime are ints here but strings on RestIntroInfo and RestInfo,
        /// so values copied from those records need parsing.
        /// </summary>
        private int _DeliverMoney;
        private int _ResponseTime;
        private int _Rank;
        private string _ClassName;
        private int _Rate;
        private string _BusinessStateStr;
        private string _SingUp;
        /// <summary>
        /// One string that can hold the '|'-joined text RestInfo.DeliverTimeToString builds. This
        /// class does not split it.
        /// </summary>
        private string _DeliverTimes;
        public int Id { get { return _Id; } set { _Id = value; } }
        public string Name { get { return _Name; } set { _Name = value; } }
        public int LogoPhotoId { get { return _LogoPhotoId; } set { _LogoPhotoId = value; } }
        public int DeliverMoney { get { return _DeliverMoney; } set { _DeliverMoney = value; } }
        public int ResponseTime { get { return _ResponseTime; } set { _ResponseTime = value; } }
        public int Rank { get { return _Rank; } set { _Rank = value; } }
        public string ClassName { get { return _ClassName; } set { _ClassName = value; } }
        public int Rate { get { return _Rate; } set { _Rate = value; } }
        public string BusinessStateStr { get { return _BusinessStateStr; } set { _BusinessStateStr = value; } }
        public string SingUp { get { return _SingUp; } set { _SingUp = value; } }
        public string DeliverTimes { get { return _DeliverTimes; } set { _DeliverTimes = value; } }
    }
}
