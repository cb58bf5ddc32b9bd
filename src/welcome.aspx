<%@ Page Language="C#" CodeFile="welcome.aspx.cs" Inherits="management_welcome" %>
<html>
<head>
    <script type="text/javascript">
        function SignOff() { <%= ClientScript.GetCallbackEventReference(this, "''", "ReceiveSvrData", "null") %>; }
        function ReceiveSvrData(result, context) { window.location = result; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <a href="indices.aspx">Market Indices</a>
        <a href="javascript:SignOff()">Sign Off</a>
    </form>
</body>
</html>
