/*
 * Drives MaterialByShopDetail.aspx through Site: each test opens the page with a query (KeyID= for
 * an existing list, Add= for a new one), clicks buttons with typed fields and checks the returned
 * HTML, the redirect Location or the database through Site.Sql. Tests that change rows build their
 * own list with MakeList and remove it with Drop in a finally block, so a failed assertion leaves
 * no rows behind. List 1 is only read; the delete test checks that its two material rows survive.
 */
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The page's jobs on the started site, in Thai, the session's default language. Tests that change
/// rows make lists of their own (IDs from 900) and drop them again; the sample list 1 stays as it is.
/// </summary>
public class MaterialByShopDetailTests
{
    static void MakeList(int id, int documentType, params int[] materials)
    {
        // Clears rows an interrupted run may have left under the same ID before inserting new
        // ones.
        Drop(id);
        Site.Sql("insert into materialdocumenttypeselectsettinggroup values (@p0, @p1, @p2)", id, "รายการทดสอบ", "โน้ต");
        // One setting row per material, all with the same document type; with no materials, as in
        // MakeList(911, 17), only the group row exists and the list has no type on record.
        foreach (int material in materials)
            Site.Sql("insert into materialdocumenttypeselectsetting values (@p0, @p1, @p2)", id, material, documentType);
    }

    static void Drop(int id)
    {
        Site.Sql("delete from materialdocumenttypeselectsettinggroup where SettingGroupID = @p0", id);
        Site.Sql("delete from materialdocumenttypeselectsetting where SettingGroupID = @p0", id);
    }

    /// <summary>
    /// MySQL returns count(*) as a 64-bit integer, hence the cast; a call like Assert.Equal(3,
    /// Count(920)) then compares the values as long.
    /// </summary>
    static long Count(int id) =>
        (long)Site.Sql("select count(*) from materialdocumenttypeselectsetting where SettingGroupID = @p0", id)!;

    [Fact]
    public async Task OpeningTheSampleListShowsItsFieldsAndMaterials()
    {
        var site = new Site();
        await site.Open("KeyID=1");
        Assert.Contains("value=\"วัตถุดิบสำหรับใบเบิกจ่าย\"", site.Html);
        Assert.Contains("value=\"รายการตัวอย่าง\"", site.Html);
        // An existing list's document type cannot change. The Render override writes the disabled
        // attribute, and Click leaves disabled selects out of the posted form.
        Assert.Matches("<select [^>]*disabled=\"disabled\"", site.Html);
        Assert.Contains("<option selected=\"selected\" value=\"3\">", site.Html);
        Assert.Contains("<td>1</td><td>M001</td><td>ของสด</td><td>เนื้อสัตว์</td><td>หมูสับ</td>", site.Html);
        Assert.Contains("<td>3</td><td>D001</td><td>เครื่องดื่ม</td><td>น้ำอัดลม</td><td>โคล่า</td>", site.Html);
        Assert.Contains("ShowProduct();ShowBntUpdate();", site.Html);
        // Next, Edit and Delete post the whole page, so that the alert written out in script runs.
        Assert.Contains("['BntAdd','bntUpdate','bntDeleteProduct']", site.Html);
    }

    [Fact]
    public async Task EachMaterialRowChangesColourUnderThePointer()
    {
        var site = new Site();
        await site.Open("KeyID=1");
        Assert.Equal(2, Regex.Matches(site.Html,
            "<tr onmouseover=\"currentcolor=this.style.backgroundColor;[^\"]*\" onmouseout=\"this.style.backgroundColor=currentcolor\">").Count);
    }

    [Fact]
    public async Task AddModeOffersTheTypesThatNoListUses()
    {
        var site = new Site();
        await site.Open("Add=900");
        Assert.Contains("<option value=\"-1\">-- กรุณาเลือกประเภท DocumentType --</option>", site.Html);
        // Type 3 belongs to list 1, so add mode shows it but disables it, while 17 and 39 stay
        // selectable.
        Assert.Contains("<option value=\"3\" disabled=\"disabled\">", site.Html);
        Assert.Contains("<option value=\"17\">", site.Html);
        Assert.Contains("<option value=\"39\">", site.Html);
        Assert.Contains("ShowNotShow();ShowBntAdd();", site.Html);
    }

    [Fact]
    public async Task AddModeSendsTheUserBackWhenEveryTypeIsTaken()
    {
        // Together with list 1's type 3, these two lists take the types that add mode otherwise
        // offers, so the page alerts and sends the user back.
        MakeList(901, 17, 2);
        MakeList(902, 39, 4);
        try
        {
            var site = new Site();
            await site.Open("Add=903");
            Assert.Contains("alert('มีการกำหนดประเภทเอกสารครบแล้ว');location.replace('MaterialByShopManagement.aspx');", site.Html);
        }
        finally
        {
            Drop(901);
            Drop(902);
        }
    }

