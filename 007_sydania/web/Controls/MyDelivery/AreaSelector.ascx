<%@ Control Language="C#" Inherits="Controls_MyDelivery_AreaSelector" %>
<input type="hidden" id="hdHistoryAreaId" runat="server" />
<input type="hidden" id="hdHistoryAreaName" runat="server" />
<input type="hidden" id="hdHistoryAreaAddress" runat="server" />
<input type="hidden" id="hdHistoryAreaPhotoId" runat="server" />
<div>送餐楼宇：<b id="AreaSelector_current"><%= hdHistoryAreaName.Value == "" ? "未选择" : Server.HtmlEncode(hdHistoryAreaName.Value + "（" + hdHistoryAreaAddress.Value + "）") %></b></div>
<div>
<label for="AreaSelector_name">楼宇名称或拼音：</label><input type="text" id="AreaSelector_name" />
<label for="AreaSelector_letter">首字母：</label><input type="text" id="AreaSelector_letter" size="2" maxlength="1" />
<input type="button" value="查找楼宇" onclick="AreaSelector_Find(1)" />
</div>
<ul id="AreaSelector_list"></ul>
<script type="text/javascript">
function AreaSelector_Find(page) {
    Controls_MyDelivery_AreaSelector.GetSuggestAreaList(0, 0, 0, document.getElementById("AreaSelector_name").value,
        document.getElementById("AreaSelector_letter").value, page, 10, function (r) {
        var ul = document.getElementById("AreaSelector_list"), html = "";
        if (r.error) { ul.innerHTML = "<li>" + r.error.Message + "</li>"; return; }
        for (var i = 0; i < r.value.Items.length; i++) {
            var a = r.value.Items[i];
            html += "<li><a href='javascript:AreaSelector_Select(" + a.Id + ")'>" + a.Name.replace(/</g, "&lt;") + "</a> " + a.RegionName + " " + a.Address.replace(/</g, "&lt;") + "</li>";
        }
        ul.innerHTML = html || "<li>没有找到楼宇</li>";
    });
}
function AreaSelector_Select(id) {
    location.href = location.pathname + "?SearchAreaId=" + id + "&areaID=" + id;
}
</script>
