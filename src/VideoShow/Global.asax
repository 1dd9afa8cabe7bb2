<%@ Application Language="C#" Inherits="WebSearch.Global" %>
