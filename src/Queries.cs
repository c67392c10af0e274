/*
 * Holds the SQL text for each database call the program makes, one public static string per call.
 * The texts are of three kinds: lookups on views filtered by a key, selects over table-valued or
 * scalar functions, and stored-procedure executions. Most texts take @Terminale and @Cd_Operatore
 * first, so a caller binds those two on every command along with the names that text uses. No code
 * here runs anything. The strings only carry placeholders that the executing command fills by
 * name. The multi-statement batches run a procedure and return its return code and output
 * parameters as one result row, which the caller reads by column name.
 */
using System;
using System.Linq;
using System.Web;

namespace MooviWeb {
    /// <summary>
    /// Every member is a static field, so all callers read the same shared string. Any parameter a
    /// caller binds must match a placeholder name after @ exactly, because SQL Server resolves
    /// parameters by name. A placeholder left unbound makes the statement fail with a
    /// missing-parameter error.
    /// </summary>
    public static class Queries {
        /// <summary>
        /// EXEC passes the three arguments by position, so their order must match the procedure's
        /// own parameter list, whatever names the caller binds.
        /// </summary>
        public static string xmosp_Login =
        @"Exec xmosp_LogIn @Terminale, @Cd_Operatore, @Password";

        /// <summary>
        /// Select * returns whatever columns the function defines, so callers that read columns by
        /// name depend on the function's output shape and not on anything in this string.
        /// </summary>
        public static string xmofn_DO =
        @"Select * From dbo.xmofn_DO(@Terminale, @Cd_Operatore)";

        /// <summary>
        /// The Order by on Cd_xMOLinea gives the rows a fixed order. Without it, SQL Server
        /// promises no row order for a function result.
        /// </summary>
        public static string xmofn_xMOLinea =
        @"Select * From dbo.xmofn_xMOLinea(@Terminale, @Cd_Operatore) Order by Cd_xMOLinea";

        public static string xmofn_xMOListener =
        @"select * from dbo.xmofn_xMOListener(@Terminale, @Cd_Operatore)";

        public static string xmofn_AR =
           @"Select * From dbo.xmofn_AR(@Terminale, @Cd_Operatore, @Id_xMORL, @Filtro, @Fittizio)";
        /// <summary>
        /// The scalar function result is aliased to [AR_Descrizione], so the single returned row
        /// can be read by that column name. The semicolon ends the statement and has no other
        /// effect.
        /// </summary>
        public static string xmofn_AR_Descrizione =
            @"select dbo.xmofn_AR_Descrizione(@Cd_AR) as [AR_Descrizione];";
        /// <summary>
        /// There are no placeholders and no filter, so every row of the view comes back.
        /// </summary>
        public static string xmovs_ARMisura =
        @"Select * From xmovs_ARMisura";

        /// <summary>
        /// Rows are sorted by the Ordine column that the function returns, which gives the caller a
        /// stable list order.
        /// </summary>
        public static string xmofn_ARARMisura =
        @"Select * From xmofn_ARARMisura(@Terminale, @Cd_Operatore, @Cd_AR, @TipoARMisura, @xMOUmDef) Order By Ordine";

        public static string xmofn_ARARMisura2 =
        @"Select * From xmofn_ARARMisura2(@Terminale, @Cd_Operatore, @Cd_AR, @Cd_ARMisuraDef) Order By Ordine";

        public static string xmofn_ARLotto =
            @"Select * From dbo.xmofn_ARLotto(@Terminale, @Cd_Operatore, @Cd_AR, @Cd_MG, @Cd_MGUbicazione, @Id_xMORL, @Filtro, @GiacPositiva)";

        /// <summary>
        /// Top 100 caps the result at 100 rows. There is no Order by, so the order the function
        /// produces decides which rows fall inside the cap.
        /// </summary>
        public static string xmofn_CF =
        @"Select top 100 * From dbo.xmofn_CF(@Terminale, @Cd_Operatore, @TipoCF, @Cd_DO, @TipoPrelievo, @Filtro)";

        public static string xmofn_CFDest =
        @"Select * From dbo.xmofn_CFDest(@Terminale, @Cd_Operatore, @TipoCF, @Cd_CF, @Cd_DO, @TipoPrelievo, @Filtro)";

        public static string xmofn_MG =
        @"select * from xmofn_MG (@Terminale, @Cd_Operatore, @Filtro)";

        public static string xmofn_MGUbicazione =
        @"Select * From dbo.xmofn_MGUbicazione(@Terminale, @Cd_Operatore, @Cd_MG, @Cd_AR, @Filtro)";

        public static string xmofn_DOCaricatore =
        @"Select * From dbo.xmofn_DOCaricatore(@Terminale, @Cd_Operatore, @Filtro)";

        /// <summary>
        /// Sorting DataDoc descending puts the most recent DataDoc values first.
        /// </summary>
        public static string xmofn_DOAperti =
        @"Select * From dbo.xmofn_DOAperti(@Terminale, @Cd_Operatore, @Filtro) Order By DataDoc Desc";

        /// <summary>
        /// Rows are ordered by Id_DOTes descending, so the highest identifiers come first.
        /// </summary>
        public static string xmofn_DORistampa =
        @"Select * From xmofn_DORistampa(@Terminale, @Cd_Operatore, @Filtro) Order By Id_DOTes Desc";

