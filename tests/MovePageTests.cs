/*
 * Tests moving an asset to a new department, user and location. The page shows the current values,
 * and each change updates the asset, adds a history row listed newest first, and writes a log
 * entry. A blank change date is stored as today. Permission is checked both when the page opens
 * and again on save.
 */
using System.Linq;
using System.Threading.Tasks;
using Xunit;

/// <summary>FixedMove.aspx: change of department, user and location, with its history.</summary>
public class MovePageTests
{
    [Fact]
    public async Task ChangesAreListedAndKeptInHistoryNewestFirst()
    {
        string token = Db.Token();
        int id = Db.AddAsset(token, "行政部", "张三", 2, 100m, 80m);
        Browser b = await Browser.SignIn("admin");
        await b.Get("FixedMove.aspx?BFA_FixedAssetsID=" + id);
        // AddAsset also uses the name as the asset number, so both fields show the token.
        Assert.Equal(new[] { token, token, "行政部", "张三", "2", "A101" },
            new[] { "txtFixedAssetsNo", "txtFixedAssetsName", "txtShiYongBuMeng", "txtShiYongRen", "txtShuLiang", "txtCunFanWeiZhi" }.Select(b.Value));
        await b.Submit("btnAdd", ("ddlBuMeng", "技术部"), ("ddlShiYongRen", "王五"), ("txtXinCunFanWeiZhi", "B202"), ("txtBianGengTime", "2026-12-10"), ("txtBianGengWhy", "调岗"));
        Assert.Contains("alert('资产变更成功');window.location.href='Default.aspx'", b.Text);

        await b.Get("FixedMove.aspx?BFA_FixedAssetsID=" + id);
        // After the first change, the current fields show the new department, user and location.
        Assert.Equal(new[] { "技术部", "王五", "B202" }, new[] { "txtShiYongBuMeng", "txtShiYongRen", "txtCunFanWeiZhi" }.Select(b.Value));
        await b.Submit("btnAdd", ("ddlBuMeng", "财务部"), ("ddlShiYongRen", "李四"), ("txtXinCunFanWeiZhi", "C303"), ("txtBianGengTime", "2026-12-11"), ("txtBianGengWhy", "借用"));

        await b.Get("FixedMove.aspx?BFA_FixedAssetsID=" + id);
        // History rows have 8 cells, and the first such row is skipped. Each remaining row lists
        // the date, the old department, user and location, the new ones, and the reason, newest
        // first.
        Assert.Equal(new[]
        {
            new[] { "2026/12/11", "技术部", "王五", "B202", "财务部", "李四", "C303", "借用" },
            new[] { "2026/12/10", "行政部", "张三", "A101", "技术部", "王五", "B202", "调岗" },
        }, b.Rows(8).Skip(1));
        await b.Get("Default.aspx");
        await b.Submit("btnSelect", ("txtZiChangName", token));
        // The list shows the department and user set by the last change.
        Assert.Equal(new[] { "财务部", "李四" }, b.Rows(12).Single().Skip(8).Take(2));
        // Each change writes one log row naming the asset number, so two changes give a count of
        // 2.
        Assert.Equal(2L, Db.Scalar("select count(*) from S_Logs where SL_UserID='admin' and SL_Description like @p0", "%资产编号：" + token + ",进行了资产变更%"));
    }

    [Fact]
    public async Task UserWithoutPermissionLandsOnWrong()
    {
        int id = Db.AddAsset(Db.Token(), "行政部", "张三", 1, 10m, 5m);
        Browser b = await Browser.SignIn("guest");
        await b.Get("FixedMove.aspx?BFA_FixedAssetsID=" + id);
        Assert.Contains("你没有权限访问此页面", b.Text);
    }

    [Fact]
    public async Task ChangeIsRefusedOnceThePermissionIsWithdrawn()
    {
        string token = Db.Token();
        int id = Db.AddAsset(token, "行政部", "张三", 1, 10m, 5m);
        // Grants the move page's code so the page loads, then withdraws it before posting. No
        // history row may be written.
        Db.Scalar("insert into S_UserPermission (SUP_UserID, SUP_PageCode) values ('wangwu', 'S003M007F006')");
        Browser b = await Browser.SignIn("wangwu");
        await b.Get("FixedMove.aspx?BFA_FixedAssetsID=" + id);
        Db.Scalar("delete from S_UserPermission where SUP_UserID='wangwu'");
        await b.Submit("btnAdd", ("ddlBuMeng", "技术部"), ("ddlShiYongRen", "王五"), ("txtBianGengWhy", "调岗"));
        Assert.Contains("你没有权限访问此页面", b.Text);
        Assert.Equal(0L, Db.Scalar("select count(*) from B_FixedAssetsHistory where BFAH_FixedAssetsNo=@p0", token));
    }

    [Fact]
    public async Task BlankChangeDateIsStoredAsToday()
    {
        string token = Db.Token();
        int id = Db.AddAsset(token, "行政部", "张三", 1, 10m, 5m);
        Browser b = await Browser.SignIn("admin");
        await b.Get("FixedMove.aspx?BFA_FixedAssetsID=" + id);
        await b.Submit("btnAdd", ("ddlBuMeng", "技术部"), ("ddlShiYongRen", "王五"), ("txtBianGengTime", ""), ("txtBianGengWhy", "调岗"));
        Assert.Contains("alert('资产变更成功')", b.Text);
        // date() drops any time part, so the check holds whatever time of day is stored.
        Assert.Equal(System.DateTime.Today, Db.Scalar("select date(BFAH_TimeZhuanYi) from B_FixedAssetsHistory where BFAH_FixedAssetsNo=@p0", token));
    }
}
