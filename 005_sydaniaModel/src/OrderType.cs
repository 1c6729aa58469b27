namespace sydania.Model
{
    /// <summary>
    /// Stored as the OrderType column: 1 and 2 are the values the pages test for.
    /// </summary>
    public enum OrderType
    {
        /// <summary>
        /// 普通外卖单
        /// </summary>
        CommonOrderType=1,
        /// <summary>
        /// 西餐厅,套餐
        /// </summary>
        SuiteMenuOrderType=2
    }
}