        /// <summary>
        /// The rows are ordered in two steps. Selezionato descending puts rows with the larger
        /// Selezionato value first, for example 1 before 0. Within each group, isnull sorts by
        /// DataConsegna and falls back to DataDoc when DataConsegna is null. So a row with no
        /// DataConsegna is placed according to its DataDoc.
        /// </summary>
        public static string xmofn_DOTes_Prel =
          @"
                Select 
                    * 
                From 
                    xmofn_DOTes_Prel(@Terminale, @Cd_Operatore, @Cd_DO, @Cd_CF, @Cd_CFDest, @Id_xMORL) 
                Order by 
                    Selezionato desc
                    , isnull(DataConsegna, DataDoc) asc
                ";
        public static string xmofn_DOTes_Prel_4PR =
          @"
                Select top 200
                    * 
                From 
                    xmofn_DOTes_Prel(@Terminale, @Cd_Operatore, @Cd_DO, @Cd_CF, null, @Id_xMORL) 
                where 
					-- SOLO doc prelevabili da doc con programma PR
					Cd_DO IN (
							select Distinct
								DODOPrel.Cd_DO_Prelevabile 
							from 
								DODOPrel inner join dbo.xmofn_DO(@Terminale, @Cd_Operatore)	DO	on DODOPrel.Cd_DO = DO.Cd_DO
							where 
								DO.xCd_xMOProgramma = 'PR'
							)
					And 
                        (isnull(@Cd_CFDest, '') = '' Or Cd_CFDest = @Cd_CFDest) 
                    And 
                        (isnull(@Cd_DOSottoCommessa, '') = '' Or Cd_DOSottoCommessa = @Cd_DOSottoCommessa) 
                    And 
                        (isnull(@DataConsegna, '') = '' Or DataConsegna = Convert(Datetime, @DataConsegna, 102))
                    And
                        (isnull(@Id_DOTes, '') = '' Or Id_DOTes = @Id_DOTes)
                Order by 
                    Selezionato desc
                    , isnull(DataConsegna, DataDoc) asc
                ";

        /// <summary>
        /// The view is read by a single key. If no row has that Id_xMORL the result is empty rather
        /// than an error.
        /// </summary>
        public static string xmovs_xMORL =
        @"Select * From xmovs_xMORL where Id_xMORL = @Id_xMORL";

        public static string xmofn_xMOCodSpe =
            @"Select * From xmofn_xMOCodSpe(@Terminale, @Cd_Operatore, null, @Ordinamento)";

        /// <summary>
        /// As with the query above, the third argument is a literal null, so only terminal and
        /// operator are bound.
        /// </summary>
        public static string xmofn_xListaCarico =
            @"Select * From xmofn_xListaCarico(@Terminale, @Cd_Operatore, null)";

        public static string xmofn_xMOCodSpe_Search =
            @"Select * From xmofn_xMOCodSpe_Search(@Terminale, @Cd_Operatore, @Filtro)";

        public static string xmofn_xListaCarico_Search =
            @"Select * From xmofn_xListaCarico_Search(@Terminale, @Cd_Operatore, @Filtro)";

        public static string xmofn_xMORLRig_GetUbicazione =
        @"select * from dbo.xmofn_xMORLRig_GetUbicazione(@Terminale, @Cd_Operatore, @Id_xMORL, @Cd_MG, @Cd_AR, @Posizione)";

        public static string xmofn_xMORLRig_AR =
            @"Select * From xmofn_xMORLRig_AR (@Terminale, @Cd_Operatore, @Id_xMORL)";

        public static string xmofn_xMOTRRig_P_AR =
            @"Select * From xmofn_xMOTRRig_P_AR (@Terminale, @Cd_Operatore, @Id_xMOTR)";

        public static string xmofn_xMOTRRig_A_AR =
            @"Select * From xmofn_xMOTRRig_A_AR (@Terminale, @Cd_Operatore, @Id_xMOTR)";

        /// <summary>
        /// The order by Cd_MG, Cd_MGUbicazione groups the rows by Cd_MG first and sorts
        /// Cd_MGUbicazione within each group.
        /// </summary>
        public static string xmofn_ARMGUbicazione_Giac =
            @"Select * From xmofn_ARMGUbicazione_Giac (@Terminale, @Cd_Operatore, @Cd_AR, @Cd_MG) order by Cd_MG, Cd_MGUbicazione";

        public static string xmofn_MGUbicazioneAR_Giac =
            @"Select * From xmofn_MGUbicazioneAR_Giac (@Terminale, @Cd_Operatore, @Cd_MGUbicazione, @Cd_MG) order by Cd_MG, Cd_MGUbicazione";

        public static string xmofn_xMOListenerDevice =
            @"Select * From xmofn_xMOListenerDevice (@Terminale, @Cd_Operatore, @Cd_xMOListener)";

        public static string xmofn_xMOListener_Moduli =
                    @"Select * From xmofn_xMOListener_Moduli(@Terminale, @Cd_Operatore, @ComputerName, @Cd_DO)";

