<%@ Control Language="C#" Inherits="Template_Default_Controls_Rest_RestFlowSheet" %>
<h2>订餐流程</h2>
<ol>
<li>在<a href="/">首页</a>选择您所在的楼宇，查找送餐到该楼宇的餐馆。</li>
<li>进入餐馆页面，选择送餐日期，浏览套餐。</li>
<li>选好套餐的配品和份数，放入餐盒。</li>
<li>在餐盒中填写收餐人、电话、送餐地址和送达时间，提交订单。</li>
<li>订单提交后可查看订单状态，需要时可以催单。</li>
<li>收到餐品后，欢迎对订单进行评价。</li>
</ol>
