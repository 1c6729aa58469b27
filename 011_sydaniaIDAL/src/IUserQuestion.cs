namespace sydania.IDAL
{
    /// <summary>
    /// Data access for user questions.
    /// </summary>
    public interface IUserQuestion
    {
    }
}
