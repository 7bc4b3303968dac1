<%@ Page Language="C#" Inherits="VelreBex.Upload.Uploader" %>
