/*
 * Data access for member accounts: it implements sydania.IDAL.IUser over one shared SqlDataport
 * held in dp. It covers login, registration, profiles, interests, signatures, addresses,
 * favourites, head photos, password recovery, rating, bank details and admin review. Most methods
 * follow one path: add named parameters to dp, run a stored procedure through it, then map the
 * returned DataRow, DataTable, DataSet or scalar onto sydania.Model objects, a bool or an int
 * code. A few methods build SQL text directly instead, with strings passed through EscapeSql and
 * ids kept as ints. Because every method works on the same dp, and Login replaces it, calls on one
 * User object share that instance, and only some methods reset parameters before adding their own.
 */
using System;
using System.Data;
using System.Xml;
using System.Configuration;
namespace sydania.DataProviders
{
    /// <summary>
    /// Each public method maps one IUser operation onto a procedure or SQL text. A result that is
    /// not found comes back as null, an empty object, an empty list, false or a numeric code,
    /// depending on the method, so callers must follow each member's own convention.
    /// </summary>
    public class User:sydania.IDAL.IUser
    {
        /// <summary>
        /// Used by every method for parameters and execution. Login assigns a new instance here.
        /// Only Login, AddAddress, AddAddressNotValidCount and UpdateUserPass call DelParamenters
        /// or ClearSqlPareamters before adding values.
        /// </summary>
        private SqlDataport dp = new SqlDataport();

        /// <summary>
        /// Doubles every single quote so a value can sit inside a quoted SQL literal, and turns
        /// null into an empty string; for example O'Brien becomes O''Brien.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// 会员登陆
        /// </summary>
        /// <param name="userinfo">包含用户信息的实体类</param>
        /// <returns>data中的字段：别名          列名        备注
        /// 状态           RetValue        0成功 1密码错误 3账户状态问题
        /// id             id              用户的标识id
        /// name           name            用户名
        /// password       password        密码
        /// email          email           电子邮件
        /// class          class           用户类型 0系统管理员 98普通管理员 99一级审核员 其它试听会员或正式会员
        /// regTime        regTime         注册时间
        /// infoNum        infoNum         会员添加资源数量
        /// integral       integral        积分
        /// expend         expend          消费
        /// spread         spread          可传播的积分
        /// ip             ip              用户最后一次登录的ip
        /// twentyethFlag  twentyethFlag   0两部都通过 1邮箱通过 2手机通过 3两步都未通过
        /// </returns>
        public DataRow Login(sydania.Model.UserInfo userinfo, string loginModel)
        {
            String sp = "sp_login";
            // This assigns the field, not a local, so every later call on this User object also
            // uses the new instance.
            dp = new SqlDataport();
            dp.DelParamenters();
            dp.addParamenters("@userID", userinfo.UserId);
            dp.addParamenters("@userName", userinfo.UserName);
            dp.addParamenters("@userEmail", userinfo.Email);
            dp.addParamenters("@password", userinfo.Password);
            // userinfo.UserDetail is dereferenced here, so a null UserDetail throws before the try
            // block is reached.
            dp.addParamenters("@ip", userinfo.UserDetail.IP);
            // All three identifiers (id, name and email) are always sent, together with loginModel
            // under @loginField, whichever one the caller filled in.
            dp.addParamenters("@loginField", loginModel);
            try
            {
                // Any exception thrown while executing is caught and turned into null, which is
                // the same value a null row would give.
                return dp.execSPGetDataRow(sp, dp.getSqlParameters());
            }
            catch
            {
                return null;
            }
        }

        public sydania.Model.UserSimpleInfo GetUserSimpleInfo(int UserId)
        {
            // @UserId is added to the shared dp without any reset first.
            dp.addParamenters("@UserId", UserId);
            DataRow dr = dp.execSPGetDataRow("sp_Member_SimpleInfo_getInfoById");
            // A null row means no match, and the method then returns null instead of an empty
            // model.
            if (dr != null)
            {
                sydania.Model.UserSimpleInfo userInfo = new sydania.Model.UserSimpleInfo();
                // Each column is turned into text and parsed. A DBNull column becomes an empty
                // string, which int.Parse rejects with FormatException, and nothing here catches
                // that exception.
                userInfo.Id = int.Parse(dr["Id"].ToString());
                userInfo.Name = dr["Name"].ToString();
                userInfo.Password = dr["Password"].ToString();
                userInfo.Email = dr["Email"].ToString();
                userInfo.NickName = dr["NickName"].ToString();
                userInfo.Photo =int.Parse( dr["Photo"].ToString());
                userInfo.Photo2 = int.Parse(dr["Photo2"].ToString());
                userInfo.Photo3 = int.Parse(dr["Photo3"].ToString());
                userInfo.Sex = int.Parse(dr["Sex"].ToString());
                userInfo.ProvinceId = int.Parse(dr["ProvinceId"].ToString());
                userInfo.CityId = int.Parse(dr["CityId"].ToString());
                userInfo.Integral = int.Parse(dr["Integral"].ToString());
                // Convert.ToDateTime on a string uses the current culture, so the text form of
                // RegTime must suit it.
                userInfo.RegTime = Convert.ToDateTime(dr["RegTime"].ToString());
                userInfo.UserRate = Convert.ToInt32(dr["UserRate"].ToString());
                return userInfo;
            }
            else
            {
                return null;
            }
        }

        public sydania.Model.UserSimpleInfo GetUserSimpleInfoByName(string Name)
        {
            // Same mapping as GetUserSimpleInfo, keyed by name instead of id.
            dp.addParamenters("@Name", Name);
            DataRow dr = dp.execSPGetDataRow("sp_Member_SimpleInfo_getInfoByName");
            if (dr != null)
            {
                // Unlike GetUserSimpleInfo, Photo2, Photo3 and UserRate are not read here, so they
                // keep whatever the model's constructor sets.
                sydania.Model.UserSimpleInfo userInfo = new sydania.Model.UserSimpleInfo();
                userInfo.Id = int.Parse(dr["Id"].ToString());
                userInfo.Name = dr["Name"].ToString();
                userInfo.Password = dr["Password"].ToString();
                userInfo.Email = dr["Email"].ToString();
                userInfo.NickName = dr["NickName"].ToString();
                userInfo.Photo = int.Parse(dr["Photo"].ToString());
                userInfo.Sex = int.Parse(dr["Sex"].ToString());
                userInfo.ProvinceId = int.Parse(dr["ProvinceId"].ToString());
                userInfo.CityId =int.Parse( dr["CityId"].ToString());
                userInfo.Integral = int.Parse(dr["Integral"].ToString());
                userInfo.RegTime =Convert.ToDateTime( dr["RegTime"].ToString());
                return userInfo;
            }
            else
            {
                return null;
            }
        }

