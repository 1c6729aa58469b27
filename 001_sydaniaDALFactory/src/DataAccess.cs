/*
 * Loads data-access implementations by reflection, choosing them at run time from configuration. A
 * static string read once from the WebDAL app setting names both an assembly and the root
 * namespace of its classes. Each Create method appends a fixed class name to that string, loads
 * the assembly by name and creates the class through its public parameterless constructor. The
 * result is cast to an interface from sydania.IDAL, so callers never reference the concrete data
 * layer. No instance is cached and the only shared state is the configured name, so the methods
 * can be called in any order.
 */
using System.Reflection;
using System.Configuration;
using sydania.IDAL;
namespace sydania.DALFactory
{
	/// <summary>
	/// Abstract Factory
	/// </summary>
	public sealed class DataAccess
	{
		/// <summary>
		/// The private constructor means the type is used only through its static Create methods
		/// and is never instantiated.
		/// </summary>
		private DataAccess()
		{
		}
		/// <summary>
		/// Read once, when the class is first touched, so editing the setting in a running process
		/// has no effect until the application domain restarts. The value must be both the loadable
		/// assembly name and the namespace prefix of its classes. For example, with sydania.DAL,
		/// CreateOrder loads assembly sydania.DAL and creates sydania.DAL.Order. If the key is
		/// absent the field is null, and every Create call then throws ArgumentNullException from
		/// Assembly.Load.
		/// </summary>
		private static readonly string path=ConfigurationManager.AppSettings["WebDAL"];		
		//菜谱表菜式
		public static ISuiteMenu CreateSuiteMenu()
		{
			// The concatenation gives the full type name that the loaded assembly must contain.
			// Renaming a class or namespace on the implementation side therefore shows up only at
			// run time, not at compile time.
			string ClassNamespace=path + ".SuiteMenu";
			// Assembly.CreateInstance returns null rather than throwing when no type of that name
			// exists, and the cast passes null through, so a wrong class name reaches the caller
			// as a null result. A type that exists but does not implement ISuiteMenu throws
			// InvalidCastException at the cast instead.
			ISuiteMenu SuiteMenu=(ISuiteMenu)Assembly.Load(path).CreateInstance(ClassNamespace);
			return SuiteMenu;
		}
		//餐厅订单表
		public static IOrder CreateOrder()
		{
			// Every call builds a separate Order object, so two results of CreateOrder share no
			// instance state between them.
			string ClassNamespace=path + ".Order";
			IOrder Order=(IOrder)Assembly.Load(path).CreateInstance(ClassNamespace);
			return Order;
		}
		//餐厅订单导航表
		public static IOrderNavigation CreateOrderNavigation()
		{
			// The assembly is loaded by name on each call. After the first load, the runtime
			// returns the assembly already loaded in the domain instead of reading it again.
			string ClassNamespace=path + ".OrderNavigation";
			IOrderNavigation OrderNavigation=(IOrderNavigation)Assembly.Load(path).CreateInstance(ClassNamespace);
			return OrderNavigation;
		}
		//餐厅表
		public static IRest CreateRest()
		{
			string ClassNamespace=path + ".Rest";
			IRest Rest=(IRest)Assembly.Load(path).CreateInstance(ClassNamespace);
			return Rest;
		}
        //餐厅类
        public static IRestClass CreateRestClass()
        {
            // Each factory differs only in the class-name suffix and the cast target. A new table
            // needs three things: an interface in sydania.IDAL, a class with the matching short
            // name under the configured namespace, and a method of this same shape.
            string ClassNamespace = path + ".RestClass";
            IRestClass RestClass = (IRestClass)Assembly.Load(path).CreateInstance(ClassNamespace);
            return RestClass;
        }
		//餐厅点评信息表
		public static IShopComments CreateShopComments()
		{
			string ClassNamespace=path + ".ShopComments";
			IShopComments ShopComments=(IShopComments)Assembly.Load(path).CreateInstance(ClassNamespace);
			return ShopComments;
		}
		//菜式表
		public static IMenuTable CreateMenuTable()
		{
			string ClassNamespace=path + ".MenuTable";
			IMenuTable MenuTable=(IMenuTable)Assembly.Load(path).CreateInstance(ClassNamespace);
			return MenuTable;
		}
		//菜式分类
		public static IMenuClass CreateMenuClass()
		{
			string ClassNamespace=path + ".MenuClass";
			IMenuClass MenuClass=(IMenuClass)Assembly.Load(path).CreateInstance(ClassNamespace);
			return MenuClass;
		}
		//口味
		public static IFoodMode CreateFoodMode()
		{
			string ClassNamespace=path + ".FoodMode";
			IFoodMode FoodMode=(IFoodMode)Assembly.Load(path).CreateInstance(ClassNamespace);
			return FoodMode;
		}
		//发货时间
		public static IDeliverTime CreateDeliverTime()
		{
			string ClassNamespace=path + ".DeliverTime";
			IDeliverTime DeliverTime=(IDeliverTime)Assembly.Load(path).CreateInstance(ClassNamespace);
			return DeliverTime;
		}
		//用户配送地址
		public static IAddress CreateAddress()
		{
			string ClassNamespace=path + ".Address";
			IAddress Address=(IAddress)Assembly.Load(path).CreateInstance(ClassNamespace);
			return Address;
		}
        /// <summary>
        /// Calls from several threads share only the read-only path field, and each gets its own
        /// object.
        /// </summary>
        public static IRestBulletin CreateRestBulletin()
        {
            string ClassNamespace = path + ".RestBulletin";
            IRestBulletin RestBulletin = (IRestBulletin)Assembly.Load(path).CreateInstance(ClassNamespace);
            return RestBulletin;
        }
        public static IUserUploadFile CreateUserUploadFile()
        {
            string ClassNamespace = path + ".UserUploadFile";
            IUserUploadFile UserUploadFile = (IUserUploadFile)Assembly.Load(path).CreateInstance(ClassNamespace);
            return UserUploadFile;
        }
        /// <summary>
        /// The local variable shadows nothing outside this method. The class looked up is User
        /// directly under the configured namespace.
        /// </summary>
        public static IUser CreateUser()
        {
            string ClassNamespace = path + ".User";
            IUser User = (IUser)Assembly.Load(path).CreateInstance(ClassNamespace);
            return User;
        }
        public static IUserRestCollect CreateUserRestCollect()
        {
            string ClassNamespace = path + ".UserRestCollect";
            IUserRestCollect UserRestCollect = (IUserRestCollect)Assembly.Load(path).CreateInstance(ClassNamespace);
            return UserRestCollect;
        }
        public static IIntegral CreateIntegral()
        {
            string ClassNamespace = path + ".Integral";
            IIntegral Integral = (IIntegral)Assembly.Load(path).CreateInstance(ClassNamespace);
            return Integral;
        }
        public static INews CreateNews()
        {
            string ClassNamespace = path + ".News";
            INews News = (INews)Assembly.Load(path).CreateInstance(ClassNamespace);
            return News;
        }
        public static INewsClass CreateNewsClass()
        {
            string ClassNamespace = path + ".NewsClass";
            INewsClass NewsClass = (INewsClass)Assembly.Load(path).CreateInstance(ClassNamespace);
            return NewsClass;
        }
        public static INewsComment CreateNewsComment()
        {
            string ClassNamespace = path + ".NewsComment";
            INewsComment NewsComment = (INewsComment)Assembly.Load(path).CreateInstance(ClassNamespace);
            return NewsComment;
        }
        public static IUserFaculty CreateUserFaculty()
        {
            string ClassNamespace = path + ".UserFaculty";
            IUserFaculty UserFaculty = (IUserFaculty)Assembly.Load(path).CreateInstance(ClassNamespace);
            return UserFaculty;
        }
        public static IShield CreateShield()
        {
            string ClassNamespace = path + ".Shield";
            IShield Shield = (IShield)Assembly.Load(path).CreateInstance(ClassNamespace);
            return Shield;
        }
        public static IBuildingClass CreateBuildingClass()
        {
            string ClassNamespace = path + ".BuildingClass";
            IBuildingClass BuildingClass = (IBuildingClass)Assembly.Load(path).CreateInstance(ClassNamespace);
            return BuildingClass;
        }
        public static IRestMap CreateRestMap()
        {
            string ClassNamespace = path + ".RestMap";
            IRestMap RestMap = (IRestMap)Assembly.Load(path).CreateInstance(ClassNamespace);
            return RestMap;
        }

