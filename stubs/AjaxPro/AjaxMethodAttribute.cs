// Stands in for the AJAX library's method marker: methods carrying it can be called from the page's script.
using System;

namespace AjaxPro
{
    /// <summary>
    /// 会话状态要求
    /// </summary>
    public enum HttpSessionStateRequirement
    {
        None,
        Read,
        ReadWrite
    }

    /// <summary>
    /// 标记可由客户端脚本调用的方法
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class AjaxMethodAttribute : Attribute
    {
        public AjaxMethodAttribute()
        {
        }

        /// <summary>
        /// 处理程序总是带会话状态，这里不必另作处理
        /// </summary>
        public AjaxMethodAttribute(HttpSessionStateRequirement requireSessionState)
        {
        }
    }
}
