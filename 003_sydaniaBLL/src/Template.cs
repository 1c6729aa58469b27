/*
 * Reads and updates template settings through an ITemplateInfo data object, and lists the template
 * folders found under the site's ~/Template directory.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.DALFactory;
using sydania.IDAL;
using sydania.Model;

namespace sydania.BLL
{
    /// <summary>
    /// 模板管理类.
    /// </summary>
    public class Template
    {
        /// <summary>
        /// 获取模板信息
        /// </summary>
        /// <returns>返回模板信息实体类</returns>
        public TemplateInfo GetTemplate()
        {
            return dal.GetTemplate();
        }
        /// <summary>
        /// 修改模板信息
        /// </summary>
        /// <param name="filename">模板路径</param>
        /// <returns>返回成功或失败</returns>
        public bool EditTemplate(string filename)
        {
            return dal.EditTemplate(filename);
        }

        /// <summary>
        /// 得到模板文件下所有模板（文件夹）
        /// </summary>
        /// <returns>返回文件名称.</returns>
        public string getAllFile()
        {
            // Needs a live HttpContext to map the virtual path to a disk path.
            string realPath =
                HttpContext.Current.Server.MapPath("~/Template");

            string[] strDir = System.IO.Directory.GetDirectories(realPath);

            string reStr = string.Empty;

            for (int i = 0; i < strDir.Length; i++)
            {
                // Keeps only the text after the last directory separator and adds ';' after each
                // name, so folders default and blue give "default;blue;". A folder with no
                // subfolders gives an empty string.
                reStr += strDir[i].ToString().Substring(strDir[i].ToString().LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1) + ";";
            }

            return reStr;
        }

        /// <summary>
        /// Instance field, so each Template object gets its own data object when it is constructed.
        /// </summary>
        private readonly ITemplateInfo dal = DataAccess.CreateTemplateInfo();
    }
}
