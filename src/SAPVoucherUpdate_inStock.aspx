<%@ Page Language="C#" MasterPageFile="~/Menu_RalviDex.Master" Inherits="LorbeVel.SAPVoucherUpdate_inStock" Title="SAPVoucherUpdate_inStock" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    From <input type="text" id="txtFromDate" runat="server" onchange="document.getElementById('ctl00_ContentPlaceHolder1_hfFromDate').value=this.value" />
    <input type="hidden" id="hfFromDate" runat="server" />
    To <input type="text" id="txtToDate" runat="server" onchange="document.getElementById('ctl00_ContentPlaceHolder1_hfToDate').value=this.value" />
    <input type="hidden" id="hfToDate" runat="server" />
</asp:Content>
