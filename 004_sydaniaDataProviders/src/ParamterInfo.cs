/*
 * Holds one stored-procedure parameter as a name and a value typed as object. Both properties read
 * and write their backing fields directly with no checks, so null and any value type are accepted.
 */
namespace sydania.DataProviders
{
    /// <summary>
    /// 存储过程参数（参数名和参数值）
    /// </summary>
    public class ParamterInfo
    {
        private string _Name;
        private object _Value;

        /// <summary>
        /// 参数名
        /// </summary>
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }

        /// <summary>
        /// 参数值
        /// </summary>
        public object Value
        {
            get
            {
                return _Value;
            }
            set
            {
                _Value = value;
            }
        }
    }
}