        /// <summary>
        /// The read goes through a table-valued function and returns rows, even though the name
        /// suggests an action.
        /// </summary>
        public static string xmofn_xMORLPrelievo_Azzera =
            @"select * from dbo.xmofn_xMORLPrelievo_Azzera(@Terminale, @Cd_Operatore, @Id_xMORL)";

        public static string xmovs_CF =
            @"Select * From xmovs_CF where Cd_CF = @Cd_CF";

        public static string xmovs_CFDest =
            @"Select * From xmovs_CFDest where Cd_CFDest = @Cd_CFDest";

        /// <summary>
        /// This is the header lookup by Id_DOTes. The next query uses the same key on xmovs_DORig,
        /// so the two can be bound with one value.
        /// </summary>
        public static string xmovs_DOTes =
            @"Select * From xmovs_DOTes Where Id_DOTes = @Id_DOTes";

        public static string xmovs_DORig =
            @"Select * From xmovs_DORig Where Id_DOTes = @Id_DOTes";

        public static string xmofn_xMORLRig_Totali =
        @"Select * From xmofn_xMORLRig_Totali(@Terminale, @Cd_Operatore, @Id_xMORL)";

        public static string xmovs_xMORLRig =
        @"Select * From xmovs_xMORLRig where Id_xMORL = @Id_xMORL";

        public static string xmofn_xMORLRig_Info_Letture_AR =
        @"Select * from xmofn_xMORLRig_Info_Letture_AR(@Terminale, @Cd_Operatore, @Id_xMORL)";

        /// <summary>
        /// count(*) always yields exactly one row, with 0 when no xMOTRRig_P row matches. The alias
        /// NRows lets the caller read it by name.
        /// </summary>
        public static string select_xMOTRRig_P_NRows =
            @"Select NRows = count(*) From xMOTRRig_P Where Id_xMOTR = @Id_xMOTR";

        /// <summary>
        /// This mirrors the count above, against xMOTRRig_A. It also yields one NRows row even when
        /// there is no match.
        /// </summary>
        public static string select_xMOTRRig_A_NRows =
            @"SELECT NRows = count(*) FROM xMOTRRig_A Where Id_xMOTR = @Id_xMOTR";

        public static string xmofn_xMODOSottoCommessa =
        @"Select * From xmofn_xMODOSottoCommessa(@Cd_CF, @Filtro)";

        /// <summary>
        /// This reads the view directly by Id_xMOTR, with no terminal or operator arguments.
        /// </summary>
        public static string xmovs_xMOTRRig_P =
            @"Select * From xmovs_xMOTRRig_P where Id_xMOTR = @Id_xMOTR";

        public static string xmofn_xMOTR_To_Edit =
        @"Select * From  xmofn_xMOTR_To_Edit(@Terminale, @Cd_Operatore, @Id_xMOTR)";

        public static string xmofn_xMOTRRig_Totali =
        @"Select * From xmofn_xMOTRRig_Totali(@Terminale, @Cd_Operatore, @Id_xMOTR)";

        public static string xmovs_xMOTRRig_A =
            @"Select * From xmovs_xMOTRRig_A where Id_xMOTR = @Id_xMOTR";

        /// <summary>
        /// The scalar result has no column alias, so SQL Server returns an unnamed column. It can
        /// only be read by ordinal, for example column 0, not by name.
        /// </summary>
        public static string xmofn_Get_AR_From_AAA =
            @"Select dbo.xmofn_Get_AR_From_AAA(@Cd_AR, @Cd_CF)";

        public static string xmofn_xMORLRigPackingList =
        @"Select * From xmofn_xMORLRigPackingList(@Terminale, @Cd_Operatore, @Id_xMORL)";

        /// <summary>
        /// This is also an unaliased scalar select. The single value comes back as an unnamed first
        /// column.
        /// </summary>
        public static string xmofn_xMORLRigPackingList_GetNew =
        @"Select dbo.xmofn_xMORLRigPackingList_GetNew(@Terminale, @Cd_Operatore, @Id_xMORL)";

        public static string xmofn_xMORLRigPackingList_AR =
        @"Select * From xmofn_xMORLRigPackingList_AR(@Terminale, @Cd_Operatore, @Id_xMORL)";

        public static string xmofn_xMORLRigPackingList_AR_GRP =
        @"Select * From xmofn_xMORLRigPackingList_AR_GRP(@Terminale, @Cd_Operatore, @Id_xMORL)";

        public static string xmofn_xMOINRig_AR =
        @"Select * From xmofn_xMOINRig_AR(@Terminale, @Cd_Operatore, @Id_xMOIN, @Cd_MG, @Cd_MGUbicazione, @Id_XMOINRig)";

        public static string xmofn_xMOMGEsercizio =
        @"Select * From xmofn_xMOMGEsercizio(@Terminale, @Cd_Operatore, @All)";

        public static string xmofn_xMOIN_Aperti =
        @"Select * From xmofn_xMOIN_Aperti(@Terminale, @Cd_Operatore, @Id_xMOIN)";

        public static string xmofn_xMOGiacenza_IN =
        @"Select * From xmofn_xMOGiacenza_IN(@Terminale, @Cd_Operatore, @Cd_MGEsercizio, @Cd_MG, @Cd_AR, @Cd_MGUbicazione, @Cd_ARLotto, @Cd_DOSottoCommessa)";

