// Stands in for the AJAX library's HTTP handler: serves the client core, a type's proxy script, and the method calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.SessionState;

namespace AjaxPro
{
    /// <summary>
    /// 在 web.config 中登记到 ajaxpro/*.ashx 和 ajax/*.ashx：
    /// GET core.ashx 取客户端核心脚本；GET {类型全名},{程序集名}.ashx 取代理脚本；
    /// POST 同一地址（方法名在请求头 X-AjaxPro-Method 或参数 method，正文为参数的 JSON 对象）调用方法，
    /// 返回 {"value":结果,"error":null} 或 {"value":null,"error":{"Message":..,"Type":..}}
    /// </summary>
    public class AjaxHandlerFactory : IHttpHandlerFactory
    {
        public IHttpHandler GetHandler(HttpContext context, string requestType, string url, string pathTranslated)
        {
            // Every handler requires read and write session state, whatever session requirement
            // the [AjaxMethod] attribute names, whereas the AJAX library gives a method the
            // session only as its attribute asks.
            return new AjaxHandler();
        }

        public void ReleaseHandler(IHttpHandler handler)
        {
        }
    }

    /// <summary>
    /// 总是带会话状态（读写）
    /// </summary>
    internal class AjaxHandler : IHttpHandler, IRequiresSessionState
    {
        public bool IsReusable
        {
            get { return false; }
        }

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentEncoding = Encoding.UTF8;
            string name = Path.GetFileNameWithoutExtension(context.Request.FilePath);
            if (name == "core")
            {
                context.Response.ContentType = "text/javascript; charset=utf-8";
                context.Response.Write(CoreScript.Text);
                return;
            }
            Type type = FindType(name);
            List<MethodInfo> methods = type == null ? null : AjaxMethods(type);
            if (methods == null)
            {
                context.Response.StatusCode = 404;
                return;
            }
            if (context.Request.HttpMethod == "POST")
            {
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.Write(Invoke(context, type, methods));
            }
            else
            {
                context.Response.ContentType = "text/javascript; charset=utf-8";
                context.Response.Write(Proxy(context.Request.FilePath, type, methods));
            }
        }

        /// <summary>
        /// 按 "类型全名,程序集名" 在已加载的程序集中找类型
        /// </summary>
        private static Type FindType(string name)
        {
            int comma = name.LastIndexOf(',');
            string typeName = comma < 0 ? name : name.Substring(0, comma);
            string assemblyName = comma < 0 ? null : name.Substring(comma + 1);
            Type type = null;
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (type == null && (assemblyName == null || assembly.GetName().Name == assemblyName))
                    type = assembly.GetType(typeName, false);
            }
            if (type == null && assemblyName != null)
                type = Type.GetType(typeName + ", " + assemblyName, false);
            return type;
        }

        /// <summary>
        /// 类型中带 [AjaxMethod] 的公共方法
        /// </summary>
        private static List<MethodInfo> AjaxMethods(Type type)
        {
            List<MethodInfo> list = new List<MethodInfo>();
            foreach (MethodInfo method in type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static))
            {
                if (method.IsDefined(typeof(AjaxMethodAttribute), true) || method.IsDefined(typeof(Ajax.AjaxMethodAttribute), true))
                    list.Add(method);
            }
            return list;
        }

        /// <summary>
        /// 代理脚本：AjaxPro.register("类型全名", "地址", {"方法名":["参数名",..],..});
        /// </summary>
        private static string Proxy(string url, Type type, List<MethodInfo> methods)
        {
            Dictionary<string, object> names = new Dictionary<string, object>();
            foreach (MethodInfo method in methods)
            {
                List<string> parameters = new List<string>();
                foreach (ParameterInfo parameter in method.GetParameters())
                    parameters.Add(parameter.Name);
                if (!names.ContainsKey(method.Name))
                    names.Add(method.Name, parameters);
            }
            return "AjaxPro.register(" + Json.Serialize(type.FullName.Replace('+', '.')) + ", " + Json.Serialize(url) + ", " + Json.Serialize(names) + ");\n";
        }

        /// <summary>
        /// 调用方法：实例方法先用无参构造函数建对象
        /// </summary>
        private static string Invoke(HttpContext context, Type type, List<MethodInfo> methods)
        {
            try
            {
                string methodName = context.Request.Headers["X-AjaxPro-Method"] ?? context.Request.QueryString["method"];
                MethodInfo method = methods.Find(m => m.Name == methodName);
                if (method == null)
                    throw new MissingMethodException(type.FullName, methodName);

                string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                IDictionary<string, object> args = body.Trim().Length == 0 ? null : new JavaScriptSerializer().DeserializeObject(body) as IDictionary<string, object>;
                ParameterInfo[] parameters = method.GetParameters();
                object[] values = new object[parameters.Length];
                for (int i = 0; i < parameters.Length; i++)
                {
                    object arg = null;
                    if (args != null)
                        args.TryGetValue(parameters[i].Name, out arg);
                    values[i] = Json.ConvertTo(arg, parameters[i].ParameterType);
                }

                object target = method.IsStatic ? null : Activator.CreateInstance(type);
                object result = method.Invoke(target, values);
                return "{\"value\":" + Json.Serialize(result) + ",\"error\":null}";
            }
            catch (Exception ex)
            {
                if (ex is TargetInvocationException && ex.InnerException != null)
                    ex = ex.InnerException;
                return "{\"value\":null,\"error\":{\"Message\":" + Json.Serialize(ex.Message) + ",\"Type\":" + Json.Serialize(ex.GetType().FullName) + "}}";
            }
        }
    }
}
