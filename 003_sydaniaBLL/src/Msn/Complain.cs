/*
 * Empty placeholder class with only a parameterless constructor.
 */
using System.Web;

namespace sydania.BLL.Msn
{
    /// <summary>
    /// 投诉信息的逻辑类
    /// </summary>
    class Complain
    {
        public Complain()
        {
        }
    }
}