        public static string xmofn_xMOUniLog =
        @"Select * From xmofn_xMOUniLog(@Terminale, @Cd_Operatore)";

        public static string xmofn_xMORLPackListRef =
        @"Select * From xmofn_xMORLPackListRef(@Terminale, @Cd_Operatore, @Id_xMORL, @PackListRef)";

        /// <summary>
        /// There are no placeholders. Ordering by Id_Version descending with top 1 returns the
        /// DbFullVersion of the row with the highest Id_Version, or no row if the table is empty.
        /// </summary>
        public static string xmofn_ArcaVersion =
        @"select top 1 DbFullVersion from Version order by Id_Version desc";

        /// <summary>
        /// This takes the same eight arguments, in the same order, as the xmofn_xMOGiacenza_IN
        /// query, so one set of bound parameters serves both.
        /// </summary>
        public static string xmofn_xMOGiacenza =
            @"select * from xmofn_xMOGiacenza (@Terminale, @Cd_Operatore, @Cd_MGEsercizio, @Cd_MG, @Cd_AR, @Cd_MGUbicazione, @Cd_ARLotto, @Cd_DOSottoCommessa)";

        /// <summary>
        /// Rows are sorted by OrdineBC first and Ordine second, so Ordine only decides the order
        /// among rows with equal OrdineBC.
        /// </summary>
        public static string xmofn_DOBarcode =
            @"Select * from xmofn_DOBarcode(@Terminale, @Cd_Operatore, @Cd_DO) Order by OrdineBC, Ordine";

        public static string xmofn_xMOBarcode =
            @"Select * from xmofn_xMOBarcode(@Cd_xMOBC)";

        public static string xmofn_xMOMGDisp =
            @"Select * from xmofn_xMOMGDisp(@Terminale, @Cd_Operatore, @Cd_AR, @Cd_MG, @Cd_MGUbicazione, @Cd_ARLotto, @Cd_DOSottoCommessa, @QtaPositiva)";

        public static string xmofn_xMOTRDoc4Stoccaggio =
            @"Select * from xmofn_xMOTRDoc4Stoccaggio(@Terminale, @Cd_Operatore, @Cd_MG_P, @Cd_MGUbicazione_P)";

        public static string xmofn_xMOTRRig_TA =
            @"Select * from xmofn_xMOTRRig_TA(@Terminale, @Cd_Operatore, @Id_xMOTR)";

        public static string xmofn_xMOPRBLAttivita =
            @"Select * from xmofn_xMOPRBLAttivita(@Terminale, @Cd_Operatore)";

        public static string xmofn_xMOPRBLMateriali =
            @"Select * from xmofn_xMOPRBLMateriali(@Terminale, @Cd_Operatore, @Id_PRBLAttivita, @QtaUsrUM1)";

        /// <summary>
        /// Despite its name, this reads the xMOTR table directly, not a view. It matches on both
        /// Id_xMOTR and Cd_xMOProgramma, so an existing Id_xMOTR with a different Cd_xMOProgramma
        /// returns no rows.
        /// </summary>
        public static string xmovs_xMOSM =
            @"Select * From xMOTR where Id_xMOTR = @Id_xMOTR and Cd_xMOProgramma = @Cd_xMOProgramma";

        /// <summary>
        /// The scalar result is aliased StatoGiac and the fifth argument is a fixed null. The
        /// caller gets one row with one named column.
        /// </summary>
        public static string xmofn_StatoGiac =
            @"Select StatoGiac = dbo.xmofn_StatoGiac(@Terminale, @Cd_Operatore, @Cd_MG, @Cd_MGUbicazione, null)";

        public static string xmofn_xMORLPrelievo_NotePiede =
            @"select * from xmofn_xMORLPrelievo_NotePiede (@Id_xMORL)";

        /// <summary>
        /// The scalar function result is aliased Cd_ARMisura, so the single value is read by that
        /// name.
        /// </summary>
        public static string xmofn_ARAlias_ARMisura =
            @"select Cd_ARMisura = dbo.xmofn_ARAlias_ARMisura (@Cd_AR, @Alias)";

        public static string xmofn_xMOPRMPLinea =
            @"select * from dbo.xmofn_xMOPRMPLinea (@Terminale, @Cd_Operatore, @Cd_xMOLinea)";

        public static string xmofn_xMOPRBLMateriali_4BL =
            @"select * from dbo.xmofn_xMOPRBLMateriali_4BL (@Terminale, @Cd_Operatore, @Cd_AR)";

        public static string xmosp_xMOConsumo_Save =
          @"
                EXEC xmosp_xMOConsumo_Save 
		            @Terminale
		            , @Cd_Operatore			
		            , @Cd_xMOLinea			
		            , @DataOra				
		            , @Cd_AR				
		            , @Cd_ARLotto";

        public static string xmosp_xMOConsumoFromRL_Save =
          @"
                EXEC xmosp_xMOConsumoFromRL_Save
		            @Terminale
		            , @Cd_Operatore					
		            , @Id_xMORL";

        public static string xmosp_xMORL_Save =
          @"
                EXEC xmosp_xMORL_Save 
                    @Terminale                    
                    , @Cd_Operatore
                    , @Cd_DO
                    , @DataDoc
                    , @Cd_CF
                    , @Cd_CFDest
                    , @Cd_xMOLinea
                    , @NumeroDocRif
                    , @DataDocRif
                    , @Cd_MG_P
                    , @Cd_MG_A
                    , @Cd_DOSottoCommessa
                    , @Id_xMORL";

