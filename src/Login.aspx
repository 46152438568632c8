<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="LorbeVel.Login" Title="Login" %>
