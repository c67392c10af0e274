/*
 * Drives the capture workflow end to end through the page methods and checks the answers against
 * the seeded data. Each test opens its own capture, with NewCapture or a picking call, adds lines
 * with AddLine, and reads them back through views and functions. The helpers fill every parameter
 * with fixed defaults (operator, terminal, warehouse MG1, location A-01, unit PZ), so a test sets
 * only the values it checks. Capture ids are read from each call's answer, while seeded documents
 * such as 101 and 102 are used by number.
 */
using System.Text.Json.Nodes;
using static MooviWeb.Tests.Api;

namespace MooviWeb.Tests;

public class CaptureTests
{
    /// <summary>
    /// Sends Id_xMORL 0 with the header fields and a fixed DataDoc, and returns the id found in the
    /// first answer row.
    /// </summary>
    internal static int NewCapture(string cdDo, string cf, string line = "") => (int)Rows("Moovi.aspx/xmosp_xMORL_Save", new
    {
        Cd_Operatore = Op, Terminale = T, Cd_DO = cdDo, DataDoc = "2026-12-13", Cd_CF = cf, Cd_CFDest = "", Cd_xMOLinea = line, NumeroDocRif = "",
        DataDocRif = "", Cd_MG_P = "MG1", Cd_MG_A = "", Cd_DOSottoCommessa = "", Id_xMORL = 0,
    })[0]["Id_xMORL"];

    /// <summary>
    /// Returns the first answer row. The tests read its Result as 1 for an accepted line and as a
    /// negative code for a refused one; checks: false sends EseguiControlli false.
    /// </summary>
    internal static JsonNode AddLine(int id, string ar, decimal qty, bool checks = true, string packListRef = "") => Rows("Moovi.aspx/xmosp_xMORLRig_Save", new
    {
        Terminale = T, Cd_Operatore = Op, Id_xMORL = id.ToString(), Cd_AR = ar, Cd_MG_P = "MG1", Cd_MGUbicazione_P = "A-01", Cd_MG_A = "", Cd_MGUbicazione_A = "",
        Cd_ARLotto = "", DataScadenza = "", Matricola = "", Cd_ARMisura = "PZ", UMFatt = "1", Quantita = qty, Barcode = "", Cd_DOSottoCommessa = "",
        EseguiControlli = checks, PackListRef = packListRef, Id_DORig = 0, ExtFld = "<rows><row><Campo>xNote</Campo></row></rows>",
    })[0];

    static object Of(int id) => new { Terminale = T, Cd_Operatore = Op, Id_xMORL = id.ToString() };

    [Fact]
    public void CaptureIsOpenedFilledTotalledClosedAndDeleted()
    {
        int id = NewCapture("DDT", "C0002");
        Assert.Equal("Market Colli Srl", Rows("Moovi.aspx/xmovs_xMORL", new { Id_xMORL = id })[0].S("CF_Descrizione"));
        Assert.Equal(1, (int)AddLine(id, "OLIO1L", 5)["Result"]);
        Assert.Equal(1, (int)AddLine(id, "CAFFE250", 7)["Result"]);
        var tot = Rows("Moovi.aspx/xmofn_xMORLRig_Totali", Of(id))[0];
        // The capture holds two lines of two different articles, 5 + 7 = 12 pieces in all.
        Assert.Equal((2, 2, 12m), ((int)tot["Righe"], (int)tot["Articoli"], (decimal)tot["Quantita"]));
        Assert.Equal(new[] { "OLIO1L", "CAFFE250" }, Rows("Moovi.aspx/xmovs_xMORLRig", Of(id)).Select(r => r.S("Cd_AR")));
        // The remaining row is OLIO1L, so the delete removed the later line, CAFFE250.
        Rows("Moovi.aspx/xmosp_xMORLLast_Del", new { Terminale = T, Cd_Operatore = Op, Id_xMORL_Del = id });
        Assert.Equal(new[] { "OLIO1L" }, Rows("Moovi.aspx/xmofn_xMORLRig_AR", Of(id)).Select(r => r.S("Cd_AR")));
        // 5 is the quantity OLIO1L was added with above.
        Assert.Equal(5m, (decimal)Rows("Moovi.aspx/xmofn_xMORLRig_Info_Letture_AR", Of(id))[0]["Quantita"]);
        Assert.Equal("A-02", Rows("Moovi.aspx/xmofn_xMORLRig_GetUbicazione", new { Terminale = T, Cd_Operatore = Op, Id_xMORL = id.ToString(), Cd_MG = "", Cd_AR = "OLIO1L", Posizione = "P" })[0].S("Cd_MGUbicazione"));
        Assert.Contains(Rows("Moovi.aspx/xmofn_DOAperti", new { Terminale = T, Cd_Operatore = Op, Filtro = "Colli" }), r => (int)r["Id_xMORL"] == id);
        Assert.Equal(1, (int)Rows("Moovi.aspx/xmosp_xMORLPiede_Save", new { Terminale = T, Cd_Operatore = Op, Id_xMORL = id, Targa = "FG123AB", Cd_DOCaricatore = "TRASP1", PesoExtraMks = "12.5", VolumeExtraMks = "", NotePiede = "fragile" })[0]["Result"]);
        Assert.Equal(1, (int)Rows("Moovi.aspx/xmosp_xMORLPiede_ChiudiSpedizione", new { Terminale = T, Cd_Operatore = Op, Id_xMORL = id })[0]["Result"]);
        // After ChiudiSpedizione the capture no longer shows as open, even with an empty filter,
        // and a new line on it is refused with -1.
        Assert.DoesNotContain(Rows("Moovi.aspx/xmofn_DOAperti", new { Terminale = T, Cd_Operatore = Op, Filtro = "" }), r => (int)r["Id_xMORL"] == id);
        Assert.Equal(-1, (int)AddLine(id, "OLIO1L", 1)["Result"]);
        Rows("Moovi.aspx/delete_DocAperto", new { Terminale = T, Cd_Operatore = Op, Id_xMORL = id });
        Assert.Empty(Rows("Moovi.aspx/xmovs_xMORL", new { Id_xMORL = id }));
        // The reprint list holds seeded documents only, in descending id order.
        Assert.Equal(new[] { 105, 102, 101 }, Rows("Moovi.aspx/xmofn_DORistampa", new { Terminale = T, Cd_Operatore = Op, Filtro = "" }).Select(r => (int)r["Id_DOTes"]));
    }

