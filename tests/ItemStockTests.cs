/*
 * Exercises the item, unit, lot, customer, store, bin and barcode lookups by calling page methods
 * with fixed parameters and checking the returned rows against known seed data. The assembly
 * attribute turns off parallel runs for every test class in the assembly. Other classes save, move
 * and delete records and then compare stock before and after. Running serially keeps one test's
 * writes from landing between another test's reads.
 */
using System.Text.Json.Nodes;
using static MooviWeb.Tests.Api;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MooviWeb.Tests;

public class ItemStockTests
{
    [Fact]
    public void ItemsAreFoundByCodeDescriptionAliasAndCustomerCode()
    {
        // An empty filter is expected to return every item, six in the seed data, so the count
        // check pins the full list. This assertion checks that the text filter "olio" narrows it
        // to the single item OLIO1L.
        Assert.Equal(new[] { "OLIO1L" }, Rows("Moovi.aspx/xmofn_AR", new { Terminale = T, Cd_Operatore = Op, Id_xMORL = 0, Filtro = "olio", Fittizio = false }).Select(r => r.S("Cd_AR")));
        Assert.Equal(6, Rows("Moovi.aspx/xmofn_AR", new { Terminale = T, Cd_Operatore = Op, Id_xMORL = 0, Filtro = "", Fittizio = false }).Count);
        Assert.Equal("Pasta di semola 500 g", D("Moovi.aspx/xmofn_AR_Descrizione", new { Cd_AR = "PASTA500" }).ToString());
        // The same lookup resolves a barcode with no customer, and in the next assertion a
        // customer's own item code paired with that customer's code; both are expected to lead to
        // OLIO1L.
        Assert.Equal("OLIO1L", D("Moovi.aspx/xmofn_Get_AR_From_AAA", new { Cd_AR = "8001234500017", Cd_CF = (string)null }).ToString());
        Assert.Equal("OLIO1L", D("Moovi.aspx/xmofn_Get_AR_From_AAA", new { Cd_AR = "FON-OLIO", Cd_CF = "C0001" }).ToString());
        // An alias carries a unit of measure as well as the item, and this one is expected to map
        // to CT.
        Assert.Equal("CT", Rows("Moovi.aspx/xmofn_ARAlias_ARMisura", new { Cd_AR = "OLIO1L", Alias = "18001234500014" })[0].S("Cd_ARMisura"));
        // Takes no parameters and lists the units of measure; four are expected.
        Assert.Equal(4, Rows("Moovi.aspx/xmovs_ARMisura").Count);
    }

    [Fact]
    public void UnitsComeInTheirOrderAndLotsKeepStockWhenAsked()
    {
        // With TipoARMisura V and default CT, only PZ and CT come back. The second function with
        // default PZ also lists CF. The two functions differ in which units they include, and the
        // order is part of what is checked.
        var units = Rows("Moovi.aspx/xmofn_ARARMisura", new { Terminale = T, Cd_Operatore = Op, Cd_AR = "OLIO1L", TipoARMisura = "V", xMOUmDef = "CT" });
        Assert.Equal(new[] { "PZ", "CT" }, units.Select(r => r.S("Cd_ARMisura")));
        Assert.Equal(new[] { "PZ", "CT", "CF" }, Rows("Moovi.aspx/xmofn_ARARMisura2", new { Terminale = T, Cd_Operatore = Op, Cd_AR = "OLIO1L", Cd_ARMisuraDef = "PZ" }).Select(r => r.S("Cd_ARMisura")));
        // Builds the lot query so that the two calls differ only in GiacPositiva. True keeps two
        // lots, L2601 and L2602; false returns all three lots of the item in MG1.
        object Lots(bool positive) => new { Terminale = T, Cd_Operatore = Op, Cd_AR = "OLIO1L", Cd_MG = "MG1", Cd_MGUbicazione = (string)null, Id_xMORL = 0, Filtro = "", GiacPositiva = positive };
        Assert.Equal(new[] { "L2601", "L2602" }, Rows("Moovi.aspx/xmofn_ARLotto", Lots(true)).Select(r => r.S("Cd_ARLotto")));
        Assert.Equal(3, Rows("Moovi.aspx/xmofn_ARLotto", Lots(false)).Count);
    }

