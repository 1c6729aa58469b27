/*
 * Shows the licence status of an installation and edits a single record text file. On every
 * request Page_Load asks the licence helper whether the domain is valid. It then fills one public
 * HTML string per licensed module, plus links for the allowed domain, for the markup to write out.
 * Each module string is either a start-to-end validity span or a red unauthorised marker. The two
 * button handlers share filepath: one overwrites the file with the text box content, and the other
 * loads the file back into the box, creating the file empty if it is absent.
 */
using System;
using System.Data;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Rest_System_Info : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Each field holds ready-made HTML and is reassigned by Page_Load on every request, postbacks
    /// included.
    /// </summary>
    public string AreaStr = "";
    public string PrintStr = "";
    public string HintStr = "";
    public string MemberStr = "";
    public string AllowDomainStr = "";
    public string IntegralShopStr = "";
    public string ShopTemplateStr = "";
    public string TelOrderStr = "";
    public string StatisticsStr = "";
    /// <summary>
    /// The path is resolved when the page object is built, which needs HttpContext.Current. Both
    /// button handlers read and write this one file under App_Data.
    /// </summary>
    public string filepath = System.Web.HttpContext.Current.Server.MapPath("~/App_Data/Records.txt");



    protected void Page_Load(object sender, EventArgs e)
    {
        // Page_Load runs before a postback's click handler, so this reset clears old text while a
        // message the handler sets on the same request still shows.
        lblMsg.Text = "";
        bool validDomain = MelriRixDecrypt.LicenceHelper.PermissionsSettings.VilidateDomain();
        // The area count is fetched before the domain check because both branches display it.
        int areacount = MelriRixDecrypt.LicenceHelper.PermissionsSettings.AllowAreaCount(MelriRixDecrypt.LicenceHelper.Module.AreaSystem);

        sydania.BLL.sydaniaUser bullogin = new sydania.BLL.sydaniaUser();
        bullogin.checkLogin();

        // With an invalid domain no module dates are looked up. The area line still shows the
        // count, every other module gets the red marker, and the domain line gets a plain
        // placeholder.
        if (!validDomain)
        {
            //楼宇
            AreaStr = "楼宇数限制<span style='color:Red'>" + areacount + "</span>个";

            PrintStr = "<span style='color:red'>未授权</span>";
            HintStr = "<span style='color:red'>未授权</span>";
            MemberStr = "<span style='color:red'>未授权</span>";
            AllowDomainStr = "暂无";

            //积分商城，店铺模板，电话点餐，统计分析
            IntegralShopStr = "<span style='color:red'>未授权</span>";
            ShopTemplateStr = "<span style='color:red'>未授权</span>";
            TelOrderStr = "<span style='color:red'>未授权</span>";
            StatisticsStr = "<span style='color:red'>未授权</span>";
        }
        else
        {
            //板块
            #region 楼宇
            if (MelriRixDecrypt.LicenceHelper.PermissionsSettings.IsAuthorizating(MelriRixDecrypt.LicenceHelper.Module.AreaSystem))
            {
                // GetTime must return a start and an end joined by '&'. Without a second part
                // arraytime[1] throws, and a part that DateTime.Parse cannot read under the server
                // culture throws FormatException. Every region below repeats this parse for its
                // own module.
                string[] arraytime = MelriRixDecrypt.LicenceHelper.PermissionsSettings.GetTime(MelriRixDecrypt.LicenceHelper.Module.AreaSystem).Split('&');
                DateTime datetime = DateTime.Parse(arraytime[0].ToString());
                // The date is shown as year, month and day with unit characters, and any time of
                // day is dropped.
                string starttimestr = datetime.ToString("yyyy年MM月dd日");
                datetime = DateTime.Parse(arraytime[1].ToString());
                string endtimestr = datetime.ToString("yyyy年MM月dd日");




                // An authorised area module shows both its validity span and the allowed count.
                // When unauthorised it falls back to the count alone, unlike the other modules,
                // which show the marker.
                AreaStr = "有效期<span style='color:Red'>从" + starttimestr + "到" + endtimestr + "</span>&nbsp;&nbsp;&nbsp;&nbsp;楼宇数量<span style='color:red'>" + areacount + "</span>个";
            }
            else
            {
                AreaStr = "楼宇数限制<span style='color:Red'>" + areacount + "</span>个";
            }
            #endregion

            #region 打印
            // From here each region tests one module and writes its validity span when authorised
            // or the red marker otherwise. Only the target field and the module argument differ.
            if (MelriRixDecrypt.LicenceHelper.PermissionsSettings.IsAuthorizating(MelriRixDecrypt.LicenceHelper.Module.PrintSystem))
            {
                string[] arraytime = MelriRixDecrypt.LicenceHelper.PermissionsSettings.GetTime(MelriRixDecrypt.LicenceHelper.Module.PrintSystem).Split('&');
                DateTime datetime = DateTime.Parse(arraytime[0].ToString());
                string starttimestr = datetime.ToString("yyyy年MM月dd日");
                datetime = DateTime.Parse(arraytime[1].ToString());
                string endtimestr = datetime.ToString("yyyy年MM月dd日");

                PrintStr = "有效期<span style='color:Red'>从" + starttimestr + "到" + endtimestr + "</span>";
            }
            else
            {
                PrintStr = "<span style='color:red'>未授权</span>";
            }
            #endregion

            #region 提示
            if (MelriRixDecrypt.LicenceHelper.PermissionsSettings.IsAuthorizating(MelriRixDecrypt.LicenceHelper.Module.HintSystem))
            {
                string[] arraytime = MelriRixDecrypt.LicenceHelper.PermissionsSettings.GetTime(MelriRixDecrypt.LicenceHelper.Module.HintSystem).Split('&');
                DateTime datetime = DateTime.Parse(arraytime[0].ToString());
                string starttimestr = datetime.ToString("yyyy年MM月dd日");
                datetime = DateTime.Parse(arraytime[1].ToString());
                string endtimestr = datetime.ToString("yyyy年MM月dd日");

                HintStr = "有效期<span style='color:Red'>从" + starttimestr + "到" + endtimestr + "</span>";
            }
            else
            {
                HintStr = "<span style='color:red'>未授权</span>";
            }
            #endregion

            #region 会员
            if (MelriRixDecrypt.LicenceHelper.PermissionsSettings.IsAuthorizating(MelriRixDecrypt.LicenceHelper.Module.MemberSystem))
            {
                string[] arraytime = MelriRixDecrypt.LicenceHelper.PermissionsSettings.GetTime(MelriRixDecrypt.LicenceHelper.Module.MemberSystem).Split('&');
                DateTime datetime = DateTime.Parse(arraytime[0].ToString());
                string starttimestr = datetime.ToString("yyyy年MM月dd日");
                datetime = DateTime.Parse(arraytime[1].ToString());
                string endtimestr = datetime.ToString("yyyy年MM月dd日");

                MemberStr = "有效期<span style='color:Red'>从" + starttimestr + "到" + endtimestr + "</span>";
            }
            else
            {
                MemberStr = "<span style='color:red'>未授权</span>";
            }
            #endregion

            #region 积分商城
            if (MelriRixDecrypt.LicenceHelper.PermissionsSettings.IsAuthorizating(MelriRixDecrypt.LicenceHelper.Module.IntegralShop))
            {
                string[] arraytime = MelriRixDecrypt.LicenceHelper.PermissionsSettings.GetTime(MelriRixDecrypt.LicenceHelper.Module.IntegralShop).Split('&');
                DateTime datetime = DateTime.Parse(arraytime[0].ToString());
                string starttimestr = datetime.ToString("yyyy年MM月dd日");
                datetime = DateTime.Parse(arraytime[1].ToString());
                string endtimestr = datetime.ToString("yyyy年MM月dd日");

                IntegralShopStr = "有效期<span style='color:Red'>从" + starttimestr + "到" + endtimestr + "</span>";
            }
            else
            {
                IntegralShopStr = "<span style='color:red'>未授权</span>";
            }
            #endregion

            #region 店铺模板
            if (MelriRixDecrypt.LicenceHelper.PermissionsSettings.IsAuthorizating(MelriRixDecrypt.LicenceHelper.Module.ShopTemplate))
            {
                string[] arraytime = MelriRixDecrypt.LicenceHelper.PermissionsSettings.GetTime(MelriRixDecrypt.LicenceHelper.Module.ShopTemplate).Split('&');
                DateTime datetime = DateTime.Parse(arraytime[0].ToString());
                string starttimestr = datetime.ToString("yyyy年MM月dd日");
                datetime = DateTime.Parse(arraytime[1].ToString());
                string endtimestr = datetime.ToString("yyyy年MM月dd日");

                ShopTemplateStr = "有效期<span style='color:Red'>从" + starttimestr + "到" + endtimestr + "</span>";
            }
            else
            {
                ShopTemplateStr = "<span style='color:red'>未授权</span>";
            }
            #endregion

            #region 电话点餐
            if (MelriRixDecrypt.LicenceHelper.PermissionsSettings.IsAuthorizating(MelriRixDecrypt.LicenceHelper.Module.TelOrderSystem))
            {
                string[] arraytime = MelriRixDecrypt.LicenceHelper.PermissionsSettings.GetTime(MelriRixDecrypt.LicenceHelper.Module.TelOrderSystem).Split('&');
                DateTime datetime = DateTime.Parse(arraytime[0].ToString());
                string starttimestr = datetime.ToString("yyyy年MM月dd日");
                datetime = DateTime.Parse(arraytime[1].ToString());
                string endtimestr = datetime.ToString("yyyy年MM月dd日");

                TelOrderStr = "有效期<span style='color:Red'>从" + starttimestr + "到" + endtimestr + "</span>";
            }
            else
            {
                TelOrderStr = "<span style='color:red'>未授权</span>";
            }
            #endregion

            #region 统计分析
            if (MelriRixDecrypt.LicenceHelper.PermissionsSettings.IsAuthorizating(MelriRixDecrypt.LicenceHelper.Module.Statistics))
            {
                string[] arraytime = MelriRixDecrypt.LicenceHelper.PermissionsSettings.GetTime(MelriRixDecrypt.LicenceHelper.Module.Statistics).Split('&');
                DateTime datetime = DateTime.Parse(arraytime[0].ToString());
                string starttimestr = datetime.ToString("yyyy年MM月dd日");
                datetime = DateTime.Parse(arraytime[1].ToString());
                string endtimestr = datetime.ToString("yyyy年MM月dd日");

                StatisticsStr = "有效期<span style='color:Red'>从" + starttimestr + "到" + endtimestr + "</span>";
            }
            else
            {
                StatisticsStr = "<span style='color:red'>未授权</span>";
            }
            #endregion


            string domain = MelriRixDecrypt.LicenceHelper.PermissionsSettings.GetDomain();
            if (MelriRixDecrypt.LicenceHelper.PermissionsSettings.GetIsAddW())
            {
                if (domain.IndexOf("www.") != -1)
                {
                    AllowDomainStr = "<a href='http://" + domain + "'>" + domain + "</a>或者<a href='http://" + domain.Substring(domain.IndexOf("www.") + 4) + "'>" + domain.Substring(domain.IndexOf("www.") + 4) + "</a>";
                }
                else
                {
                    AllowDomainStr = "<a href='http://www." + domain + "'>www." + domain + "</a>或者<a href='http://" + domain + "'>" + domain + "</a>";
                }
            }
            else
            {
                AllowDomainStr = "<a href='http://" + domain + "'>" + domain + "</a>";
            }
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Only a null or empty box is refused; whitespace-only text is saved.
        if (string.IsNullOrEmpty(txtRecord.Text))
        {
            lblMsg.Text = "<span style='color:red;'>请填写备案信息！</span>";
        }
        else
        {
            // OpenOrCreate keeps an existing file, so SetLength(0) is what truncates it. Without
            // that step, a shorter text would leave the tail of the old content behind.
            FileStream fs = new FileStream(filepath, FileMode.OpenOrCreate);  //filepath读取文件的路径

            fs.SetLength(0);

            // GetBytes never emits the byte order mark, so the file holds only the UTF-8 bytes of
            // the text.
            Byte[] info = new System.Text.UTF8Encoding(true).GetBytes(txtRecord.Text);

            fs.Write(info, 0, info.Length);

            fs.Close();

            lblMsg.Text = "<span style='color:red;'>修改成功！</span>";
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        // A missing file is created empty and the text box is left as it was; only an existing
        // file is read.
        if (!System.IO.File.Exists(filepath))
        {
            System.IO.File.Create(filepath).Close();
        }
        else
        {
            System.IO.StreamReader objReaderp = System.IO.File.OpenText(filepath);
            System.Text.StringBuilder stb = new System.Text.StringBuilder();
            string str = null;
            // ReadLine strips line endings and the lines are appended with no separator, so a
            // multi-line record comes back as one line.
            while ((str = objReaderp.ReadLine()) != null)
            {
                stb.Append(str);
            }
            objReaderp.Close();
            txtRecord.Text = stb.ToString();
        }
    }

    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }
}
