namespace sydania.IDAL
{
    /// <summary>
    /// Data access for user favourites.
    /// </summary>
    public interface IUserFaculty
    {
        int RestToFavorite(int restId, int userId);
    }
}