        public DataRow GetUserSimpleInfoByNickName(string nickName)
        {
            // The nickname goes into the SQL text between single quotes, which is why it passes
            // through EscapeSql. Only rows with state=0 qualify. The LEFT JOIN keeps users who
            // have no tbl_userIntegral row, and for them Integral is DBNull.
            string sql = @"SELECT
		        Data.id AS Id,
		        Data.[Name],
		        Data.password AS Password,
		        Data.email AS Email,
		        Data.nickName AS NickName,
		        Data.sex AS Sex,
		        Data.regTime AS RegTime,
		        Data.photo AS Photo,
		        Data.provinceID AS ProvinceId,
		        Data.cityID AS CityId,
		        Integral.Integral,Data.Question as Question,Data.[Key] as [Key]
	        FROM
		        tbl_user AS Data LEFT JOIN tbl_userIntegral AS Integral
		        ON Integral.userID=Data.id
	        WHERE Data.NickName='" + EscapeSql(nickName) + "' AND state=0";
            try
            {
                // The raw row is returned, unlike the other lookups, so callers read columns such
                // as Question and Key by their aliases. Any exception is turned into null.
                return dp.getRowResult(sql);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public sydania.Model.UserSimpleInfo GetUserSimpleInfoByEmail(string Email, int IsLike)
        {
            dp.addParamenters("@Email", Email);
            // IsLike is passed to the procedure unchanged alongside the email.
            dp.addParamenters("@IsLike", IsLike);
            DataRow dr = dp.execSPGetDataRow("sp_Member_SimpleInfo_getInfoByEmail");
            if (dr != null)
            {
                sydania.Model.UserSimpleInfo userInfo = new sydania.Model.UserSimpleInfo();
                userInfo.Id = int.Parse(dr["Id"].ToString());
                userInfo.Name = dr["Name"].ToString();
                userInfo.Password = dr["Password"].ToString();
                userInfo.Email = dr["Email"].ToString();
                userInfo.NickName = dr["NickName"].ToString();
                userInfo.Photo = int.Parse(dr["Photo"].ToString());
                userInfo.Sex = int.Parse(dr["Sex"].ToString());
                userInfo.ProvinceId = int.Parse(dr["ProvinceId"].ToString());
                userInfo.CityId = int.Parse(dr["CityId"].ToString());
                userInfo.Integral = int.Parse(dr["Integral"].ToString());
                // float.Parse uses the current culture, so the decimal separator stored in the
                // text must match it.
                userInfo.ExpendIntegral = float.Parse(dr["expendIntegral"].ToString());
                userInfo.SpreadIntegral = float.Parse(dr["spreadIntegral"].ToString());
                userInfo.RegTime = Convert.ToDateTime(dr["RegTime"].ToString());
                userInfo.UserRate = Convert.ToInt32(dr["UserRate"].ToString());
                return userInfo;
            }
            else
            {
                return null;
            }
        }

        public bool V3UserLoginInfoUpdate(int UserId, string Email)
        {
            dp.addParamenters("@UserId", UserId);
            dp.addParamenters("@Email", Email);
            // Returns true only when the scalar is positive; zero or a negative value gives false.
            if (dp.execSPScalar("sp_Member_V3User_LoginInfo_update") > 0)
                return true;
            return false;
        }
        /// <summary>
        /// 获取会员详细资料
        /// </summary>
        /// <param name="userId">会员Id</param>
        public sydania.Model.UserInfo GetUserInfo(string userId)
        {
            // The model is created before the query but is dropped when no row comes back, so an
            // unknown id yields null.
            sydania.Model.UserInfo userInfo = new sydania.Model.UserInfo();
            dp.addParamenters("@id", userId);
            DataRow dr = dp.execSPGetDataRow("sp_Member_getUserInfo");
            if (dr == null)
                return null;
            // Ids stay as strings in this model. Only photo, privacyClass, UserRate and IsCs are
            // parsed, and those throw FormatException on DBNull or non-numeric text.
            userInfo.UserId = dr["id"].ToString();
            userInfo.UserName = dr["Name"].ToString();
            userInfo.Password = dr["password"].ToString();
            userInfo.Sex = dr["sex"].ToString();
            userInfo.ProvinceID = dr["provinceID"].ToString();
            userInfo.CityID = dr["cityID"].ToString();
            userInfo.CityName = dr["CityName"].ToString();//城市
            userInfo.NickName = dr["nickName"].ToString();//昵称
            userInfo.Photo = int.Parse(dr["photo"].ToString());//头像Id

            userInfo.UserDetail.TrueName = dr["trueName"].ToString();//真实姓名
            userInfo.UserDetail.BirthDay = dr["birthDay"].ToString();//生日
            userInfo.UserDetail.Mobile = dr["mobile"].ToString();//手机
            userInfo.UserDetail.Phone = dr["phone"].ToString();//电话
            userInfo.UserDetail.Msn = dr["msn"].ToString();//msn
            userInfo.UserDetail.Qq = dr["qq"].ToString();//qq
            userInfo.UserDetail.Note = dr["note"].ToString();//备注
            userInfo.UserDetail.FriendTarget = dr["frieldTarget"].ToString();
            userInfo.UserDetail.Interest = dr["interest"].ToString();
            userInfo.UserDetail.PrivacyClass = int.Parse(dr["privacyClass"].ToString());//手机和电子邮件显示设置
            userInfo.UserRate = int.Parse(dr["UserRate"].ToString());
            userInfo.Email = dr["email"].ToString();
            userInfo.IsCs = int.Parse(dr["IsCs"].ToString());
            userInfo.Question = dr["Question"].ToString();
            userInfo.Key = dr["Key"].ToString();
            return userInfo;
        }
        /// <summary>
        /// 获取交朋友目标类别
        /// </summary>
        /// <returns>data中的字段：别名         列名        备注
        /// classId          classId          整数
        /// className        className        字符串
        /// </returns>
        public DataTable GetFriendTargetClass()
        {

            // No parameters are added, and the table is returned exactly as the procedure produced
            // it.
            return dp.execSPGetDataTable("sp_Member_getFriendTargetClass");
        }
        /// <summary>
        /// 获取个人爱好
        /// </summary>
        /// <param name="UserId">会员Id</param>
        public sydania.Model.UserInterestInfo GetInterest(int UserId)
        {
            // The returned object is never null. When there is no row, or the XML cannot be read,
            // it comes back empty or only partly filled.
            sydania.Model.UserInterestInfo interestInfo = new sydania.Model.UserInterestInfo();
            dp.addParamenters("@UserId", UserId);
            DataTable dt = dp.execSPGetDataTable("sp_Member_getInterest");
            if (dt != null && dt.Rows.Count > 0)
            {
                // The interest column holds one XML element whose attributes carry the ten
                // interests. An empty value makes LoadXml throw, and the catch below absorbs it.
                string interest = dt.Rows[0]["interest"].ToString();
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, loading stored text does not fetch external DTDs or entities.
                xmlDoc.XmlResolver = null;
                try
                {
                    xmlDoc.LoadXml(interest);
                    XmlElement xmlRoot = xmlDoc.DocumentElement;
                    // Indexing a missing attribute returns null, so .Value then throws
                    // NullReferenceException. Properties assigned before that point keep their
                    // values, because the catch block is empty.
                    interestInfo.Food = xmlRoot.Attributes["喜欢的食物"].Value;
                    interestInfo.Sport = xmlRoot.Attributes["喜欢的运动"].Value;
                    interestInfo.Book = xmlRoot.Attributes["喜欢的图书"].Value;
                    interestInfo.Movie = xmlRoot.Attributes["喜欢的电影"].Value;
                    interestInfo.Music = xmlRoot.Attributes["喜欢的音乐"].Value;
                    interestInfo.Play = xmlRoot.Attributes["喜欢的棋牌"].Value;
                    interestInfo.Tour = xmlRoot.Attributes["喜欢的旅游区"].Value;
                    interestInfo.Smoking = xmlRoot.Attributes["吸烟"].Value;
                    interestInfo.Drinking = xmlRoot.Attributes["喝酒"].Value;
                    interestInfo.Faith = xmlRoot.Attributes["宗教信仰"].Value;
                    // Forces a full garbage collection after each successful parse.
                    GC.Collect();
                }
                catch
                {

                }
            }
            return interestInfo;
        }

        /// <summary>
        /// 更新个人爱好
        /// </summary>
        /// <returns>true 成功 false 更新失败</returns>
        public bool ModifyInterest(int UserId, sydania.Model.UserInterestInfo objInfo)
        {
            // The template already holds all ten attributes, empty, so every indexer below finds
            // its attribute. They are the same names GetInterest reads back.
            string interestXml = "<Root 喜欢的食物=\"\" 喜欢的运动=\"\" 喜欢的图书=\"\" 喜欢的电影=\"\" 喜欢的音乐=\"\" 喜欢的棋牌=\"\" 喜欢的旅游区=\"\" 吸烟=\"\" 喝酒=\"\" 宗教信仰=\"\" />";
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.LoadXml(interestXml);
                XmlElement xmlRoot = xmldoc.DocumentElement;
                xmlRoot.Attributes["喜欢的食物"].Value = objInfo.Food;
                xmlRoot.Attributes["喜欢的运动"].Value = objInfo.Sport;
                xmlRoot.Attributes["喜欢的图书"].Value = objInfo.Book;
                xmlRoot.Attributes["喜欢的电影"].Value = objInfo.Movie;
                xmlRoot.Attributes["喜欢的音乐"].Value = objInfo.Music;
                xmlRoot.Attributes["喜欢的棋牌"].Value = objInfo.Play;
                xmlRoot.Attributes["喜欢的旅游区"].Value = objInfo.Tour;
                xmlRoot.Attributes["吸烟"].Value = objInfo.Smoking;
                xmlRoot.Attributes["喝酒"].Value = objInfo.Drinking;
                xmlRoot.Attributes["宗教信仰"].Value = objInfo.Faith;
                // Parameters are added only after the XML has been built, so a failure while
                // building it adds nothing to dp.
                dp.addParamenters("@UserId", UserId);
                // OuterXml writes the attribute values escaped; for example, a double quote in
                // Food is stored as &quot;, so GetInterest can parse the text again.
                dp.addParamenters("@Interest", xmlRoot.OuterXml);
                GC.Collect();
                // Success needs a scalar of exactly 1. Any exception, whether from the XML or the
                // database, gives false.
                if (dp.execSPScalar("sp_Member_modifyInterest") == 1)
                    return true;
                return false;
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// 修改交朋友目标
        /// </summary>
        /// <returns>true 修改成功 false 修改失败</returns>
        public bool ModifyFriendTarget(sydania.Model.UserInfo objInfo)
        {
            dp.addParamenters("@id", objInfo.UserId);
            dp.addParamenters("@friendTarget", objInfo.UserDetail.FriendTarget);
            // The first column of the row is parsed as the result. There is no null check or catch
            // here, so a missing row or non-numeric value throws out to the caller.
            DataRow dr = dp.execSPGetDataRow("sp_Member_modifyFriendTarget");
            if (int.Parse(dr[0].ToString()) > 0) 
                return true;
            return false;
        }
        /// <summary>
        /// 修改会员信息
        /// </summary>
        /// <param name="objInfo">包含会员资料的实体类</param>
        /// <returns>int
        ///1   修改成功
        ///0   修改失败
        ///-1  名称已存在
        ///   </returns>
        public int ModifyBasicInfo(sydania.Model.UserInfo objInfo)
        {
            // First step: the nickname check. The procedure gets this user's id along with the new
            // nickname. A positive result returns -1 before any update is attempted.
            dp.addParamenters("@id", objInfo.UserId);
            dp.addParamenters("@name", objInfo.NickName);
            if (dp.execSPScalar("sp_Member_nickNameValidate") > 0)
                return -1;
            // The update parameters then go on the same dp, starting again with @id.
            dp.addParamenters("@id", objInfo.UserId);
            dp.addParamenters("@nickName", objInfo.NickName);
            dp.addParamenters("@sex", objInfo.Sex);
            dp.addParamenters("@provinceID", objInfo.ProvinceID);
            dp.addParamenters("@cityID", objInfo.CityID);
            dp.addParamenters("@trueName", objInfo.UserDetail.TrueName);
            dp.addParamenters("@birthDay", objInfo.UserDetail.BirthDay);
            dp.addParamenters("@mobile", objInfo.UserDetail.Mobile);
            dp.addParamenters("@phone", objInfo.UserDetail.Phone);
            dp.addParamenters("@msn", objInfo.UserDetail.Msn);
            dp.addParamenters("@qq", objInfo.UserDetail.Qq);
            dp.addParamenters("@note", objInfo.UserDetail.Note);
            dp.addParamenters("@privacyClass", objInfo.UserDetail.PrivacyClass);
            dp.addParamenters("@Email", objInfo.Email);
            // Only a scalar of exactly 1 counts as success; any other value is reported as 0.
            if (dp.execSPScalar("sp_Member_modifyBasicInfo")== 1)
                return 1;
            return 0;
        }

        public bool ModifyPassword(string UserId, string Password)
        {
            dp.addParamenters("@id", UserId);
            dp.addParamenters("@password", Password);
            // Success means a scalar of exactly 1.
            if (dp.execSPScalar("sp_Member_modifyPassword") == 1)
                return true;
            return false;
        }

        public bool ModifyQuestion(string Question, string Key, string UserId)
        {
            int id;
            // A UserId that is not an integer returns false without touching the database; for
            // example "42" passes and becomes id=42, while "abc" stops here.
            if (!int.TryParse(UserId, out id))
                return false;
            // Question and Key are quoted and escaped. The id is an int, so it goes in without
            // quotes.
            string sql = "UPDATE tbl_user SET Question='" + EscapeSql(Question) + "',[Key]='" + EscapeSql(Key) + "' WHERE id=" + id;
            return dp.ExeSql(sql);
        }

        public sydania.Model.UserSign GetSign(string UserId)
        {
            // Returns an empty UserSign, not null, when there is no row, so callers test its
            // fields rather than the reference.
            sydania.Model.UserSign objInfo = new sydania.Model.UserSign();
            dp.addParamenters("@userID", UserId);
            DataRow dr = dp.execSPGetDataRow("sp_Member_getSign");
            if (dr != null)
            {
                objInfo.UserId = dr["UserID"].ToString();
                objInfo.Sign = dr["sign"].ToString();
                objInfo.Note = dr["note"].ToString();
            }
            return objInfo;
        }

        public bool ModifySign(sydania.Model.UserSign objSign)
        {
            dp.addParamenters("@userID", objSign.UserId);
            dp.addParamenters("@sign", objSign.Sign);
            dp.addParamenters("@note", objSign.Note);
            // Any positive scalar counts as success.
            if (dp.execSPScalar("sp_Member_modifySign") > 0)
                return true;
            return false;
        }

        /// <summary>
        /// 获取区域
        /// </summary>
        /// <returns>data中的字段：别名         列名        备注
        /// 0                     -       -1该用户没有该区域的发布权限
        /// id                    id
        /// 名称                  Name
        /// zoneId                zoneId
        /// </returns>
        public DataTable GetAddressArea(int UserId, int ZoneId)
        {
            dp.addParamenters("@UserId", UserId);
            dp.addParamenters("@ZoneId", ZoneId);
            // The table is returned as is, so the caller must check for the permission marker
            // described above.
            return dp.execSPGetDataTable("sp_Member_getAddressArea");
        }

        public System.Collections.Generic.IList<sydania.Model.UserAddressInfo> GetAddressList(int UserID)
        {
            // Returns an empty list, never null, when the procedure yields no table or no rows.
            System.Collections.Generic.IList<sydania.Model.UserAddressInfo> userAddressList = new System.Collections.Generic.List<sydania.Model.UserAddressInfo>();
            dp.addParamenters("@UserId", UserID);
            sydania.Model.UserAddressInfo objInfo;
            DataTable dt = dp.execSPGetDataTable("sp_Member_getUserAddressList");
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    objInfo = new sydania.Model.UserAddressInfo();
                    objInfo.Id = int.Parse(dr["Id"].ToString());
                    objInfo.UserId = int.Parse(dr["UserId"].ToString());
                    objInfo.TypeName = dr["TypeName"].ToString();
                    objInfo.ContactPerson = dr["ContactPerson"].ToString();
                    objInfo.ContactPhone = dr["ContactPhone"].ToString();
                    objInfo.ContactMobile = dr["ContactMobile"].ToString();
                    objInfo.UserId = int.Parse(dr["UserId"].ToString());
                    objInfo.Address = dr["Address"].ToString();
                    objInfo.RegionId = int.Parse(dr["RegionId"].ToString());
                    objInfo.AreaId = int.Parse(dr["AreaId"].ToString());
                    objInfo.RegionName = dr["RegionName"].ToString();
                    objInfo.AreaName = dr["AreaName"].ToString();
                    objInfo.PostTime = DateTime.Parse(dr["PostTime"].ToString());
                    // photoId is converted from the raw column object rather than from text.
                    // areaAddress is read here but not in GetAddressInfo.
                    objInfo.PhotoId = Convert.ToInt32(dr["photoId"]);
                    objInfo.AreaAddress = dr["areaAddress"].ToString();
                    userAddressList.Add(objInfo);
                }
            }
            return userAddressList;
        }

        public sydania.Model.UserAddressInfo GetAddressInfo(int id, int userId)
        {
            // Returns null when no row comes back for the id and userId pair, and the object
            // created first is discarded.
            sydania.Model.UserAddressInfo objInfo = new sydania.Model.UserAddressInfo();
            dp.addParamenters("@Id", id);
            dp.addParamenters("@UserId", userId);
            DataRow dr = dp.execSPGetDataRow("sp_Member_getUserAddressById");
            if (dr != null)
            {

                // PhotoId and AreaAddress are not read here, so they keep the model's defaults.
                objInfo.Id = int.Parse(dr["Id"].ToString());
                objInfo.UserId = int.Parse(dr["UserId"].ToString());
                objInfo.TypeName = dr["TypeName"].ToString();
                objInfo.ContactPerson = dr["ContactPerson"].ToString();
                objInfo.ContactPhone = dr["ContactPhone"].ToString();
                objInfo.ContactMobile = dr["ContactMobile"].ToString();
                objInfo.Address = dr["Address"].ToString();
                objInfo.RegionId = int.Parse(dr["RegionId"].ToString());
                objInfo.AreaId = int.Parse(dr["AreaId"].ToString());
                objInfo.RegionName = dr["RegionName"].ToString();
                objInfo.AreaName = dr["AreaName"].ToString();
                objInfo.PostTime = DateTime.Parse(dr["PostTime"].ToString());
            }
            else
            {
                objInfo = null;
            }
            return objInfo;
        }

        public bool AddAddress(sydania.Model.UserAddressInfo objInfo)
        {
            // ClearSqlPareamters runs before the seven values are added. AddAddressNotValidCount
            // adds the same list in the same order.
            dp.ClearSqlPareamters();
            dp.addParamenters("@UserId", objInfo.UserId);
            dp.addParamenters("@TypeName", objInfo.TypeName);
            dp.addParamenters("@ContactPerson", objInfo.ContactPerson);
            dp.addParamenters("@ContactPhone", objInfo.ContactPhone);
            dp.addParamenters("@ContactMobile", objInfo.ContactMobile);
            dp.addParamenters("@AreaId", objInfo.AreaId);
            dp.addParamenters("@Address", objInfo.Address);
            // Success needs a scalar of exactly 1. AddAddressNotValidCount differs only in the
            // procedure it calls.
            if (dp.execSPScalar("sp_Member_addUserAddress") == 1)
                return true;
            return false;

        }

        /// <summary>
        /// 添加送餐地址，不验证会员已有的地址数量
        /// </summary>
        public bool AddAddressNotValidCount(sydania.Model.UserAddressInfo objInfo)
        {
            // Identical parameters to AddAddress; only the procedure name changes.
            dp.ClearSqlPareamters();
            dp.addParamenters("@UserId", objInfo.UserId);
            dp.addParamenters("@TypeName", objInfo.TypeName);
            dp.addParamenters("@ContactPerson", objInfo.ContactPerson);
            dp.addParamenters("@ContactPhone", objInfo.ContactPhone);
            dp.addParamenters("@ContactMobile", objInfo.ContactMobile);
            dp.addParamenters("@AreaId", objInfo.AreaId);
            dp.addParamenters("@Address", objInfo.Address);
            if (dp.execSPScalar("sp_Member_addUserAddressNotValidCount") == 1)
                return true;
            return false;
        }

        public bool ModifyAddress(sydania.Model.UserAddressInfo objInfo)
        {
            // The id and user id go in together with every editable field; any positive scalar
            // counts as an update.
            dp.addParamenters("@Id", objInfo.Id);
            dp.addParamenters("@UserID", objInfo.UserId);
            dp.addParamenters("@TypeName", objInfo.TypeName);
            dp.addParamenters("@ContactPerson", objInfo.ContactPerson);
            dp.addParamenters("@ContactPhone", objInfo.ContactPhone);
            dp.addParamenters("@ContactMobile", objInfo.ContactMobile);
            dp.addParamenters("@AreaId", objInfo.AreaId);
            dp.addParamenters("@Address", objInfo.Address);
            if (dp.execSPScalar("sp_Member_modifyUserAddress") > 0)
                return true;
            return false;
        }

        public bool DelAddress(int Id)
        {
            // Only the address id is sent, with no user id alongside it.
            dp.addParamenters("@id", Id);
            if (dp.execSPScalar("sp_Member_delUserAddress") > 0)
                return true;
            return false;
        }
        /// <summary>
        /// 根据Email获取找回密码
        /// </summary>
        /// <returns>密码，无此邮箱时为空字符串</returns>
        public string GetPasswordByEmail(string Email)
        {
            dp.addParamenters("@email", Email);
            DataRow dr = dp.execSPGetDataRow("sp_Member_getPasswordByEmail");
            // An unknown email gives an empty string rather than null, so callers test for an
            // empty string.
            if (dr == null)
                return string.Empty;
            return dr["password"].ToString();
        }

        /// <summary>
        /// 发起找回密码，发送验证码
        /// </summary>
        /// <returns>int
        /// 1              邮箱存在
        /// 0              邮箱不存在
        /// </returns>
        public int AddGetPassword(string Email, string CheckCode)
        {
            dp.addParamenters("@email", Email);
            dp.addParamenters("@checkCode", CheckCode);
            // The scalar is returned unchanged, so callers compare it with the codes listed above.
            return dp.execSPScalar("sp_Member_addGetPassword");
        }

        /// <summary>
        /// 重置密码
        /// </summary>
        /// <returns>true 重新设置密码成功 false 重新设置密码失败</returns>
        public bool ResetGetPassword(int Id, string Password, string CheckCode)
        {
            dp.addParamenters("@Id", Id);
            dp.addParamenters("@Password", Password);
            dp.addParamenters("@CheckCode", CheckCode);
            // The id, the new password and the check code go together, and any positive scalar
            // counts as a successful reset.
            if (dp.execSPScalar("sp_Member_resetGetPassword") > 0)
                return true;
            return false;
        }

        public System.Collections.Generic.IList<sydania.Model.SystemHeadPhotoInfo> GetSystemHeadPhotoList()
        {
            System.Collections.Generic.IList<sydania.Model.SystemHeadPhotoInfo> systemHeadPhotoList = new System.Collections.Generic.List<sydania.Model.SystemHeadPhotoInfo>();
            sydania.Model.SystemHeadPhotoInfo objInfo;
            // No parameters are sent. Each row becomes one SystemHeadPhotoInfo, and an empty list
            // is returned when there is no table.
            DataTable dt = dp.execSPGetDataTable("sp_Member_getSystemHeadPhotoList");
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    objInfo = new sydania.Model.SystemHeadPhotoInfo();
                    objInfo.Id = int.Parse(dr["Id"].ToString());
                    objInfo.ClassId = int.Parse(dr["ClassId"].ToString());
                    objInfo.Name = dr["Name"].ToString();
                    objInfo.PhotoId = int.Parse(dr["PhotoId"].ToString());
                    objInfo.Note = dr["Note"].ToString();
                    systemHeadPhotoList.Add(objInfo);
                }
            }
            return systemHeadPhotoList;
        }

