/*
 * Covers shipments and packing. Open shipments and loading lists are listed, searched, turned into
 * captures and closed. Capture lines are grouped into numbered packages that can be shifted,
 * reduced, typed and weighed. Captures are created through the capture test helpers, and the
 * quantities in each package are traced through every step.
 */
using System.Text.Json.Nodes;
using static MooviWeb.Tests.Api;

namespace MooviWeb.Tests;

public class ShipmentPackingTests
{
    [Fact]
    public void ShipmentsAndLoadingListsAreSearchedTurnedIntoCapturesAndClosed()
    {
        var who = new { Terminale = T, Cd_Operatore = Op };
        // Ordinamento 1 lists SP-02 before SP-01, and 0 gives the reverse order.
        Assert.Equal(new[] { "SP-02", "SP-01" }, Rows("Moovi.aspx/xmofn_xMOCodSpe", new { who.Cd_Operatore, who.Terminale, Ordinamento = 1 }).Select(r => r.S("Cd_xMOCodSpe")));
        Assert.Equal(new[] { "SP-01", "SP-02" }, Rows("Moovi.aspx/xmofn_xMOCodSpe", new { who.Cd_Operatore, who.Terminale, Ordinamento = 0 }).Select(r => r.S("Cd_xMOCodSpe")));
        // Searching "brescia" finds documents 103 and 104, which are joined into one capture as a
        // comma-separated Id list. The capture takes shipment code SP-02 and customer C0001.
        var found = Rows("Moovi.aspx/xmofn_xMOCodSpe_Search", new { who.Cd_Operatore, who.Terminale, Filtro = "brescia" });
        Assert.Equal(new[] { 103, 104 }, found.Select(r => (int)r["Id_DOTes"]));
        int id = (int)Rows("Moovi.aspx/xmosp_xMOSpedizione_SaveRL", new { who.Terminale, who.Cd_Operatore, Id_DOTess = "103,104", Cd_DO = "SPE" })[0]["Id_xMORL"];
        var rl = Rows("Moovi.aspx/xmovs_xMORL", new { Id_xMORL = id })[0];
        Assert.Equal(("SPE", "SP-02", "C0001"), (rl.S("Cd_DO"), rl.S("Cd_xMOCodSpe"), rl.S("Cd_CF")));
        // Closing the shipment sets its capture's Stato to "1". A second close finds no open
        // document and reports -1 with the message "Nessun documento aperto per la spedizione".
        JsonNode Close() => Rows("Moovi.aspx/xmosp_xMOSpedizione_Close", new { who.Terminale, who.Cd_Operatore, Cd_xMOCodSpe = "SP-02" })[0];
        Assert.Equal(1, (int)Close()["Result"]);
        Assert.Equal("1", Rows("Moovi.aspx/xmovs_xMORL", new { Id_xMORL = id })[0].S("Stato"));
        var again = Close();
        Assert.Equal((-1, "Nessun documento aperto per la spedizione"), ((int)again["Result"], again.S("Msg")));
        // Loading lists are expected with 2 and 1 documents. Filtering "Verdi" leaves document
        // 104, and its capture gets customer C0002.
        Assert.Equal(new[] { 2, 1 }, Rows("Moovi.aspx/xmofn_xListaCarico", new { who.Cd_Operatore, who.Terminale }).Select(r => (int)r["Documenti"]));
        Assert.Equal(new[] { 104 }, Rows("Moovi.aspx/xmofn_xListaCarico_Search", new { who.Cd_Operatore, who.Terminale, Filtro = "Verdi" }).Select(r => (int)r["Id_DOTes"]));
        int lc = (int)Rows("Moovi.aspx/xmosp_xListaCarico_SaveRL", new { who.Terminale, who.Cd_Operatore, Id_DOTes = 104, Cd_DO = "SPE" })[0]["Id_xMORL"];
        Assert.Equal("C0002", Rows("Moovi.aspx/xmovs_xMORL", new { Id_xMORL = lc })[0].S("Cd_CF"));
    }

