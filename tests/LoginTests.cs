/*
 * Checks the calls made around login: the program-to-page map, the company name, the Info page,
 * password validation and version, document types with their packing-list flags and extra fields,
 * and the per-session menu, lines, listeners and web settings. The company test also reads the web
 * configuration file to get the value it compares against.
 */
using System.Net;
using System.Text.RegularExpressions;
using static MooviWeb.Tests.Api;

namespace MooviWeb.Tests;

public class LoginTests
{
    [Fact]
    public void ProgramMapListsThePagesOfEachProgram()
    {
        var map = Rows("Login.aspx/xMOProgramma");
        // Each program row carries its pages as a comma-and-space separated string; program TI is
        // expected to map to pages 3, 5, 6 and 18.
        Assert.Equal("3, 5, 6, 18", map.First(r => r.S("key") == "TI").S("pages"));
    }

    [Fact]
    public void CompanyIsTheDatabaseOfTheConnectionString()
    {
        // Walks four folders up from the test output folder to the site's Web.config. It takes the
        // Initial Catalog value from the connection string, up to the next semicolon or quote, and
        // GetDitta must return that same name.
        var config = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "../../../../src/Web.config"));
        var db = Regex.Match(config, "Initial Catalog=([^;\"]+)").Groups[1].Value;
        Assert.Equal(db, D("Login.aspx/GetDitta").ToString());
    }

    [Fact]
    public void InfoPageOpens()
    {
        Assert.Equal(HttpStatusCode.OK, Get("Info.aspx"));
    }

    [Fact]
    public void LoginChecksThePasswordAndVersionIsTheNewest()
    {
        Assert.Equal("1219.2", D("Login.aspx/ArcaVersion").ToString());
        var ok = Rows("Login.aspx/LoginValidate", new { Terminale = T, Cd_Operatore = Op, Password = "segreto" });
        Assert.Equal("MARIO", Assert.Single(ok).S("Cd_Operatore"));
        // The password check is case-sensitive, since "Segreto" finds no operator. An unknown
        // terminal also yields no rows rather than an error.
        Assert.Empty(Rows("Login.aspx/LoginValidate", new { Terminale = T, Cd_Operatore = Op, Password = "Segreto" }));
        Assert.Empty(Rows("Login.aspx/LoginValidate", new { Terminale = "NESSUNO", Cd_Operatore = Op, Password = "segreto" }));
    }

    [Fact]
    public void DocumentTypesKeepPackingListOnlyWhereAskedAndAllowed()
    {
        var without = Rows("Login.aspx/DO", new { Terminale = T, Cd_Operatore = Op, PackingList = false });
        Assert.Equal(4, without.Count);
        // When no packing list is requested, none of the four document types has PkLstEnabled set.
        // When it is requested, it turns on for DDT but stays off for DDF.
        Assert.All(without, r => Assert.False((bool)r["PkLstEnabled"]));
        var with = Rows("Login.aspx/DO", new { Terminale = T, Cd_Operatore = Op, PackingList = true });
        Assert.False((bool)with.First(r => r.S("Cd_DO") == "DDF")["PkLstEnabled"]);
        Assert.True((bool)with.First(r => r.S("Cd_DO") == "DDT")["PkLstEnabled"]);
        // xMOExtFld holds a JSON array encoded as a string, and an empty string for a document
        // type without extra fields, so it must be parsed separately.
        var extra = System.Text.Json.Nodes.JsonNode.Parse(with.First(r => r.S("Cd_DO") == "DDF").S("xMOExtFld")).AsArray();
        Assert.Equal(new[] { "xLottoFornitore", "xNote" }, extra.Select(r => r.S("Campo")));
        Assert.Equal("", with.First(r => r.S("Cd_DO") == "DDT").S("xMOExtFld"));
        Assert.Single(Rows("Login.aspx/DO", new { Terminale = T, Cd_Operatore = "LUCA", PackingList = true }));
    }

    [Fact]
    public void SessionSetupAnswersMenuLinesListenersAndSettings()
    {
        var who = new { Terminale = T, Cd_Operatore = Op };
        Assert.Equal(new[] { "DO", "TI", "INM" }, Rows("Login.aspx/xMOMenu", who).Select(r => r.S("xCd_xMOProgramma")));
        Assert.Equal(new[] { "L01", "L02" }, Rows("Login.aspx/xMOLinea", who).Select(r => r.S("Cd_xMOLinea")));
        Assert.Equal(new[] { "L01", "L02" }, Rows("Moovi.aspx/xmofn_xMOLinea", who).Select(r => r.S("Cd_xMOLinea")));
        Assert.Equal(new[] { "STAMPA1" }, Rows("Login.aspx/xMOListener", who).Select(r => r.S("Cd_xMOListener")));
        // The listeners depend on the terminal: the default terminal sees only STAMPA1, while
        // TERM02 sees both printers.
        Assert.Equal(new[] { "STAMPA1", "STAMPA2" }, Rows("Login.aspx/xMOListener", new { Terminale = "TERM02", Cd_Operatore = Op }).Select(r => r.S("Cd_xMOListener")));
        Assert.Equal("MG1", Assert.Single(Rows("Login.aspx/xMOImpostazioniWeb_Load")).S("Cd_MG_Default"));
    }
}
