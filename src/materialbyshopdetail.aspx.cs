/*
 * Shows and edits one material-list setting group, which ties a name, a note and one document type
 * (3, 17 or 39) to a set of materials, with text in Thai or English. With an Add query value the
 * form starts blank, and BntAdd_Click stores an unrun INSERT in Session["sql"] and sends the new
 * ID and chosen type to MaterialByShopEdit.aspx. With KeyID it loads the group and its materials
 * grid, and lets the user rename the group or delete checked materials. Page_Load opens objConn
 * before any handler runs and OnUnload closes it, so every query in a request shares that
 * connection.
 */
using System;
using System.Data.SqlClient;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using POSMySQL.POSControl;
using System.Data;
using MySql.Data.MySqlClient;

public partial class MaterialByShopDetail : System.Web.UI.Page
{

    #region Init
    /// <summary>
    /// Current group ID. Page_Load and BntAdd_Click set it from the query string, and setDataToForm
    /// reads it, so it must be set before that call.
    /// </summary>
    public string keyID = "";
    /// <summary>
    /// Holds alert and navigation JavaScript set by the handlers. Unlike scriptRadio, none of the
    /// shown methods registers it.
    /// </summary>
    public string script = string.Empty;
    /// <summary>
    /// Client calls that show or hide page sections; every path that sets it also registers it
    /// under the same key.
    /// </summary>
    public string scriptRadio = string.Empty;
    /// <summary>
    /// Replaced by the connection from EstablishConnection on every request and closed in OnUnload.
    /// </summary>
    MySqlConnection objConn = new MySqlConnection();
    CDBUtil objDB = new CDBUtil();
    #endregion

    #region Events
    protected void Page_Load(object sender, EventArgs e)
    {
        // A missing or expired session falls back to Thai, so the Convert below never receives
        // null.
        if (Session["LangID"] == null)
        {
            Session["LangID"] = 2;//ถ้า Sessionหาย ให้Defult : 1=en 2=th
        }
        int lang = System.Convert.ToInt32(Session["LangID"]);
        setTheme(lang);

        // Page_Load runs before the postback event handlers, so every handler below can use this
        // connection.
        objConn = objDB.EstablishConnection();

        // The dropdown, form and grid are filled only on the first request; postbacks rely on what
        // the controls carry over.
        if (!IsPostBack)
        {
            // Runs before the mode check because add mode disables used types and setDataToForm
            // selects by item index.
            getDdlDocumentType();
            if (Request.QueryString["Add"] == null)
            {
                // Edit mode needs KeyID; without it ToString throws a NullReferenceException.
                keyID = Request.QueryString["KeyID"].ToString();
                DataTable dtData = getDetailMaterialByShop(keyID);
                setDataToForm(dtData);
                scriptRadio = "ShowProduct();ShowBntUpdate();";
                // Every call in this page uses the key "script_ref_name", so only one such script
                // is registered per request.
                ScriptManager.RegisterStartupScript(this, GetType(), "script_ref_name", scriptRadio, true);
            }
            else
            {
                scriptRadio = "ShowNotShow();ShowBntAdd();";
                ScriptManager.RegisterStartupScript(this, GetType(), "script_ref_name", scriptRadio, true);
            }
        }
    }

    protected void setTheme(int lang)
    {
        // Only 2 selects Thai; any other language ID gets the English text.
        if (lang == 2)//Th
        {
            Label2.Text = "กลับหน้าหลัก";
            Label3.Text = "รายละเอียดรายการ กำหนดวัตถุดิบสำหรับเอกสาร";
            Label4.Text = "ชื่อ รายการวัตถุดิบ";
            Label5.Text = "ประเภท เอกสาร";
            Label6.Text = "หมายเหตุ";
            BntAdd.Text = "ต่อไป";
            bntUpdate.Text = "แก้ไขข้อมูลข้างต้น";
            Label7.Text = "รายการวัตถุดิบ";
            bntAddProduct.Text = "เพิ่มรายการ Material";
            bntDeleteProduct.Text = "ลบรายการ";
            GvMaterial.EmptyDataText = "ไม่พบข้อมูลที่ทำการค้นหา";
            // Column indexes follow the grid's markup; column 0 holds the checkbox, and column 1
            // is the ID read by checkedMaterialIDs.
            GvMaterial.Columns[1].HeaderText = "รหัส";
            GvMaterial.Columns[2].HeaderText = "รหัส สินค้า";
            GvMaterial.Columns[3].HeaderText = "กลุ่ม สินค้า";
            GvMaterial.Columns[4].HeaderText = "หมวด สินค้า";
            GvMaterial.Columns[5].HeaderText = "ชื่อรายการ สินค้า";
        }
        else//Eng
        {
            Label2.Text = "Main Page";
            Label3.Text = "Set Material List For Document";
            Label4.Text = "Material List Name";
            Label5.Text = "Document Type";
            Label6.Text = "Note";
            BntAdd.Text = "Next";
            bntUpdate.Text = "Edit";
            Label7.Text = "Material List";
            bntAddProduct.Text = "Add Material";
            bntDeleteProduct.Text = "Delete";
            GvMaterial.EmptyDataText = "No data.";
            GvMaterial.Columns[1].HeaderText = "ID";
            GvMaterial.Columns[2].HeaderText = "Product Code";
            GvMaterial.Columns[3].HeaderText = "Product Group";
            GvMaterial.Columns[4].HeaderText = "Product Dept";
            GvMaterial.Columns[5].HeaderText = "Product Name";
        }
    }
    #endregion

