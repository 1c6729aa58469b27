/*
 * Declares restaurant style data access: reading one style or a table of them, updating a style,
 * adding or updating its collections entry, and a style report table.
 */
using System.Data;
using sydania.Model;
namespace sydania.IDAL
{
    /// <summary>
    /// Data access for restaurant styles.
    /// </summary>
    public interface IRestStyle
    {
        RestStyleInfo GetInfo(RestStyleInfo info);
        DataTable GetTable(RestStyleInfo info);
        int RestStyleUpdate(RestStyleInfo info);
        int RestStyleCollectionsAdd(RestStyleInfo info);
        int RestStyleCollectionsUpdate(RestStyleInfo info);
        DataTable RestStyleReport();
    }
}
