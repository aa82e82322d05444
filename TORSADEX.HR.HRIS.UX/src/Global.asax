<%@ Application Inherits="TORSADEX.HR.HRIS.UX.Global" Language="C#" %>