    [Fact]
    public void LineFailingTheChecksIsRefusedUnlessChecksAreOff()
    {
        int id = NewCapture("DDF", "F0001");
        // An article code that does not exist is refused with -2.
        Assert.Equal(-2, (int)AddLine(id, "NONESISTE", 3)["Result"]);
        var zero = AddLine(id, "OLIO1L", 0);
        // A zero quantity is refused with -3 and this message only while checks are on; the next
        // call stores the same line with checks off.
        Assert.Equal((-3, "La quantità deve essere maggiore di zero"), ((int)zero["Result"], zero.S("Msg")));
        Assert.Equal(1, (int)AddLine(id, "OLIO1L", 0, checks: false)["Result"]);
        // The unknown document type ZZZ refuses the header itself with -1.
        Assert.Equal(-1, (int)Rows("Moovi.aspx/xmosp_xMORL_Save", new { Cd_Operatore = Op, Terminale = T, Cd_DO = "ZZZ", DataDoc = "", Cd_CF = "", Cd_CFDest = "", Cd_xMOLinea = "", NumeroDocRif = "", DataDocRif = "", Cd_MG_P = "", Cd_MG_A = "", Cd_DOSottoCommessa = "", Id_xMORL = 0 })[0]["Result"]);
    }

    [Fact]
    public void CommandRefusedByTheDatabaseIsAnErrorWithItsMessage()
    {
        int id = NewCapture("DDF", "F0001");
        var (status, body) = Post("Moovi.aspx/xmosp_xMORLRig_Save", new
        {
            Terminale = T, Cd_Operatore = Op, Id_xMORL = id.ToString(), Cd_AR = (string)null, Cd_MG_P = "", Cd_MGUbicazione_P = "", Cd_MG_A = "", Cd_MGUbicazione_A = "",
            Cd_ARLotto = "", DataScadenza = "", Matricola = "", Cd_ARMisura = "PZ", UMFatt = "1", Quantita = 1m, Barcode = "", Cd_DOSottoCommessa = "",
            EseguiControlli = false, PackListRef = "", Id_DORig = 0, ExtFld = (string)null,
        });
        // A null Cd_AR with checks off reaches the table. Engine turns the SQLite failure into a
        // SqlError carrying SQLite's own message, and the call answers HTTP 500 with that text in
        // Message.
        Assert.Equal(System.Net.HttpStatusCode.InternalServerError, status);
        Assert.Contains("NOT NULL constraint failed: xMORLRig.Cd_AR", body.S("Message"));
    }