        public static string delete_DocAperto = @"exec xmosp_xMORL_Del @Terminale, @Cd_Operatore, @Id_xMORL";

        public static string delete_TRAperto = @"exec xmosp_xMOTR_Del @Terminale, @Cd_Operatore, @Id_xMOTR";

        public static string xmosp_xMOSpedizione_SaveRL =
          @" 
                EXEC xmosp_xMOSpedizione_SaveRL 
                    @Terminale
                    , @Cd_Operatore
                    , @Id_DOTess
                    , @Cd_DO"
        ;

        public static string xmosp_xListaCarico_SaveRL =
          @" 
                EXEC xmosp_xListaCarico_SaveRL 
                    @Terminale
                    , @Cd_Operatore
                    , @Id_DOTes
                    , @Cd_DO"
        ;

        public static string xmosp_xMORLPrelievo_Save =
          @"
                EXEC xmosp_xMORLPrelievo_Save
                    @Terminale
                    , @Cd_Operatore
                    , @Id_xMORL
                    , @Id_DOTess
                    , @m";

        /// <summary>
        /// There are twenty-one arguments, passed by position. Inserting or removing one shifts
        /// every later value into the wrong procedure parameter without any error, whenever the
        /// types still convert.
        /// </summary>
        public static string xmosp_xMORLRig_Save =
          @"
                EXEC xmosp_xMORLRig_Save
                    @Terminale			
                    , @Cd_Operatore		
                    , @Id_xMORL			
                    , @Cd_AR			
                    , @Cd_MG_P			
                    , @Cd_MGUbicazione_P
                    , @Cd_MG_A			
                    , @Cd_MGUbicazione_A
                    , @Cd_ARLotto	
                    , @DataScadenza
                    , @Matricola		
                    , @Cd_ARMisura		
                    , @UMFatt
                    , @Quantita			
                    , @Barcode
                    , @Cd_DOSottoCommessa
                    , @EseguiControlli
                    , @PackListRef
                    , @Id_DORig
                    , @ExtFld
                    , @m";

        public static string xmosp_xMORLLast_Del =
         @"
                EXEC xmosp_xMORLLast_Del 
                    @Terminale
                    , @Cd_Operatore
                    , @Id_xMORL_Del";

        public static string xmosp_xMORLRig_Del =
         @"
                EXEC xmosp_xMORLRig_Del  
                    @Terminale
                    , @Cd_Operatore
                    , @Id_xMORLRig_Del";

        public static string xmosp_xMORLPiede_ChiudiSpedizione =
          @"
                EXEC xmosp_xMORLPiede_ChiudiSpedizione 
                    @Terminale
                    , @Cd_Operatore
                    , @Id_xMORL";
        public static string xmosp_xMORLPiede_Save =
          @"
                EXEC xmosp_xMORLPiede_Save 
                    @Terminale
                    , @Cd_Operatore
                    , @Id_xMORL 
                    , @Targa 
                    , @Cd_DOCaricatore
                    , @PesoExtraMks
                    , @VolumeExtraMks
                    , @NotePiede";

        public static string xmosp_xMORLPrelievo_Validate =
          @"
                EXEC xmosp_xMORLPrelievo_Validate 
                    @Terminale
                    , @Cd_Operatore
                    , @Cd_DO 
                    , @Id_DOTess";

        public static string xmosp_xMORLPrelievo_SaveRL =
          @"
                EXEC xmosp_xMORLPrelievo_SaveRL 
                    @Terminale
                    , @Cd_Operatore
                    , @Cd_DO 
                    , @Id_DOTess
                    , @Id_xMORL";

        public static string xmosp_xMOTR_Save =
          @"
                EXEC xmosp_xMOTR_Save 
                    @Terminale
                    , @Cd_Operatore
                    , @Descrizione
                    , @DataMov
                    , @Cd_MG_P
                    , @Cd_MGUbicazione_P
                    , @Cd_MG_A
                    , @Cd_MGUbicazione_A
                    , @Cd_DOSottoCommessa
                    , @Id_xMOTR
                    , @Cd_xMOProgramma";


        public static string xmosp_xMOTRRig_P_Save =
          @"
                EXEC xmosp_xMOTRRig_P_Save
                    @Terminale
                    , @Cd_Operatore
                    , @Id_xMOTR
                    , @Cd_AR
                    , @Cd_ARLotto
                    , @Quantita
                    , @Cd_ARMisura
                    , @Cd_MG_P
                    , @Cd_MGUbicazione_P
                    , @Id_xMOTRRig_P";

        public static string xmosp_xMOTRRig_P_Last_Del =
         @"
                EXEC xmosp_xMOTRRig_P_Last_Del
                    @Terminale
                    , @Cd_Operatore
                    , @Id_xMOTR_Del";
        public static string xmosp_xMOTRRig_P_Del =
         @"
                EXEC xmosp_xMOTRRig_P_Del
                    @Terminale
                    , @Cd_Operatore
                    , @Id_xMOTRRig_P_Del";

