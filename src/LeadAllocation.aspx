<%@ Page Language="C#" MasterPageFile="~/Menu_RalviDex.Master" Inherits="LorbeVel.LeadAllocation" Title="LeadAllocation" %>
