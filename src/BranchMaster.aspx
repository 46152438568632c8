<%@ Page Language="C#" MasterPageFile="~/Menu_RalviDex.Master" Inherits="LorbeVel.BranchMaster" Title="BranchMaster" %>
