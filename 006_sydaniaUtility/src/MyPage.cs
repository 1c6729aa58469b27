/*
 * Base page class that gives every derived page a per-session refresh counter and a deferred focus
 * script. The constructor hooks PreRender, where the page writes the session counter plus one into
 * a hidden form field and, if a control id was chosen through SetFocus(string), registers a
 * startup script naming that control. TrackRefreshState advances the session counter itself, while
 * IsPageRefresh only reads a boolean flag from the per-request HttpContext.Items, which this class
 * never writes.
 */
using System;
using System.Text;
using System.Data.SqlClient;

using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace sydania.Utility
{
    /// <summary>
    /// 处理网页刷新的页面类
    /// </summary>
    public class MyPage : System.Web.UI.Page
    {
        /// <summary>
        /// Starting from an empty id means no focus script is emitted unless SetFocus(string) is
        /// called.
        /// </summary>
        public MyPage()
        {
            _setFocusControl = "";
            // 注册 PreRender 事件
            this.PreRender += new EventHandler(MyPage_PreRender);
        }
        /// <summary>
        /// 返回网页是刷新状态页面
        /// </summary>
        public bool IsPageRefresh
        {
            get
            {
                // The flag is looked up per request; an absent entry means false, and a stored
                // value that is not a bool would make the cast throw.
                object obj = HttpContext.Current.Items[global::NativeSupport.NativeLoader.DecodeBase64Unicode("XwBfAEkAcwBQAGEAZwBlAFIAZQBmAHIAZQBzAGgA")];
                if (obj == null)
                    return false;
                else
                    return (bool)obj;
            }
        }
        /// <summary>
        /// 用于刷新页面判断使用
        /// </summary>
        public const string RefreshTicketCounter = "RefreshTicketCounter";
        private const string SetFocusFunctionName = "__setFocus";
        private const string InputFocusHandlerScript = "__inputFocusHandler";
        /// <summary>
        /// 记录页面载入次数
        /// </summary>
        public void TrackRefreshState()
        {
            // Seeding the entry with 0 first means the first call stores 1.
            InitialCounterIfNull();
            int count = Convert.ToInt32(Session[global::NativeSupport.NativeLoader.DecodeBase64Unicode("UgBlAGYAcgBlAHMAaABUAGkAYwBrAGUAdABDAG8AdQBuAHQAZQByAA==")]) + 1;
            Session[global::NativeSupport.NativeLoader.DecodeBase64Unicode("UgBlAGYAcgBlAHMAaABUAGkAYwBrAGUAdABDAG8AdQBuAHQAZQByAA==")] = count;
        }

        #region 页面刷新处理
        /// <summary>
        /// 页面刷新注册变量
        /// </summary>
        void RegisterPageRefreshCounter()
        {
            // Only reads the session counter: the hidden field carries the value one past it
            // (session value 3 gives "4", and a missing entry gives "1" because
            // Convert.ToInt32(null) is 0), and the session itself is not changed here.
            int count = Convert.ToInt32(Session[global::NativeSupport.NativeLoader.DecodeBase64Unicode("UgBlAGYAcgBlAHMAaABUAGkAYwBrAGUAdABDAG8AdQBuAHQAZQByAA==")]) + 1;
            this.Page.ClientScript.RegisterHiddenField(global::NativeSupport.NativeLoader.DecodeBase64Unicode("XwBfAEMAVQBSAFIARQBOAFQAUgBFAEYAUgBFAFMASABUAEkAQwBLAEUAVAA="), count.ToString());
        }

        /// <summary>
        /// 页面刷新状态记忆
        /// </summary>
        void InitialCounterIfNull()
        {
            if (Session[global::NativeSupport.NativeLoader.DecodeBase64Unicode("UgBlAGYAcgBlAHMAaABUAGkAYwBrAGUAdABDAG8AdQBuAHQAZQByAA==")] == null)
                Session[global::NativeSupport.NativeLoader.DecodeBase64Unicode("UgBlAGYAcgBlAHMAaABUAGkAYwBrAGUAdABDAG8AdQBuAHQAZQByAA==")] = 0;
        }

        void MyPage_PreRender(object sender, EventArgs e)
        {
            // Runs after earlier page events have had a chance to call TrackRefreshState or
            // SetFocus(string), so the field and script reflect their latest values.
            RegisterPageRefreshCounter();

            SetFocus();
        }

        void SetFocus()
        {
            // An empty id skips the script entirely; a null id would pass this check and be
            // appended as empty text.
            if (_setFocusControl == "") return;
            StringBuilder sb = new StringBuilder("");
            sb.Append(global::NativeSupport.NativeLoader.DecodeBase64Unicode("PABzAGMAcgBpAHAAdAAgAGwAYQBuAGcAdQBhAGcAZQA9AGoAYQB2AGEAcwBjAHIAaQBwAHQAPgA="));
            sb.Append(global::NativeSupport.NativeLoader.DecodeBase64Unicode("ZgB1AG4AYwB0AGkAbwBuACAA"));
            sb.Append(global::NativeSupport.NativeLoader.DecodeBase64Unicode("XwBfAHMAZQB0AEYAbwBjAHUAcwA="));
            sb.Append(global::NativeSupport.NativeLoader.DecodeBase64Unicode("KABjAHQAbAApACAAewA="));
            sb.Append(global::NativeSupport.NativeLoader.DecodeBase64Unicode("IAAgAGkAZgAgACgAZABvAGMAdQBtAGUAbgB0AC4AZgBvAHIAbQBzAFsAMABdAFsAYwB0AGwAXQAgACEAPQAgAG4AdQBsAGwAKQA="));
            sb.Append(global::NativeSupport.NativeLoader.DecodeBase64Unicode("IAAgAHsAZABvAGMAdQBtAGUAbgB0AC4AZgBvAHIAbQBzAFsAMABdAFsAYwB0AGwAXQAuAGYAbwBjAHUAcwAoACkAOwB9AA=="));
            sb.Append(global::NativeSupport.NativeLoader.DecodeBase64Unicode("fQA="));
            sb.Append(global::NativeSupport.NativeLoader.DecodeBase64Unicode("XwBfAHMAZQB0AEYAbwBjAHUAcwA="));
            sb.Append(global::NativeSupport.NativeLoader.DecodeBase64Unicode("KAAnAA=="));
            // The control id is inserted verbatim between the fixed script fragments.
            sb.Append(_setFocusControl);
            sb.Append(global::NativeSupport.NativeLoader.DecodeBase64Unicode("JwApADsAPAA="));
            sb.Append(global::NativeSupport.NativeLoader.DecodeBase64Unicode("LwA="));
            sb.Append(global::NativeSupport.NativeLoader.DecodeBase64Unicode("cwBjAHIAaQBwAHQAPgA="));
            // The key check keeps the script to one registration per page request.
            if (!this.Page.ClientScript.IsStartupScriptRegistered(global::NativeSupport.NativeLoader.DecodeBase64Unicode("XwBfAGkAbgBwAHUAdABGAG8AYwB1AHMASABhAG4AZABsAGUAcgA=")))
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), global::NativeSupport.NativeLoader.DecodeBase64Unicode("XwBfAGkAbgBwAHUAdABGAG8AYwB1AHMASABhAG4AZABsAGUAcgA="), sb.ToString());
        }

        private string _setFocusControl;
        #endregion
        public void SetFocus(string ctlId)
        {
            // Only stores the id; the script is built at PreRender, so the last call before then
            // wins.
            _setFocusControl = ctlId;
        }
    }
}
