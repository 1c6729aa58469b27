/*
 * Gates pages and controls on licence modules. Each public method is named after the page or
 * control load it serves, and forwards to a private twin. That twin asks
 * SydaniaShopDecrypt.LicenceHelper.PermissionsSettings whether a module is authorised, or, for the
 * area module, how many areas it allows. The six print-submit checks also end the HTTP response
 * with a notice when the print module is not authorised. getTemplate resolves the shop's template
 * name through the ASP.NET application cache and falls back to "default" when the template module
 * is unlicensed or any step throws. The checks read no instance state, so every call asks the
 * licence again.
 */
using System.Web;
using System.Web.Caching;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Reflection;
using System.Security.Cryptography;

namespace GarnoLix
{
    /// <summary>
    /// Groups licence checks by module: print system, member system, integral shop, shop template,
    /// telephone ordering, statistics and area count. The type parameter T on every check is never
    /// referenced in its body, and since the methods take no arguments, callers must always pass a
    /// type argument explicitly.
    /// </summary>
    public class ValidateHelper
    {
        /// <summary>
        /// Public entry for the first print-submit page; its result comes entirely from the private
        /// twin below.
        /// </summary>
        public bool Rest_Manage_RestOrderPrintSubmit1_Page_Load<T>()
        {
            return this._Rest_Manage_RestOrderPrintSubmit1_Page_Load<T>();
        }
        /// <summary>
        /// Checks the PrintSystem module and stops the request when it is not authorised, so the
        /// caller's page never renders its own content in that case.
        /// </summary>
        private bool _Rest_Manage_RestOrderPrintSubmit1_Page_Load<T>()
        {
            // Only an unauthorised PrintSystem result enters this block; an authorised one skips
            // straight to the return.
            if (!SydaniaShopDecrypt.LicenceHelper.PermissionsSettings.IsAuthorizating(SydaniaShopDecrypt.LicenceHelper.Module.PrintSystem))
            {
                HttpContext.Current.Response.Write("您还没有申请打印系统授权！");
                // Response.End in ASP.NET aborts the current request thread, so the return below
                // is normally reached only on the authorised path. Removing this call would let an
                // unlicensed request continue into the page after the notice has been written.
                HttpContext.Current.Response.End();
            }
            // The licence is queried a second time rather than reusing the first result, so the
            // value returned is whatever the licence reports at this moment.
            return SydaniaShopDecrypt.LicenceHelper.PermissionsSettings.IsAuthorizating(SydaniaShopDecrypt.LicenceHelper.Module.PrintSystem);

        }
        /// <summary>
        /// Second print-submit entry, behaving exactly like the first: it writes the same notice
        /// and ends the response when PrintSystem is unauthorised.
        /// </summary>
        public bool Rest_Manage_RestOrderPrintSubmit2_Page_Load<T>()
        {
            return this._Rest_Manage_RestOrderPrintSubmit2_Page_Load<T>();
        }
        /// <summary>
        /// Same body as the first print-submit twin; a change to the notice or the gating rule has
        /// to be repeated in all six copies.
        /// </summary>
        private bool _Rest_Manage_RestOrderPrintSubmit2_Page_Load<T>()
        {
            if (!SydaniaShopDecrypt.LicenceHelper.PermissionsSettings.IsAuthorizating(SydaniaShopDecrypt.LicenceHelper.Module.PrintSystem))
            {
                HttpContext.Current.Response.Write("您还没有申请打印系统授权！");
                HttpContext.Current.Response.End();
            }
            return SydaniaShopDecrypt.LicenceHelper.PermissionsSettings.IsAuthorizating(SydaniaShopDecrypt.LicenceHelper.Module.PrintSystem);

        }
        /// <summary>
        /// Third print-submit entry; the same write-and-end gate on PrintSystem as the others.
        /// </summary>
        public bool Rest_Manage_RestOrderPrintSubmit3_Page_Load<T>()
        {
            return this._Rest_Manage_RestOrderPrintSubmit3_Page_Load<T>();
        }
        private bool _Rest_Manage_RestOrderPrintSubmit3_Page_Load<T>()
        {
            if (!SydaniaShopDecrypt.LicenceHelper.PermissionsSettings.IsAuthorizating(SydaniaShopDecrypt.LicenceHelper.Module.PrintSystem))
            {
                HttpContext.Current.Response.Write("您还没有申请打印系统授权！");
                HttpContext.Current.Response.End();
            }
            return SydaniaShopDecrypt.LicenceHelper.PermissionsSettings.IsAuthorizating(SydaniaShopDecrypt.LicenceHelper.Module.PrintSystem);

        }
        /// <summary>
        /// Fourth print-submit entry; the same PrintSystem gate.
        /// </summary>
        public bool Rest_Manage_RestOrderPrintSubmit4_Page_Load<T>()
        {
            return this._Rest_Manage_RestOrderPrintSubmit4_Page_Load<T>();
        }
        private bool _Rest_Manage_RestOrderPrintSubmit4_Page_Load<T>()
        {
            if (!SydaniaShopDecrypt.LicenceHelper.PermissionsSettings.IsAuthorizating(SydaniaShopDecrypt.LicenceHelper.Module.PrintSystem))
            {
                HttpContext.Current.Response.Write("您还没有申请打印系统授权！");
                HttpContext.Current.Response.End();
            }
            return SydaniaShopDecrypt.LicenceHelper.PermissionsSettings.IsAuthorizating(SydaniaShopDecrypt.LicenceHelper.Module.PrintSystem);

        }
        /// <summary>
        /// Fifth print-submit entry; the same PrintSystem gate.
        /// </summary>
        public bool Rest_Manage_RestOrderPrintSubmit5_Page_Load<T>()
        {
            return this._Rest_Manage_RestOrderPrintSubmit5_Page_Load<T>();
        }
        private bool _Rest_Manage_RestOrderPrintSubmit5_Page_Load<T>()
        {
            if (!SydaniaShopDecrypt.LicenceHelper.PermissionsSettings.IsAuthorizating(SydaniaShopDecrypt.LicenceHelper.Module.PrintSystem))
            {
                HttpContext.Current.Response.Write("您还没有申请打印系统授权！");
                HttpContext.Current.Response.End();
            }
            return SydaniaShopDecrypt.LicenceHelper.PermissionsSettings.IsAuthorizating(SydaniaShopDecrypt.LicenceHelper.Module.PrintSystem);

        }
        /// <summary>
        /// Sixth print-submit entry; the same PrintSystem gate, and the last of the six that write
        /// to the response.
        /// </summary>
        public bool Rest_Manage_RestOrderPrintSubmit6_Page_Load<T>()
        {
            return this._Rest_Manage_RestOrderPrintSubmit6_Page_Load<T>();
        }
        private bool _Rest_Manage_RestOrderPrintSubmit6_Page_Load<T>()
        {
            if (!SydaniaShopDecrypt.LicenceHelper.PermissionsSettings.IsAuthorizating(SydaniaShopDecrypt.LicenceHelper.Module.PrintSystem))
            {
                HttpContext.Current.Response.Write("您还没有申请打印系统授权！");
                HttpContext.Current.Response.End();
            }
            return SydaniaShopDecrypt.LicenceHelper.PermissionsSettings.IsAuthorizating(SydaniaShopDecrypt.LicenceHelper.Module.PrintSystem);

        }
        /// <summary>
        /// PrintSystem check for the simple order control. Unlike the submit pages it only returns
        /// the flag, so the caller decides what to show when it is false.
        /// </summary>
        public bool Controls_Rest_Manage_RestOrderSimple_Page_Load<T>()
        {
            return this._Controls_Rest_Manage_RestOrderSimple_Page_Load<T>();
        }
        private bool _Controls_Rest_Manage_RestOrderSimple_Page_Load<T>()
        {
            return SydaniaShopDecrypt.LicenceHelper.PermissionsSettings.IsAuthorizating(SydaniaShopDecrypt.LicenceHelper.Module.PrintSystem);
        }
        /// <summary>
        /// PrintSystem check for the order print control, with no response side effects.
        /// </summary>
        public bool Controls_Rest_Manage_RestOrderPrint_Page_Load<T>()
        {
            return this._Controls_Rest_Manage_RestOrderPrint_Page_Load<T>();
        }
        private bool _Controls_Rest_Manage_RestOrderPrint_Page_Load<T>()
        {
            return SydaniaShopDecrypt.LicenceHelper.PermissionsSettings.IsAuthorizating(SydaniaShopDecrypt.LicenceHelper.Module.PrintSystem);

        }
        /// <summary>
        /// Returns an int rather than a flag: the number of areas the licence allows for the
        /// AreaSystem module, for the delivery-area update control to compare against.
        /// </summary>
        public int Controls_Rest_Manage_RestDeliveryAreaUpdate_Page_Load<T>()
        {
            return this._Controls_Rest_Manage_RestDeliveryAreaUpdate_Page_Load<T>();
        }
        private int _Controls_Rest_Manage_RestDeliveryAreaUpdate_Page_Load<T>()
        {

            // The count comes straight from the licence layer with no clamping here, so zero or
            // any other value it reports is passed through unchanged.
            return SydaniaShopDecrypt.LicenceHelper.PermissionsSettings.AllowAreaCount(SydaniaShopDecrypt.LicenceHelper.Module.AreaSystem);
        }
        /// <summary>
        /// MemberSystem check for the restaurant master page. This and the following member checks
        /// share the same module, so licensing it switches all of them on together.
        /// </summary>
        public bool MasterPage_Restaurant_Page_Load<T>()
        {
            return this._MasterPage_Restaurant_Page_Load<T>();
        }
        private bool _MasterPage_Restaurant_Page_Load<T>()
        {
            return SydaniaShopDecrypt.LicenceHelper.PermissionsSettings.IsAuthorizating(SydaniaShopDecrypt.LicenceHelper.Module.MemberSystem);

        }
        /// <summary>
        /// MemberSystem check for the shop top control.
        /// </summary>
        public bool Controls_Shop_Top_Page_Load<T>()
        {
            return this._Controls_Shop_Top_Page_Load<T>();
        }
        private bool _Controls_Shop_Top_Page_Load<T>()
        {
            return SydaniaShopDecrypt.LicenceHelper.PermissionsSettings.IsAuthorizating(SydaniaShopDecrypt.LicenceHelper.Module.MemberSystem);
        }
        /// <summary>
        /// MemberSystem check for the order-success information page.
        /// </summary>
        public bool Shop_Order_SuccessOrderInfo_Page_Load<T>()
        {
            return this._Shop_Order_SuccessOrderInfo_Page_Load<T>();
        }
        private bool _Shop_Order_SuccessOrderInfo_Page_Load<T>()
        {
            return SydaniaShopDecrypt.LicenceHelper.PermissionsSettings.IsAuthorizating(SydaniaShopDecrypt.LicenceHelper.Module.MemberSystem);
        }
        /// <summary>
        /// MemberSystem check for the default master page.
        /// </summary>
        public bool DefaultMasterPage_Page_Load<T>()
        {
            return this._DefaultMasterPage_Page_Load<T>();
        }
        private bool _DefaultMasterPage_Page_Load<T>()
        {
            return SydaniaShopDecrypt.LicenceHelper.PermissionsSettings.IsAuthorizating(SydaniaShopDecrypt.LicenceHelper.Module.MemberSystem);
        }
        /// <summary>
        /// MemberSystem check for the member login page.
        /// </summary>
        public bool Member_MemberLogin_Page_Load<T>()
        {
            return this._Member_MemberLogin_Page_Load<T>();
        }
        private bool _Member_MemberLogin_Page_Load<T>()
        {
            return SydaniaShopDecrypt.LicenceHelper.PermissionsSettings.IsAuthorizating(SydaniaShopDecrypt.LicenceHelper.Module.MemberSystem);
        }
        /// <summary>
        /// MemberSystem check for user registration.
        /// </summary>
        public bool UserRegister_Page_Load<T>()
        {
            return this._UserRegister_Page_Load<T>();
        }
        private bool _UserRegister_Page_Load<T>()
        {
            return SydaniaShopDecrypt.LicenceHelper.PermissionsSettings.IsAuthorizating(SydaniaShopDecrypt.LicenceHelper.Module.MemberSystem);

        }
        /// <summary>
        /// MemberSystem check for the personal-space master page.
        /// </summary>
        public bool MasterPage_MyspaceMasterPage_Page_Load<T>()
        {
            return this._MasterPage_MyspaceMasterPage_Page_Load<T>();
        }
        private bool _MasterPage_MyspaceMasterPage_Page_Load<T>()
        {
            return SydaniaShopDecrypt.LicenceHelper.PermissionsSettings.IsAuthorizating(SydaniaShopDecrypt.LicenceHelper.Module.MemberSystem);
        }
        /// <summary>
        /// Forwards to a private method whose name repeats the Page_Load suffix; the public name is
        /// what callers bind to.
        /// </summary>
        public bool Controls_Shop_DeliverAddress_Page_Load<T>()
        {
            return this._Controls_Shop_DeliverAddress_Page_Load_Page_Load<T>();
        }
        private bool _Controls_Shop_DeliverAddress_Page_Load_Page_Load<T>()
        {
            return SydaniaShopDecrypt.LicenceHelper.PermissionsSettings.IsAuthorizating(SydaniaShopDecrypt.LicenceHelper.Module.MemberSystem);
        }
        /// <summary>
        /// MemberSystem check for the meal box.
        /// </summary>
        public bool MealBox_Page_Load<T>()
        {
            return this._MealBox_Page_Load<T>();
        }
        private bool _MealBox_Page_Load<T>()
        {
            return SydaniaShopDecrypt.LicenceHelper.PermissionsSettings.IsAuthorizating(SydaniaShopDecrypt.LicenceHelper.Module.MemberSystem);

        }
        /// <summary>
        /// MemberSystem check for the restaurant's member management page.
        /// </summary>
        public bool Rest_Member_RestManage_Member_Page_Load<T>()
        {
            return this._Rest_Member_RestManage_Member_Page_Load<T>();
        }
        private bool _Rest_Member_RestManage_Member_Page_Load<T>()
        {
            return SydaniaShopDecrypt.LicenceHelper.PermissionsSettings.IsAuthorizating(SydaniaShopDecrypt.LicenceHelper.Module.MemberSystem);
        }
        /// <summary>
        /// The private target's name carries an extra "_Load" segment compared with the public one;
        /// both resolve to the MemberSystem check.
        /// </summary>
        public bool Rest_Manage_RestManage_IntegralInfo_Page_Load<T>()
        {
            return this._Rest_Manage_RestManage_IntegralInfo_Load_Page_Load<T>();
        }
        private bool _Rest_Manage_RestManage_IntegralInfo_Load_Page_Load<T>()
        {
            return SydaniaShopDecrypt.LicenceHelper.PermissionsSettings.IsAuthorizating(SydaniaShopDecrypt.LicenceHelper.Module.MemberSystem);
        }
        /// <summary>
        /// MemberSystem check for the integral management page, distinct from the IntegralShop
        /// module used by the gift pages below.
        /// </summary>
        public bool Rest_Manage_RestManage_Integral_Page_Load<T>()
        {
            return this._Rest_Manage_RestManage_Integral_Page_Load<T>();
        }
        private bool _Rest_Manage_RestManage_Integral_Page_Load<T>()
        {
            return SydaniaShopDecrypt.LicenceHelper.PermissionsSettings.IsAuthorizating(SydaniaShopDecrypt.LicenceHelper.Module.MemberSystem);

        }
        /// <summary>
        /// IntegralShop check for gift management. The gift pages below use IntegralShop, except
        /// the two plain user pages, which check MemberSystem.
        /// </summary>
        public bool Rest_Gift_GiftManage_Page_Load<T>()
        {
            return this._Rest_Gift_GiftManage_Page_Load<T>();
        }
        private bool _Rest_Gift_GiftManage_Page_Load<T>()
        {
            return SydaniaShopDecrypt.LicenceHelper.PermissionsSettings.IsAuthorizating(SydaniaShopDecrypt.LicenceHelper.Module.IntegralShop);
        }
        /// <summary>
        /// IntegralShop check for integral operations.
        /// </summary>
        public bool Rest_Gift_IntegralOperat_Page_Load<T>()
        {
            return this._Rest_Gift_IntegralOperat_Page_Load<T>();
        }
        private bool _Rest_Gift_IntegralOperat_Page_Load<T>()
        {
            return SydaniaShopDecrypt.LicenceHelper.PermissionsSettings.IsAuthorizating(SydaniaShopDecrypt.LicenceHelper.Module.IntegralShop);
        }
        /// <summary>
        /// IntegralShop check for the gift default page.
        /// </summary>
        public bool Rest_Gift_Default_Page_Load<T>()
        {
            return this._Rest_Gift_Default_Page_Load<T>();
        }
        private bool _Rest_Gift_Default_Page_Load<T>()
        {
            return SydaniaShopDecrypt.LicenceHelper.PermissionsSettings.IsAuthorizating(SydaniaShopDecrypt.LicenceHelper.Module.IntegralShop);

        }
        /// <summary>
        /// IntegralShop check for the restaurant-side exchange page.
        /// </summary>
        public bool Rest_Gift_IntegralUserExchange_Page_Load<T>()
        {
            return this._Rest_Gift_IntegralUserExchange_Page_Load<T>();
        }
        private bool _Rest_Gift_IntegralUserExchange_Page_Load<T>()
        {
            return SydaniaShopDecrypt.LicenceHelper.PermissionsSettings.IsAuthorizating(SydaniaShopDecrypt.LicenceHelper.Module.IntegralShop);
        }
        /// <summary>
        /// The plain user gift list checks MemberSystem, while its IntegralShop-suffixed sibling
        /// below checks IntegralShop, so a page can query both modules separately.
        /// </summary>
        public bool User_Gift_GiftList_Page_Load<T>()
        {
            return this._User_Gift_GiftList_Page_Load<T>();
        }
        private bool _User_Gift_GiftList_Page_Load<T>()
        {
            return SydaniaShopDecrypt.LicenceHelper.PermissionsSettings.IsAuthorizating(SydaniaShopDecrypt.LicenceHelper.Module.MemberSystem);

        }
        /// <summary>
        /// IntegralShop counterpart of the user gift list check.
        /// </summary>
        public bool User_Gift_GiftList_IntegralShop_Page_Load<T>()
        {
            return this._User_Gift_GiftList_IntegralShop_Page_Load<T>();
        }
        private bool _User_Gift_GiftList_IntegralShop_Page_Load<T>()
        {
            return SydaniaShopDecrypt.LicenceHelper.PermissionsSettings.IsAuthorizating(SydaniaShopDecrypt.LicenceHelper.Module.IntegralShop);
        }
        /// <summary>
        /// MemberSystem check for the user exchange page; paired with the IntegralShop variant that
        /// follows.
        /// </summary>
        public bool User_Gift_IntegralUserExchange_Page_Load<T>()
        {
            return this._User_Gift_IntegralUserExchange_Page_Load<T>();
        }
        private bool _User_Gift_IntegralUserExchange_Page_Load<T>()
        {
            return SydaniaShopDecrypt.LicenceHelper.PermissionsSettings.IsAuthorizating(SydaniaShopDecrypt.LicenceHelper.Module.MemberSystem);
        }
        /// <summary>
        /// IntegralShop counterpart of the user exchange check.
        /// </summary>
        public bool User_Gift_IntegralUserExchange_IntegralShop_Page_Load<T>()
        {
            return this._User_Gift_IntegralUserExchange_IntegralShop_Page_Load<T>();
        }
        private bool _User_Gift_IntegralUserExchange_IntegralShop_Page_Load<T>()
        {
            return SydaniaShopDecrypt.LicenceHelper.PermissionsSettings.IsAuthorizating(SydaniaShopDecrypt.LicenceHelper.Module.IntegralShop);
        }
        /// <summary>
        /// ShopTemplate check for the template settings page; getTemplate below consults the same
        /// module.
        /// </summary>
        public bool Rest_System_Template_Page_Load<T>()
        {
            return this._Rest_System_Template_Page_Load<T>();
        }
        private bool _Rest_System_Template_Page_Load<T>()
        {
            return SydaniaShopDecrypt.LicenceHelper.PermissionsSettings.IsAuthorizating(SydaniaShopDecrypt.LicenceHelper.Module.ShopTemplate);
        }
        /// <summary>
        /// TelOrderSystem check for the quick order page, the only method here gated on that
        /// module.
        /// </summary>
        public bool Rest_order_QuicklyPlaceOrder_Page_Load<T>()
        {
            return this._Rest_order_QuicklyPlaceOrder_Page_Load<T>();
        }
        private bool _Rest_order_QuicklyPlaceOrder_Page_Load<T>()
        {
            return SydaniaShopDecrypt.LicenceHelper.PermissionsSettings.IsAuthorizating(SydaniaShopDecrypt.LicenceHelper.Module.TelOrderSystem);

        }
        /// <summary>
        /// Statistics check for area sales. The statistics methods from here down all query the
        /// same Statistics module.
        /// </summary>
        public bool Rest_statistics_AreaSales_Page_Load<T>()
        {
            return this._Rest_statistics_AreaSales_Page_Load<T>();
        }
        private bool _Rest_statistics_AreaSales_Page_Load<T>()
        {
            return SydaniaShopDecrypt.LicenceHelper.PermissionsSettings.IsAuthorizating(SydaniaShopDecrypt.LicenceHelper.Module.Statistics);
        }
        public bool Rest_statistics_IsUserStatis_Page_Load<T>()
        {
            return this._Rest_statistics_IsUserStatis_Page_Load<T>();
        }
        private bool _Rest_statistics_IsUserStatis_Page_Load<T>()
        {
            return SydaniaShopDecrypt.LicenceHelper.PermissionsSettings.IsAuthorizating(SydaniaShopDecrypt.LicenceHelper.Module.Statistics);
        }
        /// <summary>
        /// Statistics check for issued-order timing.
        /// </summary>
        public bool Rest_statistics_IssuedOrdersTimeStatis_Page_Load<T>()
        {
            return this._Rest_statistics_IssuedOrdersTimeStatis_Page_Load<T>();
        }
        private bool _Rest_statistics_IssuedOrdersTimeStatis_Page_Load<T>()
        {
            return SydaniaShopDecrypt.LicenceHelper.PermissionsSettings.IsAuthorizating(SydaniaShopDecrypt.LicenceHelper.Module.Statistics);

        }
        public bool Rest_statistics_CitySales_Page_Load<T>()
        {
            return this._Rest_statistics_CitySales_Page_Load<T>();
        }
        private bool _Rest_statistics_CitySales_Page_Load<T>()
        {
            return SydaniaShopDecrypt.LicenceHelper.PermissionsSettings.IsAuthorizating(SydaniaShopDecrypt.LicenceHelper.Module.Statistics);

        }
        /// <summary>
        /// Statistics check for daily sales.
        /// </summary>
        public bool Rest_statistics_SalesDay_Page_Load<T>()
        {
            return this._Rest_statistics_SalesDay_Page_Load<T>();
        }
        private bool _Rest_statistics_SalesDay_Page_Load<T>()
        {
            return SydaniaShopDecrypt.LicenceHelper.PermissionsSettings.IsAuthorizating(SydaniaShopDecrypt.LicenceHelper.Module.Statistics);
        }
        public bool Rest_statistics_SalesMonth_Page_Load<T>()
        {
            return this._Rest_statistics_SalesMonth_Page_Load<T>();
        }
        private bool _Rest_statistics_SalesMonth_Page_Load<T>()
        {
            return SydaniaShopDecrypt.LicenceHelper.PermissionsSettings.IsAuthorizating(SydaniaShopDecrypt.LicenceHelper.Module.Statistics);
        }
        public bool Rest_statistics_SendOrdersTimeStatis_Page_Load<T>()
        {
            return this._Rest_statistics_SendOrdersTimeStatis_Page_Load<T>();
        }
        private bool _Rest_statistics_SendOrdersTimeStatis_Page_Load<T>()
        {
            return SydaniaShopDecrypt.LicenceHelper.PermissionsSettings.IsAuthorizating(SydaniaShopDecrypt.LicenceHelper.Module.Statistics);
        }
        /// <summary>
        /// Statistics check for monthly user registrations.
        /// </summary>
        public bool Rest_statistics_UserRegisterMonth_Page_Load<T>()
        {
            return this._Rest_statistics_UserRegisterMonth_Page_Load<T>();
        }
        private bool _Rest_statistics_UserRegisterMonth_Page_Load<T>()
        {
            return SydaniaShopDecrypt.LicenceHelper.PermissionsSettings.IsAuthorizating(SydaniaShopDecrypt.LicenceHelper.Module.Statistics);
        }
        public bool Rest_statistics_UserRegisterSales_Page_Load<T>()
        {
            return this._Rest_statistics_UserRegisterSales_Page_Load<T>();
        }
        private bool _Rest_statistics_UserRegisterSales_Page_Load<T>()
        {
            return SydaniaShopDecrypt.LicenceHelper.PermissionsSettings.IsAuthorizating(SydaniaShopDecrypt.LicenceHelper.Module.Statistics);
        }
        /// <summary>
        /// Statistics check for zone sales, the last of the statistics group.
        /// </summary>
        public bool Rest_statistics_ZoneSales_Page_Load<T>()
        {
            return this._Rest_statistics_ZoneSales_Page_Load<T>();
        }
        private bool _Rest_statistics_ZoneSales_Page_Load<T>()
        {
            return SydaniaShopDecrypt.LicenceHelper.PermissionsSettings.IsAuthorizating(SydaniaShopDecrypt.LicenceHelper.Module.Statistics);

        }

