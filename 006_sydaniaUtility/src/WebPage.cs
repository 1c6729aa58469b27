/*
 * Adds stylesheet and script file tags to a WebForms page, each file once per page. Both public
 * methods attribute-encode the path into a tag and pass it to RegToHeader with a "css:" or "js:"
 * key. RegToHeader records the key in page.Items and puts the tag into the server-side head when
 * there is one, or registers it as a client script block otherwise.
 */
using System;
using System.Web;
using System.Web.UI;

namespace sydania.Utility
{
    /// <summary>
    /// 向页面注册样式表和脚本文件
    /// </summary>
    public static class WebPage
    {
        /// <summary>
        /// 注册样式表文件
        /// </summary>
        /// <param name="page">页面</param>
        /// <param name="cssPath">样式表地址</param>
        public static void RegCssFileToStr(Page page, string cssPath)
        {
            RegToHeader(page, "css:" + cssPath, "<link href=\"" + HttpUtility.HtmlAttributeEncode(cssPath) + "\" rel=\"stylesheet\" type=\"text/css\" />");
        }

        /// <summary>
        /// 注册脚本文件
        /// </summary>
        /// <param name="page">页面</param>
        /// <param name="jsPath">脚本地址</param>
        public static void RegJsFileToStr(Page page, string jsPath)
        {
            RegToHeader(page, "js:" + jsPath, "<script src=\"" + HttpUtility.HtmlAttributeEncode(jsPath) + "\" type=\"text/javascript\"></script>");
        }

        /// <summary>
        /// 有runat=server的head时加入head，否则作为脚本块注册；同一文件只注册一次
        /// </summary>
        private static void RegToHeader(Page page, string key, string tag)
        {
            // The prefixes keep a stylesheet and a script with the same path from blocking each
            // other.
            if (page.Items.Contains(key))
                return;
            page.Items[key] = true;
            if (page.Header != null)
                page.Header.Controls.Add(new LiteralControl(tag));
            else
                page.ClientScript.RegisterClientScriptBlock(typeof(WebPage), key, tag, false);
        }
    }
}
