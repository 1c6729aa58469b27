/*
 * Holds one saved favourite entry for a user as plain properties with no logic: owner and class
 * ids, a Name, a RestId with its logo photo id, a Url, the time it was added and a
 * BusinessStateStr text.
 */
using System;
namespace sydania.Model
{
    public class UserFavorite
    {
        private int _Id;
        private int _UserId;
        private int _ClassId;
        private string _Name;
        private int _RestId;
        private int _RestLogoPhotoId;
        private string _Url;
        /// <summary>
        /// A DateTime value type, so an instance never assigned reads DateTime.MinValue rather than
        /// null.
        /// </summary>
        private DateTime _AddTime;
        private string _BusinessStateStr;
        public int Id { get { return _Id; } set { _Id = value; } }
        public int UserId { get { return _UserId; } set { _UserId = value; } }
        public int ClassId { get { return _ClassId; } set { _ClassId = value; } }
        public string Name { get { return _Name; } set { _Name = value; } }
        public int RestId { get { return _RestId; } set { _RestId = value; } }
        public int RestLogoPhotoId { get { return _RestLogoPhotoId; } set { _RestLogoPhotoId = value; } }
        public string Url { get { return _Url; } set { _Url = value; } }
        public DateTime AddTime { get { return _AddTime; } set { _AddTime = value; } }
        public string BusinessStateStr { get { return _BusinessStateStr; } set { _BusinessStateStr = value; } }
    }
}
