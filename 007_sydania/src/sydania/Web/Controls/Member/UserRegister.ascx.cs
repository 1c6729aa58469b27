/*
 * Backs the member registration page. Page_Load finds its controls and, for shop managers, caches
 * a template value. It then runs a validation helper and sends the visitor home if that fails,
 * registers the class with AjaxPro, fills the return address and restaurant name, and redirects
 * users who are already logged in. CheckEmail and CheckNickName return "0" on success, "X" for bad
 * format, or a message. SaveForm runs both checks, then builds a UserInfo, stores it through
 * addUser and logs the new user in. AddArea and WriteSession key on duser.getUserID(), so they
 * rely on a logged-in user, such as the one SaveForm logs in.
 */
using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using sydania.Utility;

using sydania.Model;

namespace sydania.Web.Controls.Member
{
    /// <summary>
    /// 用户注册页面
    /// </summary>
    public class UserRegister : System.Web.UI.UserControl
    {
        #region 变量
        /// <summary>
        /// Filled from FindControl in Page_Load and shows the restaurant name.
        /// </summary>
        private Label lblRest;
        /// <summary>
        /// Page_Load copies the backurl query value into this hidden field, so the value travels
        /// with the form.
        /// </summary>
        private HtmlInputHidden back_url;
        /// <summary>
        /// 返回地址
        /// </summary>
        public string backurl = string.Empty;
        /// <summary>
        /// 登录用户
        /// </summary>
        private sydania.BLL.sydaniaUser duser = new sydania.BLL.sydaniaUser();
        /// <summary>
        /// 用户
        /// </summary>
        private sydania.BLL.User user = new sydania.BLL.User();//用户
        /// <summary>
        /// 地址
        /// </summary>
        private sydania.BLL.Address objAddress = new sydania.BLL.Address();
        /// <summary>
        /// 送餐地区
        /// </summary>
        private sydania.BLL.Shop.DeliverArea objDeliverArea = new sydania.BLL.Shop.DeliverArea();
        /// <summary>
        /// 常用地址
        /// </summary>
        private sydania.BLL.UserCommendArea commend = new sydania.BLL.UserCommendArea();


        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            // Both casts assume the markup holds controls with these IDs. A missing one leaves the
            // field null, and the later Text or Value assignment throws.
            this.lblRest = (Label)this.FindControl("lblRest");
            this.back_url = (HtmlInputHidden)this.FindControl("back_url");

            // Code runs only when a "t" query value is present and the user is a shop manager;
            // every other case falls through the empty branch.
            if (Request.QueryString["t"] == null || !duser.IsShopManager())
            {
            }
            else
            {
                string str = Request.QueryString["t"];
                // Cache is application-wide, so this fixed "template" key is shared by all
                // visitors until it is replaced or evicted.
                System.Web.HttpContext.Current.Cache.Insert("template", str);
            }
            //错误返回
            GarnoLix.ValidateHelper vh = new GarnoLix.ValidateHelper();
            vh.UserRegister_Page_Load<UserRegister>();
            // The helper's result decides whether the page continues; false sends the visitor to
            // the site root.
            if (!vh.UserRegister_Page_Load<UserRegister>())
            {
                Response.Redirect("/");
                // Response.Redirect with one argument ends the request, so the return only makes
                // the stop explicit.
                return;
            }

            // Emits the client proxies that let page script call the methods marked
            // AjaxPro.AjaxMethod below.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(UserRegister));
            backurl = Request.QueryString["backurl"];
            // QueryString yields null for an absent key, so the hidden field then keeps its markup
            // value.
            if (backurl != null)
            {
                this.back_url.Value = backurl.ToString();
            }
            //系统
            sydania.BLL.SydaniaClass d = new sydania.BLL.SydaniaClass();
            this.Page.Title = d.getTitle();
            // Any exception is swallowed, leaving the title from getTitle unprefixed.
            try { this.Page.Title = "注册会员" + this.Page.Title; }catch { }

            //显示用户注册餐馆
            int restId = Global.RequestInt("restID", 3); //餐馆ID
            sydania.BLL.Rest objRest = new sydania.BLL.Rest();
            sydania.Model.RestInfo objInfo = objRest.GetInfo(restId);
            // GetInfo's result is used without a null check, so the lookup must return an object
            // for the page to load.
            lblRest.Text = objInfo.Name;

            //添加已登录跳转
            if (this.duser.IsLogin() == 1)
            {
                // Runs after the restaurant lookup, so a logged-in user still triggers those calls
                // before being redirected.
                Response.Redirect("~/User/Default1.aspx");
            }
        }
        