    [Fact]
    public void ItemsArePackedIntoPackagesMovedAndReadBack()
    {
        int id = CaptureTests.NewCapture("SPE", "C0001");
        var of = new { Terminale = T, Cd_Operatore = Op, Id_xMORL = id.ToString() };
        // An empty capture's next package number is 1; once lines sit in packages 1 and 2, it is
        // 3.
        Assert.Equal("1", D("Moovi.aspx/xmofn_xMORLRigPackingList_GetNew", of).ToString());
        CaptureTests.AddLine(id, "OLIO1L", 10, packListRef: "1");
        CaptureTests.AddLine(id, "CAFFE250", 4, packListRef: "2");
        Assert.Equal("3", D("Moovi.aspx/xmofn_xMORLRigPackingList_GetNew", of).ToString());
        // Takes the package row holding the 10 OLIO1L of package 1.
        var olio = Rows("Moovi.aspx/xmofn_xMORLRigPackingList_AR", of).First(r => r.S("Cd_AR") == "OLIO1L").S("Id_xMORLRigPackList");
        // Shifting 3 of the 10 into package 2 succeeds, and shifting 50 exceeds the row and gives
        // -1. Deleting 2 then leaves 10 - 3 - 2 = 5 in package 1.
        Assert.Equal(1, (int)Rows("Moovi.aspx/xmosp_xMORLRigPackList_Shift", new { of.Terminale, of.Cd_Operatore, Id_xMORLRigPackList = olio, PackListRef_New = "2", Qta_New = 3 })[0]["Result"]);
        Assert.Equal(-1, (int)Rows("Moovi.aspx/xmosp_xMORLRigPackList_Shift", new { of.Terminale, of.Cd_Operatore, Id_xMORLRigPackList = olio, PackListRef_New = "2", Qta_New = 50 })[0]["Result"]);
        Rows("Moovi.aspx/xmosp_xMORLRigPackList_Del", new { of.Terminale, of.Cd_Operatore, Id_xMORLRigPackList_Del = olio, Qta_Del = 2 });
        var grp = Rows("Moovi.aspx/xmofn_xMORLRigPackingList_AR_GRP", of).Select(r => (r.S("PackListRef"), r.S("Cd_AR"), (decimal)r["Quantita"]));
        // Sorting the tuples makes the check independent of the order in which rows come back.
        Assert.Equal(new[] { ("1", "OLIO1L", 5m), ("2", "CAFFE250", 4m), ("2", "OLIO1L", 3m) }, grp.OrderBy(g => g));
        // Package 2 is added as CART and then saved as EPAL, with weights and dimensions passed as
        // strings. The 32 gross matches the 25 tare plus 7 net.
        var pack = (int)Rows("Moovi.aspx/xmosp_xMORLPackListRef_Add", new { of.Cd_Operatore, of.Terminale, of.Id_xMORL, PackListRef = "2", Cd_xMOUniLog = "CART" })[0]["Id_xMORLPackListRef"];
        Rows("Moovi.aspx/xmosp_xMORLPackListRef_Save", new { of.Cd_Operatore, of.Terminale, Id_xMORLPackListRef = pack.ToString(), Cd_xMOUniLog = "EPAL", PesoTaraMks = "25", PesoNettoMks = "7", PesoLordoMks = "32", AltezzaMks = "40", LunghezzaMks = "120", LarghezzaMks = "80" });
        Assert.Equal("EPAL", Rows("Moovi.aspx/xmofn_xMORLPackListRef", new { of.Terminale, of.Cd_Operatore, of.Id_xMORL, PackListRef = "2" })[0].S("Cd_xMOUniLog"));
        var packages = Rows("Moovi.aspx/xmofn_xMORLRigPackingList", of);
        // Package 1 has one row and no gross weight, so the null becomes an empty string. Package
        // 2 has two rows, CAFFE250 and OLIO1L, and a gross weight of 32.
        Assert.Equal(new[] { ("1", 1, ""), ("2", 2, "32") }, packages.Select(r => (r.S("PackListRef"), (int)r["Righe"], r["PesoLordoMks"] == null ? "" : ((decimal)r["PesoLordoMks"]).ToString("0"))));
        Assert.Equal(new[] { "EPAL", "CART" }, Rows("Moovi.aspx/xmofn_xMOUniLog", new { of.Terminale, of.Cd_Operatore }).Select(r => r.S("Cd_xMOUniLog")));
    }
}
