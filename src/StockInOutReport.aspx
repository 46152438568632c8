<%@ Page Language="C#" MasterPageFile="~/Menu_RalviDex.Master" Inherits="LorbeVel.StockInOutReport" Title="Stock In/Out Report" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    Branch <asp:DropDownList ID="ddlBranch" runat="server" />
    <input type="hidden" id="hfUser" runat="server" />
    From <input type="text" id="txtFromDate" runat="server" onchange="document.getElementById('ctl00_ContentPlaceHolder1_hfFromDate').value=this.value" />
    <input type="hidden" id="hfFromDate" runat="server" />
    To <input type="text" id="txtToDate" runat="server" onchange="document.getElementById('ctl00_ContentPlaceHolder1_hfToDate').value=this.value" />
    <input type="hidden" id="hfToDate" runat="server" />
    <asp:Button ID="btnss" runat="server" Text="Stock in and out" OnClick="Addd_Click" />
</asp:Content>