    [Fact]
    public async Task NextChecksTheNameAndTypeThenGoesOnToChooseMaterials()
    {
        var site = new Site();
        await site.Open("Add=900");
        // No name is typed, so the page stays in add mode with an alert.
        await site.Click("BntAdd");
        Assert.Contains("<script type=\"text/javascript\">alert('กรุณาใส่ ชื่อรายการ');</script>", site.Html);
        Assert.Contains("ShowNotShow();ShowBntAdd();", site.Html);
        await site.Click("BntAdd", ("txtName", "รายการใหม่"));
        Assert.Contains("alert('กรุณาเลือกประเภทเอกสาร');", site.Html);
        await site.Click("BntAdd", ("txtName", "รายการใหม่"), ("DdlDescDocumentType", "17"));
        Assert.Equal("/MaterialByShopEdit.aspx?KeyID=900&New=1&DocType=17", site.Location);
        // Next only moves to the edit page with the ID, New=1 and the type; the group row is not
        // stored yet.
        Assert.Null(Site.Sql("select SettingGroupName from materialdocumenttypeselectsettinggroup where SettingGroupID = 900"));
    }

    [Fact]
    public async Task EditStoresNameAndNoteOrSaysWhyNot()
    {
        MakeList(910, 17, 2);
        try
        {
            var site = new Site();
            await site.Open("KeyID=910");
            // A rejected empty name leaves the stored name as MakeList wrote it.
            await site.Click("bntUpdate", ("txtName", ""));
            Assert.Contains("alert('กรุณาใส่ ชื่อรายการ');", site.Html);
            Assert.Equal("รายการทดสอบ", Site.Sql("select SettingGroupName from materialdocumenttypeselectsettinggroup where SettingGroupID = 910"));

            await site.Click("bntUpdate", ("txtName", "ชื่อใหม่ 'ก'"), ("txtNote", "โน้ตใหม่"));
            Assert.Contains("alert('ทำการบันทึก ปรับปรุงเรียบร้อย');location.replace('MaterialByShopDetail.aspx?KeyID=910');", site.Html);
            await site.Open("KeyID=910");
            // The apostrophes are stored as typed and come back HTML-encoded as &#39;.
            Assert.Contains("value=\"ชื่อใหม่ &#39;ก&#39;\"", site.Html);
            Assert.Contains("value=\"โน้ตใหม่\"", site.Html);

            Drop(910);
            // The rows are gone while the page is still open, so the save matches nothing and
            // reports the failure.
            await site.Click("bntUpdate");
            Assert.Contains("alert('ไม่สามารถทำการบันทึกได้ กรุณาลองใหม่');", site.Html);

            // A list whose materials were all deleted has no document type to show; its name still saves.
            MakeList(911, 17);
            await site.Open("KeyID=911");
            await site.Click("bntUpdate", ("txtName", "ไม่มีวัตถุดิบ"));
            Assert.Contains("alert('ทำการบันทึก ปรับปรุงเรียบร้อย');", site.Html);
        }
        finally
        {
            Drop(910);
            Drop(911);
        }
    }

    [Fact]
    public async Task DeleteRemovesTheTickedMaterialsOfThisListOnly()
    {
        MakeList(920, 17, 1, 2, 3);
        try
        {
            var site = new Site();
            await site.Open("KeyID=920");
            await site.Click("bntDeleteProduct");
            Assert.Contains("alert('กรุณาเลือกรายการที่ต้องการ');", site.Html);
            Assert.Equal(3, Count(920));

            // Material 1 and 3 are ticked out of 1, 2 and 3, so only material 2 should remain: one
            // row for list 920, while list 1 keeps its two.
            await site.Click("bntDeleteProduct", site.Tick(1), site.Tick(3));
            Assert.Contains("alert('ลบ รายการเรียบร้อย');", site.Html);
            Assert.Contains("ShowProduct();ShowBntUpdate();", site.Html);
            Assert.DoesNotContain("<td>M001</td>", site.Html);
            Assert.Contains("<td>M002</td>", site.Html);
            Assert.Equal(1, Count(920));
            Assert.Equal(2, Count(1));
        }
        finally
        {
            Drop(920);
        }
    }

    [Fact]
    public async Task SelectAllAndClearTickEveryRowOrNone()
    {
        var site = new Site();
        await site.Open("KeyID=1");
        // A link button has no submit input, so Click posts its name as __EVENTTARGET; list 1's
        // two rows come back ticked.
        await site.Click("LinkBranchSelect");
        Assert.Equal(2, site.Ticked());
        Assert.Contains("<div id=\"divProduct\">", site.Html);
        await site.Click("LinkBranchClear");
        Assert.Equal(0, site.Ticked());
    }

    [Fact]
    public async Task AddMaterialGoesToTheEditPageOfThisList()
    {
        var site = new Site();
        await site.Open("KeyID=1");
        await site.Click("bntAddProduct");
        // Adding from an existing list carries only its KeyID, with no New or DocType.
        Assert.Equal("/MaterialByShopEdit.aspx?KeyID=1", site.Location);
    }
}
