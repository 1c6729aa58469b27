// Stands in for the upload library's file box: a plain <input type="file"> read back from Request.Files.
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Brettle.Web.NeatUpload
{
    /// <summary>
    /// 文件上传框
    /// </summary>
    public class InputFile : WebControl
    {
        protected override HtmlTextWriterTag TagKey
        {
            get { return HtmlTextWriterTag.Input; }
        }

        /// <summary>
        /// 本控件提交的文件，没有时为 null
        /// </summary>
        private HttpPostedFile PostedFile
        {
            get { return HttpContext.Current == null ? null : HttpContext.Current.Request.Files[UniqueID]; }
        }

        public bool HasFile
        {
            get { return PostedFile != null && PostedFile.ContentLength > 0; }
        }

        public string FileName
        {
            get { return PostedFile == null ? "" : PostedFile.FileName; }
        }

        public int ContentLength
        {
            get { return PostedFile == null ? 0 : PostedFile.ContentLength; }
        }

        /// <summary>
        /// 把提交的文件存到 path
        /// </summary>
        public void MoveTo(string path, MoveToOptions options)
        {
            if (options != MoveToOptions.Overwrite && System.IO.File.Exists(path))
                throw new System.IO.IOException("File exists: " + path);
            // Writes the file with SaveAs from ASP.NET's own Request.Files, whereas the upload
            // library's module streams uploads to temporary storage, and its MoveTo moves that
            // file.
            PostedFile.SaveAs(path);
        }

        protected override void OnPreRender(System.EventArgs e)
        {
            base.OnPreRender(e);
            // 提交文件的表单要用 multipart
            if (Page != null && Page.Form != null)
                Page.Form.Enctype = "multipart/form-data";
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "file");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            base.AddAttributesToRender(writer);
        }
    }
}
