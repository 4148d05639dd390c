/*
 * Tests the edit page for an asset inserted directly with Db.AddAsset: loading its details, saving
 * changes, deleting with a log entry, and refusing bad ids and users without permission. Each test
 * names its asset with a fresh token, so list searches find only its own rows.
 */
using System.Linq;
using System.Threading.Tasks;
using Xunit;

/// <summary>FixedEdit.aspx: asset detail, edit and delete.</summary>
public class EditPageTests
{
    [Fact]
    public async Task SavedChangesAreShownAndListed()
    {
        string token = Db.Token();
        int id = Db.AddAsset(token, "行政部", "张三", 2, 100m, 80m);
        Browser b = await Browser.SignIn("admin");
        await b.Get("FixedEdit.aspx?BFA_FixedAssetsID=" + id);
        // AddAsset stores the type as 电子设备 and the location as A101. The page shows the original
        // value with two decimals.
        Assert.Equal(new[] { token, "行政部", "张三", "电子设备", "2", "100.00", "A101" },
            new[] { "txtFixedAssetsName", "ddlBuMeng", "ddlShiYongRen", "ddlZiChangLeiBei", "txtShuLiang", "txtYuanZhi", "txtCunFanWeiZhi" }.Select(b.Value));
        // Department, user and location are shown disabled, so they cannot be changed here and
        // Browser leaves them out of the post.
        Assert.All(new[] { "ddlBuMeng", "ddlShiYongRen", "txtCunFanWeiZhi" }, n => Assert.True(b.Field(n).HasAttribute("disabled")));
        // The creator and the creation time appear together in the page text in the form
        // [user]time.
        Assert.Contains("[admin]2026/12/1 9:00:00", b.Text);

        await b.Submit("btnAdd", ("txtFixedAssetsName", token + "x"), ("ddlZiChangLeiBei", "运输工具"), ("txtShuLiang", "3"), ("txtYuanZhi", "300"), ("txtJingZhi", "250"));
        // A successful save answers with a script that alerts and then reloads the same asset's
        // page.
        Assert.Contains("alert('保存成功');window.location.href='FixedEdit.aspx?BFA_FixedAssetsID=" + id + "'", b.Text);
        await b.Get("FixedEdit.aspx?BFA_FixedAssetsID=" + id);
        Assert.Equal(new[] { token + "x", "行政部", "张三", "运输工具", "3", "300.00", "250.00", "A101" },
            new[] { "txtFixedAssetsName", "ddlBuMeng", "ddlShiYongRen", "ddlZiChangLeiBei", "txtShuLiang", "txtYuanZhi", "txtJingZhi", "txtCunFanWeiZhi" }.Select(b.Value));

        await b.Get("Default.aspx");
        await b.Submit("btnSelect", ("txtZiChangName", token));
        // Cells 1, 4, 5, 6 and 8 of a list row are name, quantity, original value, net value and
        // department.
        Assert.Equal(new[] { token + "x", "3", "300.00", "250.00", "行政部" }, b.Rows(12).Single().Where((c, i) => new[] { 1, 4, 5, 6, 8 }.Contains(i)));
    }

    [Fact]
    public async Task DeleteRemovesTheAssetAndLogsIt()
    {
        string token = Db.Token();
        int id = Db.AddAsset(token, "行政部", "张三", 1, 10m, 5m);
        Browser b = await Browser.SignIn("admin");
        await b.Get("FixedEdit.aspx?BFA_FixedAssetsID=" + id);
        await b.Submit("btnDelete");
        Assert.Contains("alert('删除成功');window.location.href='Default.aspx'", b.Text);

        await b.Get("Default.aspx");
        await b.Submit("btnSelect", ("txtZiChangName", token));
        Assert.Empty(b.Rows(12));
        // The log row records the user, the client address as the site sees it, and the raw URL
        // with its query string. It is found by the asset name in its description.
        Assert.Equal("admin|127.0.0.1|/Module/FixedAssets/FixedEdit.aspx?BFA_FixedAssetsID=" + id,
            Db.Scalar("select concat_ws('|',SL_UserID,SL_IP,SL_Page) from S_Logs where SL_Description like @p0", "%删除了固定资产名称：" + token + ",%"));
    }

    [Fact]
    public async Task DeleteWithoutPermissionLeavesTheAsset()
    {
        string token = Db.Token();
        int id = Db.AddAsset(token, "行政部", "张三", 1, 10m, 5m);
        // The user is given only this page code, which opens the page but, as asserted below, does
        // not allow a delete. "insert ignore" skips the row when it conflicts with an existing
        // one.
        Db.Scalar("insert ignore into S_UserPermission (SUP_UserID, SUP_PageCode) values ('editor', 'S003M007F002')");
        Browser b = await Browser.SignIn("editor");
        await b.Get("FixedEdit.aspx?BFA_FixedAssetsID=" + id);
        await b.Submit("btnDelete");
        Assert.Contains("alert('你没有权限操作')", b.Text);
        // The asset must still exist after the refused delete.
        Assert.Equal(1L, Db.Scalar("select count(*) from B_FixedAssets where BFA_FixedAssetsID=@p0", id));
    }

    /// <summary>
    /// Both a non-numeric id and an id that matches no row must lead to the parameter-error page.
    /// </summary>
    [Theory]
    [InlineData("FixedEdit.aspx?BFA_FixedAssetsID=abc")]
    [InlineData("FixedEdit.aspx?BFA_FixedAssetsID=99999999")]
    public async Task BadIdLandsOnEParameter(string url)
    {
        Browser b = await Browser.SignIn("admin");
        await b.Get(url);
        Assert.Contains("参数错误", b.Text);
    }

    [Fact]
    public async Task UserWithoutPermissionLandsOnWrong()
    {
        int id = Db.AddAsset(Db.Token(), "行政部", "张三", 1, 10m, 5m);
        Browser b = await Browser.SignIn("guest");
        await b.Get("FixedEdit.aspx?BFA_FixedAssetsID=" + id);
        Assert.Contains("你没有权限访问此页面", b.Text);
    }
}
