<%@ Page Language="C#" MasterPageFile="~/Menu_RalviDex.Master" Inherits="LorbeVel.Dashboard" Title="Dashboard" %>
