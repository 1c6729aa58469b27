/*
 * Gives a compact view of a member: id, login name, password, email, nickname, three photo ids,
 * province and city ids, Integral fields, registration time and rate. Unlike UserInfo, Id, Sex,
 * ProvinceId and CityId are ints here, so values moved between the two classes need converting.
 * The properties store values without any checks.
 */
using System;
namespace sydania.Model
{
    public class UserSimpleInfo
    {
        private int _Id;
        private string _Name;
        private string _Password;
        private string _Email;
        private string _NickName;
        private int _Sex;
        private int _Photo;
        private int _Photo2;
        private int _Photo3;
        private int _ProvinceId;
        private int _CityId;
        /// <summary>
        /// Integral is an int while ExpendIntegral and SpreadIntegral are float, so mixing them
        /// gives a float and casting back to int truncates: 10 plus 2.5f is 12.5f, which becomes
        /// 12.
        /// </summary>
        private int _Integral;
        private float _ExpendIntegral;
        private float _SpreadIntegral;
        private DateTime _RegTime;
        private int _UserRate;
        public int Id { get { return _Id; } set { _Id = value; } }
        public string Name { get { return _Name; } set { _Name = value; } }
        public string Password { get { return _Password; } set { _Password = value; } }
        public string Email { get { return _Email; } set { _Email = value; } }
        public string NickName { get { return _NickName; } set { _NickName = value; } }
        public int Sex { get { return _Sex; } set { _Sex = value; } }
        public int Photo { get { return _Photo; } set { _Photo = value; } }
        public int Photo2 { get { return _Photo2; } set { _Photo2 = value; } }
        public int Photo3 { get { return _Photo3; } set { _Photo3 = value; } }
        public int ProvinceId { get { return _ProvinceId; } set { _ProvinceId = value; } }
        public int CityId { get { return _CityId; } set { _CityId = value; } }
        public int Integral { get { return _Integral; } set { _Integral = value; } }
        public float ExpendIntegral { get { return _ExpendIntegral; } set { _ExpendIntegral = value; } }
        public float SpreadIntegral { get { return _SpreadIntegral; } set { _SpreadIntegral = value; } }
        public DateTime RegTime { get { return _RegTime; } set { _RegTime = value; } }
        public int UserRate { get { return _UserRate; } set { _UserRate = value; } }
    }
}
