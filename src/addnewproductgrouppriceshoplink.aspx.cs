/*
 * Lets a user choose which shops belong to a product price group, named by the id query value, and
 * saves that choice. On first load, Page_Load opens the shared MySQL connection. It then fills the
 * checkbox list through createChkListShopLink and ticks the shops already stored for the group
 * through getProductGroupPriceShopLinkByID. Each request with LangID in session opens the
 * connection in Page_Load, so the click handlers that run afterwards can use it, and Page_Unload
 * closes it. Saving deletes the group's stored links and inserts one row per ticked shop inside a
 * transaction.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class Preferences_addNewProductGroupPriceShopLink : System.Web.UI.Page
{
    protected HtmlHead Head1;
    protected Label lbBackMainPage;
    protected Label Label1;
    protected LinkButton linkSelectAll;
    protected LinkButton linkClearAll;
    protected CheckBoxList chkListShopLink;
    protected Button btnAddData;
    protected Button btnCancel;
    protected Label lbError;
    protected HtmlForm form1;

    /// <summary>
    /// Shared by every database call on the page; connectionDB replaces it and Page_Unload closes
    /// it.
    /// </summary>
    MySql.Data.MySqlClient.MySqlConnection conn = new MySql.Data.MySqlClient.MySqlConnection();
    POSMySQL.POSControl.CDBUtil db = new POSMySQL.POSControl.CDBUtil();
    public string columnHeaderColor = "#507093";
    public string summaryColor = "#EBEBEB";

    /// <summary>
    /// Reads the DBName and DBServer app settings and opens the page's connection through db. A
    /// missing key makes ToString throw, and Page_Load's catch shows that in lbError.
    /// </summary>
    protected void connectionDB()
    {
        string dbName = "";
        string dbServer = "";

        dbName = System.Web.Configuration.WebConfigurationManager.AppSettings["DBName"].ToString();
        dbServer = System.Web.Configuration.WebConfigurationManager.AppSettings["DBServer"].ToString();

        conn = db.EstablishConnection(dbServer, dbName);
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            lbBackMainPage.Text = "<a href='listNewProductGroupPrice.aspx'>Main Page</a>";

            // Without LangID in session, nothing is loaded and no connection is opened, so the
            // list stays empty.
            if (Session["LangID"] != null)
            {
                int langID;
                int user_id;
                langID = Convert.ToInt32(Session["LangID"]);
                user_id = Convert.ToInt32(Session["StaffID"]);

                // Stays 0 when the query string has no id.
                string idEdit = "0";
                DataTable dt = new DataTable();

                connectionDB();

                if (Request.QueryString.Get("id") != null)
                {
                    idEdit = Request.QueryString.Get("id");
                }

                // Only the first load builds and ticks the list, so postbacks keep the user's
                // current ticks instead of resetting them to the stored ones.
                if (!Page.IsPostBack)
                {
                    createChkListShopLink(idEdit);

                    dt = getProductGroupPriceShopLinkByID(idEdit);
                    // Ticks each item whose value equals a ShopID stored for the group; for
                    // example, stored ShopIDs 3 and 7 tick the items with values 3 and 7.
                    for (int i = 0; i < chkListShopLink.Items.Count; i++)
                    {
                        for (int j = 0; j < dt.Rows.Count; j++)
                        {
                            if (chkListShopLink.Items[i].Value == dt.Rows[j]["ShopID"].ToString())
                            {
                                chkListShopLink.Items[i].Selected = true;
                            }
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            lbError.Text = ex.Message + " : " + ex.StackTrace;
        }
    }
    protected void Page_Unload(object sender, EventArgs e)
    {
        conn.Close();
    }

    /// <summary>
    /// Lists active shops (deleted=0, isshop=1, mastershop=0) that are either in no price group or
    /// already in group id. For id 5, a shop linked only to group 2 is left out. Each item's value
    /// is ProductLevelID and its text is Code:Name. A non-numeric id makes Convert.ToInt32 throw,
    /// and the message goes to lbError.
    /// </summary>
    protected void createChkListShopLink(string id)
    {
        try
        {
            string SQL = "SELECT *";
            SQL += "\r\n FROM productlevel";
            SQL += "\r\n WHERE deleted=0";
            SQL += "\r\n AND isshop=1";
            SQL += "\r\n AND mastershop=0";
            SQL += "\r\n AND (ProductLevelID NOT IN(SELECT ShopID FROM productpricegroupshop) OR ProductLevelID IN(SELECT ShopID FROM productpricegroupshop WHERE PriceGroupID = " + Convert.ToInt32(id) + "))";
            DataTable dt = db.List(SQL, conn);

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                chkListShopLink.Items.Insert(i, dt.Rows[i]["ProductLevelName"].ToString());
                chkListShopLink.Items[i].Value = dt.Rows[i]["ProductLevelID"].ToString();
                chkListShopLink.Items[i].Text = dt.Rows[i]["ProductLevelCode"].ToString() + ":" + dt.Rows[i]["ProductLevelName"].ToString();
            }
        }
        catch (Exception ex)
        {
            lbError.Text = ex.Message + " : " + ex.StackTrace;
        }
    }

    /// <summary>
    /// Returns the group's productpricegroupshop rows. If the id conversion or the query fails, it
    /// writes the error to lbError and returns an empty table.
    /// </summary>
    protected DataTable getProductGroupPriceShopLinkByID(string id)
    {
        DataTable dt = new DataTable();
        try
        {
            string SQL = "SELECT * FROM productpricegroupshop WHERE PriceGroupID = " + Convert.ToInt32(id);
            dt = db.List(SQL, conn);
        }
        catch (Exception ex)
        {
            lbError.Text = ex.Message + " : " + ex.StackTrace;
        }

        return dt;
    }

    /// <summary>
    /// Builds one INSERT per ticked shop into a single batch, then begins a transaction, removes
    /// the group's old links and runs the batch. If nothing is ticked, the old links are still
    /// deleted and committed, but no success alert or redirect follows. Any exception rolls back a
    /// begun transaction and shows the error instead.
    /// </summary>
    protected void btnAddData_Click(object sender, EventArgs e)
    {
        string idEdit = "0";
        string SQL = "";
        string strJS = "";
        MySql.Data.MySqlClient.MySqlTransaction trans = null;

        try
        {
            if (Request.QueryString.Get("id") != null)
            {
                idEdit = Request.QueryString.Get("id");
            }

            for (int i = 0; i < chkListShopLink.Items.Count; i++)
            {
                if (chkListShopLink.Items[i].Selected == true)
                {
                    SQL += "INSERT INTO productpricegroupshop(PriceGroupID,ShopID) VALUES(" + Convert.ToInt32(idEdit) + "," + chkListShopLink.Items[i].Value + ");";
                }
            }

            trans = conn.BeginTransaction();
            deleteOldShop(idEdit);

            if (SQL != "")
            {
                db.sqlExecute(SQL, conn);
                strJS = "alert('Success.');location.replace('listNewProductGroupPrice.aspx');";
            }
            trans.Commit();
        }
        catch (Exception ex)
        {
            if (trans != null) trans.Rollback();
            strJS = "";
            lbError.Text = ex.Message + " : " + ex.StackTrace;
        }
        // Registered even when strJS is empty; in that case the page just redisplays.
        ScriptManager.RegisterStartupScript(this, this.GetType(), "reference_script", strJS, true);
    }

    protected void btnCancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("listNewProductGroupPrice.aspx");
    }

    /// <summary>
    /// Removes every shop link of group id, and an empty id skips the delete. After reporting an
    /// error it rethrows, so btnAddData_Click rolls back instead of inserting.
    /// </summary>
    protected void deleteOldShop(string id)
    {
        try
        {
            string SQL = "";

            if (id != "")
            {
                SQL = "DELETE FROM productpricegroupshop WHERE PriceGroupID=" + Convert.ToInt32(id) + ";";
                db.sqlExecute(SQL, conn);
            }
        }
        catch (Exception ex)
        {
            lbError.Text = ex.Message + " : " + ex.StackTrace;
            throw;
        }
    }

    /// <summary>
    /// Changes only the on-page ticks; nothing is stored until btnAddData is clicked.
    /// </summary>
    protected void linkSelectAll_Click(object sender, EventArgs e)
    {
        for (int i = 0; i < chkListShopLink.Items.Count; i++)
        {
            chkListShopLink.Items[i].Selected = true;
        }
    }
    protected void linkClearAll_Click(object sender, EventArgs e)
    {
        for (int i = 0; i < chkListShopLink.Items.Count; i++)
        {
            chkListShopLink.Items[i].Selected = false;
        }
    }
}
