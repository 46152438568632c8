<%@ Page Language="C#" MasterPageFile="~/Menu_RalviDex.Master" Inherits="LorbeVel.Dashboard_Stock" Title="Dashboard_Stock" %>
