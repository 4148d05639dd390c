using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using AngleSharp.Html.Dom;
using AngleSharp.Html.Parser;
using MySqlConnector;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the running site on 127.0.0.1:8080 as a browser does: keeps the sign-in cookie, follows
/// redirects, and posts a page's form back with its hidden fields and the pressed button.
/// </summary>
public class Browser
{
    readonly HttpClient http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() })
    {
        BaseAddress = new Uri("http://127.0.0.1:8080/Module/FixedAssets/")
    };
    public HttpResponseMessage Response;
    public string Text;
    public IHtmlDocument Page;

    public static async Task<Browser> SignIn(string userId)
    {
        Browser b = new Browser();
        await b.Get("/Login.aspx");
        await b.Submit("btnLogin", ("txtUserID", userId));
        return b;
    }

    public async Task Get(string url)
    {
        await Load(await http.GetAsync(url));
    }

    async Task Load(HttpResponseMessage response)
    {
        Response = response;
        Text = await response.Content.ReadAsStringAsync();
        Page = new HtmlParser().ParseDocument(Text);
    }

    /// <summary>The form control whose name ends with name.</summary>
    public IHtmlElement Field(string name)
    {
        return Page.Forms[0].Elements.Single(e => (e.GetAttribute("name") ?? "").EndsWith(name));
    }

    public string Value(string name)
    {
        IHtmlElement e = Field(name);
        return e is IHtmlSelectElement s ? s.SelectedOptions.Single().Text : e is IHtmlTextAreaElement t ? t.Value : ((IHtmlInputElement)e).Value;
    }

    /// <summary>Fills the fields (a list by its option's text), then presses the button.</summary>
    public async Task Submit(string button, params (string name, string value)[] fields)
    {
        foreach (var (name, value) in fields)
        {
            IHtmlElement e = Field(name);
            if (e is IHtmlSelectElement s)
                s.Options.Single(o => o.Text == value).IsSelected = true;
            else if (e is IHtmlTextAreaElement t)
                t.Value = value;
            else
                ((IHtmlInputElement)e).Value = value;
        }
        var data = new List<KeyValuePair<string, string>>();
        foreach (IHtmlElement e in Page.Forms[0].Elements)
        {
            if (e.HasAttribute("disabled") || e is IHtmlButtonElement)
                continue;
            if (e is IHtmlInputElement i && i.Type != "submit")
                data.Add(new(i.Name, i.Value));
            else if (e is IHtmlSelectElement s)
                data.Add(new(s.Name, s.Value));
            else if (e is IHtmlTextAreaElement t)
                data.Add(new(t.Name, t.Value));
        }
        data.Add(new(Field(button).GetAttribute("name"), Field(button).GetAttribute("value")));
        Uri action = new Uri(Response.RequestMessage.RequestUri, Page.Forms[0].GetAttribute("action"));
        await Load(await http.PostAsync(action, new FormUrlEncodedContent(data)));
    }

    /// <summary>The text of the cells of each table row that has exactly cells cells.</summary>
    public List<string[]> Rows(int cells)
    {
        return Page.QuerySelectorAll("tr").Cast<IHtmlTableRowElement>().Where(r => r.Cells.Length == cells)
            .Select(r => r.Cells.Select(c => c.TextContent.Trim()).ToArray()).ToList();
    }

    /// <summary>The list page's footer: 合计, count, quantity, original value, net value.</summary>
    public string[] Totals()
    {
        string[] row = Rows(7).Single(r => r[0] == "合计:");
        return new[] { row[1], row[4], row[5], row[6] };
    }

    public string Path
    {
        get { return Response.RequestMessage.RequestUri.AbsolutePath; }
    }
}

/// <summary>Puts rows straight into the site's database and reads them back.</summary>
public static class Db
{
    public static object Scalar(string sql, params object[] values)
    {
        using var conn = new MySqlConnection("Server=127.0.0.1;Port=3307;Database=FixedAssets;User ID=root;Password=;CharSet=utf8mb4");
        conn.Open();
        using var cmd = new MySqlCommand(sql, conn);
        for (int i = 0; i < values.Length; i++)
            cmd.Parameters.AddWithValue("@p" + i, values[i]);
        return cmd.ExecuteScalar();
    }

    /// <summary>An asset named name (also its asset number), created at created; its id.</summary>
    public static int AddAsset(string name, string department, string user, int quantity, decimal original, decimal net, string created = "2026-12-01 09:00:00")
    {
        return Convert.ToInt32(Scalar("insert into B_FixedAssets (BFA_FixedAssetsNo,BFA_FixedAssetsName,BFA_GuiGeXingHao,BFA_ChaiWuBianHao,BFA_FixedAssetsType,BFA_ShuLiang,BFA_YuanZhi,BFA_JingZhi,BFA_ShiYongNianXian,BFA_GouJianRiQi,BFA_ShiYongPuMeng,BFA_ShiYongRen,BFA_ShiYongQingKuang,BFA_CunFanWeiZhi,BFA_ShuoMing,BFA_Created,BFA_CreatedBy,BFA_Modified,BFA_ModifiedBy)"
            + " values (@p0,@p0,'X1','CW1','电子设备',@p1,@p2,@p3,5,@p4,@p5,@p6,'在用','A101','',@p4,'admin',@p4,'admin'); select last_insert_id()",
            name, quantity, original, net, created, department, user));
    }

    public static string Token()
    {
        return "T" + Guid.NewGuid().ToString("N").Substring(0, 10);
    }
}