    [Fact]
    public void CustomersSuppliersDestinationsSubOrdersAndCarriers()
    {
        // TipoCF F with document type DDF and an empty filter is expected to return both seeded
        // suppliers, in the order F0001, F0002.
        Assert.Equal(new[] { "F0001", "F0002" }, Rows("Moovi.aspx/xmofn_CF", new { Terminale = T, Cd_Operatore = Op, TipoCF = "F", Cd_DO = "DDF", TipoPrelievo = 0, Filtro = "" }).Select(r => r.S("Cd_CF")));
        // Destinations are filtered by text: "stazione" is expected to leave only D0002 among
        // customer C0001's destinations.
        Assert.Equal(new[] { "D0002" }, Rows("Moovi.aspx/xmofn_CFDest", new { Terminale = T, Cd_Operatore = Op, TipoCF = "C", Cd_CF = "C0001", Cd_DO = "DDT", TipoPrelievo = 0, Filtro = "stazione" }).Select(r => r.S("Cd_CFDest")));
        Assert.Equal("Frantoio Valle Oliva", Rows("Moovi.aspx/xmovs_CF", new { Cd_CF = "F0001" })[0].S("Descrizione"));
        // Looking up a destination returns the customer that owns it, so D0003 traces back to
        // C0002.
        Assert.Equal("C0002", Rows("Moovi.aspx/xmovs_CFDest", new { Cd_CFDest = "D0003" })[0].S("Cd_CF"));
        // A null filter is passed here rather than an empty string; customer C0001 is expected to
        // have exactly one sub-order.
        Assert.Equal(new[] { "SC-FON-01" }, Rows("Moovi.aspx/xmofn_xMODOSottoCommessa", new { Cd_CF = "C0001", Filtro = (string)null }).Select(r => r.S("Cd_DOSottoCommessa")));
        Assert.Equal(new[] { "TRASP1" }, Rows("Moovi.aspx/xmofn_DOCaricatore", new { Terminale = T, Cd_Operatore = Op, Filtro = "bianchi" }).Select(r => r.S("Cd_DOCaricatore")));
    }

    [Fact]
    public void StoresBinsAndStockByItemAndBin()
    {
        // Holds the two identifying values every call in this test repeats; projection
        // initializers copy them into each parameter object under the same member names.
        var who = new { Terminale = T, Cd_Operatore = Op };
        Assert.Equal(3, Rows("Moovi.aspx/xmofn_MG", new { who.Terminale, who.Cd_Operatore, Filtro = "" }).Count);
        Assert.Equal(new[] { "A-01", "A-02" }, Rows("Moovi.aspx/xmofn_MGUbicazione", new { who.Terminale, who.Cd_Operatore, Cd_MG = "MG1", Cd_AR = "OLIO1L", Filtro = "" }).Select(r => r.S("Cd_MGUbicazione")));
        // Bin, lot and sub-order are passed as null. The returned rows for OLIO1L in MG1 are
        // summed and must total 100. The availability query further down, with the same nulls,
        // reports that same 100 as a single Giacenza value.
        var stock = Rows("Moovi.aspx/xmofn_xMOGiacenza", new { who.Terminale, who.Cd_Operatore, Cd_MGEsercizio = "2026", Cd_MG = "MG1", Cd_AR = "OLIO1L", Cd_MGUbicazione = (string)null, Cd_ARLotto = (string)null, Cd_DOSottoCommessa = (string)null });
        Assert.Equal(100m, stock.Sum(r => (decimal)r["Quantita"]));
        // An empty Cd_MG is passed here, and the bins holding OLIO1L are still expected to be A-01
        // and A-02, the same as the bin list filtered to MG1.
        Assert.Equal(new[] { "A-01", "A-02" }, Rows("Moovi.aspx/xmofn_ARMGUbicazione_Giac", new { who.Terminale, who.Cd_Operatore, Cd_AR = "OLIO1L", Cd_MG = "" }).Select(r => r.S("Cd_MGUbicazione")));
        Assert.Equal(new[] { "OLIO1L", "PASTA500" }, Rows("Moovi.aspx/xmofn_MGUbicazioneAR_Giac", new { who.Terminale, who.Cd_Operatore, Cd_MGUbicazione = "A-02", Cd_MG = "MG1" }).Select(r => r.S("Cd_AR")));
        // QtaPositiva is passed as the string "1" rather than a number.
        Assert.Equal(100m, (decimal)Rows("Moovi.aspx/xmofn_xMOMGDisp", new { who.Terminale, who.Cd_Operatore, Cd_MG = "MG1", Cd_MGUbicazione = (string)null, Cd_AR = "OLIO1L", Cd_DOSottoCommessa = (string)null, Cd_ARLotto = (string)null, QtaPositiva = "1" })[0]["Giacenza"]);
        // All 0 returns only fiscal year 2026, while All 1 returns two years, so All 1 widens the
        // list beyond the one given for 0.
        Assert.Equal(new[] { "2026" }, Rows("Moovi.aspx/xmofn_xMOMGEsercizio", new { who.Terminale, who.Cd_Operatore, All = 0 }).Select(r => r.S("Cd_MGEsercizio")));
        Assert.Equal(2, Rows("Moovi.aspx/xmofn_xMOMGEsercizio", new { who.Terminale, who.Cd_Operatore, All = 1 }).Count);
    }

