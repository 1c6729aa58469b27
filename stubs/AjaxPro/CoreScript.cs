// Stands in for the AJAX library's client core: the script that the proxies call through.
namespace AjaxPro
{
    /// <summary>
    /// 客户端核心脚本。代理对象的方法 类名.方法(参数1, 参数2, .., 回调)：
    /// 带回调函数时异步调用，把响应 {value, error} 传给回调；不带时同步调用并返回该响应。
    /// 返回值中的日期 "/Date(毫秒)/" 转为 Date。
    /// </summary>
    internal static class CoreScript
    {
        public const string Text = @"var AjaxPro = window.AjaxPro || {};

AjaxPro.parse = function (xhr) {
    try {
        return JSON.parse(xhr.responseText, function (key, v) {
            var m = typeof v == 'string' && /^\/Date\((-?\d+)\)\/$/.exec(v);
            return m ? new Date(parseInt(m[1], 10)) : v;
        });
    } catch (e) {
        return { value: null, error: { Message: xhr.responseText, Type: 'HTTP ' + xhr.status } };
    }
};

AjaxPro.invoke = function (url, method, names, args) {
    var callback = typeof args[names.length] == 'function' ? args[names.length] : null;
    var data = {};
    for (var i = 0; i < names.length; i++)
        data[names[i]] = args[i] === undefined ? null : args[i];
    var xhr = new XMLHttpRequest();
    xhr.open('POST', url, callback != null);
    xhr.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
    xhr.setRequestHeader('X-AjaxPro-Method', method);
    if (callback != null)
        xhr.onreadystatechange = function () { if (xhr.readyState == 4) callback(AjaxPro.parse(xhr)); };
    xhr.send(JSON.stringify(data));
    return callback != null ? null : AjaxPro.parse(xhr);
};

AjaxPro.method = function (url, method, names) {
    return function () { return AjaxPro.invoke(url, method, names, arguments); };
};

// 代理对象可用类的简单名和带命名空间的全名访问
AjaxPro.register = function (fullName, url, methods) {
    var proxy = {};
    for (var m in methods)
        proxy[m] = AjaxPro.method(url, m, methods[m]);
    var parts = fullName.split('.'), scope = window;
    for (var i = 0; i < parts.length - 1; i++)
        scope = scope[parts[i]] = scope[parts[i]] || {};
    scope[parts[parts.length - 1]] = proxy;
    window[parts[parts.length - 1]] = proxy;
};
";
    }
}
