<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>签名错误</title></head>
<body>
    <h2>签名错误</h2>
    <p>退款数据签名失败，请重新提交。</p>
</body>
</html>
