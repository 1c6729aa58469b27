using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Web;
using sydania.BLL;
using sydania.BLL.admin;
using sydania.Model;
using sydania.Model.admin;
using sydania.Utility;
using Xunit;
using User = sydania.BLL.User;

namespace sydania.Tests
{
    /// <summary>
    /// Member accounts (M1-M7): register, complete the profile, log in and out, recover a
    /// password, the member home, the profile pages and the delivery addresses, through the classes
    /// the pages and their AJAX calls use (BLL -> DataProviders -> SQL stand-in -> MariaDB).
    /// </summary>
    [Collection("Site")]
    public class MemberAccountTests
    {
        private readonly SiteFixture site;
        private static Data data;
        private static readonly object gate = new object();

        public MemberAccountTests(SiteFixture site)
        {
            this.site = site;
            lock (gate)
            {
                if (data == null) data = new Data(site);
            }
        }

        /// <summary>Two buildings, 会员楼9甲 and 会员楼9乙, in region 会员区9 of city 6.</summary>
        private sealed class Data
        {
            public int RegionId, AreaA, AreaB;

            public Data(SiteFixture site)
            {
                HttpContext.Current = null;
                Regional regional = new Regional();
                Address address = new Address();
                // The address pages look buildings up in province 6, city 6 only (their GetAreaList
                // passes these ids): the install makes both, and the site owner picks them from the
                // province and city lists to add the test's buildings there.
                int provinceId = SiteFixture.IdOf(address.GetProvinceTable(), "本站省份");
                AddressInfo ai = new AddressInfo();
                ai.ProvinceId = provinceId;
                int cityId = SiteFixture.IdOf(address.GetCityTable(ai), "本站城市");
                Assert.Equal(6, provinceId);
                Assert.Equal(6, cityId);
                Region region = new Region();
                region.RegionName = "会员区9";
                region.CityID = cityId;
                region.ProvinceID = provinceId;
                regional.RegionAdd(region);
                ai = new AddressInfo();
                ai.CityId = cityId;
                RegionId = SiteFixture.IdOf(address.GetRegionTable(ai), "会员区9");
                Zone zone = new Zone();
                zone.ZoneName = "会员片9";
                zone.RegionId = RegionId;
                zone.CityID = cityId;
                zone.ProvinceID = provinceId;
                regional.ZoneAdd(zone);
                ai = new AddressInfo();
                ai.RegionId = RegionId;
                int zoneId = SiteFixture.IdOf(address.GetZoneTable(ai), "会员片9");
                // the building directory (S12) adds standard buildings
                foreach (string name in new[] { "会员楼9甲", "会员楼9乙" })
                {
                    ai = new AddressInfo();
                    ai.ProvinceId = provinceId;
                    ai.CityId = cityId;
                    ai.RegionId = RegionId;
                    ai.ZoneId = zoneId;
                    ai.AreaName = name;
                    ai.AreaAddress = name + "1号";
                    ai.AreaLabel = "";
                    ai.AreaState = "1";
                    Assert.Equal(1, address.UpdateBuildingAddress(ai));
                }
                DataTable areas = new User().getList(zoneId.ToString(), "4");
                AreaA = SiteFixture.IdOf(areas, "会员楼9甲");
                AreaB = SiteFixture.IdOf(areas, "会员楼9乙");
            }
        }

        /// <summary>Registers through the register form's AJAX call and returns the member cookie it writes.</summary>
        private static HttpCookie Register(string email, string nickName, string password)
        {
            SiteFixture.Request("http://127.0.0.1/Member/Register.aspx");
            string result = new sydania.Web.Controls.Member.UserRegister().SaveForm(email, nickName, password, 1, 0, 0, "", "", "", "", 0, "", 0, "", "", "出生城市", "北京");
            Assert.Equal("0", result);
            return HttpContext.Current.Response.Cookies.Get("sydaniaMember");
        }

        /// <summary>A request with the member cookie, as the browser sends it.</summary>
        private static void As(HttpCookie member, string url = "http://127.0.0.1/User/Default.aspx")
        {
            SiteFixture.Request(url, member);
        }

