/*
 * Declares two plain result holders with public fields and defaults: OrderTableReturn groups an
 * order listing's total, markup, delivery date and integral, and checkorderRet pairs a numeric
 * state with an alert message.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.Web.App_Code;

namespace sydania.Web.Controls.Shop
{
    public class OrderTableReturn
    {
        public Int32 TotalAmount = 0;
        public string ListStr = "";
        public int MealBoxIndex = 0;
        public string DeliverDate = "";
        public string DeliverDateShow = "";
        public int OrderIntegral = 0;
    }


    public class checkorderRet
    {
        public int state = 0;
        public string alert = string.Empty;
    }
}
