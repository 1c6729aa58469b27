<%@ Page Language="C#" MasterPageFile="~/MasterPage/Restaurant.master" Inherits="Shop_UserRate" ValidateRequest="false" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>顾客评价</h3>
<div id="UserRate_total"></div>
<div>
<label for="UserRate_amount">查看：</label><select id="UserRate_amount" onchange="UserRate_List(1)">
<option value="2">全部评价</option><option value="1">好评</option><option value="0">中评</option><option value="-1">差评</option></select>
<label><input type="checkbox" id="UserRate_commend" onclick="UserRate_Commend(this)" />推荐本店（餐馆管理人）</label>
</div>
<div id="UserRate_list"></div>
<div id="UserRate_pager"></div>
<script type="text/javascript">
var UserRate_RestId = <%= restId %>;
function UserRate_Total() {
    var r = Shop_UserRate.GetUserRateData(UserRate_RestId);
    if (r.error || r.value == null || r.value.Rows.length == 0) { document.getElementById("UserRate_total").innerHTML = r.error ? r.error.Message : ""; return; }
    var t = r.value.Rows[0];
    document.getElementById("UserRate_total").innerHTML = "好评 " + t.FineAmount + " 条，中评 " + t.MiddleAmount + " 条，差评 " + t.BadAmount + " 条，共 " + t.TotalAmount + " 条；评分 " + t.Rate;
    document.getElementById("UserRate_commend").checked = t.UserRateCommend == 1;
}
function UserRate_List(page) {
    Shop_UserRate.GetUserRateList(UserRate_RestId, parseInt(document.getElementById("UserRate_amount").value, 10), 10, page, function (r) {
        if (r.error) { document.getElementById("UserRate_list").innerHTML = r.error.Message; return; }
        var p = r.value.PageInfo;
        document.getElementById("UserRate_list").innerHTML = r.value.HtmlStr;
        document.getElementById("UserRate_pager").innerHTML = p.TotalPage > 1 ? "第" + p.PageIndex + "/" + p.TotalPage + "页 "
            + (p.PageIndex > 1 ? "<a href='javascript:UserRate_List(" + (p.PageIndex - 1) + ")'>上一页</a> " : "")
            + (p.PageIndex < p.TotalPage ? "<a href='javascript:UserRate_List(" + (p.PageIndex + 1) + ")'>下一页</a>" : "") : "";
    });
}
function UserRate_Commend(box) {
    var r = Shop_UserRate.UpdateRestManager(UserRate_RestId, box.checked ? 1 : 0);
    if (r.error || r.value != 1) { alert(r.error ? r.error.Message : "您没有管理这家餐馆的权限！"); box.checked = !box.checked; }
}
UserRate_Total();
UserRate_List(1);
</script>
</asp:Content>
