// Stands in for the older AJAX library (namespace Ajax); served by the same handler under ~/ajax/.
using System;

namespace Ajax
{
    /// <summary>
    /// 标记可由客户端脚本调用的方法
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class AjaxMethodAttribute : Attribute
    {
    }

    public static class Utility
    {
        /// <summary>
        /// 在当前页面引用客户端核心脚本和类型的代理脚本 ~/ajax/{类型全名},{程序集名}.ashx
        /// </summary>
        public static void RegisterTypeForAjax(Type type)
        {
            AjaxPro.Utility.Register(type, "ajax");
        }
    }
}
