/*
 * Stores an integer index in one shared static cookie object and reads it back, falling back to 0.
 */
using sydania.Utility;
using System.Web;

namespace sydania.Web.App_Code
{
    public static class MealBoxColorCookie
    {
        static string _CookieName = "sydaniaMealBoxColorIndex";
        static Cookie cookie = new Cookie(_CookieName, 1440);

        public static void SetIndex(int index)
        {
            cookie.SetCookie(_CookieName, index.ToString ());
        }

        public static int GetIndex()
        {
            // Missing or non-numeric cookie data makes int.Parse throw, and the catch turns that
            // into 0.
            try
            {
                return int.Parse(cookie.GetCookieData(_CookieName));
            }
            catch
            {
                return 0;
            }
        }
    }
}