        public static string xmosp_xMOTRRig_A_Save =
          @"
                EXEC xmosp_xMOTRRig_A_Save
                    @Terminale
                    , @Cd_Operatore
                    , @Id_xMOTR
                    , @Id_xMOTRRig_P
                    , @Quantita
                    , @Cd_ARMisura
                    , @Cd_MG_A
                    , @Cd_MGUbicazione_A
                    , @Id_xMOTRRig_A";

        public static string xmosp_xMOTRRig_A_Last_Del =
         @"
                EXEC xmosp_xMOTRRig_A_Last_Del
                    @Terminale
                    , @Cd_Operatore
                    , @Id_xMOTR_Del";

        public static string xmosp_xMOTRRig_A_Del =
         @"
                EXEC xmosp_xMOTRRig_A_Del
                    @Terminale
                    , @Cd_Operatore
                    , @Id_xMOTRRig_A_Del";


        public static string xmosp_xMOTRPiede_Save =
        @"
               EXEC xmosp_xMOTRPiede_Save 
                  @Terminale
                  , @Cd_Operatore
                  , @Id_xMOTR";

        public static string xmosp_xMORLRigPackList_Del =
        @"
               EXEC xmosp_xMORLRigPackList_Del 
                  @Terminale
                  , @Cd_Operatore
                  , @Id_xMORLRigPackList_Del
                  , @Qta_Del";

        public static string xmosp_xMORLRigPackList_Shift =
        @"
               EXEC xmosp_xMORLRigPackList_Shift 
                  @Terminale
                  , @Cd_Operatore
                  , @Id_xMORLRigPackList
                  , @PackListRef_New
                  , @Qta_New";

        public static string xmosp_xMOIN_Save =
        @"
                EXEC xmosp_xMOIN_Save 
                    @Terminale                    
                    , @Cd_Operatore
                    , @Descrizione
                    , @Cd_MGEsercizio
                    , @DataOra
                    , @Cd_MG
                    , @Cd_MGUbicazione
                    , @Top
                    , @Id_xMOIN";

        /// <summary>
        /// The trailing blank line in the string is whitespace and does not change the call.
        /// </summary>
        public static string xmosp_xMOINRig_AR =
        @"
                EXEC xmosp_xMOINRig_AR 
                    @Terminale
		            , @Cd_Operatore		
		            , @Id_xMOIN	
                    , @Cd_MGEsercizio
		            , @Cd_MG			
		            , @Cd_MGUbicazione	
            ";

        public static string xmosp_xMOINRig_AR_Add =
        @"
                EXEC xmosp_xMOINRig_AR_Add 
                    @Terminale                    
                    , @Cd_Operatore
                    , @Id_xMOIN
                    , @Cd_AR
                    , @Cd_MGEsercizio
                    , @Cd_MG
                    , @Cd_MGUbicazione
                    , @Cd_ARLotto
                    , @Cd_DOSottoCommessa";

        public static string xmosp_xMOINRig_AR_Save =
        @"
                EXEC xmosp_xMOINRig_AR_Save 
                    @Terminale                    
                    , @Cd_Operatore
                    , @Id_xMOINRig
                    , @QtaRilevata";

        public static string xmosp_xMOIN_Make_MGMov =
        @"
                EXEC xmosp_xMOIN_Make_MGMov
                     @Terminale                    
                    , @Cd_Operatore
                    , @Id_xMOIN
                    , @INRig_AllOut
                    , @IN_Chiudi
                    , @m";

        public static string xmosp_xMOIN_MakeOne_MGMov =
        @"
                EXEC xmosp_xMOIN_MakeOne_MGMov  
                    @Terminale				
                    , @Cd_Operatore			
                    , @Descrizione			
                    , @Cd_MGEsercizio		
                    , @DataOra
                    , @Cd_MG				
                    , @Cd_MGUbicazione		
                    , @Cd_ARLotto			
                    , @Cd_DOSottoCommessa	
                    , @Cd_AR				
                    , @QtaRilevata";

        public static string xmosp_xMOIN_Delete =
        @"
                EXEC xmosp_xMOIN_Delete  
                    @Terminale				
                    , @Cd_Operatore			
                    , @Id_xMOIN";

        public static string xmosp_xMORLPackListRef_Add =
        @"
                EXEC xmosp_xMORLPackListRef_Add
                    @Terminale				
                    , @Cd_Operatore			
                    , @Id_xMORL
                    , @PackListRef
                    , @Cd_xMOUniLog";

        public static string xmosp_xMORLPackListRef_Save =
        @"
                EXEC xmosp_xMORLPackListRef_Save
                    @Terminale				
                    , @Cd_Operatore			
                    , @Id_xMORLPackListRef	
                    , @Cd_xMOUniLog			
                    , @PesoTaraMks			
                    , @PesoNettoMks			
                    , @PesoLordoMks			
                    , @AltezzaMks			
                    , @LunghezzaMks			
                    , @LarghezzaMks";

        public static string xmosp_ARAlias_Save =
        @"
                EXEC xmosp_ARAlias_Save
                    @Terminale
                    , @Cd_Operatore
                    , @Cd_AR
                    , @Cd_ARMisura
                    , @Alias";

