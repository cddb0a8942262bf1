<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="materialbyshopdetail.aspx.cs" Inherits="MaterialByShopDetail" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>MaterialByShopDetail</title>
    <script type="text/javascript">
        // Called by the startup scripts that the code-behind registers. The markup's own layout is
        // the list's: the material panel and Edit shown, Next hidden.
        function display(ids, show) {
            for (var i = 0; i < ids.length; i++) {
                var element = document.getElementById(ids[i]);
                if (element) element.style.display = show ? '' : 'none';
            }
        }
        function ShowProduct() { display(['divProduct', 'UpdatePanel3'], true); }
        function ShowNotShow() { display(['divProduct', 'UpdatePanel3'], false); }
        function ShowBntUpdate() { display(['bntUpdate'], true); display(['BntAdd'], false); }
        function ShowBntAdd() { display(['BntAdd'], true); display(['bntUpdate'], false); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <a href="MaterialByShopManagement.aspx"><asp:Label ID="Label1" runat="server" Text="&laquo;" /> <asp:Label ID="Label2" runat="server" /></a>
        <h3><asp:Label ID="Label3" runat="server" /></h3>
        <table>
            <tr><td><asp:Label ID="Label4" runat="server" /></td><td><asp:TextBox ID="txtName" runat="server" Width="300" /></td></tr>
            <tr><td><asp:Label ID="Label5" runat="server" /></td><td><asp:DropDownList ID="DdlDescDocumentType" runat="server" /></td></tr>
        </table>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <table>
                    <tr><td><asp:Label ID="Label6" runat="server" /></td><td><asp:TextBox ID="txtNote" runat="server" Width="300" /></td></tr>
                </table>
                <asp:Button ID="BntAdd" runat="server" OnClick="BntAdd_Click" style="display:none" />
                <asp:Button ID="bntUpdate" runat="server" OnClick="bntUpdate_Click" />
                <div id="divProduct">
                    <h4><asp:Label ID="Label7" runat="server" /></h4>
                    <asp:Button ID="bntAddProduct" runat="server" OnClick="bntAddProduct_Click" />
                    <asp:Button ID="bntDeleteProduct" runat="server" OnClick="bntDeleteProduct_Click" />
                    <asp:LinkButton ID="LinkBranchSelect" runat="server" Text="Select all" OnClick="LinkBranchSelect_Click" />
                    <asp:LinkButton ID="LinkBranchClear" runat="server" Text="Clear" OnClick="LinkBranchClear_Click" />
                </div>
            </ContentTemplate>
            <Triggers>
                <%-- Their handlers answer through the script field, which runs only after a full postback. --%>
                <asp:PostBackTrigger ControlID="BntAdd" />
                <asp:PostBackTrigger ControlID="bntUpdate" />
                <asp:PostBackTrigger ControlID="bntDeleteProduct" />
            </Triggers>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel3" runat="server">
            <ContentTemplate>
                <asp:GridView ID="GvMaterial" runat="server" AutoGenerateColumns="False" CellPadding="4" OnRowDataBound="GvMaterial_RowDataBound">
                    <Columns>
                        <asp:TemplateField><ItemTemplate><asp:CheckBox ID="ckID" runat="server" /></ItemTemplate></asp:TemplateField>
                        <asp:BoundField DataField="MaterialID" />
                        <asp:BoundField DataField="MaterialCode" />
                        <asp:BoundField DataField="MaterialGroupName" />
                        <asp:BoundField DataField="MaterialDeptName" />
                        <asp:BoundField DataField="MaterialName" />
                    </Columns>
                </asp:GridView>
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel2" runat="server">
            <ContentTemplate>
                <script type="text/javascript"><%= script %></script>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
