<%-- Stand-in for the job portal's job posting service: the SOAP endpoint the program's PostJobFromHRMS proxy calls. --%>
<%@ WebService Language="C#" Class="JobPortal.PostJobFromHRMS, JobPortal" %>