        public static string xmosp_ARCodCF_Save =
        @"
                EXEC xmosp_ARCodCF_Save
                    @Terminale
                    , @Cd_Operatore
                    , @Cd_AR
                    , @Cd_CF
                    , @ARCodCF
                    , @Descrizione";

        public static string xmosp_xMOTRRig_P_FromDocs =
        @"
                EXEC xmosp_xMOTRRig_P_FromDocs
                    @Terminale
                    , @Cd_Operatore
                    , @Cd_MG_P
                    , @Cd_MGUbicazione_P
                    , @Id_xMOTR
                    , @Id_DOTess";

        public static string xmosp_xMOTRRig_P_FromMGUBI =
        @"
                EXEC xmosp_xMOTRRig_P_FromMGUBI
                    @Terminale
                    , @Cd_Operatore
                    , @Cd_MG_P
                    , @Cd_MGUbicazione_P
                    , @Id_xMOTR";

        public static string xmosp_xMOTRRig_T_Save =
        @"
                EXEC xmosp_xMOTRRig_T_Save
                    @Terminale
                    , @Cd_Operatore
                    , @Mode
                    , @Id_xMOTR";

        public static string xmosp_xMOTRRig_TA_Save =
        @"
                EXEC  xmosp_xMOTRRig_TA_Save
                    @Terminale
                    , @Cd_Operatore
                    , @Id_xMOTR
                    , @Quantita
                    , @Cd_ARMisura
                    , @Cd_MG_A
                    , @Cd_MGUbicazione_A
                    , @Id_xMOTRRig_P
                    , @Id_xMOTRRig_T";


        public static string xmosp_xMOTRRig_T_RicercaUbicazione =
            @"
	
	            declare @RC                 int
	                    , @Cd_MGUbicazione	varchar(20)     -- Valore di ritorno: Ubicazione in cui stoccare l'articolo
	                    , @QtaAssgnabile	numeric(18,8)   -- Valore di ritorno: quantità assegnabile all'ubicazione trovata

	            execute @RC = dbo.xmosp_xMOTRRig_T_RicercaUbicazione
					            @Terminale
				              , @Cd_Operatore
				              , @Id_xMOTRRig_P
				              , @Quantita
				              , @Cd_MG_A
				              , @Cd_MGUbicazione output
				              , @QtaAssgnabile output

	            -- Restituisco la select
	            select Result = @RC, Cd_MGUbicazione = @Cd_MGUbicazione, QtaAssgnabile = @QtaAssgnabile

            ";

        public static string xmosp_xMOTRRig_T_RicercaUbicazione_Escludi =
            @"
	
	            declare @RC                 int
	                    , @Cd_MGUbicazione	varchar(20)     -- Valore di ritorno: Ubicazione in cui stoccare l'articolo
	                    , @QtaAssegnabile	numeric(18,8)   -- Valore di ritorno: quantità assegnabile all'ubicazione trovata

	            execute @RC = dbo.xmosp_xMOTRRig_T_RicercaUbicazione_Escludi
					            @Terminale
				              , @Cd_Operatore
				              , @Id_xMOTRRig_P
				              , @Quantita
				              , @Cd_MG_A
                              , @Cd_MGUbicazione_Escludi
				              , @Cd_MGUbicazione output
				              , @QtaAssegnabile output

	            -- Restituisco la select
	            select Result = @RC, Cd_MGUbicazione = @Cd_MGUbicazione, QtaAssegnabile = @QtaAssegnabile

            ";

        public static string xmosp_xMOTRRig_P_AddAR =
        @"
                EXEC  xmosp_xMOTRRig_P_AddAR
                    @Terminale
                    , @Cd_Operatore
                    , @Id_xMOTR
                    , @Cd_AR
                    , @Quantita
                    , @Cd_ARMisura
                    , @Cd_MG_P
                    , @Cd_MGUbicazione_P";

        public static string xmosp_SMRig_A_Del =
        @"
                EXEC  xmosp_SMRig_A_Del
                    @Terminale
                    , @Cd_Operatore
                    , @Id_xMOTRRig_A";

        public static string xmosp_Sscc_Validate =
        @"EXEC xmosp_Sscc_Validate 
                    @Terminale
                    , @Cd_Operatore
                    , @Id_xMORL 
                    , @Cd_xMOBC 
                    , @Sscc 
                    , @EseguiControlli
                    , @id_lettura";

        public static string xmosp_IDDR_Validate =
        @"EXEC xmosp_IDDR_Validate 
                    @Terminale
                    , @Cd_Operatore
                    , @Id_xMORL 
                    , @Id_DORig";

        public static string xmosp_ListenerCoda_Add =
            @"EXEC xmosp_ListenerCoda_Add
                    @Terminale
                    , @Cd_Operatore
                    , @Cd_xMOListener
                    , @Comando
                    , @Id_xMORL
                    , @Id_xMOTR";

        public static string xmosp_xMOPRTRRig_Delete =
         @"
                declare @RC                 int
                declare @msgout             varchar(max)
                exec @RC = xmosp_xMOPRTRRig_Delete
                            @Terminale
	                        , @Cd_Operatore 
	                        , @Id_PrBLAttivita 
	                        , @Id_PrBLMateriale
	                        , @msgout           output
                select Result = @RC, Msg = @msgout";

