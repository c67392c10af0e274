<%@ Page Language="C#" Inherits="MooviWeb.Info" %>
