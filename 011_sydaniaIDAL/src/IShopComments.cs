/*
 * Declares shop comment data access: add, delete, auditing, replies, a top list, a single read,
 * comment counts per restaurant, and paged comment tables.
 */
using System;
using System.Collections.Generic;
using sydania.Model;
namespace sydania.IDAL
{
    /// <summary>
    /// Data access for shop comments.
    /// </summary>
    public interface IShopComments
    {
        int Add(ShopCommentsInfo shopComments);
        int Delete(ShopCommentsInfo shopComments);
        IList<ShopCommentsTopInfo> GetTopList();
        int Auditing(ShopCommentsInfo shopComments);
        DataTableData GetTable(ShopCommentsInfo shopComments, int pageSize, int page);
        /// <summary>
        /// Adds an isAdmin int to the paged read.
        /// </summary>
        DataTableData GetTable(ShopCommentsInfo shopComments, int pageSize, int page, int isAdmin);
        ShopCommentsInfo GetInfo(ShopCommentsInfo shopComments);
        int GetCommentsAmount(int restID);
        /// <summary>
        /// Takes a time as a string beside the restaurant id and returns an int.
        /// </summary>
        int GetShopComments(int restID, String Time);
        int ReplyAdd(ShopCommentsInfo shopCommentsInfo);
    }
}
