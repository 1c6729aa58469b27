/*
 * Keeps a member's recently viewed restaurants in a DES-encrypted cookie of comma-separated ids,
 * and keeps the tab state of the frequently visited restaurant box in a separate plain cookie.
 * AddRest rewrites the id list with the newest id first, GetRestArray decrypts and splits it, and
 * GetRestList turns the ids into restaurant summaries through Rest.GetSimpleInfo.
 */
using System;
using System.Collections.Generic;
using System.Web;
using sydania.Model;
using System.Collections;
namespace sydania.BLL
{
    /// <summary>
    /// 浏览历史
    /// </summary>
    public class UserBrwoseHistory
    {
        /// <summary>
        /// Cookie names for the encrypted id list and for the tab state string.
        /// </summary>
        string _RestBrowseHistoryKeyName = "RestBrowseHistory";
        string _RestCommendStateKeyName = "RestCommendState";
        Rest objRest = new Rest();

        /// <summary>
        /// 设置常去餐厅推荐项目状态
        /// </summary>
        public void SetRestCommendState(int TabIndex, int ZoneIndex, int SubZoneId)
        {
            // Uses 0 for SubZoneIndex.
            SetRestCommendState(TabIndex, ZoneIndex, SubZoneId, 0);
        }

        /// <summary>
        /// 设置常去餐厅推荐项目状态
        /// </summary>
        public void SetRestCommendState(int TabIndex, int ZoneIndex, int SubZoneId, int SubZoneIndex)
        {
            // Pipe-joined state: tab 1, zone 2, sub-zone id 30 and index 0 give "1|2|30|0". The
            // cookie lasts ten days.
            string TabStr = TabIndex.ToString() + "|" + ZoneIndex.ToString() + "|" + SubZoneId.ToString() + "|" + SubZoneIndex.ToString();

            HttpCookie httpCookie = new HttpCookie(_RestCommendStateKeyName, TabStr);
            httpCookie.Expires = DateTime.Now.AddDays(10);
            HttpContext.Current.Response.SetCookie(httpCookie);
        }

        /// <summary>
        /// 获得常去餐厅推荐项目状态
        /// </summary>
        /// <returns></returns>
        public string GetRestCommendState()
        {
            // Returns null, not an empty string, when the cookie is absent.
            HttpCookie httpCookie = HttpContext.Current.Request.Cookies[_RestCommendStateKeyName];
            if (httpCookie == null)
                return null;

            return httpCookie.Value;
        }

        /// <summary>
        /// 取出唇齿留香的数组
        /// </summary>
        /// <returns></returns>
        private string[] GetRestArray()
        {
            HttpCookie httpCookie = HttpContext.Current.Request.Cookies[_RestBrowseHistoryKeyName];
            if (httpCookie == null)
                return null;
            string RestIdStr = httpCookie.Value;
            // An absent or empty cookie gives null, so callers skip the list. Otherwise the value
            // is decrypted before it is split.
            if (RestIdStr == string.Empty)
                return null;

            RestIdStr = Utility.Global.DesDecryptString(RestIdStr);

            string[] ResultStrList = RestIdStr.Split(',');

            return ResultStrList;
        }

        /// <summary>
        /// 添加唇齿留香的Cookie
        /// </summary>
        /// <param name="RestId">唇齿留香Id</param>
        public void AddRest(int RestId)
        {
            string RestIdStr = RestId.ToString();


            // The new id goes first, followed by up to four earlier distinct ids, and a repeat of
            // the new id is dropped. For stored "7,3,9,5,2" and RestId 3, the loop yields
            // "3,7,9,5,2" and stops when Count reaches 4. Every stored entry must parse as an
            // integer.
            string[] ResultArray = GetRestArray();
            if (ResultArray != null)
            {
                int Count = 0;
                for (int i = 0; i < ResultArray.Length; i++)
                {
                    Count = Count + 1;
                    if (int.Parse(ResultArray[i]) != RestId)

                        RestIdStr = RestIdStr + "," + ResultArray[i];
                    else
                        //如果有重复的Id就不作计数
                        Count = Count - 1;

                    //只保留之前访问的4家餐厅
                    if (Count == 4)
                        break;
                }
            }

            RestIdStr = Utility.Global.DesEncryptString(RestIdStr);

            HttpCookie httpCookie = new HttpCookie(_RestBrowseHistoryKeyName, RestIdStr);
            // The history cookie lasts one month from each visit.
            httpCookie.Expires = DateTime.Now.AddMonths(1);
            HttpContext.Current.Response.SetCookie(httpCookie);
        }

        public IList<RestSimpleInfo> GetRestList()
        {
            // Returns an empty list when there is no history, keeps the newest-first order of the
            // cookie, and skips ids whose lookup returns null.
            IList<RestSimpleInfo> ResultList = new List<RestSimpleInfo>();
            RestSimpleInfo objRestSimple;
            string[] ResultArray = GetRestArray();
            if (ResultArray != null)
            {
                foreach (string CurrentIdStr in ResultArray)
                {
                    objRestSimple = objRest.GetSimpleInfo(int.Parse(CurrentIdStr));
                    if (objRestSimple != null)
                        ResultList.Add(objRestSimple);
                }
            }

            return ResultList;
        }
    }
}
