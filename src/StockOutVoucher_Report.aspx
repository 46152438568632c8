<%@ Page Language="C#" MasterPageFile="~/Menu_RalviDex.Master" Inherits="LorbeVel.StockOutVoucher_Report" Title="Stock Out Voucher Report" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    Branch <asp:DropDownList ID="ddlBranch" runat="server" />
    <input type="hidden" id="hfUser" runat="server" />
    From <input type="text" id="txtFromDate" runat="server" onchange="document.getElementById('ctl00_ContentPlaceHolder1_hfFromDate').value=this.value" />
    <input type="hidden" id="hfFromDate" runat="server" />
    To <input type="text" id="txtToDate" runat="server" onchange="document.getElementById('ctl00_ContentPlaceHolder1_hfToDate').value=this.value" />
    <input type="hidden" id="hfToDate" runat="server" />
    Voucher no <input type="text" id="txtVoucherNo" runat="server" />
    <asp:Button ID="btnss" runat="server" Text="Item detail" OnClick="Addd_Click" />
    <asp:Button ID="btnsssss" runat="server" Text="Vouchers" OnClick="AdddVoucher_Click" />
</asp:Content>
