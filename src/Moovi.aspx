<%@ Page Language="C#" Inherits="MooviWeb.Moovi" %>
