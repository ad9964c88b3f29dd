<%@ Application Language="C#" Inherits="study.Global" %>
