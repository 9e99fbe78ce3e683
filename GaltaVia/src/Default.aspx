<%@ Page Language="c#" AutoEventWireup="false" Inherits="GaltaVia.Home1" %>
