// Stands in for the AJAX library's page registration: puts the client core and a type's proxy script on the page.
using System;
using System.Web;
using System.Web.UI;

namespace AjaxPro
{
    public static class Utility
    {
        /// <summary>
        /// 在当前页面引用客户端核心脚本 ~/ajaxpro/core.ashx 和类型的代理脚本 ~/ajaxpro/{类型全名},{程序集名}.ashx
        /// </summary>
        public static void RegisterTypeForAjax(Type type)
        {
            Register(type, "ajaxpro");
        }

        internal static void Register(Type type, string folder)
        {
            Page page = HttpContext.Current == null ? null : HttpContext.Current.Handler as Page;
            if (page == null)
                return;
            string name = type.FullName + "," + type.Assembly.GetName().Name;
            page.ClientScript.RegisterClientScriptInclude(typeof(Utility), "core", VirtualPathUtility.ToAbsolute("~/ajaxpro/core.ashx"));
            page.ClientScript.RegisterClientScriptInclude(typeof(Utility), name, VirtualPathUtility.ToAbsolute("~/" + folder + "/" + name + ".ashx"));
        }
    }
}
