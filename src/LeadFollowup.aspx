<%@ Page Language="C#" MasterPageFile="~/Menu_RalviDex.Master" Inherits="LorbeVel.LeadFollowup" Title="LeadFollowup" %>
