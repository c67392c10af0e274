<%@ Page Language="C#" Inherits="MooviWeb.testbc" %>