        private static bool CanLogin(string email, string password)
        {
            SiteFixture.Request("http://127.0.0.1/Member/ajax/AjaxLogin.aspx");
            return new sydaniaUser().Login(email, password, false);
        }

        // M1: the form's checks refuse a taken email and nickname; the registration logs the new
        // member in, and the address given on the form is saved for that member.
        [Fact]
        public void M1_RegisterLogsInAndSavesTheAddress()
        {
            HttpCookie member = Register("reg9@example.com", "注册会员九", "pass123");
            As(member);
            int userId = new sydaniaUser().getUserID();
            Assert.True(userId > 1);

            var form = new sydania.Web.Controls.Member.UserRegister();
            Assert.Equal("邮箱地址已被占用!", form.CheckEmail("reg9@example.com"));
            Assert.Equal("该昵称已存在，请换一个昵称!", form.CheckNickName("注册会员九"));
            Assert.Equal("邮箱地址已被占用!", form.SaveForm("reg9@example.com", "另一个昵称九", "pass123", 0, 0, 0, "", "", "", "", 0, "", 0, "", "", "", ""));
            Assert.Equal("0", form.CheckEmail("reg9b@example.com"));

            Assert.Equal(1, form.AddArea("注册人", "010-9999", "13900009999", data.AreaA, "3层"));
            IList<UserAddressInfo> list = new User().GetAddressList(userId);
            Assert.Single(list);
            Assert.Equal("会员楼9甲", list[0].AreaName);

            // A member's ?t= on the register page leaves the site's template alone.
            As(member, "http://127.0.0.1/Member/Register.aspx?t=reg9");
            form.Page = new System.Web.UI.Page();
            typeof(System.Web.UI.Page).GetMethod("SetContext", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form.Page, new object[] { HttpContext.Current });
            form.GetType().GetMethod("Page_Load", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });
            Assert.NotEqual("reg9", HttpRuntime.Cache["template"]);
        }

        // M2: after registering, the member completes the profile; a birthday that isn't a date
        // is refused.
        [Fact]
        public void M2_RegisterSuccessCompletesTheProfile()
        {
            HttpCookie member = Register("profile9@example.com", "资料会员九", "pass123");
            As(member, "http://127.0.0.1/Member/RegisterSuccess.aspx");
            var control = new Controls_Member_RegisterSuccess();
            Assert.Equal("您的出生日期无效！", control.SubmitForm("李九", "010-1234", "13900000009", "1990-13-45", "9999", "", 0));
            Assert.Equal("0", control.SubmitForm("李九", "010-1234", "13900000009", "1990-03-15", "9999", "li9@msn.example", 1));

            UserInfo info = new User().GetUserInfo(new sydaniaUser().getUserID().ToString());
            Assert.Equal("李九", info.UserDetail.TrueName);
            Assert.Equal("13900000009", info.UserDetail.Mobile);
            Assert.Equal(1, info.UserDetail.PrivacyClass);
            Assert.Equal(new DateTime(1990, 3, 15), DateTime.Parse(info.UserDetail.BirthDay).Date);
        }

        // M3: a wrong password and a wrong captcha are refused; the login writes the member cookie
        // that every page reads, and logging out clears it.
        [Fact]
        public void M3_LoginAndLogout()
        {
            Register("login9@example.com", "登录会员九", "pass123");
            SiteFixture.Request("http://127.0.0.1/Member/Login.aspx");
            sydaniaUser du = new sydaniaUser();
            Assert.False(du.Login("login9@example.com", "wrong1", true));
            Assert.Equal("登录密码不正确！", du.ErrorMessage);
            Assert.False(du.Login("nobody9@example.com", "pass123", true));
            Assert.Equal("用户名称不存在！", du.ErrorMessage);

            // the captcha login box: the code is kept in a cookie by the captcha image
            SiteFixture.Request("http://127.0.0.1/checkCode.aspx");
            CheckCode.SetCheckCode("ABCD");
            HttpCookie code = HttpContext.Current.Response.Cookies.Get("sydaniaCheckCode");
            SiteFixture.Request("http://127.0.0.1/Member/Login.aspx", code);
            var box = new sydania.Web.Controls.Member.UserLogin();
            Assert.Equal("2", box.Login("login9@example.com", "pass123", "WXYZ"));
            Assert.Equal("1", box.Login("login9@example.com", "pass123", "abcd"));
            HttpCookie member = HttpContext.Current.Response.Cookies.Get("sydaniaMember");

            As(member);
            Assert.Equal(1, new sydaniaUser().IsLogin());
            Assert.Equal("登录会员九", new sydaniaUser().getUserNickName());
            new sydaniaUser().logout();
            As(HttpContext.Current.Response.Cookies.Get("sydaniaMember"));
            Assert.Equal(-1, new sydaniaUser().IsLogin());
        }

