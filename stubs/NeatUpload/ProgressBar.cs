// Stands in for the upload library's progress bar: an empty placeholder, uploads show no progress.
using System.Web.UI.WebControls;

namespace Brettle.Web.NeatUpload
{
    public class ProgressBar : WebControl
    {
    }
}
