/*
 * Declares data access for a two-level news class tree, where classes and their subclasses each
 * have list, append, rename and delete calls, subclasses are listed per class id, and a class can
 * be looked up for a news item.
 */
using System.Data;
using System.Collections.Generic;
using sydania.Model;
namespace sydania.IDAL
{
    /// <summary>
    /// Data access for news classes.
    /// </summary>
    public interface INewsClass
    {
        IList<NewsClassInfo> GetClassList();
        int AppendClass(string Name);
        bool RenameClass(int Id, string Name);
        int DeleteClass(int Id);
        IList<NewsSubClassInfo> GetSubClassList(int ClassId);
        int AppendSubClass(int ClassId, string Name);
        bool RenameSubClass(int Id, string Name);
        int DeleteSubClass(int Id);
        DataTable GetClass(NewsInfo info);
    }
}
