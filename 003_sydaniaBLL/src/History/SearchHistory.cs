/*
 * Keeps two recent-search lists, chosen by a type number (1 for restaurant searches, 2 for area
 * searches), each in its own cookie as a DES-encrypted comma-separated string. AddHistory reads
 * the current list through GetHistoryArray, puts the new value first, then writes the list back
 * encrypted with a one-month expiry. GetHistoryArray and GetHistoryString both decrypt the request
 * cookie for the matching type.
 */
using System;
using System.Web;
using sydania.Utility;

namespace sydania.BLL.History
{
    public class SearchHistory
    {
        private string _RestSearchCookieName = "RestSearchHistory";
        
        private string _AreaSearchCookieName = "AreaSearchHistory";

        /// <summary>
        /// Maps 1 and 2 to the two cookie names; any other number gives an empty string, which
        /// callers treat as an unknown type.
        /// </summary>
        private string GetCookieName(int Type)
        {
            string CookieName = string.Empty;
            switch (Type)
            {
                case 1:
                    CookieName = _RestSearchCookieName;
                    break;
                case 2:
                    CookieName = _AreaSearchCookieName;
                    break;
            }
            return CookieName;
        }

        /// <summary>
        /// Returns null for an unknown type, a missing cookie or an empty value; otherwise it
        /// returns the decrypted entries, newest first.
        /// </summary>
        public string[] GetHistoryArray(int Type)
        {
            string CookieName = GetCookieName(Type);
            if (CookieName == string.Empty) return null;
            HttpCookie ck = HttpContext.Current.Request.Cookies[CookieName];
            if (ck == null) return null;
            string val = ck.Value;
            if (val == string.Empty) return null;
            val = Global.DesDecryptString(val);
            return val.Split(new char[1]{','});
        }

        /// <summary>
        /// Returns the literal strings "null" and "empty" for a missing or blank cookie, not a null
        /// reference.
        /// </summary>
        public string GetHistoryString(int Type)
        {
            string CookieName = GetCookieName(Type);
            HttpCookie ck = HttpContext.Current.Request.Cookies[CookieName];
            if (ck == null) return "null";
            string val = ck.Value;
            if (val == string.Empty) return "empty";
            return Global.DesDecryptString(val);
        }

        public bool AddHistory(int Type, string Value)
        {
            string val = Value;
            string CookieName = GetCookieName(Type);
            if (CookieName == string.Empty) return false;
            string[] ck = GetHistoryArray(Type);
            int n;
            // The new value goes first, followed by older entries other than Value. n counts only
            // kept entries, so a duplicate costs nothing. At most 7 old entries follow, for 8 in
            // all.
            if (ck != null)
            {
                n = 0;
                for (int i = 0; i < ck.Length; i++)
                {
                    n++;
                    if (ck[i] != Value)
                        val = val + "," + ck[i];
                    else
                        n--;
                    if (n == 7) break;
                }
            }
            val = Global.DesEncryptString(val);
            HttpCookie newck = new HttpCookie(CookieName, val);
            newck.Expires = DateTime.Now.AddMonths(1);
            HttpContext.Current.Response.SetCookie(newck);            
            return true;
        }
    }
}
