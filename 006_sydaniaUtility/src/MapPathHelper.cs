/*
 * Turns a site-relative path into a physical path. Inside a hosted request it uses Server.MapPath.
 * Otherwise it strips a leading "~" and slashes, changes both slash kinds to the platform
 * separator, and joins the rest to ApplicationPhysicalPath when hosted or to the AppDomain base
 * directory when not.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Hosting;

namespace sydania.Utility
{
    /// <summary>
    /// 把站点相对路径映射成物理路径。
    /// 站点中同Server.MapPath；不在站点中时（计划任务线程、测试）映射到站点根目录下，
    /// 站点根目录在宿主中为ApplicationPhysicalPath，否则为程序域的BaseDirectory。
    /// </summary>
    public class MapPathHelper
    {
        /// <summary>
        /// 映射路径
        /// </summary>
        /// <param name="path">站点相对路径，如"/App_Data/Xml/Server.xml"</param>
        /// <returns>物理路径</returns>
        public string MapPath(string path)
        {
            HttpContext context = HttpContext.Current;
            if (context != null && HostingEnvironment.IsHosted)
                return context.Server.MapPath(path);
            string root = HostingEnvironment.IsHosted ? HostingEnvironment.ApplicationPhysicalPath : AppDomain.CurrentDomain.BaseDirectory;
            string relative = path.TrimStart('~').TrimStart('/', '\\').Replace('/', Path.DirectorySeparatorChar).Replace('\\', Path.DirectorySeparatorChar);
            return Path.Combine(root, relative);
        }
    }
}
