namespace sydania.IDAL
{
    /// <summary>
    /// Data access for affiliate visit and order records.
    /// </summary>
    public interface ICps
    {
        bool AppendLogInfo(string Url, string FromIP);
        bool AppendOrderInfo(int OrderId, int UserId, string WebsiteId, string EuId, string Result);
    }
}
