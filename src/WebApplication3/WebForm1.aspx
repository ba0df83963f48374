<%@ Page Language="C#" MasterPageFile="~/Site1.Master" AutoEventWireup="true" CodeBehind="WebForm1.aspx.cs" Inherits="WebApplication3.WebForm1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <% if (currentTour != null) { %>
    <img src="<%: currentTour.ImgUrl %>" alt="" />
    <h2><a href="<%: currentTour.PostUrl %>"><%: currentTour.Title %></a></h2>
    <p><%: currentTour.Conclude %></p>
    <% } %>
    <% foreach (var post in otherTours) { %>
    <img src="<%: post.ImgUrl %>" alt="" />
    <h3><a href="<%: post.PostUrl %>"><%: post.Title %></a></h3>
    <p><%: post.Conclude %></p>
    <% } %>
</asp:Content>