        // M4: the security question is found by email or by nickname; a wrong answer is refused;
        // the new password is set whichever of the two the visitor gave.
        [Fact]
        public void M4_RecoverThePasswordByTheQuestion()
        {
            Register("forget9@example.com", "忘记会员九", "pass123");
            ForgetPasswordRequest();
            var page = new Template_Default_Controls_Member_ForgetPassword();
            Assert.Equal("邮箱不存在!", page.CheckEmail("nobody9@example.com"));
            Assert.Equal("0", page.CheckEmail("忘记会员九"));
            Assert.Equal("出生城市", page.getQ("forget9@example.com"));
            Assert.Equal("出生城市", page.getQ("忘记会员九"));
            Assert.Equal("答案有误!请重新输入!", page.CheckKey("forget9@example.com", "上海"));
            // The password changes only after the right answer.
            Assert.Equal("操作有误!", page.changeP("newpass9", "forget9@example.com"));
            Assert.Equal("1", page.CheckKey("forget9@example.com", "北京"));

            Assert.Equal("1", page.changeP("newpass9", "forget9@example.com"));
            Assert.True(CanLogin("forget9@example.com", "newpass9"));
            ForgetPasswordRequest();
            Assert.Equal("1", new Template_Default_Controls_Member_ForgetPassword().CheckKey("忘记会员九", "北京"));
            Assert.Equal("1", new Template_Default_Controls_Member_ForgetPassword().changeP("newpass99", "忘记会员九"));
            Assert.True(CanLogin("forget9@example.com", "newpass99"));
            Assert.False(CanLogin("forget9@example.com", "newpass9"));
        }

        /// <summary>The page's request with a session, as the AJAX handler gives it.</summary>
        private static void ForgetPasswordRequest()
        {
            SiteFixture.Request("http://127.0.0.1/User/ForgetPassword.aspx");
            System.Web.SessionState.SessionStateUtility.AddHttpSessionStateToContext(HttpContext.Current,
                new System.Web.SessionState.HttpSessionStateContainer("forget9", new System.Web.SessionState.SessionStateItemCollection(),
                    new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, System.Web.SessionState.SessionStateMode.InProc, false));
        }

        // M5: the member home shows the sign-up points, no orders yet, and the avatar ids.
        [Fact]
        public void M5_MemberHome()
        {
            HttpCookie member = Register("home9@example.com", "主页会员九", "pass123");
            As(member);
            int userId = new sydaniaUser().getUserID();
            IntegralInfo points = new Integral().GetIntegralAll(userId);
            Assert.Equal(new Integral().GetRegIntegral(), points.ExpendIntegral);
            Assert.Equal(0, new Order().getStateOrderCount(-3));
            Assert.Equal(0, new Order().getStateOrderCount(0));

            User user = new User();
            Assert.True(user.SetHeadPhoto(userId, 91) && user.SetHeadPhoto2(userId, 92) && user.SetHeadPhoto3(userId, 93));
            Assert.Equal("91,92,93", new User_Default().GetCurrentHeadPhotoId());
        }

