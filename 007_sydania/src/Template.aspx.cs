/*
 * Lets a shop manager view and switch site templates. ValidateHelper's result decides whether the
 * demo block or the real content block is visible. The current template's small.jpg is shown, or
 * menuNone.jpg if it is missing. An HTML list is then built from every template folder, with a
 * thumbnail, a name from name.txt, a preview link and a "use" link. editTemplate is the Ajax call
 * behind that link: it switches the template and caches the new name under the key "template".
 */
using System;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using AjaxPro;
using GarnoLix;
using sydania.BLL;


public partial class Rest_System_Template : System.Web.UI.Page
{
    private Template tmp = new Template();
    protected void Page_Load(object sender, EventArgs e)
    {
        //验证用户权限
        sydaniaUser user = new sydaniaUser();
        user.CheckIshopManager();

        ValidateHelper valHelper = new ValidateHelper();
        valHelper.Rest_System_Template_Page_Load<Rest_System_Template>();
        // A false result shows the demo block and hides the content.
        if (!valHelper.Rest_System_Template_Page_Load<Rest_System_Template>())
        {
            divDemo.Visible = true;
            divContent.Visible = false;
        }
        else
        {
            divDemo.Visible = false;
            divContent.Visible = true;
        }
        Utility.RegisterTypeForAjax(typeof(Rest_System_Template));
        string nowtemplate = "/Template/" + valHelper.getTemplate() + "/View/small.jpg";
        if (!File.Exists(Server.MapPath(nowtemplate)))
        {
            nowtemplate = "/Upload/system/menuNone.jpg";
        }
        this.divNow.InnerHtml = "<img src='" + nowtemplate + "'/>";
        // Template folder names come from Template.getAllFile as one ";"-separated string.
        string[] alltemp = tmp.getAllFile().Split(';');
        string templist = string.Empty;
        if (alltemp.Length > 0)
        {
            templist = "<ul>";
            // The loop stops one short of the last element. For example, "a;b;" splits into
            // ["a","b",""], so only a and b are listed, which assumes the string ends with ";".
            for (int i = 0; i < alltemp.Length - 1; i++)
            {
                string small = string.Empty;
                string big = string.Empty;
                string name = string.Empty;
                small = "/Template/" + alltemp[i].ToString() + "/View/small.jpg";
                if (!File.Exists(Server.MapPath(small)))
                {
                    small = "/Upload/system/menuNone.jpg";
                }
                big = "/Template/" + alltemp[i].ToString() + "/View/big.jpg";
                if (!File.Exists(Server.MapPath(big)))
                {
                    big = "/Upload/system/menuNone.jpg";
                }
                string filePath = "/Template/" + alltemp[i].ToString() + "/View/name.txt";
                if (File.Exists(Server.MapPath(filePath)))
                {
                    // The name is read only when name.txt exists, so readtxt's OpenOrCreate does
                    // not create files here.
                    name = readtxt(Server.MapPath(filePath));
                }
                else
                {
                    name = "暂无名称";
                }
                // Each item holds the thumbnail and name, a link that opens big.jpg in a new
                // window, and a link that calls the client Used function with the folder name.
                templist = templist + "<li><table><tr><td><img src='"+small+"'/></td></tr><tr><td>"+name+"</td></tr><tr><td><a href='"+big+"'target='_blank'>模板预览</a><a href=\"javascript:Used('" + alltemp[i].ToString() + "')\"'>使用模板</a></td></tr></table></li>";
            }
            templist = templist + "</ul>";
        }
        this.divTemplateList.InnerHtml = templist;
    }

    /// <summary>
    /// 读取TXT文件
    /// </summary>
    /// <param name="path">文件路径</param>
    /// <returns>文件内容</returns>
    public string readtxt(string path)
    {
        FileStream fileStream = new FileStream(path, FileMode.OpenOrCreate);
        StreamReader reader = new StreamReader(fileStream);
        // Reads the whole file as one string with StreamReader's default encoding detection.
        string content = reader.ReadToEnd();
        reader.Close();
        fileStream.Close();
        return content;
    }

    /// <summary>
    /// 使用/取消模板
    /// </summary>
    /// <param name="fname">模板名称</param>
    /// <returns></returns>
    [AjaxMethod]
    public int editTemplate(string fname)
    {
        //验证用户权限
        sydaniaUser user = new sydaniaUser();
        // The check is repeated because this Ajax call is a separate request that does not run
        // Page_Load.
        user.CheckIshopManager();
        if (tmp.EditTemplate(fname))
        {
            // The cache is updated only when the switch succeeds. The client receives 1 on success
            // and 0 otherwise.
            HttpContext.Current.Cache.Insert("template", fname);
            return 1;
        }
        else
        {
           return 0;
        }
    }
}
