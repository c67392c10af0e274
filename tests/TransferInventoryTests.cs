/*
 * Exercises stock transfers, put-aways and inventory counts in store MG2. A transfer is opened for
 * a source bin, quantities are picked from it and dropped into destination bins, and saving the
 * footer posts the movement. Put-away loads pick rows from documents or a whole bin and plans
 * destination bins. The count test records counted quantities and turns them into movements. Stock
 * is compared before and after posting because other tests move the same items; NewTransfer is
 * internal so the production tests can open transfers too.
 */
using static MooviWeb.Tests.Api;

namespace MooviWeb.Tests;

public class TransferInventoryTests
{
    /// <summary>
    /// Adds up every row for the item in the MG2 bin, so rows split by lot or sub-order count
    /// together; an item with no rows gives 0.
    /// </summary>
    static decimal Stock(string ar, string bin) => Rows("Moovi.aspx/xmofn_MGUbicazioneAR_Giac", new { Terminale = T, Cd_Operatore = Op, Cd_MGUbicazione = bin, Cd_MG = "MG2" })
        .Where(r => r.S("Cd_AR") == ar).Sum(r => (decimal)r["Quantita"]);

    /// <summary>
    /// Opens a transfer from the given bin in MG2 with an empty destination bin, under program TI
    /// or SM in these tests, and reads the new Id from the first row.
    /// </summary>
    internal static int NewTransfer(string bin, string program) => (int)Rows("Moovi.aspx/xmosp_xMOTR_Save", new
    {
        Terminale = T, Cd_Operatore = Op, Descrizione = "Prova", DataMov = "2026-12-13", Cd_MG_P = "MG2", Cd_MGUbicazione_P = bin, Cd_MG_A = "MG2",
        Cd_MGUbicazione_A = "", Cd_DOSottoCommessa = "", Id_xMOTR = "", Cd_xMOProgramma = program,
    })[0]["Id_xMOTR"];

    /// <summary>
    /// Picks ZUCCHERO in KG from bin E-01 as a new pick row. The first row carries either
    /// Id_xMOTRRig_P or a negative Result.
    /// </summary>
    static System.Text.Json.Nodes.JsonNode Pick(int tr, decimal qty) => Rows("Moovi.aspx/xmosp_xMOTRRig_P_Save", new
    { Terminale = T, Cd_Operatore = Op, Id_xMOTR = tr.ToString(), Cd_AR = "ZUCCHERO", Cd_ARLotto = "", Quantita = qty, Cd_ARMisura = "KG", Cd_MG_P = "MG2", Cd_MGUbicazione_P = "E-01", Id_xMOTRRig_P = "" })[0];

    /// <summary>
    /// Drops qty of an existing pick, linked by its Id, into bin E-02.
    /// </summary>
    static System.Text.Json.Nodes.JsonNode Drop(int tr, int pick, decimal qty) => Rows("Moovi.aspx/xmosp_xMOTRRig_A_Save", new
    { Terminale = T, Cd_Operatore = Op, Id_xMOTR = tr.ToString(), Id_xMOTRRig_P = pick.ToString(), Quantita = qty, Cd_ARMisura = "KG", Cd_MG_A = "MG2", Cd_MGUbicazione_A = "E-02", Id_xMOTRRig_A = "" })[0];

