<%@ Application Language="C#" Inherits="ASP.GlobalParam" %>