        /// <summary>
        /// The interface sits in an admin sub-namespace of sydania.IDAL. The implementing class is
        /// still expected at the root of the configured namespace, as path plus .AdminUser, not
        /// under a matching sub-namespace.
        /// </summary>
        public static sydania.IDAL.admin.IAdminUser CreateAdminUser()
        {
            string ClassNamespace = path + ".AdminUser";
            sydania.IDAL.admin.IAdminUser AdminUser = (sydania.IDAL.admin.IAdminUser)Assembly.Load(path).CreateInstance(ClassNamespace);
            return AdminUser;
        }
        /// <summary>
        /// As with AdminUser, the interface's Msn sub-namespace is not mirrored in the looked-up
        /// name, which is path plus .MsnChat.
        /// </summary>
        public static sydania.IDAL.Msn.IMsnChat CreateMsnChat()
        {
            string ClassNamespace = path + ".MsnChat";
            sydania.IDAL.Msn.IMsnChat MsnChat = (sydania.IDAL.Msn.IMsnChat)Assembly.Load(path).CreateInstance(ClassNamespace);
            return MsnChat;
        }
        /// <summary>
        /// The Complain sub-namespace of the interface is likewise not part of the class name, so
        /// the implementation must sit at the namespace root.
        /// </summary>
        public static sydania.IDAL.Complain.IComplain CreateComplain()
        {
            string ClassNamespace = path + ".Complain";
            sydania.IDAL.Complain.IComplain Complain = (sydania.IDAL.Complain.IComplain)Assembly.Load(path).CreateInstance(ClassNamespace);
            return Complain;
        }
        public static IOrderSubmit CreateOrderSubmit()
        {
            string ClassNamespace = path + ".OrderSubmit";
            IOrderSubmit OrderSubmit = (IOrderSubmit)Assembly.Load(path).CreateInstance(ClassNamespace);
            return OrderSubmit;
        }
        /// <summary>
        /// The suffix must match the implementing class's short name exactly, including case, since
        /// CreateInstance is called without an ignore-case option.
        /// </summary>
        public static ICps CreateCps()
        {
            string ClassNamespace = path + ".Cps";
            ICps Cps = (ICps)Assembly.Load(path).CreateInstance(ClassNamespace);
            return Cps;
        }
        public static IHotLabel CreateHotLabel()
        {
            string ClassNamespace = path + ".HotLabel";
            IHotLabel HotLabel = (IHotLabel)Assembly.Load(path).CreateInstance(ClassNamespace);
            return HotLabel;
        }
        public static IHotLabelToRest CreateHotLabelToRest()
        {
            string ClassNamespace = path + ".HotLabelToRest";
            IHotLabelToRest HotLabelToRest = (IHotLabelToRest)Assembly.Load(path).CreateInstance(ClassNamespace);
            return HotLabelToRest;
        }
        public static IAdminWSR CreateAdminWSR()
        {
            string ClassNamespace = path + ".AdminWSR";
            IAdminWSR AdminWSR = (IAdminWSR)Assembly.Load(path).CreateInstance(ClassNamespace);
            return AdminWSR;
        }
        public static IUserManageWSR CreateUserManageWSR()
        {
            string ClassNamespace = path + ".UserManageWSR";
            IUserManageWSR UserManageWSR = (IUserManageWSR)Assembly.Load(path).CreateInstance(ClassNamespace);
            return UserManageWSR;
        }
        public static IGift CreateGift()
        {
            string ClassNamespace = path + ".Gift";
            IGift Gift = (IGift)Assembly.Load(path).CreateInstance(ClassNamespace);
            return Gift;
        }
        public static ITempInfo CreateTempInfo()
        {
            string ClassNamespace = path + ".TempInfo";
            ITempInfo TempInfo = (ITempInfo)Assembly.Load(path).CreateInstance(ClassNamespace);
            return TempInfo;
        }
        public static IOnlineService CreateOnlineService()
        {
            string ClassNamespace = path + ".OnlineService";
            IOnlineService OnlineService = (IOnlineService)Assembly.Load(path).CreateInstance(ClassNamespace);
            return OnlineService;
        }
        public static IChat CreateChat()
        {
            string ClassNamespace = path + ".Chat";
            IChat Chat = (IChat)Assembly.Load(path).CreateInstance(ClassNamespace);
            return Chat;
        }
        public static IFriend CreateFriend()
        {
            string ClassNamespace = path + ".Friend";
            IFriend Friend = (IFriend)Assembly.Load(path).CreateInstance(ClassNamespace);
            return Friend;
        }
        public static ISpread CreateSpread()
        {
            string ClassNamespace = path + ".Spread";
            ISpread Spread = (ISpread)Assembly.Load(path).CreateInstance(ClassNamespace);
            return Spread;
        }
        public static IPremium CreatePremium()
        {
            string ClassNamespace = path + ".Premium";
            // The underscore in the local name has no effect; the object is created exactly as in
            // the other methods.
            IPremium _Premium = (IPremium)Assembly.Load(path).CreateInstance(ClassNamespace);
            return _Premium;
        }
        public static IRestStyle CreateRestStyle()
        {
            string ClassNamespace = path + ".RestStyle";
            IRestStyle RestStyle = (IRestStyle)Assembly.Load(path).CreateInstance(ClassNamespace);
            return RestStyle;
        }
        public static IUserQuestion CreateUserQuestion()
        {
            string ClassNamespace = path + ".UserQuestion";
            IUserQuestion UserQuestion = (IUserQuestion)Assembly.Load(path).CreateInstance(ClassNamespace);
            return UserQuestion;
        }
        public static IHandBook CreateHandBook()
        {
            string ClassNamespace = path + ".HandBook";
            IHandBook HandBook = (IHandBook)Assembly.Load(path).CreateInstance(ClassNamespace);
            return HandBook;
        }
        public static IUserCommendRestaurant CreateUserCommendRestaurant()
        {
            string ClassNamespace = path + ".UserCommendRestaurant";
            IUserCommendRestaurant UserCommendRestaurant = (IUserCommendRestaurant)Assembly.Load(path).CreateInstance(ClassNamespace);
            return UserCommendRestaurant;
        }
        public static IGiftClass CreateGiftClass()
        {
            string ClassNamespace = path + ".GiftClass";
            IGiftClass GiftClass = (IGiftClass)Assembly.Load(path).CreateInstance(ClassNamespace);
            return GiftClass;
        }
        /// <summary>
        /// Like every other factory, this does no initialisation beyond the parameterless
        /// constructor. Any setup the object needs must happen in that constructor or in later
        /// calls by the caller.
        /// </summary>
        public static IOrderOperate CreateOrderOperate()
        {
            string ClassNamespace = path + ".OrderOperate";
            IOrderOperate OrderOperate = (IOrderOperate)Assembly.Load(path).CreateInstance(ClassNamespace);
            return OrderOperate;
        }
        /// <summary>
        /// 配送地址类
        /// </summary>
        public static sydania.IDAL.Shop.IDeliverArea CreateShopDeliverArea()
        {
            // Here the implementation is looked up in a Shop sub-namespace. With path set to
            // sydania.DAL, the type name is sydania.DAL.Shop.DeliverArea, still inside the same
            // assembly.
            string ClassNamespace = path + ".Shop.DeliverArea";            
            // Returned without a local variable. A null from CreateInstance still passes through
            // the cast unchanged, so callers see null when the class is missing.
            return (sydania.IDAL.Shop.IDeliverArea)Assembly.Load(path).CreateInstance(ClassNamespace);
        }
        public static sydania.IDAL.Location.IArea CreateLocationArea()
        {
            // The class is expected under a Location sub-namespace of the configured assembly,
            // mirroring the interface's sydania.IDAL.Location namespace.
            string ClassNamespace = path + ".Location.Area";
            return (sydania.IDAL.Location.IArea)Assembly.Load(path).CreateInstance(ClassNamespace);           
        }
        /// <summary>
        /// 一折厅
        /// </summary>
        public static sydania.IDAL.Activity.OnePrice CreateOnePrice()
        {
            string ClassNamespace = path + ".Activity.OnePrice";
            return (sydania.IDAL.Activity.OnePrice)Assembly.Load(path).CreateInstance(ClassNamespace);
        }
        public static sydania.IDAL.Activity.IIntegralSale CreateActivityIntegralSale()
        {
            // The Activity sub-namespace is mirrored here as it is for OnePrice, giving path plus
            // .Activity.IntegralSale.
            string ClassNamespace=path +".Activity.IntegralSale";
            return (sydania.IDAL.Activity.IIntegralSale)Assembly.Load(path).CreateInstance(ClassNamespace);
        }
        public static IUserCommendArea CreateUserCommendArea()
        {
            string ClassNamespace = path + ".UserCommendArea";
            return (IUserCommendArea)Assembly.Load(path).CreateInstance(ClassNamespace);
        }
        public static IShopState CreateShopState()
        {
            // The interface is in the root IDAL namespace, but the class is looked up under Shop.
            // This is the reverse of AdminUser, whose interface is nested while its class is not.
            string ClassNamespace = path + ".Shop.ShopState";
            return (IShopState)Assembly.Load(path).CreateInstance(ClassNamespace);
        }
        public static IAreaManagerSet CreateManagerSet()
        {
            // The method name drops the Area prefix, but the looked-up class keeps it, so the
            // implementation must be named AreaManagerSet.
            string ClassNamespace = path + ".AreaManagerSet";
            return (IAreaManagerSet)Assembly.Load(path).CreateInstance(ClassNamespace);
        }
        public static IUserComplain CreateUserComplain()
        {
            string ClassNamespace = path + ".UserComplain";
            return (IUserComplain)Assembly.Load(path).CreateInstance(ClassNamespace);
        }
        public static IUserOrderRate CreateUserOrderRate()
        {
            string ClassNamespace = path + ".UserOrderRate";
            return (IUserOrderRate)Assembly.Load(path).CreateInstance(ClassNamespace);
        }
        public static IServiceRest CreateServiceRest()
        {
            string ClassNamespace = path + ".ServiceRest";
            return (IServiceRest)Assembly.Load(path).CreateInstance(ClassNamespace);
        }
        public static ISystemSQL CreateSystemSQL()
        {
            // Resolved the same way as the others. The returned object's behaviour depends
            // entirely on the class found in the configured assembly.
            string ClassNamespace = path + ".SystemSQL";
            return (ISystemSQL)Assembly.Load(path).CreateInstance(ClassNamespace);
        }
        public static ITemplateInfo CreateTemplateInfo()
        {
            // The class looked up is Template, not TemplateInfo. The implementing class must carry
            // that shorter name even though the interface is ITemplateInfo.
            string ClassNamespace = path + ".Template";
            return (ITemplateInfo)Assembly.Load(path).CreateInstance(ClassNamespace);
        }

	}
}
