/*
 * Tests the asset list: its rows and footer totals, the name, department and date filters, the
 * export, and the redirect to sign-in. Assets come from Db.AddAsset with a shared token prefix and
 * distinct suffixes. The totals are checked against sums over the rows shown, since rows from
 * other tests may be listed too.
 */
using System.Linq;
using System.Threading.Tasks;
using Xunit;

/// <summary>Default.aspx: the asset list with its filters, footer totals and export.</summary>
public class ListPageTests
{
    [Fact]
    public async Task ListShowsAssetsAndTheirTotals()
    {
        string token = Db.Token();
        Db.AddAsset(token + "a", "行政部", "张三", 2, 100.50m, 80m);
        Db.AddAsset(token + "b", "财务部", "李四", 3, 200m, 150m);
        Browser b = await Browser.SignIn("admin");
        await b.Get("Default.aspx");
        var rows = b.Rows(12);
        Assert.Contains(rows, r => r[1] == token + "a" && r[4] == "2" && r[5] == "100.50" && r[8] == "行政部" && r[9] == "张三");
        Assert.Contains(rows, r => r[1] == token + "b");
        // The totals must equal the count and the sums of the visible rows. The decimal sums print
        // with two places, like 100.50, because each parsed cell keeps its two decimals.
        Assert.Equal(new[] { rows.Count.ToString(), rows.Sum(r => int.Parse(r[4])).ToString(), rows.Sum(r => decimal.Parse(r[5])).ToString(), rows.Sum(r => decimal.Parse(r[6])).ToString() }, b.Totals());
    }

    [Fact]
    public async Task FiltersNarrowRowsAndTotals()
    {
        string token = Db.Token();
        Db.AddAsset(token + "a", "行政部", "张三", 1, 10m, 5m, "2001-03-05 15:00:00");
        Db.AddAsset(token + "b", "财务部", "张三", 2, 20m, 15m, "2001-03-06 10:00:00");
        Db.AddAsset(token + "c", "财务部", "张三", 4, 40m, 35m, "2001-03-02 08:00:00");
        Browser b = await Browser.SignIn("admin");
        await b.Get("Default.aspx");

        // Name and department combine. Of the three assets only the two in 财务部 remain: quantity
        // 2+4=6, original values 20+40=60.00, net values 15+35=50.00.
        await b.Submit("btnSelect", ("txtZiChangName", token), ("ddlBuMeng", "财务部"));
        Assert.Equal(new[] { token + "b", token + "c" }, b.Rows(12).Select(r => r[1]).OrderBy(n => n));
        Assert.Equal(new[] { "2", "6", "60.00", "50.00" }, b.Totals());

        // the end day counts whole: 15:00 on 2001-03-05 is in, 2001-03-06 is out
        await b.Submit("btnSelect", ("ddlBuMeng", "全 部"), ("txtStartTime", "2001-03-01"), ("txtEndTime", "2001-03-05"));
        Assert.Equal(new[] { token + "a", token + "c" }, b.Rows(12).Select(r => r[1]).OrderBy(n => n));
        // Setting the department back to 全 部 leaves only the date range: assets a and c, quantity
        // 1+4=5, original values 10+40=50.00, net values 5+35=40.00.
        Assert.Equal(new[] { "2", "5", "50.00", "40.00" }, b.Totals());
    }

    [Fact]
    public async Task ExportWritesTheMatchingAssets()
    {
        string token = Db.Token();
        Db.AddAsset(token + "a", "技术部", "王五", 1, 10m, 5m);
        Db.AddAsset(token + "b", "技术部", "王五", 1, 10m, 5m);
        Db.AddAsset(token + "c", "行政部", "王五", 1, 10m, 5m);
        Browser b = await Browser.SignIn("admin");
        await b.Get("Default.aspx");
        // The export button posts the same filters, and the reply is the file rather than a page.
        await b.Submit("btnDaoChu", ("txtZiChangName", token), ("ddlBuMeng", "技术部"));

        Assert.Equal("application/ms-excel", b.Response.Content.Headers.ContentType.MediaType);
        var disposition = b.Response.Content.Headers.ContentDisposition;
        Assert.Equal("attachment", disposition.DispositionType);
        // The file name arrives URL-encoded, so it is decoded before matching.
        Assert.Matches("^资产统计-.+\\.xls$", System.Net.WebUtility.UrlDecode(disposition.FileName));
        // Lines end with \n and each cell with a trailing tab, so splitting a line on tabs puts
        // the asset name at index 1.
        string[] lines = b.Text.TrimEnd('\n').Split('\n');
        Assert.StartsWith("编号\t资产名称\t规格型号\t财务编号\t数量\t原值\t净值", lines[0]);
        Assert.Equal(new[] { token + "a", token + "b" }, lines.Skip(1).Select(l => l.Split('\t')[1]).OrderBy(n => n));
        // Department and user sit side by side in the export, straight after the 添加时间 column.
        Assert.All(lines.Skip(1), l => Assert.Contains("\t技术部\t王五\t", l));
    }

    [Fact]
    public async Task ExportWithoutPermissionOnlyAlerts()
    {
        Browser b = await Browser.SignIn("guest");
        await b.Get("Default.aspx");
        await b.Submit("btnDaoChu");
        Assert.Contains("alert('你没有权限操作')", b.Text);
        // No Content-Disposition header means no file was sent.
        Assert.False(b.Response.Content.Headers.Contains("Content-Disposition"));
    }

    [Fact]
    public async Task VisitorIsSentToSignIn()
    {
        Browser b = new Browser();
        await b.Get("Default.aspx");
        // A visitor who has not signed in ends up on the sign-in page after the redirects.
        Assert.Equal("/Login.aspx", b.Path);
    }
}
