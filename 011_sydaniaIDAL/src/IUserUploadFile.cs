using sydania.Model;
namespace sydania.IDAL
{
    /// <summary>
    /// Data access for files uploaded by users.
    /// </summary>
    public interface IUserUploadFile
    {
        string GetFilePath(long fileId);
        sydania.Model.UserUploadFileInfo GetInfo(string fileId);
        string Upload(UserUploadFileInfo userUploadFileInfo);
    }
}
