<%-- Stand-in for the sign-in service: the SOAP endpoint the program's UserService proxy calls. --%>
<%@ WebService Language="C#" Class="LoginService.UserService, LoginService" %>
