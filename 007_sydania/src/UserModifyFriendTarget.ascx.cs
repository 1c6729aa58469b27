/*
 * Lets the logged-in user choose friend-target categories in a checkbox list. On first load it
 * fills the list from GetFriendTargetClass and ticks the ids stored as a comma-separated string.
 * On submit it joins the ticked values back into that format and saves them with
 * ModifyFriendTarget.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using sydania.BLL;
using sydania.Model;
using sydania.Utility;

public partial class Controls_User_UserModifyFriendTarget : System.Web.UI.UserControl
{
    private sydaniaUser duser = new sydaniaUser();
    private User user = new User();

    protected void Page_Load(object sender, EventArgs e)
    {
        duser.checkLogin();
        // Filling is skipped on postback so the user's ticks persist and the items are not added a
        // second time.
        if (Page.IsPostBack) return;
        InitList();
    }

    private void InitList()
    {
        int userId = duser.getUserID();
        UserInfo userInfo = user.GetUserInfo(userId.ToString());
        string friendTarget = userInfo.UserDetail.FriendTarget;
        
        //设置值
        string[] ArrayTarget = friendTarget.Split(',');

        DataTable dt = user.GetFriendTargetClass();
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            DataRow dr = dt.Rows[i];
            cblFriendTarget.Items.Add(new ListItem(dr["name"].ToString(), dr["id"].ToString()));

            for (int j = 0; j < ArrayTarget.Length; j++)
            {
                if (ArrayTarget[j] == dr["id"].ToString())
                    cblFriendTarget.Items[i].Selected = true;
            }
        }
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        string str=string.Empty;
        for (int i = 0; i < cblFriendTarget.Items.Count; i++)
        {
            ListItem li = cblFriendTarget.Items[i];

            if (li.Selected)
            {
                // A comma is placed only between values, so ticks on 2 and 5 give "2,5". No ticks
                // give an empty string.
                if(str!=string.Empty)str+=",";
                str += li.Value;
            }
        }

        UserInfo userInfo = new UserInfo();
        userInfo.UserId = duser.getUserID().ToString();
        userInfo.UserDetail.FriendTarget = str;

        // The outcome is reported to the user through UserMenu.alertMessage.
        if(user.ModifyFriendTarget(userInfo))
            UserMenu.alertMessage("","修改成功");
        else
            UserMenu.alertMessage("","更新失败");


    }
}
