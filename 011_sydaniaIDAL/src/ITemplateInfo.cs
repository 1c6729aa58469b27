using System;
namespace sydania.IDAL
{
    /// <summary>
    /// Data access for site templates.
    /// </summary>
    public interface ITemplateInfo
    {
        sydania.Model.TemplateInfo GetTemplate();
        Boolean EditTemplate(string filename);
    }
}