        /// <summary>
        /// 检查email地址
        /// </summary>
        /// <param name="Email"></param>
        /// <returns></returns>
        [AjaxPro.AjaxMethod]
        public string CheckEmail(string Email)
        {
            if (!System.Text.RegularExpressions.Regex.IsMatch(Email, @"\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*")) return "X";
            
            // Length is checked only after the format check passes; uniqueness is checked last.
            if (!Global.IsLength(Email, 50))
                return "电子邮箱长度不符!";
            else if (!user.checkEmail(Email))
                return "邮箱地址已被占用!";
            else
                return "0";
        }
        /// <summary>
        /// 检查昵称
        /// </summary>
        /// <param name="NickName"></param>
        /// <returns></returns>
        [AjaxPro.AjaxMethod]
        public string CheckNickName(string NickName)
        {
            // Trim is used only for the emptiness test. The 4–16 length check sees the untrimmed
            // name, so "  ab  " (6 chars) passes. A null name throws at Trim.
            if (string.IsNullOrEmpty(NickName.Trim())||!Global.IsLength(NickName, 4, 16))
                return "X";
            else if (!user.checkNickName(NickName))
                return "该昵称已存在，请换一个昵称!";
            else 
                return "0";
        }
        /// <summary>
        /// 保存用户资料注册
        /// </summary>
        /// <param name="NickName">昵称</param>
        /// <param name="Email">邮箱</param>
        /// <param name="Password">密码</param>
        /// <param name="SexId">性别</param>
        /// <param name="ProvinceId">省份</param>
        /// <param name="CityId">城市</param>
        /// <param name="ExtendUserEmail">自定义邮箱</param>
        /// <param name="ContactPerson">联系人</param>
        /// <param name="ContactPhone">联系电话</param>
        /// <param name="ContactMobile">手机号码</param>
        /// <param name="AreaId">送餐地区</param>
        /// <param name="Address">送餐地址</param>
        /// <param name="RegionId">地区ID</param>
        /// <returns>注册信息</returns>
        [AjaxPro.AjaxMethod]
        public string SaveForm(string Email, string NickName, string Password, int SexId, int ProvinceId, int CityId, string ExtendUserEmail, string ContactPerson, string ContactPhone, string ContactMobile, int AreaId, string Address, int RegionId, string NoAreaName, string address,string question,string key)
        {
            
            //检查昵称
            string retStr = CheckNickName(NickName);
            // Any non-"0" result, "X" included, is returned as is, so SaveForm reports the same
            // codes as the single checks.
            if (retStr != "0")
                return retStr;
            //检查Email
            retStr = CheckEmail(Email);
            if (retStr != "0")
                return retStr;
                        
            // Length is checked on the untrimmed password, but the hash below uses the trimmed
            // one.
            if (!Global.IsLength(Password, 6, 16))
                return "密码长度不正确!";

            //封装用户模型        
            UserInfo objInfo = new UserInfo();
            objInfo.NickName = NickName;
            objInfo.Email = Email;
            // The stored hash comes from the trimmed password, while Login receives the untrimmed
            // Password.
            objInfo.Password = new mySecurity().md5(Password.Trim());
            objInfo.Sex = SexId.ToString();
            objInfo.ProvinceID = ProvinceId.ToString();
            objInfo.CityID = CityId.ToString();
            objInfo.Ip = Global.IPAddress;
            objInfo.ExtendEmail = ExtendUserEmail;
            // Province and city go both to the string fields above and, as ints, to the nested
            // UserAddress.
            objInfo.UserAddress.ProvinceId = ProvinceId;
            objInfo.UserAddress.CityId = CityId;
            objInfo.Question = question;
            objInfo.Key = key;
            //执行方式
            int ret = user.addUser(objInfo);
            
            //判断是否成功 
            if (ret == -3)
                return "数据库错误，请与网站管理员联系!";
            else if (ret == -1)
                return "用户名已经有人使用，请更改您的用户名!";
            else
            {
                //写会话session并写入登录次数                
                duser.Login(Email, Password, true);
                // Every addUser result other than -3 and -1 counts as success and yields the same
                // "0" marker as the checks.
                return "0";
            }
        }

        /// <summary>
        /// 添加用户地址
        /// </summary>
        /// <param name="Conpren">联系人</param>
        /// <param name="phone">联系电话</param>
        /// <param name="moble">手机号码</param>
        /// <param name="AreaId">送餐地区</param>
        /// <param name="address">送餐地址</param>
        [AjaxPro.AjaxMethod]
        public int AddArea(string Conpren,string phone,string moble,int AreaId, string address)
        {
            //封装模型
            UserAddressInfo useraddressinfo = new UserAddressInfo();
            // The owner comes from the session user, not from a parameter, so the address belongs
            // to whoever is logged in when script calls this.
            useraddressinfo.UserId = duser.getUserID();
            useraddressinfo.ContactPerson = Conpren;
            useraddressinfo.ContactPhone = phone;
            useraddressinfo.ContactMobile = moble;
            useraddressinfo.AreaId = AreaId;
            useraddressinfo.Address = address;
            // AddAddress's integer result goes straight back to the calling script.
            return user.AddAddress(useraddressinfo);
        }

        /// <summary>
        /// 注册时写入session值
        /// </summary>
        public void WriteSession()//刚注册的用户
        {
            // The key is "reg" plus the user ID, so user 42 gives Session["reg42"] = "42".
            System.Web.HttpContext.Current.Session["reg" + duser.getUserID().ToString()] = duser.getUserID().ToString();
        }
    }
}
