<%-- Stand-in for the job portal's candidate service: the SOAP endpoint the program's SearchCandidateForHRMS proxy calls. --%>
<%@ WebService Language="C#" Class="JobPortal.SearchCandidateForHRMS, JobPortal" %>
