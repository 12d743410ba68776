<%-- Stand-in for the back office's sign-in, which is not here: it puts the StaffID and LangID it is given into the session, as the sign-in does, and checks no password. --%>
<%@ Page Language="C#" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        Session["StaffID"] = Request.QueryString["StaffID"];
        Session["LangID"] = Request.QueryString["LangID"];
        Response.Write("Signed in.");
    }
</script>
