/*
 * Tests registering an asset through FixedAdd.aspx with a signed-in Browser, checking the results
 * both on the pages and straight in the database through Db. Each test uses a fresh Db.Token as
 * the asset name, so its rows can be found among the rows of other tests. The permission tests
 * sign in as a user without the page's code, or insert that code and then delete it partway
 * through the test.
 */
using System.Linq;
using System.Threading.Tasks;
using Xunit;

/// <summary>FixedAdd.aspx: asset registration.</summary>
public class AddPageTests
{
    [Fact]
    public async Task RegisteredAssetIsListed()
    {
        string token = Db.Token();
        Browser b = await Browser.SignIn("admin");
        await b.Get("Default.aspx");
        // Pressing the list page's add button must land on FixedAdd.aspx, which proposes an asset
        // number in txtFixedAssetsNo.
        await b.Submit("btnAdd");
        Assert.EndsWith("/FixedAdd.aspx", b.Path);
        string number = b.Value("txtFixedAssetsNo");
        // Lists are chosen by the text of an option, so each of these options must exist on the
        // page.
        await b.Submit("btnAdd", ("txtFixedAssetsName", token), ("ddlBuMeng", "技术部"), ("ddlShiYongRen", "王五"), ("ddlZiChangLeiBei", "办公家具"),
            ("ddlZiChangZhuanKuang", "闲置"), ("txtShuLiang", "4"), ("txtYuanZhi", "1000"), ("txtJingZhi", "900.5"), ("txtCunFanWeiZhi", "B202"));
        Assert.Contains("alert('添加成功');window.location.href='Default.aspx'", b.Text);
        Assert.Equal("admin", Db.Scalar("select BFA_CreatedBy from B_FixedAssets where BFA_FixedAssetsName=@p0", token));

        await b.Get("Default.aspx");
        await b.Submit("btnSelect", ("txtZiChangName", token));
        // List rows have 12 cells, and the unique name token makes exactly one row match.
        string[] row = b.Rows(12).Single();
        Assert.Equal(new[] { number, token, "4", "1000.00", "900.50", "技术部", "王五", "闲置" }, new[] { row[0], row[1], row[4], row[5], row[6], row[8], row[9], row[10] });
        // Footer totals for the single row: count 1, quantity 4, and both values shown with two
        // decimals, so 900.5 appears as 900.50.
        Assert.Equal(new[] { "1", "4", "1000.00", "900.50" }, b.Totals());
    }

    [Fact]
    public async Task TwoRegistrationsGetTwoNumbersAndBlankNumbersFallBack()
    {
        string token = Db.Token();
        Browser b = await Browser.SignIn("admin");
        await b.Get("FixedAdd.aspx");
        string first = b.Value("txtFixedAssetsNo");
        await b.Submit("btnAdd", ("txtFixedAssetsName", token + "a"));
        await b.Get("FixedAdd.aspx");
        string second = b.Value("txtFixedAssetsNo");
        // Quantity and both values are posted blank to check that they are stored as 0 and shown
        // as 0.00.
        await b.Submit("btnAdd", ("txtFixedAssetsName", token + "b"), ("txtShuLiang", ""), ("txtYuanZhi", ""), ("txtJingZhi", ""));
        // Two registrations made one after the other must not be offered the same number.
        Assert.NotEqual(first, second);

        await b.Get("Default.aspx");
        await b.Submit("btnSelect", ("txtZiChangName", token));
        var rows = b.Rows(12).OrderBy(r => r[1]).ToList();
        // Ordering by name, suffix a before suffix b, pairs each row with the number that was
        // shown when it was registered.
        Assert.Equal(new[] { first, second }, rows.Select(r => r[0]));
        Assert.Equal(new[] { "1", "0.00", "0.00" }, rows[1].Skip(4).Take(3));
    }

    [Fact]
    public async Task ReturnGoesToTheList()
    {
        Browser b = await Browser.SignIn("admin");
        await b.Get("FixedAdd.aspx");
        await b.Submit("btnReturn");
        Assert.EndsWith("/Default.aspx", b.Path);
    }

    [Fact]
    public async Task UserWithoutPermissionLandsOnWrong()
    {
        Browser b = await Browser.SignIn("guest");
        await b.Get("FixedAdd.aspx");
        Assert.Contains("你没有权限访问此页面", b.Text);
    }

    [Fact]
    public async Task SaveIsRefusedOnceThePermissionIsWithdrawn()
    {
        string token = Db.Token();
        // Grants the add page's code so the page loads, then withdraws it before saving. The save
        // must check permission again and insert nothing.
        Db.Scalar("insert into S_UserPermission (SUP_UserID, SUP_PageCode) values ('wangwu', 'S003M007F001')");
        Browser b = await Browser.SignIn("wangwu");
        await b.Get("FixedAdd.aspx");
        Db.Scalar("delete from S_UserPermission where SUP_UserID='wangwu'");
        await b.Submit("btnAdd", ("txtFixedAssetsName", token));
        Assert.Contains("你没有权限访问此页面", b.Text);
        Assert.Equal(0L, Db.Scalar("select count(*) from B_FixedAssets where BFA_FixedAssetsName=@p0", token));
    }
}
