/*
 * Groups four lists of related suite-menu records under one RestID: classes, tables, configs and
 * config data. Each list starts as an empty List, so callers can add items at once without a null
 * check. A setter can replace a list with any IList, including null, and readers then see that
 * value.
 */
using System.Collections.Generic;
namespace sydania.Model
{
    public class SuiteMenuInfo
    {
        private int _RestID;
        private IList<SuiteMenuClassInfo> _SuiteMenuClass = new List<SuiteMenuClassInfo>();
        private IList<SuiteMenuTableInfo> _SuiteMenuTable = new List<SuiteMenuTableInfo>();
        private IList<SuiteMenuConfigInfo> _SuiteMenuConfig = new List<SuiteMenuConfigInfo>();
        private IList<SuiteMenuConfigDataInfo> _SuiteMenuConfigData = new List<SuiteMenuConfigDataInfo>();
        public int RestID { get { return _RestID; } set { _RestID = value; } }
        public IList<SuiteMenuClassInfo> SuiteMenuClass { get { return _SuiteMenuClass; } set { _SuiteMenuClass = value; } }
        public IList<SuiteMenuTableInfo> SuiteMenuTable { get { return _SuiteMenuTable; } set { _SuiteMenuTable = value; } }
        public IList<SuiteMenuConfigInfo> SuiteMenuConfig { get { return _SuiteMenuConfig; } set { _SuiteMenuConfig = value; } }
        public IList<SuiteMenuConfigDataInfo> SuiteMenuConfigData { get { return _SuiteMenuConfigData; } set { _SuiteMenuConfigData = value; } }
    }
}
