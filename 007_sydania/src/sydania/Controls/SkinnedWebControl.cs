/*
 * Base class for controls whose output comes from a separate user-control skin file.
 * CreateChildControls loads the skin and passes it to the subclass's InitializeSkin, then adds it
 * to Controls. Subclasses must set SkinFilename before child controls are created.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;


using sydania.Utility;

namespace sydania.Controls
{
    /// <summary>
    /// 自定义Web控件基类，所有需要灵活输出样式的Web控件必须从它继承
    /// </summary>
    [ParseChildren(true)]
    public abstract class SkinnedWebControl : Control, INamingContainer
    {
        private string skinFilename = null;

        /// <summary>
        /// 为自定义Web控件添加皮肤文件
        /// </summary>
        /// <param name="skin"></param>
        protected abstract void InitializeSkin(Control skin);

        /// <summary>
        /// 重载的添加子控件的方法，确保子控件按正确的顺序加载
        /// </summary>
        protected override void CreateChildControls()
        {
            // InitializeSkin runs before Controls.Add, so the subclass can find and set up the
            // skin's controls first.
            Control skin = LoadSkin();
            InitializeSkin(skin);
            Controls.Add(skin);
        }

        /// <summary>
        /// 加载用户控件，从模版目录载入
        /// </summary>
        /// <returns>用户控件</returns>
        protected Control LoadSkin()
        {
            // The path is plain concatenation, so either the CurrentSkin setting or SkinFilename
            // must supply the slash, as in "default/" plus "Login.ascx". A missing file becomes a
            // general Exception; other load errors pass through unchanged.
            string filePath = "/skin/" + Global.GetApp("CurrentSkin") + SkinFilename;
            if (SkinFilename == null)
                throw new Exception("必须定义SkinFilename属性，指定用户控件文件路径");
            Control skin;
            try
            {
                skin = Page.LoadControl(filePath);
            }
            catch (System.IO.FileNotFoundException)
            {
                throw new Exception("用户控件文件未找到！");
            }

            return skin;
        }

        /// <summary>
        /// 指定用户控件文件路径，相对于当前模版
        /// </summary>
        public string SkinFilename
        {
            get { return skinFilename; }
            set { skinFilename = value; }
        }        
    }
}
