<%@ Control Language="C#" Inherits="Template_Default_Controls_Member_ServiceTerms" %>
<h2>服务条款</h2>
<ol>
<li>本网站为会员提供在线订餐服务，餐品由<%= Server.HtmlEncode(RestName) %>等入驻餐馆制作并配送。</li>
<li>会员注册时须填写真实有效的电子邮箱和联系方式，并妥善保管自己的密码。</li>
<li>订单提交后，餐馆按会员选择的送餐日期和时间送达；订单已确认后如需取消，请尽早与餐馆联系。</li>
<li>会员应如实评价所订餐品，不得发布违法、侮辱或与订餐无关的内容。</li>
<li>会员积分只能在本网站的积分商城兑换礼品，不能兑换现金。</li>
<li>本网站可根据需要修改本条款，修改后的条款在网站公布后生效。</li>
</ol>