        public bool SetHeadPhoto(int UserId, int PhotoId)
        {
            dp.addParamenters("@UserId", UserId);
            dp.addParamenters("@PhotoId", PhotoId);
            // Any positive scalar counts as success.
            if (dp.execSPScalar("sp_Member_setHeadPhoto") > 0)
                return true;
            return false;
        }

        public bool SetHeadPhoto2(int UserId, int PhotoId)
        {
            // Both values are ints, so concatenation produces plain numbers; for example PhotoId 7
            // and UserId 42 give UPDATE tbl_user SET photo2=7 WHERE id=42. The result is whatever
            // ExeSql reports.
            string sql = "UPDATE tbl_user SET photo2=" + PhotoId + " WHERE id=" + UserId;
            return dp.ExeSql(sql);
        }

        public bool SetHeadPhoto3(int UserId, int PhotoId)
        {
            // Same as SetHeadPhoto2 but writes photo3. GetUserSimpleInfo reads these two columns
            // back as Photo2 and Photo3.
            string sql = "UPDATE tbl_user SET photo3=" + PhotoId + " WHERE id=" + UserId;
            return dp.ExeSql(sql);
        }

        public System.Collections.Generic.IList<sydania.Model.UserFavorite> GetFavoriteList(int UserId)
        {
            System.Collections.Generic.List<sydania.Model.UserFavorite > list = new System.Collections.Generic.List<sydania.Model.UserFavorite>();
            dp.addParamenters("@UserId", UserId);
            // Each row is mapped with int.Parse and Convert.ToDateTime, so DBNull in a numeric or
            // date column throws. An empty list is returned when there is no table.
            DataTable dt = dp.execSPGetDataTable("sp_Member_Favorite_getList");
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    sydania.Model.UserFavorite f = new sydania.Model.UserFavorite();
                    f.Id = int.Parse(dr["Id"].ToString());
                    f.Name = dr["Name"].ToString();
                    f.ClassId = int.Parse(dr["ClassId"].ToString());
                    f.RestId = int.Parse(dr["RestId"].ToString());
                    f.UserId = int.Parse(dr["UserId"].ToString());
                    f.Url = dr["Url"].ToString();
                    f.RestLogoPhotoId = int.Parse(dr["RestLogoPhotoId"].ToString());
                    f.AddTime = Convert.ToDateTime(dr["AddTime"].ToString());
                    f.BusinessStateStr = dr["BusinessStateStr"].ToString();
                    list.Add(f);
                }
            }
            return list;
        }

        public bool AddFavorite(sydania.Model.UserFavorite objInfo)
        {
            dp.addParamenters("@UserId", objInfo.UserId);
            dp.addParamenters("@ClassId", objInfo.ClassId);
            dp.addParamenters("@Name", objInfo.Name);
            dp.addParamenters("@RestId", objInfo.RestId);
            dp.addParamenters("@Url", objInfo.Url);
            // Success needs a scalar of exactly 1.
            if (dp.execSPScalar("sp_Member_Favorite_append") == 1)
                return true;
            return false;
        }

        public bool DeleleFavorite(int Id)
        {
            dp.addParamenters("@Id", Id);
            // Only the favourite's id is sent, and any positive scalar counts as deleted.
            if (dp.execSPScalar("sp_Member_delFavorite") > 0)
                return true;
            return false;
        }

        /// <summary>
        /// 会员注册基本信息
        /// </summary>
        /// <param name="userinfo">包含会员资料的实体类</param>
        /// <returns>int
        /// 存储过程返回值
        ///-3  执行失败
        ///   </returns>
        public int Insert(sydania.Model.UserInfo userinfo)
        {
            // Registration sends account, profile, contact, address and security-question fields
            // in one procedure call.
            dp.addParamenters("@userName", userinfo.UserName);
            dp.addParamenters("@password", userinfo.Password);
            dp.addParamenters("@email", userinfo.Email);
            dp.addParamenters("@userClass", userinfo.UserClass);
            dp.addParamenters("@provinceID", userinfo.ProvinceID);
            dp.addParamenters("@cityID", userinfo.CityID);
            dp.addParamenters("@sex", userinfo.Sex);
            dp.addParamenters("@nickName", userinfo.NickName);
            dp.addParamenters("@trueName", userinfo.UserDetail.TrueName);
            dp.addParamenters("@msn", userinfo.UserDetail.Msn);
            dp.addParamenters("@qq", userinfo.UserDetail.Qq);
            dp.addParamenters("@phone", userinfo.UserDetail.Phone);
            dp.addParamenters("@mobile", userinfo.UserDetail.Mobile);
            dp.addParamenters("@fax", userinfo.UserDetail.Fax);
            dp.addParamenters("@address", userinfo.UserDetail.Address);
            dp.addParamenters("@privacyClass", userinfo.UserDetail.PrivacyClass);
            //扩展性
            dp.addParamenters("@PUserName", userinfo.ExtendEmail);
            dp.addParamenters("@ip", userinfo.Ip);
            dp.addParamenters("@birthDay", userinfo.UserDetail.BirthDay);
            // Region, zone and area ids are converted to strings before being passed.
            dp.addParamenters("@regionID", userinfo.UserAddress.RegionId.ToString());
            dp.addParamenters("@zoneID", userinfo.UserAddress.ZoneId.ToString());
            dp.addParamenters("@areaID", userinfo.UserAddress.AreaId.ToString());
            dp.addParamenters("@embody", userinfo.UserAddress.AreaAddress);
            dp.addParamenters("@otherArea", userinfo.UserAddress.AreaName);
            // admin_id comes from the application settings; if the key is missing, AppSettings
            // yields null and that null is what gets passed.
            dp.addParamenters("@adminID", ConfigurationManager.AppSettings["admin_id"]);
            dp.addParamenters("@Question", userinfo.Question);
            dp.addParamenters("@Key", userinfo.Key);
            DataRow dr = null;
            try
            {
                // An exception and a null row both map to -3. Otherwise the first column of the
                // row is returned as the result code.
                dr= dp.execSPGetDataRow("sp_register", dp.getSqlParameters());
               
            }
            catch (Exception)
            {
                return -3;
            }
            if (dr != null)return  Convert.ToInt32(dr[0]);
             return -3;
        }

        /// <summary>
        /// 会员注册初始化信息
        /// </summary>
        /// <param name="userinfo">包含会员资料的实体类</param>
        /// <returns>int
        /// 存储过程返回值
        ///-3  执行失败
        ///   </returns>
        public int UserInfoUpdate(sydania.Model.UserInfo userinfo)
        {
            // Fills in the detail and address parts of an existing registration, keyed by @userID.
            // Name, password and email are not sent.
            dp.addParamenters("@userID", userinfo.UserId.ToString());
            dp.addParamenters("@trueName", userinfo.UserDetail.TrueName);
            dp.addParamenters("@msn", userinfo.UserDetail.Msn);
            dp.addParamenters("@qq", userinfo.UserDetail.Qq);
            dp.addParamenters("@phone", userinfo.UserDetail.Phone);
            dp.addParamenters("@mobile", userinfo.UserDetail.Mobile);
            dp.addParamenters("@fax", userinfo.UserDetail.Fax);
            dp.addParamenters("@address", userinfo.UserDetail.Address);
            dp.addParamenters("@privacyClass", userinfo.UserDetail.PrivacyClass);
            dp.addParamenters("@birthDay", userinfo.UserDetail.BirthDay);
            dp.addParamenters("@regionID", userinfo.UserAddress.RegionId.ToString());
            dp.addParamenters("@zoneID", userinfo.UserAddress.ZoneId.ToString());
            dp.addParamenters("@areaID", userinfo.UserAddress.AreaId.ToString());
            dp.addParamenters("@embody", userinfo.UserAddress.AreaAddress);
            dp.addParamenters("@otherArea", userinfo.UserAddress.AreaName);
            DataRow dr = null;
            try
            {
                 dr= dp.execSPGetDataRow("sp_register_UserInfoUpdate", dp.getSqlParameters());
            }
            catch (Exception)
            {
                return -3;
            }
            // Same result handling as Insert: the first column on success, and -3 on an exception
            // or no row.
            if (dr != null) return Convert.ToInt32(dr[0]);

            return -3;
        }
        /// <summary>
        /// 检查电子邮箱重复性
        /// </summary>
        /// <param name="email">字段字符串</param>
        /// <returns>data中的字段：id        名称                备注
        /// value                1成功 -1已存在
        /// </returns>
        public DataRow checkEmail(string email)
        {
            dp.addParamenters("@email", email);
            // A fixed id of -1 goes with the email, the same value checkNickName sends. The row is
            // returned without inspection, so callers read the documented value column themselves.
            dp.addParamenters("@id", "-1");
            DataRow dr= dp.execSPGetDataRow("sp_Member_userEmailValidate", dp.getSqlParameters());

            return dr;
        }
        /// <summary>
        /// 获取省份表
        /// </summary>
        public DataTable getProvince()
        {
            // Returns every column of every province row; no parameters are used.
            DataTable rowA = dp.getTableResult("select * from tbl_province");
            return rowA;
        }
        /// <summary>
        /// 获取城市的信息
        /// </summary>
        /// <param name="ProvinceID">省份id</param>
        /// <returns>DataSet 列名 备注
        /// cityID       cityID        城市id
        /// provinceID   provinceID    所属省份id
        /// cityName     cityName      城市名称
        /// cityCode     cityCode      城市码
        /// otherCity    otherCity     其他城市 </returns>
        public DataTable GetCity(int ProvinceID)
        {
            // ProvinceID is an int, so 3, for example, produces SELECT * FROM tbl_city WHERE
            // provinceID=3.
            return dp.getTableResult("SELECT * FROM tbl_city WHERE provinceID=" + ProvinceID);
        }

        public DataTable getList(string code, string action)
        {
            dp.addParamenters("@code", code);
            dp.addParamenters("@action", action);
            // code and action are passed straight through, and the table is returned as is.
            DataTable dr = dp.execSPGetDataTable("sp_Member_getRegionInfo", dp.getSqlParameters());

            return dr;
        }
        /// <summary>
        /// 检查昵称重复性
        /// </summary>
        /// <param name="nickName">昵称</param>
        public DataRow checkNickName(string nickName)
        {
            dp.addParamenters("@name", nickName);
            dp.addParamenters("@id", "-1");
            // Returns the raw row. CheckNickName below runs the same procedure with a real user id
            // and reduces the result to a bool.
            DataRow dr = dp.execSPGetDataRow("sp_Member_nickNameValidate", dp.getSqlParameters());

            return dr;
        }

        /// <summary>
        /// 检查昵称是否重复
        /// </summary>
        /// <param name="NickName">昵称</param>
        /// <param name="ExceptUserId">不包含的UserId</param>
        public bool CheckNickName(string NickName,int ExceptUserId)
        {
            dp.addParamenters("@name", NickName);
            dp.addParamenters("@id",ExceptUserId);
            // True means the nickname is free, and a scalar of 0 is the only value that passes.
            // This is the reverse of ModifyBasicInfo, which rejects any positive result.
            if (dp.execSPScalar("sp_Member_nickNameValidate") == 0)
                return true;
            return false;
        }

        /// <summary>
        /// 加分
        /// </summary>
        /// <param name="userid">用户Id</param>
        /// <param name="set">积分值</param>
        public int AddRate(int userid, int set)
        {
            dp.addParamenters("@userid", userid);
            dp.addParamenters("@set", set);
            // The procedure's scalar is returned unchanged.
            return dp.execSPScalar("dp_UserRate_set");
        }
        /// <summary>
        /// Sends the same two parameters to the same procedure as AddRate, so any difference
        /// between adding and subtracting has to come from the value passed in set.
        /// </summary>
        public int SubRate(int userid, int set)
        {
            dp.addParamenters("@userid", userid);
            dp.addParamenters("@set", set);
            return dp.execSPScalar("dp_UserRate_set");
        }
        /// <summary>
        /// 初始化信用等级
        /// </summary>
        public int InitRate(int userid, int set,int state)
        {
            dp.addParamenters("@userid", userid);
            dp.addParamenters("@set", set);
            dp.addParamenters("@state", state);
            // Same procedure as AddRate and SubRate, with an extra @state parameter.
            return dp.execSPScalar("dp_UserRate_set");
        }

        public int SetCs(int userid, int cs)
        {
            dp.addParamenters("@userId", userid);
            dp.addParamenters("@cs", cs);
            // Sends the user id and the cs value, and returns the scalar unchanged.
            return dp.execSPScalar("dp_SetUserIsCs");
        }

        public int UserIsServer(int userid)
        {
            dp.addParamenters("@UserId", userid);
            // Only the user id is sent, and the scalar comes back as the answer.
            return dp.execSPScalar("dp_UserIsServer");
        }

        /// <summary>
        /// 添加用户银行信息
        /// </summary>
        public int UserBankAdd(sydania.Model.UserBankInfo info)
        {
            dp.addParamenters("@userID", info.UserID);
            dp.addParamenters("@bankName", info.BankName);
            dp.addParamenters("@accountName", info.AccountName);
            dp.addParamenters("@account", info.Account);
            dp.addParamenters("@openBank", info.OpenBank);
            // The five bank fields are sent together, and the procedure's scalar is returned
            // unchanged.
            return dp.execSPScalar("sp_userBank_add");
        }
        /// <summary>
        /// 获取用户银行信息
        /// </summary>
        public sydania.Model.UserBankInfo UserBankGetInfo(sydania.Model.UserBankInfo info)
        { 
            // Only info.UserID is read from the argument.
            dp.addParamenters("@userID",info.UserID);
            DataRow dr= dp.execSPGetDataRow("sp_userBank_get");
            // A new object is always returned and never null. With no row it stays empty, and
            // UserID is left unset too.
            sydania.Model.UserBankInfo res = new sydania.Model.UserBankInfo();
            if (dr != null)
            {
                // UserID is copied from the argument, not from the row.
                res.UserID = info.UserID;
                res.BankName = dr["bankName"].ToString();
                res.AccountName = dr["accountName"].ToString();
                res.Account = dr["account"].ToString();
                res.OpenBank = dr["openBank"].ToString();
            }
            return res;
        }


        /// <summary>
        /// 获取指定用户注册时间段的列表
        /// </summary>
        public sydania.Model.UserInfoList GetRegisterUserList(sydania.Model.UserInfo info)
        {
            sydania.Model.UserInfoList res = new sydania.Model.UserInfoList();
            string spName = "dp_UserSelect";
            dp.addParamenters("@id", info.UserId);
            dp.addParamenters("@email", info.Email);
            dp.addParamenters("@startDate", info.StartTime);
            dp.addParamenters("@endDate", info.EndTime);
            dp.addParamenters("@pageSize", info.PageSize);
            dp.addParamenters("@pageIndex", info.PageIndex);
            dp.addParamenters("@pass", info.Pass);
            // The procedure must return two tables: the page of user rows first, then the paging
            // totals second.
            DataSet ds = dp.execSPGetDataSet(spName);
             
            DataTable dt= ds.Tables[0];
            if (dt != null)
            {
                for (int i = 0; i < dt.Rows.Count;++i )
                {
                    DataRow dr = dt.Rows[i];
                    sydania.Model.UserInfo ti = new sydania.Model.UserInfo();
                    ti.UserId = dr["id"].ToString();
                    ti.UserName = dr["Name"].ToString();
                    ti.Email = dr["email"].ToString();
                    ti.RegTime = DateTime.Parse(dr["regTime"].ToString());
                    ti.NickName = dr["nickName"].ToString();
                    // TrueName is filled from the Name column, the same source as UserName.
                    ti.UserDetail.TrueName = dr["Name"].ToString();
                    ti.UserDetail.Mobile = dr["mobile"].ToString();
                    ti.UserDetail.Phone = dr["phone"].ToString();
                    // pass and adminId are converted from the raw column objects, so DBNull in
                    // either one throws.
                    ti.Pass = Convert.ToInt32(dr["pass"]);
                    ti.CallNote = dr["callNote"].ToString();
                    ti.AdminId = Convert.ToInt32(dr["adminId"]);
                    ti.AdminName = dr["adminName"].ToString();
                    res.InfoList.Add(ti);
                }
            }

            // The paging values are copied from the first row of the second table, not computed
            // here, so that table must contain at least one row.
            res.Page.TotalCount = Convert.ToInt32(ds.Tables[1].Rows[0]["totalCount"]);
            res.Page.TotalPage = Convert.ToInt32(ds.Tables[1].Rows[0]["totalPage"]);
            res.Page.PageIndex = Convert.ToInt32(ds.Tables[1].Rows[0]["pageIndex"]);
            res.Page.PageSize = Convert.ToInt32(ds.Tables[1].Rows[0]["pageSize"]);
            return res;
        }

        /// <summary>
        /// 修改用户审核状态
        /// </summary>
        public int UpdateUserPass(sydania.Model.UserInfo info)
        {
            // DelParamenters runs before id, pass, adminId and callNote are added, and the scalar
            // is returned unchanged.
            dp.DelParamenters();
            dp.addParamenters("@id", info.UserId);
            dp.addParamenters("@pass", info.Pass);
            dp.addParamenters("@adminId", info.AdminId);
            dp.addParamenters("@callNote", info.CallNote);
            return dp.execSPScalar("dp_UserUpdatePass");
           
            
        }
    }
}
