/*
 * Represents one ranked entry: a sort position, the referenced RestId and its name, a logo photo
 * id, color and style strings, and who added it and when.
 */
using System;
namespace sydania.Model
{
    public class RestTopInfo
    {
        private int _SortId;
        private int _RestId;
        private string _RestName;
        private int _RestLogoPhotoId;
        private string _Color;
        private string _StyleName;
        private int _AddUserId;
        /// <summary>
        /// AddTime is a value type, so an unset instance reads DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _AddTime;
        public int SortId { get { return _SortId; } set { _SortId = value; } }
        public int RestId { get { return _RestId; } set { _RestId = value; } }
        public string RestName { get { return _RestName; } set { _RestName = value; } }
        public int RestLogoPhotoId { get { return _RestLogoPhotoId; } set { _RestLogoPhotoId = value; } }
        public string Color { get { return _Color; } set { _Color = value; } }
        public string StyleName { get { return _StyleName; } set { _StyleName = value; } }
        public int AddUserId { get { return _AddUserId; } set { _AddUserId = value; } }
        public DateTime AddTime { get { return _AddTime; } set { _AddTime = value; } }
    }
}
