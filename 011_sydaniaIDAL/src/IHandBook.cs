namespace sydania.IDAL
{
    /// <summary>
    /// Data access for the handbook.
    /// </summary>
    public interface IHandBook
    {
    }
}
