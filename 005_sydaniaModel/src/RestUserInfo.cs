/*
 * Links a user, by UserID and UserName, to a record by RestID, alongside its own Id, an AdminId
 * and free-text Content; every property is an unvalidated get/set pair.
 */
namespace sydania.Model
{
    public class RestUserInfo
    {
        private int _Id;
        private int _RestID;
        private int _UserID;
        private string _UserName;
        private int _AdminId;
        private string _Content;
        public int Id { get { return _Id; } set { _Id = value; } }
        public int RestID { get { return _RestID; } set { _RestID = value; } }
        public int UserID { get { return _UserID; } set { _UserID = value; } }
        public string UserName { get { return _UserName; } set { _UserName = value; } }
        public int AdminId { get { return _AdminId; } set { _AdminId = value; } }
        public string Content { get { return _Content; } set { _Content = value; } }
    }
}
