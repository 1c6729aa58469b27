namespace sydania.Utility.Caching
{
    /// <summary>
    /// 缓存时间（值为分钟数），用于MyCache.Insert
    /// </summary>
    public enum CachingExpiration
    {
        /// <summary>
        /// 很短：1分钟
        /// </summary>
        VeryShort = 1
    }
}