        public static string xmosp_xMOPRTRRig_Save =
         @"
                declare @RC                 int
                declare @msgout             varchar(max)
                declare @Id_xMOPRTR         int
                declare @Id_xMOPRTRRig      int

                exec @RC = xmosp_xMOPRTRRig_Save
                            @Terminale
                            , @Cd_Operatore
                            , @Id_PrBLAttivita
                            , @Id_PrBLMateriale
                            , @Cd_ARLotto
                            , @Quantita
                            , @Cd_ARMisura
                            , @FattoreToUM1
                            , @Cd_MG_P
                            , @Cd_MGUbicazione_P
                            , @Mancante
                            , @Note
                            , @msgout           output
                            , @Id_xMOPRTR       output
                            , @Id_xMOPRTRRig    output
                
                select Result = @RC, Msg = @msgout, Id_xMOPRTR = @Id_xMOPRTR, Id_xMOPRTRRig = @Id_xMOPRTRRig";

        public static string xmosp_xMOSpedizione_Close =
         @"
                declare @RC             int
                declare @msgout         varchar(max)
                
                exec @RC = xmosp_xMOSpedizione_Close
                            @Terminale				
                            , @Cd_Operatore			
                            , @Cd_xMOCodSpe
                            , @msgout           output

                select Result = @RC, Msg = @msgout";

        public static string xmosp_xMOPRTR_Close =
         @"
                declare @RC                 int
                declare @msgout             varchar(max)
	            declare @Id_PrTrAttivita    int 
                
                exec @RC = xmosp_xMOPRTR_Close
                            @Terminale				
                            , @Cd_Operatore			
                            , @Id_PrBLAttivita		
                            , @PercTrasferita		
                            , @msgout	        output
                            , @Id_PrTrAttivita	output

                select Result = @RC, Msg = @msgout, Id_PrTrAttivita = @Id_PrTrAttivita";

        public static string xmosp_xMOPRTRMateriale_Back =
         @"
                declare @RC                 int
                declare @msgout             varchar(max)
                declare @Id_MgMovInt        int

                exec @RC = xmosp_xMOPRTRMateriale_Back
                            @Terminale
                            , @Cd_Operatore
                            , @Cd_MG_P
                            , @Cd_MGUbicazione_P
                            , @Cd_AR
                            , @Cd_ARLotto
                            , @Quantita_P
                            , @Quantita_A
                            , @Cd_ARMisura
                            , @FattoreToUM1
                            , @Note
                            , @Cd_MG_A
                            , @Cd_MGUbicazione_A
                            , @xMOCompleta
                            , @msgout           output
                            , @Id_MgMovInt      output
                
                select Result = @RC, Msg = @msgout, Id_MgMovInt = @Id_MgMovInt";

        public static string xmosp_xMOPRTRMateriale_Drop =
            @"
                declare @RC                 int
                declare @msgout             varchar(max)
                declare @Id_MgMovInt        int

                exec @RC = xmosp_xMOPRTRMateriale_Drop
                            @Terminale
                            , @Cd_Operatore
                            , @Cd_MG_P
                            , @Cd_MGUbicazione_P
                            , @Cd_AR
                            , @Cd_ARLotto
                            , @Quantita_P
                            , @Quantita_A
                            , @Cd_ARMisura
                            , @FattoreToUM1
                            , @Note
                            , @msgout           output
                            , @Id_MgMovInt      output
                
                select Result = @RC, Msg = @msgout, Id_MgMovInt = @Id_MgMovInt";



        public static string xmosp_xMOPRTRMateriale_ToBL =
         @"
                declare @RC                 int
                declare @msgout             varchar(max)
                declare @Id_PRTRAttivita        int

                exec @RC = xmosp_xMOPRTRMateriale_ToBL
                            @Terminale
                            , @Cd_Operatore
                            , @Cd_PrRisorsa
                            , @Cd_MG_P
                            , @Cd_MGUbicazione_P
                            , @Quantita_P
                            , @Cd_ARLotto
                            , @Cd_ARMisura
                            , @FattoreToUM1
                            , @Id_PrBLAttivita_A
                            , @Id_PrBLMateriale_A
                            , @Quantita_A
                            , @Note
                            , @msgout           output
                            , @Id_PRTRAttivita  output
                
                select Result = @RC, Msg = @msgout, Id_PRTRAttivita = @Id_PRTRAttivita";


        public static string xmosp_xMOMGUbicazione_Ricerca =
         @"
                declare @RC                 int
                declare @Cd_MGUbicazione    varchar(20)
                declare @QtaAssegnabile     numeric(18, 8)
                declare @EsclusioniXml      xml

                set @EsclusioniXml = cast(@Esclusioni as xml)

                exec @RC = xmosp_xMOMGUbicazione_Ricerca
                            @Terminale
                            , @Cd_Operatore
                            , @Cd_AR
                            , @Quantita
                            , @Cd_MG
                            , @Cd_MGUbicazione  output
                            , @QtaAssegnabile   output
                            , @EsclusioniXml    output
                
                select Result = @RC, Cd_MGUbicazione = @Cd_MGUbicazione, QtaAssegnabile = @QtaAssegnabile, Esclusioni = cast(@EsclusioniXml as nvarchar(max))";
    }
}
