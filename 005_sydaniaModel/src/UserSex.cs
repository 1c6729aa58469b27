namespace sydania.Model
{
    /// <summary>
    /// Explicit values keep the stored integers fixed if members are reordered.
    /// </summary>
    public enum UserSex
    {
        /// <summary>
        /// 男
        /// </summary>
        Man=0,
        /// <summary>
        /// 女
        /// </summary>
        WoMan=1
    }
}
