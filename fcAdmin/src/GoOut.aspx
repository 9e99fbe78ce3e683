<%@ Page Language="c#" AutoEventWireup="false" Inherits="FC.Admin.GoOut" %>