    [Fact]
    public void TransferPickedDroppedAndClosedMovesStock()
    {
        decimal from = Stock("ZUCCHERO", "E-01"), to = Stock("ZUCCHERO", "E-02");
        int tr = NewTransfer("E-01", "TI");
        var of = new { Terminale = T, Cd_Operatore = Op, Id_xMOTR = tr.ToString() };
        // 5000 KG exceeds the bin's stock and gives -2. After picking 20, dropping 25 is more than
        // the pick holds and gives -1, while dropping the full 20 succeeds and leaves a residual
        // of 0.
        Assert.Equal(-2, (int)Pick(tr, 5000)["Result"]);
        int pick = (int)Pick(tr, 20)["Id_xMOTRRig_P"];
        Assert.Equal(-1, (int)Drop(tr, pick, 25)["Result"]);
        Assert.Equal(1, (int)Drop(tr, pick, 20)["Result"]);
        Assert.Equal(1, (int)Rows("Moovi.aspx/select_xMOTRRig_P_NRows", new { of.Id_xMOTR })[0]["NRows"]);
        Assert.Equal(1, (int)Rows("Moovi.aspx/select_xMOTRRig_A_NRows", new { of.Id_xMOTR })[0]["NRows"]);
        Assert.Equal(0m, (decimal)Rows("Moovi.aspx/xmofn_xMOTRRig_P_AR", of)[0]["QtaResidua"]);
        Assert.Equal("E-02", Rows("Moovi.aspx/xmofn_xMOTRRig_A_AR", of)[0].S("Cd_MGUbicazione_A"));
        Assert.Equal("ZUCCHERO", Rows("Moovi.aspx/xmovs_xMOTRRig_P", of)[0].S("Cd_AR"));
        Assert.Equal("ZUCCHERO", Rows("Moovi.aspx/xmovs_xMOTRRig_A", of)[0].S("Cd_AR"));
        var tot = Rows("Moovi.aspx/xmofn_xMOTRRig_Totali", of)[0];
        Assert.Equal((20m, 20m), ((decimal)tot["QtaP"], (decimal)tot["QtaA"]));
        // Before the footer is saved, the transfer is still open for editing and reports its
        // source bin E-01.
        Assert.Equal("E-01", Rows("Moovi.aspx/xmofn_xMOTR_To_Edit", of)[0].S("Cd_MGUbicazione_P"));
        // Saving the footer posts the movement, so only now does E-01 lose 20 and E-02 gain 20.
        // Saving again returns -1, and the transfer is no longer offered for editing.
        Assert.Equal(1, (int)Rows("Moovi.aspx/xmosp_xMOTRPiede_Save", new { of.Terminale, of.Cd_Operatore, Id_xMOTR = tr })[0]["Result"]);
        Assert.Equal((from - 20, to + 20), (Stock("ZUCCHERO", "E-01"), Stock("ZUCCHERO", "E-02")));
        Assert.Equal(-1, (int)Rows("Moovi.aspx/xmosp_xMOTRPiede_Save", new { of.Terminale, of.Cd_Operatore, Id_xMOTR = tr })[0]["Result"]);
        Assert.Empty(Rows("Moovi.aspx/xmofn_xMOTR_To_Edit", of));
    }

    [Fact]
    public void TransferLinesAndOpenTransfersAreDeleted()
    {
        int tr = NewTransfer("E-01", "TI");
        // Two picks and two drops give the Last_Del calls something to remove. They take the
        // latest drop and then the latest pick, leaving only the first pick.
        int first = (int)Pick(tr, 1)["Id_xMOTRRig_P"];
        int second = (int)Pick(tr, 2)["Id_xMOTRRig_P"];
        int drop = (int)Drop(tr, first, 1)["Id_xMOTRRig_A"];
        Drop(tr, second, 2);
        Rows("Moovi.aspx/xmosp_xMOTRRig_A_Last_Del", new { Terminale = T, Cd_Operatore = Op, Id_xMOTR_Del = tr.ToString() });
        Rows("Moovi.aspx/xmosp_xMOTRRig_P_Last_Del", new { Terminale = T, Cd_Operatore = Op, Id_xMOTR_Del = tr.ToString() });
        Assert.Equal(new[] { first }, Rows("Moovi.aspx/xmovs_xMOTRRig_P", new { Terminale = T, Cd_Operatore = Op, Id_xMOTR = tr.ToString() }).Select(r => (int)r["Id_xMOTRRig_P"]));
        // The remaining drop and pick are deleted by Id, drop first, bringing both row counts to 0
        // before the empty transfer itself is deleted.
        Rows("Moovi.aspx/xmosp_xMOTRRig_A_Del", new { Terminale = T, Cd_Operatore = Op, Id_xMOTRRig_A_Del = drop });
        Rows("Moovi.aspx/xmosp_xMOTRRig_P_Del", new { Terminale = T, Cd_Operatore = Op, Id_xMOTRRig_P_Del = first });
        Assert.Equal(0, (int)Rows("Moovi.aspx/select_xMOTRRig_A_NRows", new { Id_xMOTR = tr.ToString() })[0]["NRows"]);
        Assert.Equal(0, (int)Rows("Moovi.aspx/select_xMOTRRig_P_NRows", new { Id_xMOTR = tr.ToString() })[0]["NRows"]);
        Rows("Moovi.aspx/delete_TRAperto", new { Terminale = T, Cd_Operatore = Op, Id_xMOTR = tr });
        Assert.Empty(Rows("Moovi.aspx/xmovs_xMOSM", new { Id_xMOTR = tr, Cd_xMOProgramma = "TI" }));
    }

