<%@ Page Language="C#" MasterPageFile="~/Menu_RalviDex.Master" Inherits="LorbeVel.SAPExcelCompare" Title="SAP Excel Compare" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    Upload date <asp:TextBox ID="txtFromDate" runat="server" onchange="document.getElementById('ctl00_ContentPlaceHolder1_hfFromDate').value=this.value" />
    <asp:HiddenField ID="hfFromDate" runat="server" />
    <asp:Button ID="btnGetFilles" runat="server" Text="Get Files" OnClick="btnGetFilles_Click" />
    <asp:DropDownList ID="ddlFileName" runat="server" />
    <asp:Button ID="btnScanned_Not_Found_Transfer" runat="server" Text="SAP rows not scanned" OnClick="btnScanned_Not_Found_Transfer_Click" />
    <asp:Button ID="btnNot_Found_in_SAP_Excel_Transfer" runat="server" Text="Scans not in SAP file" OnClick="btnNot_Found_in_SAP_Excel_Transfer_Click" />
</asp:Content>