    [Fact]
    public void BinStateAndBinSearchSkipFullAndExcludedBins()
    {
        // Bin B-01 in MG1 is expected to report StatoGiac 2.
        Assert.Equal(2, (int)Rows("Moovi.aspx/xmofn_StatoGiac", new { Terminale = T, Cd_Operatore = Op, Cd_MG = "MG1", Cd_MGUbicazione = "B-01" })[0]["StatoGiac"]);
        // Runs the bin search for 20 units of CAFFE250 in MG1 with the given exclusion list and
        // keeps the first returned row.
        JsonNode Search(string excl) => Rows("Moovi.aspx/xmosp_xMOMGUbicazione_Ricerca", new { Terminale = T, Cd_Operatore = Op, Cd_AR = "CAFFE250", Quantita = 20m, Cd_MG = "MG1", Esclusioni = excl })[0];
        var first = Search("");
        // With nothing excluded, the search proposes A-01. It also returns the exclusion list with
        // A-01 added as a <rows> XML fragment, which the caller sends back to ask for the next
        // candidate.
        Assert.Equal(("A-01", "<rows><Cd_MGUbicazione>A-01</Cd_MGUbicazione></rows>"), (first.S("Cd_MGUbicazione"), first.S("Esclusioni")));
        // With A-01 and A-02 both excluded, the search moves on to bin RIC. It reports Result 1
        // and says the whole 20 can be assigned there.
        var next = Search("<rows><Cd_MGUbicazione>A-01</Cd_MGUbicazione><Cd_MGUbicazione>A-02</Cd_MGUbicazione></rows>");
        Assert.Equal(("RIC", 1, 20m), (next.S("Cd_MGUbicazione"), (int)next["Result"], (decimal)next["QtaAssegnabile"]));
    }

    [Fact]
    public void BarcodeLayoutsAreGroupedByTrimmedUpperCaseCode()
    {
        // The result is an object keyed by barcode layout code, and each layout holds a Struttura
        // object keyed by field name. The assertions check both the layout order and the field
        // order for DDF.
        var byDo = D("Moovi.aspx/xmofn_DOBarcode", new { Terminale = T, Cd_Operatore = Op, Cd_DO = "DDF" }).AsObject();
        Assert.Equal(new[] { "GS1-128", "EAN13" }, byDo.Select(p => p.Key));
        Assert.Equal(new[] { "GTIN", "LOTTO", "QTA" }, byDo["GS1-128"]["Struttura"].AsObject().Select(p => p.Key));
        Assert.Equal(new[] { "EAN", "PREZZO" }, byDo["EAN13"]["Struttura"].AsObject().Select(p => p.Key));
        // The barcode lookup is exposed on two pages, and both must behave alike. Lower-case
        // "ean13" finds the EAN13 layout and its two fields. An unknown code yields an empty
        // object rather than null.
        foreach (var page in new[] { "Moovi.aspx", "testbc.aspx" })
        {
            var one = D(page + "/xmofn_xMOBarcode", new { Codice = "ean13" }).AsObject();
            Assert.Equal("EAN13", Assert.Single(one).Key);
            Assert.Equal(2, one["EAN13"]["Struttura"].AsObject().Count);
            Assert.Empty(D(page + "/xmofn_xMOBarcode", new { Codice = "NESSUNO" }).AsObject());
        }
    }
}