        // M6: the profile, the password (the old one must match), the security question, the
        // signature and the friend target are saved for the member who is logged in.
        [Fact]
        public void M6_EditProfilePasswordQuestionSignAndFriendTarget()
        {
            HttpCookie member = Register("edit9@example.com", "资料修改九", "pass123");
            As(member);
            string userId = new sydaniaUser().getUserID().ToString();
            Assert.Equal("0", new User_ModifyBasicInfo().SaveForm(0, "王九", "13800000009", "010-9", "w9@msn.example", "90009"));

            var password = new Controls_User_UserModifyPassword();
            Assert.Equal("原密码不正确!", password.ChangePassword("wrong1", "pass999"));
            Assert.Equal("新密码长度不正确!", password.ChangePassword("pass123", "abc"));
            Assert.Equal("0", password.ChangePassword("pass123", "pass999"));

            As(member);
            var question = new User_Member_MemberQuestion();
            Assert.Equal("原密码不正确!", question.ChangeQuestion("pass123", "最爱吃什么", "饺子"));
            Assert.Equal("0", question.ChangeQuestion("pass999", "最爱吃什么", "饺子"));
            Assert.Equal("-1", question.validatePwd("pass123"));

            Assert.Equal("0", new Controls_User_UserModifySign().SaveForm("天天订餐", "不吃辣"));
            UserInfo target = new UserInfo();
            target.UserId = userId;
            target.UserDetail.FriendTarget = "2,3";
            User user = new User();
            Assert.True(user.ModifyFriendTarget(target));

            UserInfo info = user.GetUserInfo(userId);
            Assert.Equal("0", info.Sex);
            Assert.Equal("王九", info.UserDetail.TrueName);
            Assert.Equal("90009", info.UserDetail.Qq);
            Assert.Equal("最爱吃什么", info.Question);
            Assert.Equal("饺子", info.Key);
            Assert.Equal("2,3", info.UserDetail.FriendTarget);
            Assert.Equal("天天订餐", user.GetSign(userId).Sign);
            Assert.True(CanLogin("edit9@example.com", "pass999"));
        }

        // M7: addresses are added (five at most), found by building name, edited and deleted; the
        // last one can't be deleted.
        [Fact]
        public void M7_ManageDeliveryAddresses()
        {
            HttpCookie member = Register("addr9@example.com", "地址会员九", "pass123");
            As(member, "http://127.0.0.1/User/UserAddressAppend.aspx");
            var append = new User_UserAddressAppend();
            StandardAreaListInfo found = append.GetAreaList(data.RegionId, "楼9乙", 1, 10);
            Assert.Single(found.Items);
            Assert.Equal(data.AreaB, found.Items[0].Id);
            Assert.Equal(2, append.GetAreaList(data.RegionId, "", 1, 10).PageInfo.TotalCount);

            Assert.True(append.AppendAddress("公司地址", "张九", "010-5555-12", "13900000001", data.AreaA, "5层"));
            Assert.True(append.AppendAddress("家庭地址", "李九", "010-6666", "13900000002", data.AreaB, "2单元"));
            for (int i = 0; i < 3; i++)
                Assert.True(append.AppendAddress("其他" + i, "王九", "", "13900000003", data.AreaA, "1层"));
            Assert.False(append.AppendAddress("第六个", "赵九", "", "13900000004", data.AreaA, "1层"));

            var list = new Controls_User_UserAddressList();
            IList<UserAddressInfo> addresses = list.GetAddressList();
            Assert.Equal(5, addresses.Count);
            Assert.Equal("会员楼9乙", addresses[1].AreaName);
            // Another member deletes none of them.
            As(Register("addr9b@example.com", "地址会员九乙", "pass123"), "http://127.0.0.1/User/UserAddressList.aspx");
            Assert.Equal("更新失败", new Controls_MyDelivery_MyAddress().DelAddress(addresses[0].Id));

            As(member, "http://127.0.0.1/User/UserAddressEdit.aspx?Id=" + addresses[0].Id);
            Assert.True(new User_UserAddressEdit().SaveAddressEdit(addresses[0].Id, "公司地址", "张九九", "010-5555", "13900000001", data.AreaB, "6层"));
            UserAddressInfo edited = new User().GetAddressInfo(addresses[0].Id, addresses[0].UserId);
            Assert.Equal("张九九", edited.ContactPerson);
            Assert.Equal("会员楼9乙", edited.AreaName);

            for (int i = 0; i < 4; i++)
                Assert.Equal("0", list.DelAddress(addresses[i].Id));
            Assert.Equal("无法删除，至少存在一个地址", list.DelAddress(addresses[4].Id));
            Assert.Single(list.GetAddressList());
        }
    }
}
