namespace sydania.IDAL
{
    /// <summary>
    /// Data access for premiums.
    /// </summary>
    public interface IPremium
    {
    }
}
