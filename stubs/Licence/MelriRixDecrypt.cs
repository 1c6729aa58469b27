// Stands in for the licence library (MelriRixDecrypt.LicenceHelper) the site checks its paid modules with.
// There is no licence server here: every check refuses, whatever the key, setting or date.
namespace MelriRixDecrypt.LicenceHelper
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
        /// 授权有效期 "开始&amp;结束"：未授权时两端都是最小日期（有效期为零）
        /// </summary>
        public static string GetTime(Module module)
        {
            return "0001-01-01&0001-01-01";
        }

        /// <summary>
        /// 允许的楼宇数
        /// </summary>
        public static int AllowAreaCount(Module module)
        {
            return 0;
        }

        /// <summary>
        /// 当前域名是否已授权
        /// </summary>
        public static bool VilidateDomain()
        {
            return false;
        }

        /// <summary>
        /// 授权域名
        /// </summary>
        public static string GetDomain()
        {
            return "";
        }

        /// <summary>
        /// 授权域名是否带 www.
        /// </summary>
        public static bool GetIsAddW()
        {
            return false;
        }

        /// <summary>
        /// 许可证号是否有效
        /// </summary>
        public static bool isPress(string licence)
        {
            return false;
        }
    }
}
