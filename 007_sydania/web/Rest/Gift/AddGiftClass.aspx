<%@ Page Language="C#" Inherits="Rest_Gift_AddGiftClass" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>礼品类别</title></head>
<body>
<form id="form1" runat="server">
<h3>礼品类别</h3>
<div id="divClassList"></div>
<p>类别名称：<input type="text" id="txtClassName" maxlength="50" /> <input type="button" value="添加类别" onclick="AddClass()" /></p>
<p><a href="GiftList.aspx">返回礼品列表</a></p>
</form>
<script type="text/javascript">
function ShowResult(r) {
    if (r.error) alert(r.error.Message);
    else if (r.value == 1) { alert("保存成功！"); LoadClass(); }
    else if (r.value == -1) alert("类别名称已存在！");
    else alert("保存失败，请填写类别名称！");
}
function LoadClass() {
    var r = Rest_Gift_AddGiftClass.GetClass();
    if (r.error) { alert(r.error.Message); return; }
    var rows = r.value.Rows, html = "<table border='1'><tr><th>编号</th><th>类别名称</th><th>操作</th></tr>";
    for (var i = 0; i < rows.length; i++)
        html += "<tr><td>" + rows[i].id + "</td><td>" + rows[i].ClassName + "</td><td><a href='javascript:EditClass(" + rows[i].id + ")'>修改</a> <a href='javascript:DelClass(" + rows[i].id + ")'>删除</a></td></tr>";
    document.getElementById("divClassList").innerHTML = rows.length == 0 ? "还没有礼品类别。" : html + "</table>";
}
function AddClass() {
    ShowResult(Rest_Gift_AddGiftClass.addClass(document.getElementById("txtClassName").value, 0));
}
function EditClass(id) {
    var name = prompt("新的类别名称：", "");
    if (name != null) ShowResult(Rest_Gift_AddGiftClass.addClass(name, id));
}
function DelClass(id) {
    if (!confirm("确定删除这个类别吗？")) return;
    var r = Rest_Gift_AddGiftClass.DelClass(id);
    if (r.value == 1) LoadClass(); else alert("删除失败！");
}
LoadClass();
</script>
</body>
</html>
