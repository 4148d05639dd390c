<%@ Page Language="C#" %>
<html>
<head><title>参数错误</title></head>
<body>参数错误。 <a href="/Module/FixedAssets/Default.aspx">返回</a></body>
</html>
