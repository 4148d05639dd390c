<%@ Page Language="C#" %>
<html>
<head><title>没有权限</title></head>
<body>你没有权限访问此页面。 <a href="/Module/FixedAssets/Default.aspx">返回</a></body>
</html>