    #region Functions
    /// <summary>
    /// The left join and group by return one row per group, so a group without materials still
    /// yields a row with a null DocumentTypeID. MySQL takes the ungrouped DocumentTypeID from one
    /// of the group's rows.
    /// </summary>
    private DataTable getDetailMaterialByShop(string KeyID)
    {
        string strSql = "select t1.SettingGroupID,SettingGroupName,SettingGroupNote,DocumentTypeID  \r\n";
        strSql += "from materialdocumenttypeselectsettinggroup t1  \r\n";
        strSql += "left join materialdocumenttypeselectsetting t2 on t1.settingGroupID = t2.settinggroupID  \r\n";
        strSql += " where t1.SettingGroupID = '" + MySqlHelper.EscapeString(KeyID) + "'";
        strSql += "group by t1.SettingGroupID ";

        return objDB.List(strSql, objConn);
    }

    private void getDdlDocumentType()
    {
        int lang = System.Convert.ToInt32(Session["LangID"]);

        // Yields one DocumentTypeID per existing group, across all groups, so add mode can see
        // which types are already in use.
        string strSql = "select DocumentTypeID from materialdocumenttypeselectsetting group by SettingGroupID ";
        DataTable dt = objDB.List(strSql, objConn);

        if (lang == 2)
        {
            ////Default Add Items
            DdlDescDocumentType.Items.Insert(0, "-- กรุณาเลือกประเภท DocumentType --");
            DdlDescDocumentType.Items[0].Value = "-1";

            DdlDescDocumentType.Items.Insert(1, " 3 - ใบเบิกจ่ายสินค้า ");
            DdlDescDocumentType.Items[1].Value = "3";

            DdlDescDocumentType.Items.Insert(2, " 17 - ใบขอสินค้า ");
            DdlDescDocumentType.Items[2].Value = "17";

            DdlDescDocumentType.Items.Insert(3, " 39 - ใบรับสินค้าตรง ");
            DdlDescDocumentType.Items[3].Value = "39";


        }
        else
        {
            ////Default Add Items
            DdlDescDocumentType.Items.Insert(0, "-- Select DocumentType --");
            DdlDescDocumentType.Items[0].Value = "-1";

            DdlDescDocumentType.Items.Insert(1, " 3 - Transfer Document ");
            DdlDescDocumentType.Items[1].Value = "3";

            DdlDescDocumentType.Items.Insert(2, " 17 - Request Document ");
            DdlDescDocumentType.Items[2].Value = "17";

            DdlDescDocumentType.Items.Insert(3, " 39 - Direct Order Document ");
            DdlDescDocumentType.Items[3].Value = "39";
        }
        // Counts matching rows, not distinct types. For example, groups using types 3, 17 and 39
        // disable items 1 to 3 and bring the count to 3.
        int ckDropdown = 0;

        // Only add mode disables items; editing shows the full list because the dropdown is locked
        // there anyway.
        if (Request.QueryString["Add"] != null)
        {
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["DocumentTypeID"].ToString().Equals("3"))
                    {
                        DdlDescDocumentType.Items[1].Enabled = false;
                        ckDropdown++;
                    }
                    else if (dt.Rows[i]["DocumentTypeID"].ToString().Equals("17"))
                    {
                        DdlDescDocumentType.Items[2].Enabled = false;
                        ckDropdown++;
                    }
                    else if (dt.Rows[i]["DocumentTypeID"].ToString().Equals("39"))
                    {
                        DdlDescDocumentType.Items[3].Enabled = false;
                        ckDropdown++;
                    }

                }
            }
            // When the count reaches 3 the user is sent back to the management page, since no type
            // is left to choose.
            if (ckDropdown == 3)
            {
                if (lang == 2)
                {
                    script = "alert('มีการกำหนดประเภทเอกสารครบแล้ว');location.replace('MaterialByShopManagement.aspx');";
                }
                else
                {
                    script = "alert('Define document type completely.');location.replace('MaterialByShopManagement.aspx');";
                }
            }
        }
    }

    /// <summary>
    /// Reads only the first row and throws if the table is empty, so KeyID must match an existing
    /// group.
    /// </summary>
    private void setDataToForm(DataTable dtData)
    {
        txtName.Text = dtData.Rows[0]["SettingGroupName"].ToString();
        // Maps type IDs to the fixed item positions set in getDdlDocumentType: 3 to 1, 17 to 2 and
        // 39 to 3. Any other value, including the empty text of a null, leaves the placeholder
        // selected.
        if (dtData.Rows[0]["DocumentTypeID"].ToString() == "3")
        {
            DdlDescDocumentType.SelectedIndex = 1;
        }
        else if (dtData.Rows[0]["DocumentTypeID"].ToString() == "17")
        {
            DdlDescDocumentType.SelectedIndex = 2;
        }
        else if (dtData.Rows[0]["DocumentTypeID"].ToString() == "39")
        {
            DdlDescDocumentType.SelectedIndex = 3;
        }
        // An existing group's type can't be changed here; bntUpdate_Click writes only the name and
        // note.
        DdlDescDocumentType.Enabled = false;
        // A database null is DBNull.Value, not null, so this branch runs and ToString gives an
        // empty string either way.
        if (dtData.Rows[0]["SettingGroupNote"] != null)
        {
            txtNote.Text = dtData.Rows[0]["SettingGroupNote"].ToString();
        }
        else
        {
            txtNote.Text = "";
        }
        // Uses the keyID field rather than a parameter, so callers set keyID first.
        getGvMaterial(keyID);
    }

    protected void bntDeleteProduct_Click(object sender, EventArgs e)
    {
        ArrayList materialIDs = checkedMaterialIDs(GvMaterial);
        string sql = "";
        int lang = System.Convert.ToInt32(Session["LangID"]);
        if (materialIDs.Count > 0)
        {
            // Builds one DELETE with an IN list. For example, checked IDs 5 and 8 give "...
            // MaterialID in ('5','8')" once the closing parenthesis is added below.
            for (int i = 0; i < materialIDs.Count; i++)
            {
                if (sql == "")
                {
                    sql = sql + " Delete from materialdocumenttypeselectsetting where SettingGroupID ='" + MySqlHelper.EscapeString(Request.QueryString["KeyID"].ToString()) + "' and MaterialID in ('" + MySqlHelper.EscapeString(materialIDs[i].ToString()) + "'";
                }
                else
                {
                    sql = sql + ",'" + MySqlHelper.EscapeString(materialIDs[i].ToString()) + "'";
                }

            }
            // Reached only with at least one ID, so the IN list is never empty.
            sql = sql + ")";
            try
            {
                objDB.sqlExecute(sql, objConn);
                if (lang == 2)
                {
                    script = "alert('ลบ รายการเรียบร้อย');";
                }
                else
                {
                    script = "alert('Delete complete.');";
                }
                // Rebinds the grid so the deleted rows disappear.
                getGvMaterial(Request.QueryString["KeyID"].ToString());
                // On a postback scriptRadio starts empty, so this append works the same as an
                // assignment.
                scriptRadio += "ShowProduct();ShowBntUpdate();";
            }
            catch (Exception ex)
            {
                if (lang == 2)
                {
                    // Apostrophes are stripped from the message so they can't end the
                    // single-quoted alert string.
                    script = "alert('ไม่สามารถทำการบันทึกได้ เนื่องจาก  " + ex.Message.Replace("'", "") + " กรุณาลองใหม่');";
                }
                else
                {
                    script = "alert('Error " + ex.Message.Replace("'", "") + " Please try again.');";
                }
                // After a failure the page leaves for the management page, and scriptRadio stays
                // empty on this path.
                script = script + "location.replace('MaterialByShopManagement.aspx');";
            }
        }
        else
        {
            if (lang == 2)
            {
                script = "alert('กรุณาเลือกรายการที่ต้องการ');";
            }
            else
            {
                script = "alert('Please select data.');";
            }
            scriptRadio = "ShowProduct();ShowBntUpdate();";
        }
        ScriptManager.RegisterStartupScript(this, GetType(), "script_ref_name", scriptRadio, true);
    }


    protected void bntUpdate_Click(object sender, EventArgs e)
    {
        int lang = System.Convert.ToInt32(Session["LangID"]);
        // Validation failure leaves its message in script and skips the update.
        if (ckDataFrom())
        {
            string strSql;
            strSql = "update materialdocumenttypeselectsettinggroup set ";
            strSql += "SettingGroupName = '" + MySqlHelper.EscapeString(txtName.Text) + "'\r\n";
            strSql += ",SettingGroupNote = '" + MySqlHelper.EscapeString(txtNote.Text) + "'\r\n";
            strSql += "where SettingGroupID ='" + MySqlHelper.EscapeString(Request.QueryString["KeyID"].ToString()) + "'";

            int ck = 0;
            try
            {
                // A nonzero return from sqlExecute counts as success, and zero shows the failure
                // alert below.
                ck = objDB.sqlExecute(strSql, objConn);
            }
            catch (Exception ex)
            {
                if (lang == 2)
                {
                    script = "alert('ไม่สามารถทำการบันทึกได้" + ex.Message.Replace("'", "") + "');";
                }
                else
                {
                    script = "alert('Error " + ex.Message.Replace("'", "") + "');";
                }
                // Returns so the success and failure checks below don't overwrite the error
                // message.
                return;
            }
            if (ck != 0)
            {
                // The Replace ensures no apostrophe is left that could end the single-quoted
                // location.replace argument. The reload then runs Page_Load in edit mode again.
                string encodedKeyID = HttpUtility.UrlEncode(Request.QueryString["KeyID"].ToString()).Replace("'", "%27");
                if (lang == 2)
                {
                    script = "alert('ทำการบันทึก ปรับปรุงเรียบร้อย');"
                        + "location.replace('MaterialByShopDetail.aspx?KeyID=" + encodedKeyID + "');";
                }
                else
                {
                    script = "alert('Edit Success.');"
                        + "location.replace('MaterialByShopDetail.aspx?KeyID=" + encodedKeyID + "');";
                }
            }
            else
            {
                if (lang == 2)
                {
                    script = "alert('ไม่สามารถทำการบันทึกได้ กรุณาลองใหม่');";
                }
                else
                {
                    script = "alert('Edit failed.Please try again.');";
                }
            }
        }
    }

    /// <summary>
    /// Each grid row must contain a ckID checkbox, or the cast result is null and Checked throws.
    /// An empty grid returns an empty list.
    /// </summary>
    private ArrayList checkedMaterialIDs(GridView Gv)
    {
        ArrayList materialIDList = new ArrayList();
        foreach (GridViewRow row in Gv.Rows)
        {

            if (((CheckBox)row.FindControl("ckID")).Checked)
            {
                // Takes the ID from cell 1, the column that setTheme labels as the ID.
                materialIDList.Add(row.Cells[1].Text);
            }
        }
        return materialIDList;
    }

    /// <summary>
    /// The left joins keep a setting row even when its material, department or group lookup finds
    /// nothing; those columns are then null.
    /// </summary>
    private void getGvMaterial(string keyID)
    {
        string strSelect;
        strSelect = "select  SettingGroupID ,MaterialName ,t1.MaterialID  \r\n";
        strSelect += ",t4.MaterialGroupName,t3.MaterialDeptName,t2.MaterialCode  \r\n";
        strSelect += "from materialdocumenttypeselectsetting t1  \r\n";
        strSelect += "left join materials t2 on t1.MaterialID = t2.MaterialID  \r\n";
        strSelect += "left join materialdept t3 on t2.MaterialDeptID = t3.MaterialDeptID  \r\n";
        strSelect += "left join materialgroup t4 on t3.MaterialGroupID = t4.MaterialGroupID  ";
        strSelect = strSelect + "where SettingGroupID = '" + MySqlHelper.EscapeString(keyID) + "'";

        DataTable dt = objDB.List(strSelect, objConn);
        GvMaterial.DataSource = dt;
        // Binding raises GvMaterial_RowDataBound for each row.
        GvMaterial.DataBind();
    }

    protected void GvMaterial_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Saves the row's color in a client global, currentcolor, which onmouseout restores,
            // so only one row is highlighted at a time.
            e.Row.Attributes.Add("onmouseover", "currentcolor=this.style.backgroundColor;this.style.backgroundColor='#CCCCCC'");
            e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=currentcolor");
        }
    }

    protected void bntAddProduct_Click(object sender, EventArgs e)
    {
        // Passes the group ID unchanged; without KeyID in the URL, ToString throws.
        Response.Redirect("MaterialByShopEdit.aspx?KeyID=" + Request.QueryString["KeyID"].ToString());
    }

    protected void BntAdd_Click(object sender, EventArgs e)
    {
        if (ckDataFrom())
        {
            // MySQL accepts VALUE as a synonym of VALUES. The statement is only stored in the
            // session here and is not run on this page.
            string sqlSave = "Insert into materialdocumenttypeselectsettinggroup (SettingGroupID, SettingGroupName,SettingGroupNote) value (";
            sqlSave += "'" + MySqlHelper.EscapeString(Request.QueryString["Add"].ToString()) + "',";
            sqlSave += "'" + MySqlHelper.EscapeString(txtName.Text) + "',";
            sqlSave += "'" + MySqlHelper.EscapeString(txtNote.Text) + "')";
            Session["sql"] = sqlSave;
            // The Add value becomes the KeyID of the edit page. New=1 and DocType carry the add
            // state and the chosen type along with the stored SQL.
            Response.Redirect("MaterialByShopEdit.aspx?KeyID=" + Request.QueryString["Add"].ToString() + "&New=1&DocType=" + DdlDescDocumentType.SelectedValue);
        }
        else
        {
            // On validation failure the form and client script are rebuilt, because this postback
            // doesn't pass through Page_Load's first-load branch.
            if (Request.QueryString["Add"] == null)
            {
                keyID = Request.QueryString["KeyID"].ToString();
                DataTable dtData = getDetailMaterialByShop(keyID);
                setDataToForm(dtData);
                scriptRadio = "ShowProduct();ShowBntUpdate();";
                ScriptManager.RegisterStartupScript(this, GetType(), "script_ref_name", scriptRadio, true);
            }
            else
            {
                // Keeps keyID set in add mode, as it is in edit mode.
                keyID = Request.QueryString["Add"].ToString();
                scriptRadio = "ShowNotShow();ShowBntAdd();";
                ScriptManager.RegisterStartupScript(this, GetType(), "script_ref_name", scriptRadio, true);
            }
        }
    }

    /// <summary>
    /// Checks every row of the current grid page, so a delete right after it removes every row
    /// shown.
    /// </summary>
    protected void LinkBranchSelect_Click(object sender, EventArgs e)
    {
        foreach (GridViewRow row in GvMaterial.Rows)
        {
            ((CheckBox)row.FindControl("ckID")).Checked = true;
        }
    }

    protected void LinkBranchClear_Click(object sender, EventArgs e)
    {
        foreach (GridViewRow row in GvMaterial.Rows)
        {
            ((CheckBox)row.FindControl("ckID")).Checked = false;
        }
    }
    public bool ckDataFrom()
    {
        // Returns false on the first failing check and leaves its alert text in script; the name
        // is checked before the document type, which only add mode chooses: an existing group
        // keeps its type, and one without materials has none to show.
        int lang = System.Convert.ToInt32(Session["LangID"]);
        //Check Ipnut txtName
        if (txtName.Text == "")
        {
            // Only an exactly empty name fails; a name of spaces passes.
            if (lang == 2)
            {
                script = "alert('กรุณาใส่ ชื่อรายการ');";
            }
            else
            {
                script = "alert('Insert material list name.');";
            }
            return false;
        }

        // Compares against the placeholder's value set in getDdlDocumentType.
        if (Request.QueryString["Add"] != null && DdlDescDocumentType.SelectedValue == "-1")
        {
            if (lang == 2)
            {
                script = "alert('กรุณาเลือกประเภทเอกสาร');";
            }
            else
            {
                script = "alert('Please select document type.');";
            }
            return false;
        }

        return true;
    }
    #endregion

    #region Unload
    protected override void OnUnload(EventArgs e)
    {
        base.OnUnload(e);
        // Runs after the page is rendered, so every query in the request has finished by then.
        objConn.Close();
    }
    #endregion
}