    [Fact]
    public void PutAwayFromADocumentIsPlannedSavedAndClosed()
    {
        var who = new { Terminale = T, Cd_Operatore = Op };
        // Only document 106 is offered for put-away from bin E-RIC.
        Assert.Equal(new[] { 106 }, Rows("Moovi.aspx/xmofn_xMOTRDoc4Stoccaggio", new { who.Terminale, who.Cd_Operatore, Cd_MG_P = "MG2", Cd_MGUbicazione_P = "E-RIC" }).Select(r => (int)r["Id_DOTes"]));
        decimal received = Stock("CAFFE250", "E-RIC");
        int tr = NewTransfer("E-RIC", "SM");
        Assert.Equal("SM", Rows("Moovi.aspx/xmovs_xMOSM", new { Id_xMOTR = tr, Cd_xMOProgramma = "SM" })[0].S("Cd_xMOProgramma"));
        // Loads pick rows from document 106, and Mode 1 then plans the destinations. A single plan
        // row is expected, and it must point away from E-RIC.
        Rows("Moovi.aspx/xmosp_xMOTRRig_P_FromDocs", new { who.Cd_Operatore, who.Terminale, Cd_MG_P = "MG2", Cd_MGUbicazione_P = "E-RIC", Id_xMOTR = tr, Id_DOTess = "106" });
        Assert.Equal(1, (int)Rows("Moovi.aspx/xmosp_xMOTRRig_T_Save", new { who.Cd_Operatore, who.Terminale, Mode = 1, Id_xMOTR = tr })[0]["Result"]);
        var plan = Assert.Single(Rows("Moovi.aspx/xmofn_xMOTRRig_TA", new { who.Terminale, who.Cd_Operatore, Id_xMOTR = tr }));
        Assert.NotEqual("E-RIC", plan.S("Cd_MGUbicazione_A"));
        int pick = (int)plan["Id_xMOTRRig_P"], planned = (int)plan["Id_xMOTRRig_T"];
        // Asks for another bin for 30 units while excluding the planned one; the answer must
        // differ from both the planned bin and the source bin.
        var other = Rows("Moovi.aspx/xmosp_xMOTRRig_T_RicercaUbicazione_Escludi", new { who.Cd_Operatore, who.Terminale, Id_xMOTRRig_P = pick, Quantita = 30m, Cd_MG_A = "MG2", Cd_MGUbicazione_Escludi = plan.S("Cd_MGUbicazione_A") })[0];
        Assert.NotEqual(plan.S("Cd_MGUbicazione_A"), other.S("Cd_MGUbicazione"));
        Assert.NotEqual("E-RIC", other.S("Cd_MGUbicazione"));
        // Each save links the drop to both the pick row and the planned row and targets the
        // alternative bin.
        object Save(decimal qty) => new { who.Cd_Operatore, who.Terminale, Id_xMOTR = tr, Quantita = qty, Cd_ARMisura = "PZ", Cd_MG_A = "MG2", Cd_MGUbicazione_A = other.S("Cd_MGUbicazione"), Id_xMOTRRig_P = pick, Id_xMOTRRig_T = planned };
        // The first save of 30 returns the drop Id, and saving 1 more is refused with -1. Deleting
        // the drop lets the same 30 be saved again with Result 1.
        int drop = (int)Rows("Moovi.aspx/xmosp_xMOTRRig_TA_Save", Save(30))[0]["Id_xMOTRRig_A"];
        Assert.Equal(-1, (int)Rows("Moovi.aspx/xmosp_xMOTRRig_TA_Save", Save(1))[0]["Result"]);
        Rows("Moovi.aspx/xmosp_SMRig_A_Del", new { who.Cd_Operatore, who.Terminale, Id_xMOTRRig_A = drop });
        // The destination's stock is read before posting, so the final check can expect exactly 30
        // more there and 30 less in E-RIC.
        decimal before = Stock("CAFFE250", other.S("Cd_MGUbicazione"));
        Assert.Equal(1, (int)Rows("Moovi.aspx/xmosp_xMOTRRig_TA_Save", Save(30))[0]["Result"]);
        Rows("Moovi.aspx/xmosp_xMOTRPiede_Save", new { who.Terminale, who.Cd_Operatore, Id_xMOTR = tr });
        Assert.Equal((received - 30, before + 30), (Stock("CAFFE250", "E-RIC"), Stock("CAFFE250", other.S("Cd_MGUbicazione"))));
    }

