<%@ Page Language="c#" AutoEventWireup="false" Inherits="GaltaVia.AddFav" %>
