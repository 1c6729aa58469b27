using System.Data;
using sydania.Model;
namespace sydania.IDAL
{
    /// <summary>
    /// Data access for the hot labels of restaurants.
    /// </summary>
    public interface IHotLabelToRest
    {
        DataTable GetList(int HotLabelId);
        RestHotLabelList GetList(RestHostLabelListParaInfo info);
        bool Append(int HotLabelId, int RestId);
        bool Delete(int Id);
    }
}
