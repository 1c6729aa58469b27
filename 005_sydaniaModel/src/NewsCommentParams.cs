/*
 * Bundles comment query inputs: ContentId, ClassId, UserId, Email and paging values.
 */
namespace sydania.Model
{
    public class NewsCommentParams
    {
        /// <summary>
        /// Ints default to 0 and Email to null, so an unset filter and an explicit 0 look the same.
        /// </summary>
        private int _ContentId;
        private int _ClassId;
        private int _UserId;
        private string _Email;
        private int _PageIndex;
        private int _PageSize;
        public int ContentId { get { return _ContentId; } set { _ContentId = value; } }
        public int ClassId { get { return _ClassId; } set { _ClassId = value; } }
        public int UserId { get { return _UserId; } set { _UserId = value; } }
        public string Email { get { return _Email; } set { _Email = value; } }
        public int PageIndex { get { return _PageIndex; } set { _PageIndex = value; } }
        public int PageSize { get { return _PageSize; } set { _PageSize = value; } }
    }
}