        /// <summary>
        /// Public, mutable field whose initial value equals the fallback literal used by
        /// _getTemplate. _getTemplate writes the literal "default" itself, so changing this field
        /// does not change that fallback.
        /// </summary>
        public string DefaultTemplate = "default";

        /// <summary>
        /// Returns the active template name for the current request; all the resolution logic is in
        /// _getTemplate.
        /// </summary>
        public string getTemplate()
        {
            return _getTemplate();
        }

        /// <summary>
        /// Resolves the template name and always reads the result back from the application cache
        /// under the "template" key.
        /// </summary>
        private string _getTemplate()
        {
            // Any exception in the licence check, the template query or the cache writes falls
            // through to the catch, which forces "default".
            try
            {

                
                // When ShopTemplate is unlicensed, the else branch overwrites any cached name with
                // "default" on every call.
                if (SydaniaShopDecrypt.LicenceHelper.PermissionsSettings.IsAuthorizating(SydaniaShopDecrypt.LicenceHelper.Module.ShopTemplate))
                {

                    // The database is queried only when this cache lookup is null, and the lookup
                    // uses the key spelled as written here.
                    if (System.Web.HttpContext.Current.Cache.Get("temlplate") == null)
                    {

                        // Loads the template record through the business layer; a null model means
                        // no template is configured.
                        sydania.BLL.Template bll = new sydania.BLL.Template();
                        sydania.Model.TemplateInfo model = bll.GetTemplate();

                        // A found record stores its FileName, otherwise "default". Cache.Insert
                        // replaces any existing entry under the same key.
                        if (model != null)
                            System.Web.HttpContext.Current.Cache.Insert("template", model.FileName);
                        else
                            System.Web.HttpContext.Current.Cache.Insert("template", "default");
                    }
                   
                }
                else
                    System.Web.HttpContext.Current.Cache.Insert("template", "default");

                
            }
            catch
            {
                // Fallback after any failure; if this insert also throws, the exception leaves the
                // method.
                System.Web.HttpContext.Current.Cache.Insert("template", "default");
            }
            // ToString is called on the cached value directly. The result depends on a "template"
            // entry existing in the cache at this point.
            return System.Web.HttpContext.Current.Cache["template"].ToString();
        }


        /// <summary>
        /// Nested holder of four public static, mutable strings. Each is 32 hexadecimal characters,
        /// the length of an MD5 digest written in hex.
        /// </summary>
        public class MD5_ASCX
        {
            /// <summary>
            /// The field names pair each string with a user control name (deliver address, top,
            /// meal box, deliver menu); what they are compared against is not shown here.
            /// </summary>
            public static string MD5_DeliverAddress = "5E201340BC486C118F87FB70EDADCE12";
            public static string MD5_Top = "D63B6CB653D0E9590CC05878C0599F51";
            public static string MD5_MealBox = "DAAFF1B26875076E302C29C5AA463174";
            public static string MD5_DeliverMenu = "A3755D101E8D1B4BA31A21FD58C2B914";
        }


    }
}
