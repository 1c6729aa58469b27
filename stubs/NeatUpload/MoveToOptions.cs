// Stands in for the upload library's MoveTo options.
namespace Brettle.Web.NeatUpload
{
    public enum MoveToOptions
    {
        None,
        Overwrite
    }
}