    [Fact]
    public void SsccAndDocumentLineReadsAreValidatedAgainstTheCapture()
    {
        int id = NewCapture("DDT", "C0001");
        object Sscc(string code) => new { Terminale = T, Cd_Operatore = Op, Id_xMORL = id, Cd_xMOBC = "SSCC", Sscc = code, EseguiControlli = true, id_lettura = 1 };
        // A known SSCC answers with its article, and an unknown code gives -1.
        Assert.Equal("OLIO1L", Rows("Moovi.aspx/xmosp_Sscc_Validate", Sscc("380123450000000017"))[0].S("Cd_AR"));
        Assert.Equal(-1, (int)Rows("Moovi.aspx/xmosp_Sscc_Validate", Sscc("999"))[0]["Result"]);
        Assert.Equal(-1, (int)Rows("Moovi.aspx/xmosp_IDDR_Validate", new { Terminale = T, Cd_Operatore = Op, Id_xMORL = id, Id_DORig = 1005 })[0]["Result"]);
    }

    [Fact]
    public void DocumentsArePickedIntoACaptureAndReadBack()
    {
        var who = new { Terminale = T, Cd_Operatore = Op };
        // Documents 101 and 104 are refused together with -3, while 101 and 102 pass; the same
        // pair is then used to create the capture.
        Assert.Equal(-3, (int)Rows("Moovi.aspx/xmosp_xMORLPrelievo_Validate", new { who.Terminale, who.Cd_Operatore, Cd_DO = "DDT", Id_DOTess = "101,104" })[0]["Result"]);
        Assert.Equal(1, (int)Rows("Moovi.aspx/xmosp_xMORLPrelievo_Validate", new { who.Terminale, who.Cd_Operatore, Cd_DO = "DDT", Id_DOTess = "101,102" })[0]["Result"]);
        int id = (int)Rows("Moovi.aspx/xmosp_xMORLPrelievo_SaveRL", new { who.Terminale, who.Cd_Operatore, Cd_DO = "DDT", Id_DOTess = "101,102", Id_xMORL = "0" })[0]["Id_xMORL"];
        // The new capture takes customer C0001, which no call here sends, from the picked
        // documents.
        Assert.Equal("C0001", Rows("Moovi.aspx/xmovs_xMORL", new { Id_xMORL = id })[0].S("Cd_CF"));
        Rows("Moovi.aspx/xmosp_xMORLPrelievo_Save", new { who.Terminale, who.Cd_Operatore, Id_xMORL = id.ToString(), Id_DOTess = "101,102" });
        var docs = Rows("Moovi.aspx/xmofn_DOTes_Prel", new { who.Terminale, who.Cd_Operatore, Cd_DO = "DDT", Cd_CF = "C0001", Cd_CFDest = "", Id_xMORL = id });
        Assert.Equal(new[] { (101, true), (102, true) }, docs.Select(r => ((int)r["Id_DOTes"], (bool)r["Selezionato"])));
        // DataConsegna is sent in dotted year.month.day form, and only document 101 matches this
        // PRL query.
        var pr = Rows("Moovi.aspx/xmofn_DOTes_Prel_4PR", new { who.Terminale, who.Cd_Operatore, Cd_DO = "PRL", Cd_CF = "C0001", Cd_CFDest = "D0001", Cd_DOSottoCommessa = "SC-FON-01", DataConsegna = "2026.12.15", Id_DOTes = "", Id_xMORL = "0" });
        Assert.Equal(new[] { 101 }, pr.Select(r => (int)r["Id_DOTes"]));
        // These are the residual quantities of the picked lines, in answer order.
        Assert.Equal(new[] { 12m, 24m, 10m }, Rows("Moovi.aspx/xmofn_xMORLPrelievo_Azzera", new { who.Terminale, who.Cd_Operatore, Id_xMORL = id.ToString() }).Select(r => (decimal)r["QtaResidua"]));
        Assert.Equal(new[] { "Consegna mattina", "Scaricare sul retro" }, Rows("Moovi.aspx/xmofn_xMORLPrelievo_NotePiede", new { Id_xMORL = id }).Select(r => r.S("NotePiede")));
        Assert.Equal(2, Rows("Moovi.aspx/xmovs_DORig", new { Id_DOTes = "101" }).Count);
        Assert.Equal(501, (int)Rows("Moovi.aspx/xmovs_DOTes", new { Id_DOTes = "101" })[0]["NumeroDoc"]);
        Assert.Equal(1, (int)Rows("Moovi.aspx/xmosp_IDDR_Validate", new { who.Terminale, who.Cd_Operatore, Id_xMORL = id, Id_DORig = 1003 })[0]["Result"]);
    }
}
