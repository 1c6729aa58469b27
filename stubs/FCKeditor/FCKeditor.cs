// Stands in for the rich-text editor control: a plain <textarea> whose posted text is Value.
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace FredCK.FCKeditorV2
{
    /// <summary>
    /// 文本编辑框
    /// </summary>
    public class FCKeditor : WebControl, IPostBackDataHandler
    {
        public string Value
        {
            get { return (string)ViewState["Value"] ?? ""; }
            set { ViewState["Value"] = value; }
        }

        protected override HtmlTextWriterTag TagKey
        {
            get { return HtmlTextWriterTag.Textarea; }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            base.AddAttributesToRender(writer);
        }

        /// <summary>
        /// The text is shown as plain, HTML-encoded text inside the textarea, whereas the real
        /// FCKeditor control, for the browsers it supports, renders a hidden field and an iframe
        /// that loads its HTML editor.
        /// </summary>
        protected override void RenderContents(HtmlTextWriter writer)
        {
            // textarea 吃掉开头的一个换行
            writer.WriteLine();
            writer.Write(HttpUtility.HtmlEncode(Value));
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            Value = postCollection[postDataKey];
            return false;
        }

        public void RaisePostDataChangedEvent()
        {
        }
    }
}
