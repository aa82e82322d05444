<%@ Page Language="C#" %>
<%-- Where UXUtilities.CanView sends a user who may not open a screen. --%>
<!DOCTYPE html>
<html><head><title>Not authorized</title></head><body>
<p id="lblMessage">You are not authorized to open this screen.</p>
<a href="Home/MainIndex.aspx">Home</a>
</body></html>
