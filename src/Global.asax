<%@ Application Inherits="LorbeVel.Global" Language="C#" %>
