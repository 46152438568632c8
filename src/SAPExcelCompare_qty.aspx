<%@ Page Language="C#" MasterPageFile="~/Menu_RalviDex.Master" Inherits="LorbeVel.SAPExcelCompare_qty" Title="SAP Excel Compare (qty)" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    Upload date <asp:TextBox ID="txtFromDate" runat="server" onchange="document.getElementById('ctl00_ContentPlaceHolder1_hfFromDate').value=this.value" />
    <asp:HiddenField ID="hfFromDate" runat="server" />
    <asp:Button ID="btnGetFilles" runat="server" Text="Get Files" OnClick="btnGetFilles_Click" />
    <asp:DropDownList ID="ddlFileName" runat="server" />
    SAP from <asp:TextBox ID="txtSAPFromDate" runat="server" onchange="document.getElementById('ctl00_ContentPlaceHolder1_hfSAPFromDate').value=this.value" />
    <asp:HiddenField ID="hfSAPFromDate" runat="server" />
    to <asp:TextBox ID="txtSAPToDate" runat="server" onchange="document.getElementById('ctl00_ContentPlaceHolder1_hfSAPToDate').value=this.value" />
    <asp:HiddenField ID="hfSAPToDate" runat="server" />
    <asp:DropDownList ID="ddlReportType" runat="server" />
    <asp:Button ID="btnScanned_Not_Found_Transfer" runat="server" Text="Compare issue/receipt" OnClick="btnScanned_Not_Found_Transfer_Click" />
</asp:Content>
