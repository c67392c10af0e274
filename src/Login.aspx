<%@ Page Language="C#" Inherits="MooviWeb.Login" %>