    [Fact]
    public void PutAwayLoadsABinsStockAndAddedItems()
    {
        int tr = NewTransfer("E-01", "SM");
        // Loading the whole bin E-01 brings in ZUCCHERO. An unknown item is refused with -1, and
        // CAFFE250 is appended after it with an empty unit.
        Assert.Equal(1, (int)Rows("Moovi.aspx/xmosp_xMOTRRig_P_FromMGUBI", new { Cd_Operatore = Op, Terminale = T, Cd_MG_P = "MG2", Cd_MGUbicazione_P = "E-01", Id_xMOTR = tr })[0]["Result"]);
        Assert.Equal(-1, (int)Rows("Moovi.aspx/xmosp_xMOTRRig_P_AddAR", new { Cd_Operatore = Op, Terminale = T, Id_xMOTR = tr, Cd_AR = "NONESISTE", Quantita = 1m, Cd_ARMisura = "", Cd_MG_P = "MG2", Cd_MGUbicazione_P = "E-01" })[0]["Result"]);
        Rows("Moovi.aspx/xmosp_xMOTRRig_P_AddAR", new { Cd_Operatore = Op, Terminale = T, Id_xMOTR = tr, Cd_AR = "CAFFE250", Quantita = 2m, Cd_ARMisura = "", Cd_MG_P = "MG2", Cd_MGUbicazione_P = "E-01" });
        Assert.Equal(new[] { "ZUCCHERO", "CAFFE250" }, Rows("Moovi.aspx/xmofn_xMOTRRig_P_AR", new { Terminale = T, Cd_Operatore = Op, Id_xMOTR = tr.ToString() }).Select(r => r.S("Cd_AR")));
        // The open transfer is deleted so it does not stay behind as an open put-away.
        Rows("Moovi.aspx/delete_TRAperto", new { Terminale = T, Cd_Operatore = Op, Id_xMOTR = tr });
    }

