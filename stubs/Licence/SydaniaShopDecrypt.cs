// Stands in for the licence library (SydaniaShopDecrypt.LicenceHelper) GarnoLix checks the paid modules with.
// There is no licence server here: every check refuses, whatever the key, setting or date.
namespace SydaniaShopDecrypt.LicenceHelper
{
    /// <summary>
    /// 授权模块
    /// </summary>
    public enum Module
    {
        AreaSystem,
        PrintSystem,
        HintSystem,
        MemberSystem,
        IntegralShop,
        ShopTemplate,
        TelOrderSystem,
        Statistics
    }

    /// <summary>
    /// 授权查询：一律未授权
    /// </summary>
    public static class PermissionsSettings
    {
        /// <summary>
        /// 模块是否已授权
        /// </summary>
        public static bool IsAuthorizating(Module module)
        {
            return false;
        }

        /// <summary>
        /// 允许的楼宇数
        /// </summary>
        public static int AllowAreaCount(Module module)
        {
            return 0;
        }
    }
}