    [Fact]
    public void CountWhoseMovementsChangeStock()
    {
        var who = new { Cd_Operatore = Op, Terminale = T };
        // Id_xMOIN 0 creates a new count for bin E-03 and returns its Id, and the open count is
        // then expected with Righe 1.
        int id = (int)Rows("Moovi.aspx/xmosp_xMOIN_Save", new { who.Cd_Operatore, who.Terminale, Descrizione = "Conta E-03", Cd_MGEsercizio = "2026", DataOra = "2026-12-13 10:00", Cd_MG = "MG2", Cd_MGUbicazione = "E-03", Top = 1, Id_xMOIN = 0 })[0]["Id_xMOIN"];
        Assert.Equal(1, (int)Rows("Moovi.aspx/xmofn_xMOIN_Aperti", new { who.Terminale, who.Cd_Operatore, Id_xMOIN = (int?)id })[0]["Righe"]);
        // Loading the bin's lines is expected to bring rows for CAFFE250 and ZUCCHERO. Adding an
        // unknown item gives -1, while OLIO1L is added as a new row.
        var lines = Rows("Moovi.aspx/xmosp_xMOINRig_AR", new { who.Cd_Operatore, who.Terminale, Id_xMOIN = id, Cd_MGEsercizio = "2026", Cd_MG = "MG2", Cd_MGUbicazione = "E-03" });
        Assert.Equal(2, lines.Count(r => r.S("Cd_AR") is "CAFFE250" or "ZUCCHERO"));
        Assert.Equal(-1, (int)Rows("Moovi.aspx/xmosp_xMOINRig_AR_Add", new { who.Cd_Operatore, who.Terminale, Id_xMOIN = id, Cd_MGEsercizio = "2026", Cd_MG = "MG2", Cd_AR = "NONESISTE", Cd_MGUbicazione = "E-03", Cd_ARLotto = "", Cd_DOSottoCommessa = "" })[0]["Result"]);
        int added = (int)Rows("Moovi.aspx/xmosp_xMOINRig_AR_Add", new { who.Cd_Operatore, who.Terminale, Id_xMOIN = id, Cd_MGEsercizio = "2026", Cd_MG = "MG2", Cd_AR = "OLIO1L", Cd_MGUbicazione = "E-03", Cd_ARLotto = "", Cd_DOSottoCommessa = "" })[0]["Id_xMOINRig"];
        int caffe = (int)lines.First(r => r.S("Cd_AR") == "CAFFE250")["Id_xMOINRig"];
        // CAFFE250 is counted as 4 and OLIO1L as 6. A negative count of -1 is refused and leaves 6
        // in place.
        Rows("Moovi.aspx/xmosp_xMOINRig_AR_Save", new { who.Cd_Operatore, who.Terminale, Id_xMOINRig = caffe, QtaRilevata = 4 });
        Rows("Moovi.aspx/xmosp_xMOINRig_AR_Save", new { who.Cd_Operatore, who.Terminale, Id_xMOINRig = added, QtaRilevata = 6 });
        Assert.Equal(-1, (int)Rows("Moovi.aspx/xmosp_xMOINRig_AR_Save", new { who.Cd_Operatore, who.Terminale, Id_xMOINRig = added, QtaRilevata = -1 })[0]["Result"]);
        Assert.Equal(6m, (decimal)Rows("Moovi.aspx/xmofn_xMOINRig_AR", new { who.Terminale, who.Cd_Operatore, Id_xMOIN = id, Cd_MG = "MG2", Cd_MGUbicazione = "", Id_xMOINRig = (int?)added })[0]["QtaRilevata"]);
        Assert.Equal(4m, (decimal)Rows("Moovi.aspx/xmofn_xMOGiacenza_IN", new { who.Terminale, who.Cd_Operatore, Cd_MGEsercizio = "2026", Cd_MG = "MG2", Cd_AR = "CAFFE250", Cd_MGUbicazione = "E-03", Cd_ARLotto = (string)null, Cd_DOSottoCommessa = (string)null })[0]["QtaRilevata"]);
        // ZUCCHERO gets no count, and with INRig_AllOut false its stock stays as it was while the
        // counted items become 4 and 6. IN_Chiudi true closes the count, so it is no longer listed
        // as open.
        decimal sugar = Stock("ZUCCHERO", "E-03");
        Rows("Moovi.aspx/xmosp_xMOIN_Make_MGMov", new { who.Cd_Operatore, who.Terminale, Id_xMOIN = id, INRig_AllOut = false, IN_Chiudi = true });
        Assert.Equal((4m, 6m, sugar), (Stock("CAFFE250", "E-03"), Stock("OLIO1L", "E-03"), Stock("ZUCCHERO", "E-03")));
        Assert.Empty(Rows("Moovi.aspx/xmofn_xMOIN_Aperti", new { who.Terminale, who.Cd_Operatore, Id_xMOIN = (int?)id }));
        // A single-item adjustment with count 0 sets OLIO1L in E-03 to 0 without an open count,
        // and its DataOra is left empty.
        Rows("Moovi.aspx/xmosp_xMOIN_MakeOne_MGMov", new { who.Cd_Operatore, who.Terminale, Descrizione = "Rettifica", Cd_MGEsercizio = "2026", DataOra = "", Cd_MG = "MG2", Cd_MGUbicazione = "E-03", Cd_ARLotto = "", Cd_DOSottoCommessa = "", Cd_AR = "OLIO1L", QtaRilevata = 0m });
        Assert.Equal(0m, Stock("OLIO1L", "E-03"));
        // The count's Id is passed as a string, and after deletion no lines remain for it.
        Rows("Moovi.aspx/xmosp_xMOIN_Delete", new { who.Cd_Operatore, who.Terminale, Id_xMOIN = id.ToString() });
        Assert.Empty(Rows("Moovi.aspx/xmofn_xMOINRig_AR", new { who.Terminale, who.Cd_Operatore, Id_xMOIN = id, Cd_MG = "", Cd_MGUbicazione = "", Id_xMOINRig = (int?)null }));
    }
}
