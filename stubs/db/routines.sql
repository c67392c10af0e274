-- Stand-in for the ERP database's routines (SQL Server functions xmofn_ and procedures xmosp_), each
-- under a line "-- name: ROUTINE(@formal, ...)". A function is one select, put in place of its call
-- with each formal bound to the call's argument; a procedure's statements run with the parameters
-- the command sends, and its last result set is the answer.

-- name: xmosp_LogIn
select o.Cd_Operatore, o.Descrizione, t.Terminale, t.Descrizione as TerminaleDescrizione
from Operatore o join xMOTerminale t on t.Terminale = @Terminale
where o.Cd_Operatore = @Cd_Operatore and o.Password = @Password;

-- name: xmofn_DO(@Terminale, @Cd_Operatore)
select d.Cd_DO, d.Descrizione, d.xCd_xMOProgramma, d.CliFor, d.PkLstEnabled, d.xMOExtFld
from DO d join xMOOperatoreDO od on od.Cd_DO = d.Cd_DO
where od.Cd_Operatore = @Cd_Operatore and exists (select 1 from xMOTerminale where Terminale = @Terminale)

-- name: xmofn_xMOLinea(@Terminale, @Cd_Operatore)
select Cd_xMOLinea, Descrizione from xMOLinea where ifnull(Cd_Operatore, @Cd_Operatore) = @Cd_Operatore

-- name: xmofn_xMOListener(@Terminale, @Cd_Operatore)
select Cd_xMOListener, Descrizione, IP, Porta from xMOListener where ifnull(Terminale, @Terminale) = @Terminale

-- name: xmofn_AR(@Terminale, @Cd_Operatore, @Id_xMORL, @Filtro, @Fittizio)
select Cd_AR, Descrizione, Cd_ARMisura, Fittizio, Lotti from AR
where (@Fittizio = 1 or Fittizio = 0)
  and (ifnull(@Filtro, '') = '' or Cd_AR like '%' || @Filtro || '%' or Descrizione like '%' || @Filtro || '%')

-- name: xmofn_AR_Descrizione(@Cd_AR)
select Descrizione from AR where Cd_AR = @Cd_AR

-- name: xmofn_ARARMisura(@Terminale, @Cd_Operatore, @Cd_AR, @TipoARMisura, @xMOUmDef)
select m.Cd_AR, m.Cd_ARMisura, u.Descrizione, m.TipoARMisura, m.UMFatt, m.Ordine, m.Cd_ARMisura = ifnull(@xMOUmDef, '') as DefaultMisura
from ARARMisura m join ARMisura u on u.Cd_ARMisura = m.Cd_ARMisura
where m.Cd_AR = @Cd_AR and (ifnull(@TipoARMisura, '') = '' or m.TipoARMisura = @TipoARMisura)

-- name: xmofn_ARARMisura2(@Terminale, @Cd_Operatore, @Cd_AR, @Cd_ARMisuraDef)
select m.Cd_AR, m.Cd_ARMisura, u.Descrizione, m.UMFatt, m.Ordine, m.Cd_ARMisura = ifnull(@Cd_ARMisuraDef, '') as DefaultMisura
from ARARMisura m join ARMisura u on u.Cd_ARMisura = m.Cd_ARMisura
where m.Cd_AR = @Cd_AR

-- name: xmofn_ARLotto(@Terminale, @Cd_Operatore, @Cd_AR, @Cd_MG, @Cd_MGUbicazione, @Id_xMORL, @Filtro, @GiacPositiva)
select l.Cd_AR, l.Cd_ARLotto, l.DataScadenza, ifnull(sum(g.Quantita), 0) as Giacenza
from ARLotto l left join MGGiac g on g.Cd_AR = l.Cd_AR and g.Cd_ARLotto = l.Cd_ARLotto
    and (ifnull(@Cd_MG, '') = '' or g.Cd_MG = @Cd_MG) and (ifnull(@Cd_MGUbicazione, '') = '' or g.Cd_MGUbicazione = @Cd_MGUbicazione)
where l.Cd_AR = @Cd_AR and (ifnull(@Filtro, '') = '' or l.Cd_ARLotto like '%' || @Filtro || '%')
group by l.Cd_AR, l.Cd_ARLotto, l.DataScadenza
having @GiacPositiva = 0 or sum(g.Quantita) > 0

-- name: xmofn_Get_AR_From_AAA(@Cd_AR, @Cd_CF)
select coalesce((select Cd_AR from AR where Cd_AR = @Cd_AR), (select Cd_AR from ARAlias where Alias = @Cd_AR),
    (select Cd_AR from ARCodCF where ARCodCF = @Cd_AR and (ifnull(@Cd_CF, '') = '' or Cd_CF = @Cd_CF)))

-- name: xmofn_ARAlias_ARMisura(@Cd_AR, @Alias)
select Cd_ARMisura from ARAlias where Alias = @Alias and (ifnull(@Cd_AR, '') = '' or Cd_AR = @Cd_AR)

-- name: xmofn_CF(@Terminale, @Cd_Operatore, @TipoCF, @Cd_DO, @TipoPrelievo, @Filtro)
select c.Cd_CF, c.Descrizione, c.TipoCF, c.Indirizzo, c.Localita from CF c
where (ifnull(@TipoCF, '') = '' or c.TipoCF = @TipoCF)
  and (ifnull(@Filtro, '') = '' or c.Cd_CF like '%' || @Filtro || '%' or c.Descrizione like '%' || @Filtro || '%')
  and (ifnull(@TipoPrelievo, 0) = 0 or exists (select 1 from DOTes t join DODOPrel p on p.Cd_DO_Prelevabile = t.Cd_DO
      join DORig r on r.Id_DOTes = t.Id_DOTes where t.Cd_CF = c.Cd_CF and p.Cd_DO = @Cd_DO and r.QtaEvadibile > 0))

-- name: xmofn_CFDest(@Terminale, @Cd_Operatore, @TipoCF, @Cd_CF, @Cd_DO, @TipoPrelievo, @Filtro)
select d.Cd_CFDest, d.Cd_CF, d.Descrizione, d.Indirizzo, d.Localita from CFDest d join CF c on c.Cd_CF = d.Cd_CF
where d.Cd_CF = @Cd_CF and (ifnull(@TipoCF, '') = '' or c.TipoCF = @TipoCF)
  and (ifnull(@Filtro, '') = '' or d.Cd_CFDest like '%' || @Filtro || '%' or d.Descrizione like '%' || @Filtro || '%')
  and (ifnull(@TipoPrelievo, 0) = 0 or exists (select 1 from DOTes t join DODOPrel p on p.Cd_DO_Prelevabile = t.Cd_DO
      join DORig r on r.Id_DOTes = t.Id_DOTes where t.Cd_CFDest = d.Cd_CFDest and p.Cd_DO = @Cd_DO and r.QtaEvadibile > 0))

-- name: xmofn_xMODOSottoCommessa(@Cd_CF, @Filtro)
select Cd_DOSottoCommessa, Cd_CF, Descrizione from DOSottoCommessa
where (ifnull(@Cd_CF, '') = '' or Cd_CF = @Cd_CF)
  and (ifnull(@Filtro, '') = '' or Cd_DOSottoCommessa like '%' || @Filtro || '%' or Descrizione like '%' || @Filtro || '%')

-- name: xmofn_DOCaricatore(@Terminale, @Cd_Operatore, @Filtro)
select Cd_DOCaricatore, Descrizione, Targa from DOCaricatore
where ifnull(@Filtro, '') = '' or Cd_DOCaricatore like '%' || @Filtro || '%' or Descrizione like '%' || @Filtro || '%'

-- name: xmofn_MG(@Terminale, @Cd_Operatore, @Filtro)
select Cd_MG, Descrizione from MG
where ifnull(@Filtro, '') = '' or Cd_MG like '%' || @Filtro || '%' or Descrizione like '%' || @Filtro || '%'

-- name: xmofn_MGUbicazione(@Terminale, @Cd_Operatore, @Cd_MG, @Cd_AR, @Filtro)
select u.Cd_MG, u.Cd_MGUbicazione, u.Descrizione, u.Capienza from MGUbicazione u
where (ifnull(@Cd_MG, '') = '' or u.Cd_MG = @Cd_MG)
  and (ifnull(@Cd_AR, '') = '' or exists (select 1 from MGGiac g where g.Cd_MG = u.Cd_MG and g.Cd_MGUbicazione = u.Cd_MGUbicazione and g.Cd_AR = @Cd_AR and g.Quantita > 0))
  and (ifnull(@Filtro, '') = '' or u.Cd_MGUbicazione like '%' || @Filtro || '%' or u.Descrizione like '%' || @Filtro || '%')

-- name: xmofn_xMOGiacenza(@Terminale, @Cd_Operatore, @Cd_MGEsercizio, @Cd_MG, @Cd_AR, @Cd_MGUbicazione, @Cd_ARLotto, @Cd_DOSottoCommessa)
select g.Cd_MGEsercizio, g.Cd_AR, a.Descrizione, g.Cd_MG, g.Cd_MGUbicazione, g.Cd_ARLotto, g.Cd_DOSottoCommessa, sum(g.Quantita) as Quantita, a.Cd_ARMisura
from MGGiac g join AR a on a.Cd_AR = g.Cd_AR
where (ifnull(@Cd_MGEsercizio, '') = '' or g.Cd_MGEsercizio = @Cd_MGEsercizio) and (ifnull(@Cd_MG, '') = '' or g.Cd_MG = @Cd_MG)
  and (ifnull(@Cd_AR, '') = '' or g.Cd_AR = @Cd_AR) and (ifnull(@Cd_MGUbicazione, '') = '' or g.Cd_MGUbicazione = @Cd_MGUbicazione)
  and (ifnull(@Cd_ARLotto, '') = '' or g.Cd_ARLotto = @Cd_ARLotto) and (ifnull(@Cd_DOSottoCommessa, '') = '' or g.Cd_DOSottoCommessa = @Cd_DOSottoCommessa)
group by g.Cd_MGEsercizio, g.Cd_AR, a.Descrizione, g.Cd_MG, g.Cd_MGUbicazione, g.Cd_ARLotto, g.Cd_DOSottoCommessa, a.Cd_ARMisura
having sum(g.Quantita) <> 0

-- name: xmofn_ARMGUbicazione_Giac(@Terminale, @Cd_Operatore, @Cd_AR, @Cd_MG)
select g.Cd_AR, g.Cd_MG, g.Cd_MGUbicazione, sum(g.Quantita) as Quantita from MGGiac g
where g.Cd_AR = @Cd_AR and (ifnull(@Cd_MG, '') = '' or g.Cd_MG = @Cd_MG)
group by g.Cd_AR, g.Cd_MG, g.Cd_MGUbicazione having sum(g.Quantita) > 0

-- name: xmofn_MGUbicazioneAR_Giac(@Terminale, @Cd_Operatore, @Cd_MGUbicazione, @Cd_MG)
select g.Cd_MG, g.Cd_MGUbicazione, g.Cd_AR, a.Descrizione, g.Cd_ARLotto, sum(g.Quantita) as Quantita
from MGGiac g join AR a on a.Cd_AR = g.Cd_AR
where g.Cd_MGUbicazione = @Cd_MGUbicazione and (ifnull(@Cd_MG, '') = '' or g.Cd_MG = @Cd_MG)
group by g.Cd_MG, g.Cd_MGUbicazione, g.Cd_AR, a.Descrizione, g.Cd_ARLotto having sum(g.Quantita) > 0

-- name: xmofn_xMOMGDisp(@Terminale, @Cd_Operatore, @Cd_AR, @Cd_MG, @Cd_MGUbicazione, @Cd_ARLotto, @Cd_DOSottoCommessa, @QtaPositiva)
select Cd_AR, Cd_MG, Giacenza, Impegnato, Giacenza - Impegnato as Disponibile from (
    select g.Cd_AR, g.Cd_MG, sum(g.Quantita) as Giacenza,
        ifnull((select sum(r.QtaEvadibile) from DORig r join DOTes t on t.Id_DOTes = r.Id_DOTes join DO d on d.Cd_DO = t.Cd_DO
            where r.Cd_AR = g.Cd_AR and t.Cd_MG_P = g.Cd_MG and t.Cd_DO = 'OVC'), 0) as Impegnato
    from MGGiac g
    where (ifnull(@Cd_AR, '') = '' or g.Cd_AR = @Cd_AR) and (ifnull(@Cd_MG, '') = '' or g.Cd_MG = @Cd_MG)
      and (ifnull(@Cd_MGUbicazione, '') = '' or g.Cd_MGUbicazione = @Cd_MGUbicazione) and (ifnull(@Cd_ARLotto, '') = '' or g.Cd_ARLotto = @Cd_ARLotto)
      and (ifnull(@Cd_DOSottoCommessa, '') = '' or g.Cd_DOSottoCommessa = @Cd_DOSottoCommessa)
    group by g.Cd_AR, g.Cd_MG)
where ifnull(@QtaPositiva, '0') in ('0', '', 'false') or Giacenza - Impegnato > 0

-- name: xmofn_StatoGiac(@Terminale, @Cd_Operatore, @Cd_MG, @Cd_MGUbicazione, @Cd_AR)
select case when ifnull(sum(g.Quantita), 0) <= 0 then 0 when sum(g.Quantita) < u.Capienza then 1 else 2 end
from MGUbicazione u left join MGGiac g on g.Cd_MG = u.Cd_MG and g.Cd_MGUbicazione = u.Cd_MGUbicazione and (@Cd_AR is null or g.Cd_AR = @Cd_AR)
where u.Cd_MG = @Cd_MG and u.Cd_MGUbicazione = @Cd_MGUbicazione

-- name: xmofn_xMOMGEsercizio(@Terminale, @Cd_Operatore, @All)
select Cd_MGEsercizio, Descrizione, DataInizio, DataFine, Chiuso from MGEsercizio where @All = 1 or Chiuso = 0

-- name: xmosp_xMOMGUbicazione_Ricerca
select case when u.Cd_MGUbicazione is null then -1 else 1 end as Result, u.Cd_MGUbicazione,
    min(@Quantita, u.Libera) as QtaAssegnabile,
    case when u.Cd_MGUbicazione is null then @Esclusioni
         else replace(ifnull(nullif(@Esclusioni, ''), '<rows></rows>'), '</rows>', '<Cd_MGUbicazione>' || u.Cd_MGUbicazione || '</Cd_MGUbicazione></rows>') end as Esclusioni
from (select 1) left join (
    select u.Cd_MGUbicazione, u.Capienza - ifnull((select sum(Quantita) from MGGiac g where g.Cd_MG = u.Cd_MG and g.Cd_MGUbicazione = u.Cd_MGUbicazione), 0) as Libera
    from MGUbicazione u
    where u.Cd_MG = @Cd_MG and instr(ifnull(@Esclusioni, ''), '>' || u.Cd_MGUbicazione || '<') = 0) u on u.Libera > 0
order by u.Libera >= @Quantita desc, u.Cd_MGUbicazione
limit 1

-- name: xmofn_DOBarcode(@Terminale, @Cd_Operatore, @Cd_DO)
select b.Cd_xMOBC, b.Descrizione, b.Tipo, b.Cd_Tipo, b.Detail, b.Posizione, s.Codice, s.Ordine, s.CampoDb, s.AI, s.LunghezzaMin, s.LunghezzaMax, d.OrdineBC
from xMODOBC d join xMOBC b on b.Cd_xMOBC = d.Cd_xMOBC join xMOBCStruttura s on s.Cd_xMOBC = b.Cd_xMOBC
where d.Cd_DO = @Cd_DO

-- name: xmofn_xMOBarcode(@Cd_xMOBC)
select b.Cd_xMOBC, b.Descrizione, b.Tipo, b.Cd_Tipo, b.Detail, b.Posizione, s.Codice, s.Ordine, s.CampoDb, s.AI, s.LunghezzaMin, s.LunghezzaMax
from xMOBC b join xMOBCStruttura s on s.Cd_xMOBC = b.Cd_xMOBC
where upper(trim(b.Cd_xMOBC)) = upper(trim(@Cd_xMOBC))
order by s.Ordine

-- name: xmosp_xMORL_Save
insert into xMORL (Terminale, Cd_Operatore, Cd_DO, DataDoc, Cd_CF, Cd_CFDest, Cd_xMOLinea, NumeroDocRif, DataDocRif, Cd_MG_P, Cd_MG_A, Cd_DOSottoCommessa, Stato)
select @Terminale, @Cd_Operatore, @Cd_DO, ifnull(datetime(@DataDoc), datetime('now', 'start of day')), nullif(@Cd_CF, ''), nullif(@Cd_CFDest, ''), nullif(@Cd_xMOLinea, ''), @NumeroDocRif,
    datetime(@DataDocRif), nullif(@Cd_MG_P, ''), nullif(@Cd_MG_A, ''), nullif(@Cd_DOSottoCommessa, ''), 0
where (ifnull(@Id_xMORL, 0) + 0) = 0 and exists (select 1 from DO where Cd_DO = @Cd_DO);
update xMORL set Cd_DO = @Cd_DO, DataDoc = ifnull(datetime(@DataDoc), DataDoc), Cd_CF = nullif(@Cd_CF, ''), Cd_CFDest = nullif(@Cd_CFDest, ''), Cd_xMOLinea = nullif(@Cd_xMOLinea, ''),
    NumeroDocRif = @NumeroDocRif, DataDocRif = datetime(@DataDocRif), Cd_MG_P = nullif(@Cd_MG_P, ''), Cd_MG_A = nullif(@Cd_MG_A, ''), Cd_DOSottoCommessa = nullif(@Cd_DOSottoCommessa, '')
where Id_xMORL = @Id_xMORL and Stato = 0;
select case when Id is null then -1 else 1 end as Result, case when Id is null then 'Documento non salvato: tipo sconosciuto o documento chiuso' end as Msg, Id as Id_xMORL
from (select case when (ifnull(@Id_xMORL, 0) + 0) <> 0 then (select Id_xMORL from xMORL where Id_xMORL = @Id_xMORL and Stato = 0)
    when exists (select 1 from DO where Cd_DO = @Cd_DO) then last_insert_rowid() end as Id);

-- name: xmosp_xMORLRig_Save
insert into xMORLRig (Id_xMORL, Cd_AR, Cd_MG_P, Cd_MGUbicazione_P, Cd_MG_A, Cd_MGUbicazione_A, Cd_ARLotto, DataScadenza, Matricola, Cd_ARMisura, UMFatt, Quantita, Barcode,
    Cd_DOSottoCommessa, PackListRef, Id_DORig, ExtFld)
select @Id_xMORL, @Cd_AR, nullif(@Cd_MG_P, ''), nullif(@Cd_MGUbicazione_P, ''), nullif(@Cd_MG_A, ''), nullif(@Cd_MGUbicazione_A, ''), nullif(@Cd_ARLotto, ''), datetime(@DataScadenza),
    nullif(@Matricola, ''), @Cd_ARMisura, ifnull(cast(nullif(@UMFatt, '') as real), 1), @Quantita, @Barcode, nullif(@Cd_DOSottoCommessa, ''), nullif(@PackListRef, ''), nullif(@Id_DORig, 0), @ExtFld
where exists (select 1 from xMORL where Id_xMORL = @Id_xMORL and Stato = 0)
  and (@EseguiControlli = 0 or (exists (select 1 from AR where Cd_AR = @Cd_AR) and @Quantita > 0));
select case when changes() = 1 then 1 when not exists (select 1 from xMORL where Id_xMORL = @Id_xMORL and Stato = 0) then -1
        when not exists (select 1 from AR where Cd_AR = @Cd_AR) then -2 else -3 end as Result,
    case when changes() = 1 then null when not exists (select 1 from xMORL where Id_xMORL = @Id_xMORL and Stato = 0) then 'Documento inesistente o chiuso'
        when not exists (select 1 from AR where Cd_AR = @Cd_AR) then 'Articolo ' || ifnull(@Cd_AR, '') || ' sconosciuto' else 'La quantità deve essere maggiore di zero' end as Msg;

-- name: xmofn_xMORLRig_AR(@Terminale, @Cd_Operatore, @Id_xMORL)
select r.Cd_AR, a.Descrizione, r.Cd_ARMisura, sum(r.Quantita) as Quantita, count(*) as Letture
from xMORLRig r join AR a on a.Cd_AR = r.Cd_AR where r.Id_xMORL = @Id_xMORL group by r.Cd_AR, a.Descrizione, r.Cd_ARMisura

-- name: xmofn_xMORLRig_Totali(@Terminale, @Cd_Operatore, @Id_xMORL)
select count(r.Id_xMORLRig) as Righe, count(distinct r.Cd_AR) as Articoli, ifnull(sum(r.Quantita * r.UMFatt), 0) as Quantita,
    ifnull((select sum(d.QtaEvadibile) from DORig d join xMORLPrelievo p on p.Id_DOTes = d.Id_DOTes where p.Id_xMORL = @Id_xMORL), 0) as QtaDaPrelevare
from xMORLRig r where r.Id_xMORL = @Id_xMORL

-- name: xmofn_xMORLRig_Info_Letture_AR(@Terminale, @Cd_Operatore, @Id_xMORL)
select Cd_AR, count(*) as Letture, sum(Quantita) as Quantita, max(Id_xMORLRig) as Id_xMORLRig, max(DataOra) as DataOra
from xMORLRig where Id_xMORL = @Id_xMORL group by Cd_AR

-- name: xmofn_xMORLRig_GetUbicazione(@Terminale, @Cd_Operatore, @Id_xMORL, @Cd_MG, @Cd_AR, @Posizione)
select Cd_MG, Cd_MGUbicazione, sum(Quantita) as Quantita from MGGiac
where Cd_AR = @Cd_AR and Cd_MG = ifnull(nullif(@Cd_MG, ''), (select ifnull(Cd_MG_P, Cd_MG_A) from xMORL where Id_xMORL = @Id_xMORL))
group by Cd_MG, Cd_MGUbicazione having sum(Quantita) > 0 order by sum(Quantita) desc limit 1

-- name: xmosp_xMORLLast_Del
delete from xMORLRig where Id_xMORLRig = (select max(Id_xMORLRig) from xMORLRig where Id_xMORL = @Id_xMORL_Del);
select changes() as Result;

-- name: xmosp_xMORLRig_Del
delete from xMORLRig where Id_xMORLRig = @Id_xMORLRig_Del;
select changes() as Result;

-- name: xmosp_Sscc_Validate
select case when s.Sscc is null and @EseguiControlli = 1 then -1 when r.Id_xMORLRig is not null then -2 else 1 end as Result,
    case when s.Sscc is null and @EseguiControlli = 1 then 'SSCC ' || ifnull(@Sscc, '') || ' sconosciuto' when r.Id_xMORLRig is not null then 'SSCC già letto' end as Msg,
    s.Cd_AR, s.Cd_ARLotto, s.Quantita
from (select 1) left join Sscc s on s.Sscc = @Sscc left join xMORLRig r on r.Id_xMORL = @Id_xMORL and r.Barcode = @Sscc
limit 1

-- name: xmosp_IDDR_Validate
select case when d.Id_DORig is null then -1 when d.QtaEvadibile <= 0 then -2 else 1 end as Result,
    case when d.Id_DORig is null then 'Riga non appartenente ai documenti prelevati' when d.QtaEvadibile <= 0 then 'Riga già evasa' end as Msg
from (select 1) left join DORig d on d.Id_DORig = @Id_DORig and d.Id_DOTes in (select Id_DOTes from xMORLPrelievo where Id_xMORL = @Id_xMORL)

-- name: xmosp_xMORLPiede_Save
update xMORL set Targa = @Targa, Cd_DOCaricatore = nullif(@Cd_DOCaricatore, ''), PesoExtraMks = cast(nullif(@PesoExtraMks, '') as real),
    VolumeExtraMks = cast(nullif(@VolumeExtraMks, '') as real), NotePiede = @NotePiede
where Id_xMORL = @Id_xMORL;
select case when changes() = 1 then 1 else -1 end as Result;

-- name: xmosp_xMORLPiede_ChiudiSpedizione
update xMORL set Stato = 1 where Id_xMORL = @Id_xMORL and Stato = 0;
select case when changes() = 1 then 1 else -1 end as Result, case when changes() = 0 then 'Documento inesistente o già chiuso' end as Msg;

-- name: xmofn_DOAperti(@Terminale, @Cd_Operatore, @Filtro)
select r.Id_xMORL, r.Cd_DO, d.Descrizione as DO_Descrizione, r.DataDoc, r.Cd_CF, c.Descrizione as CF_Descrizione, r.Terminale, r.Cd_Operatore,
    (select count(*) from xMORLRig x where x.Id_xMORL = r.Id_xMORL) as Righe
from xMORL r join DO d on d.Cd_DO = r.Cd_DO left join CF c on c.Cd_CF = r.Cd_CF
where r.Stato = 0 and (ifnull(@Filtro, '') = '' or r.Cd_DO like '%' || @Filtro || '%' or c.Descrizione like '%' || @Filtro || '%' or r.Cd_CF like '%' || @Filtro || '%')

-- name: xmosp_xMORL_Del
delete from xMORLRig where Id_xMORL = @Id_xMORL;
delete from xMORLPrelievo where Id_xMORL = @Id_xMORL;
delete from xMORL where Id_xMORL = @Id_xMORL;
select changes() as Result;

-- name: xmofn_DORistampa(@Terminale, @Cd_Operatore, @Filtro)
select t.Id_DOTes, t.Cd_DO, t.NumeroDoc, t.DataDoc, t.Cd_CF, c.Descrizione as CF_Descrizione
from DOTes t join CF c on c.Cd_CF = t.Cd_CF
where t.Stampato = 1 and (ifnull(@Filtro, '') = '' or t.NumeroDoc = @Filtro or c.Descrizione like '%' || @Filtro || '%' or t.Cd_CF like '%' || @Filtro || '%')

-- name: xmofn_DOTes_Prel(@Terminale, @Cd_Operatore, @Cd_DO, @Cd_CF, @Cd_CFDest, @Id_xMORL)
select t.Id_DOTes, t.Cd_DO, t.NumeroDoc, t.DataDoc, t.DataConsegna, t.Cd_CF, t.Cd_CFDest, t.Cd_DOSottoCommessa, t.Cd_MG_P, t.Cd_MG_A,
    exists (select 1 from xMORLPrelievo p where p.Id_DOTes = t.Id_DOTes and p.Id_xMORL = @Id_xMORL) as Selezionato,
    (select sum(QtaEvadibile) from DORig r where r.Id_DOTes = t.Id_DOTes) as QtaEvadibile
from DOTes t join DODOPrel p on p.Cd_DO_Prelevabile = t.Cd_DO and p.Cd_DO = @Cd_DO
where (ifnull(@Cd_CF, '') = '' or t.Cd_CF = @Cd_CF) and (ifnull(@Cd_CFDest, '') = '' or t.Cd_CFDest = @Cd_CFDest)
  and exists (select 1 from DORig r where r.Id_DOTes = t.Id_DOTes and r.QtaEvadibile > 0)

-- name: xmosp_xMORLPrelievo_Validate
select case when count(t.Id_DOTes) = 0 then -1 when count(p.Cd_DO) < count(t.Id_DOTes) then -2 when count(distinct t.Cd_CF) > 1 then -3 else 1 end as Result,
    case when count(t.Id_DOTes) = 0 then 'Nessun documento' when count(p.Cd_DO) < count(t.Id_DOTes) then 'Documenti non prelevabili da ' || ifnull(@Cd_DO, '')
        when count(distinct t.Cd_CF) > 1 then 'I documenti sono di clienti diversi' end as Msg
from DOTes t left join DODOPrel p on p.Cd_DO_Prelevabile = t.Cd_DO and p.Cd_DO = @Cd_DO
where instr(',' || replace(ifnull(@Id_DOTess, ''), ' ', '') || ',', ',' || t.Id_DOTes || ',') > 0

-- name: xmosp_xMORLPrelievo_SaveRL
insert into xMORL (Terminale, Cd_Operatore, Cd_DO, DataDoc, Cd_CF, Cd_CFDest, Cd_MG_P, Cd_MG_A, Cd_DOSottoCommessa, Stato)
select @Terminale, @Cd_Operatore, @Cd_DO, datetime('now', 'start of day'), Cd_CF, Cd_CFDest, Cd_MG_P, Cd_MG_A, Cd_DOSottoCommessa, 0
from DOTes where instr(',' || replace(ifnull(@Id_DOTess, ''), ' ', '') || ',', ',' || Id_DOTes || ',') > 0 and (ifnull(@Id_xMORL, 0) + 0) = 0
order by Id_DOTes limit 1;
select case when (ifnull(@Id_xMORL, 0) + 0) = 0 and changes() = 0 then -1 else 1 end as Result,
    case when (ifnull(@Id_xMORL, 0) + 0) <> 0 then @Id_xMORL when changes() = 1 then last_insert_rowid() end as Id_xMORL;

-- name: xmosp_xMORLPrelievo_Save
delete from xMORLPrelievo where Id_xMORL = @Id_xMORL;
insert into xMORLPrelievo (Id_xMORL, Id_DOTes)
select @Id_xMORL, Id_DOTes from DOTes where instr(',' || replace(ifnull(@Id_DOTess, ''), ' ', '') || ',', ',' || Id_DOTes || ',') > 0;
select 1 as Result, changes() || ' documenti prelevati' as Msg;

-- name: xmofn_xMORLPrelievo_Azzera(@Terminale, @Cd_Operatore, @Id_xMORL)
select d.Id_DOTes, d.Id_DORig, d.Cd_AR, d.QtaEvadibile, ifnull(sum(r.Quantita * r.UMFatt), 0) as QtaPrelevata, d.QtaEvadibile - ifnull(sum(r.Quantita * r.UMFatt), 0) as QtaResidua
from xMORLPrelievo p join DORig d on d.Id_DOTes = p.Id_DOTes left join xMORLRig r on r.Id_xMORL = p.Id_xMORL and r.Id_DORig = d.Id_DORig
where p.Id_xMORL = @Id_xMORL group by d.Id_DOTes, d.Id_DORig, d.Cd_AR, d.QtaEvadibile

-- name: xmofn_xMORLPrelievo_NotePiede(@Id_xMORL)
select t.Id_DOTes, t.NumeroDoc, t.NotePiede from xMORLPrelievo p join DOTes t on t.Id_DOTes = p.Id_DOTes
where p.Id_xMORL = @Id_xMORL and ifnull(t.NotePiede, '') <> ''

-- name: xmofn_xMOCodSpe(@Terminale, @Cd_Operatore, @Cd_xMOCodSpe, @Ordinamento)
select * from (
    select s.Cd_xMOCodSpe, s.Descrizione, s.DataSpedizione, s.Cd_DOCaricatore, count(t.Id_DOTes) as Documenti
    from xMOCodSpe s left join DOTes t on t.Cd_xMOCodSpe = s.Cd_xMOCodSpe
    where ifnull(@Cd_xMOCodSpe, '') = '' or s.Cd_xMOCodSpe = @Cd_xMOCodSpe
    group by s.Cd_xMOCodSpe, s.Descrizione, s.DataSpedizione, s.Cd_DOCaricatore
    order by case when @Ordinamento = 1 then s.DataSpedizione end desc, s.Cd_xMOCodSpe)

-- name: xmofn_xMOCodSpe_Search(@Terminale, @Cd_Operatore, @Filtro)
select t.Id_DOTes, t.Cd_xMOCodSpe, t.Cd_DO, t.NumeroDoc, t.DataDoc, t.Cd_CF, c.Descrizione as CF_Descrizione
from DOTes t join xMOCodSpe s on s.Cd_xMOCodSpe = t.Cd_xMOCodSpe left join CF c on c.Cd_CF = t.Cd_CF
where ifnull(@Filtro, '') = '' or t.Cd_xMOCodSpe like '%' || @Filtro || '%' or s.Descrizione like '%' || @Filtro || '%'

-- name: xmofn_xListaCarico(@Terminale, @Cd_Operatore, @xListaCarico)
select l.xListaCarico, l.Descrizione, l.DataCarico, l.Targa, count(t.Id_DOTes) as Documenti
from xListaCarico l left join DOTes t on t.xListaCarico = l.xListaCarico
where ifnull(@xListaCarico, '') = '' or l.xListaCarico = @xListaCarico
group by l.xListaCarico, l.Descrizione, l.DataCarico, l.Targa

-- name: xmofn_xListaCarico_Search(@Terminale, @Cd_Operatore, @Filtro)
select t.Id_DOTes, t.xListaCarico, t.Cd_DO, t.NumeroDoc, t.DataDoc, t.Cd_CF, c.Descrizione as CF_Descrizione
from DOTes t join xListaCarico l on l.xListaCarico = t.xListaCarico left join CF c on c.Cd_CF = t.Cd_CF
where ifnull(@Filtro, '') = '' or t.xListaCarico like '%' || @Filtro || '%' or l.Descrizione like '%' || @Filtro || '%'

-- name: xmosp_xMOSpedizione_SaveRL
insert into xMORL (Terminale, Cd_Operatore, Cd_DO, DataDoc, Cd_CF, Cd_CFDest, Cd_MG_P, Cd_DOSottoCommessa, Cd_xMOCodSpe, Stato)
select @Terminale, @Cd_Operatore, @Cd_DO, datetime('now', 'start of day'), Cd_CF, Cd_CFDest, Cd_MG_P, Cd_DOSottoCommessa, Cd_xMOCodSpe, 0
from DOTes where instr(',' || replace(ifnull(@Id_DOTess, ''), ' ', '') || ',', ',' || Id_DOTes || ',') > 0 order by Id_DOTes limit 1;
insert into xMORLPrelievo (Id_xMORL, Id_DOTes)
select (select max(Id_xMORL) from xMORL), Id_DOTes from DOTes where instr(',' || replace(ifnull(@Id_DOTess, ''), ' ', '') || ',', ',' || Id_DOTes || ',') > 0 and changes() = 1;
select case when changes() = 0 then -1 else 1 end as Result, case when changes() > 0 then (select max(Id_xMORL) from xMORL) end as Id_xMORL;

-- name: xmosp_xMOSpedizione_Close
update xMORL set Stato = 1 where Cd_xMOCodSpe = @Cd_xMOCodSpe and Stato = 0;
select case when changes() > 0 then 1 else -1 end as Result, case when changes() = 0 then 'Nessun documento aperto per la spedizione' end as Msg;

-- name: xmosp_xListaCarico_SaveRL
insert into xMORL (Terminale, Cd_Operatore, Cd_DO, DataDoc, Cd_CF, Cd_CFDest, Cd_MG_P, Cd_DOSottoCommessa, Stato)
select @Terminale, @Cd_Operatore, @Cd_DO, datetime('now', 'start of day'), Cd_CF, Cd_CFDest, Cd_MG_P, Cd_DOSottoCommessa, 0 from DOTes where Id_DOTes = @Id_DOTes;
insert into xMORLPrelievo (Id_xMORL, Id_DOTes) select last_insert_rowid(), @Id_DOTes where changes() = 1;
select case when changes() = 1 then 1 else -1 end as Result, case when changes() = 1 then (select max(Id_xMORL) from xMORLPrelievo where Id_DOTes = @Id_DOTes) end as Id_xMORL;

-- name: xmofn_xMORLRigPackingList(@Terminale, @Cd_Operatore, @Id_xMORL)
select r.PackListRef, count(*) as Righe, sum(r.Quantita) as Quantita, p.Id_xMORLPackListRef, p.Cd_xMOUniLog, p.PesoLordoMks
from xMORLRig r left join xMORLPackListRef p on p.Id_xMORL = r.Id_xMORL and p.PackListRef = r.PackListRef
where r.Id_xMORL = @Id_xMORL and r.PackListRef is not null
group by r.PackListRef, p.Id_xMORLPackListRef, p.Cd_xMOUniLog, p.PesoLordoMks

-- name: xmofn_xMORLRigPackingList_GetNew(@Terminale, @Cd_Operatore, @Id_xMORL)
select cast(ifnull(max(cast(PackListRef as integer)), 0) + 1 as text) from (
    select PackListRef from xMORLRig where Id_xMORL = @Id_xMORL union all select PackListRef from xMORLPackListRef where Id_xMORL = @Id_xMORL)

-- name: xmofn_xMORLRigPackingList_AR(@Terminale, @Cd_Operatore, @Id_xMORL)
select r.Id_xMORLRig as Id_xMORLRigPackList, r.PackListRef, r.Cd_AR, a.Descrizione, r.Cd_ARLotto, r.Cd_ARMisura, r.Quantita
from xMORLRig r join AR a on a.Cd_AR = r.Cd_AR
where r.Id_xMORL = @Id_xMORL and r.PackListRef is not null

-- name: xmofn_xMORLRigPackingList_AR_GRP(@Terminale, @Cd_Operatore, @Id_xMORL)
select r.PackListRef, r.Cd_AR, a.Descrizione, r.Cd_ARMisura, sum(r.Quantita) as Quantita
from xMORLRig r join AR a on a.Cd_AR = r.Cd_AR
where r.Id_xMORL = @Id_xMORL and r.PackListRef is not null
group by r.PackListRef, r.Cd_AR, a.Descrizione, r.Cd_ARMisura

-- name: xmosp_xMORLRigPackList_Del
update xMORLRig set Quantita = Quantita - @Qta_Del where Id_xMORLRig = @Id_xMORLRigPackList_Del and @Qta_Del > 0 and Quantita >= @Qta_Del;
select case when changes() = 1 then 1 else -1 end as Result, case when changes() = 0 then 'Quantità da togliere non valida' end as Msg;
delete from xMORLRig where Id_xMORLRig = @Id_xMORLRigPackList_Del and Quantita = 0;

-- name: xmosp_xMORLRigPackList_Shift
insert into xMORLRig (Id_xMORL, Cd_AR, Cd_MG_P, Cd_MGUbicazione_P, Cd_MG_A, Cd_MGUbicazione_A, Cd_ARLotto, DataScadenza, Matricola, Cd_ARMisura, UMFatt, Quantita, Barcode,
    Cd_DOSottoCommessa, PackListRef, Id_DORig, ExtFld)
select Id_xMORL, Cd_AR, Cd_MG_P, Cd_MGUbicazione_P, Cd_MG_A, Cd_MGUbicazione_A, Cd_ARLotto, DataScadenza, Matricola, Cd_ARMisura, UMFatt, @Qta_New, Barcode,
    Cd_DOSottoCommessa, @PackListRef_New, Id_DORig, ExtFld
from xMORLRig where Id_xMORLRig = @Id_xMORLRigPackList and @Qta_New > 0 and Quantita >= @Qta_New and ifnull(@PackListRef_New, '') <> '';
update xMORLRig set Quantita = Quantita - @Qta_New where Id_xMORLRig = @Id_xMORLRigPackList and changes() = 1;
select case when changes() = 1 then 1 else -1 end as Result, case when changes() = 0 then 'Quantità da spostare non valida' end as Msg;
delete from xMORLRig where Id_xMORLRig = @Id_xMORLRigPackList and Quantita = 0;

-- name: xmofn_xMOUniLog(@Terminale, @Cd_Operatore)
select Cd_xMOUniLog, Descrizione, PesoTaraMks, AltezzaMks, LunghezzaMks, LarghezzaMks from xMOUniLog

-- name: xmofn_xMORLPackListRef(@Terminale, @Cd_Operatore, @Id_xMORL, @PackListRef)
select p.*, u.Descrizione as UniLog_Descrizione from xMORLPackListRef p left join xMOUniLog u on u.Cd_xMOUniLog = p.Cd_xMOUniLog
where p.Id_xMORL = @Id_xMORL and p.PackListRef = @PackListRef

-- name: xmosp_xMORLPackListRef_Add
insert into xMORLPackListRef (Id_xMORL, PackListRef, Cd_xMOUniLog, PesoTaraMks, AltezzaMks, LunghezzaMks, LarghezzaMks)
select @Id_xMORL, @PackListRef, u.Cd_xMOUniLog, u.PesoTaraMks, u.AltezzaMks, u.LunghezzaMks, u.LarghezzaMks
from (select 1) left join xMOUniLog u on u.Cd_xMOUniLog = @Cd_xMOUniLog
where not exists (select 1 from xMORLPackListRef where Id_xMORL = @Id_xMORL and PackListRef = @PackListRef);
select case when changes() = 1 then 1 else -1 end as Result, case when changes() = 0 then 'Collo già presente' end as Msg,
    (select Id_xMORLPackListRef from xMORLPackListRef where Id_xMORL = @Id_xMORL and PackListRef = @PackListRef) as Id_xMORLPackListRef;

-- name: xmosp_xMORLPackListRef_Save
update xMORLPackListRef set Cd_xMOUniLog = nullif(@Cd_xMOUniLog, ''), PesoTaraMks = cast(nullif(@PesoTaraMks, '') as real), PesoNettoMks = cast(nullif(@PesoNettoMks, '') as real),
    PesoLordoMks = cast(nullif(@PesoLordoMks, '') as real), AltezzaMks = cast(nullif(@AltezzaMks, '') as real), LunghezzaMks = cast(nullif(@LunghezzaMks, '') as real),
    LarghezzaMks = cast(nullif(@LarghezzaMks, '') as real)
where Id_xMORLPackListRef = @Id_xMORLPackListRef;
select case when changes() = 1 then 1 else -1 end as Result;

-- name: xmosp_xMOTR_Save
insert into xMOTR (Terminale, Cd_Operatore, Descrizione, DataMov, Cd_MG_P, Cd_MGUbicazione_P, Cd_MG_A, Cd_MGUbicazione_A, Cd_DOSottoCommessa, Cd_xMOProgramma, Stato)
select @Terminale, @Cd_Operatore, @Descrizione, ifnull(datetime(@DataMov), datetime('now')), nullif(@Cd_MG_P, ''), nullif(@Cd_MGUbicazione_P, ''), nullif(@Cd_MG_A, ''),
    nullif(@Cd_MGUbicazione_A, ''), nullif(@Cd_DOSottoCommessa, ''), @Cd_xMOProgramma, 0
where (ifnull(@Id_xMOTR, 0) + 0) = 0;
update xMOTR set Descrizione = @Descrizione, DataMov = ifnull(datetime(@DataMov), DataMov), Cd_MG_P = nullif(@Cd_MG_P, ''), Cd_MGUbicazione_P = nullif(@Cd_MGUbicazione_P, ''),
    Cd_MG_A = nullif(@Cd_MG_A, ''), Cd_MGUbicazione_A = nullif(@Cd_MGUbicazione_A, ''), Cd_DOSottoCommessa = nullif(@Cd_DOSottoCommessa, '')
where Id_xMOTR = @Id_xMOTR and Stato = 0;
select case when Id is null then -1 else 1 end as Result, case when Id is null then 'Trasferimento inesistente o chiuso' end as Msg, Id as Id_xMOTR
from (select case when (ifnull(@Id_xMOTR, 0) + 0) = 0 then last_insert_rowid() else (select Id_xMOTR from xMOTR where Id_xMOTR = @Id_xMOTR and Stato = 0) end as Id);

-- name: xmosp_xMOTRRig_P_Save
update xMOTRRig_P set Quantita = @Quantita, Cd_ARMisura = @Cd_ARMisura where Id_xMOTRRig_P = @Id_xMOTRRig_P and @Quantita > 0;
insert into xMOTRRig_P (Id_xMOTR, Cd_AR, Cd_ARLotto, Quantita, Cd_ARMisura, Cd_MG_P, Cd_MGUbicazione_P, Cd_DOSottoCommessa)
select @Id_xMOTR, @Cd_AR, nullif(@Cd_ARLotto, ''), @Quantita, @Cd_ARMisura, @Cd_MG_P, nullif(@Cd_MGUbicazione_P, ''), t.Cd_DOSottoCommessa
from xMOTR t where t.Id_xMOTR = @Id_xMOTR and t.Stato = 0 and (ifnull(@Id_xMOTRRig_P, 0) + 0) = 0 and @Quantita > 0
  and @Quantita <= (select ifnull(sum(Quantita), 0) from MGGiac where Cd_AR = @Cd_AR and Cd_MG = @Cd_MG_P and Cd_MGUbicazione is nullif(@Cd_MGUbicazione_P, '')
      and (ifnull(@Cd_ARLotto, '') = '' or Cd_ARLotto = @Cd_ARLotto));
select case when Id is not null then 1 when @Quantita <= 0 then -1 else -2 end as Result,
    case when Id is not null then null when @Quantita <= 0 then 'La quantità deve essere maggiore di zero' else 'Giacenza insufficiente nell''ubicazione di prelievo' end as Msg, Id as Id_xMOTRRig_P
from (select case when (ifnull(@Id_xMOTRRig_P, 0) + 0) <> 0 then (select Id_xMOTRRig_P from xMOTRRig_P where Id_xMOTRRig_P = @Id_xMOTRRig_P and Quantita = @Quantita)
    when changes() = 1 then last_insert_rowid() end as Id);

-- name: xmosp_xMOTRRig_P_Last_Del
delete from xMOTRRig_A where Id_xMOTRRig_P = (select max(Id_xMOTRRig_P) from xMOTRRig_P where Id_xMOTR = @Id_xMOTR_Del);
delete from xMOTRRig_P where Id_xMOTRRig_P = (select max(Id_xMOTRRig_P) from xMOTRRig_P where Id_xMOTR = @Id_xMOTR_Del);
select changes() as Result;

-- name: xmosp_xMOTRRig_P_Del
delete from xMOTRRig_A where Id_xMOTRRig_P = @Id_xMOTRRig_P_Del;
delete from xMOTRRig_P where Id_xMOTRRig_P = @Id_xMOTRRig_P_Del;
select changes() as Result;

-- name: xmosp_xMOTRRig_A_Save
update xMOTRRig_A set Quantita = @Quantita, Cd_MG_A = @Cd_MG_A, Cd_MGUbicazione_A = nullif(@Cd_MGUbicazione_A, '')
where Id_xMOTRRig_A = @Id_xMOTRRig_A and @Quantita > 0
  and @Quantita + (select ifnull(sum(Quantita), 0) from xMOTRRig_A where Id_xMOTRRig_P = @Id_xMOTRRig_P and Id_xMOTRRig_A <> @Id_xMOTRRig_A)
      <= (select Quantita from xMOTRRig_P where Id_xMOTRRig_P = @Id_xMOTRRig_P);
insert into xMOTRRig_A (Id_xMOTR, Id_xMOTRRig_P, Quantita, Cd_ARMisura, Cd_MG_A, Cd_MGUbicazione_A)
select @Id_xMOTR, p.Id_xMOTRRig_P, @Quantita, @Cd_ARMisura, @Cd_MG_A, nullif(@Cd_MGUbicazione_A, '') from xMOTRRig_P p
where p.Id_xMOTRRig_P = @Id_xMOTRRig_P and (ifnull(@Id_xMOTRRig_A, 0) + 0) = 0 and @Quantita > 0
  and @Quantita + (select ifnull(sum(Quantita), 0) from xMOTRRig_A where Id_xMOTRRig_P = p.Id_xMOTRRig_P) <= p.Quantita;
select case when Id is null then -1 else 1 end as Result, case when Id is null then 'Quantità superiore a quella prelevata' end as Msg, Id as Id_xMOTRRig_A
from (select case when (ifnull(@Id_xMOTRRig_A, 0) + 0) <> 0 then (select Id_xMOTRRig_A from xMOTRRig_A where Id_xMOTRRig_A = @Id_xMOTRRig_A and Quantita = @Quantita)
    when changes() = 1 then last_insert_rowid() end as Id);

-- name: xmosp_xMOTRRig_A_Last_Del
delete from xMOTRRig_A where Id_xMOTRRig_A = (select max(Id_xMOTRRig_A) from xMOTRRig_A where Id_xMOTR = @Id_xMOTR_Del);
select changes() as Result;

-- name: xmosp_xMOTRRig_A_Del
delete from xMOTRRig_A where Id_xMOTRRig_A = @Id_xMOTRRig_A_Del;
select changes() as Result;

-- name: xmosp_SMRig_A_Del
delete from xMOTRRig_A where Id_xMOTRRig_A = @Id_xMOTRRig_A;
select changes() as Result;

-- name: xmofn_xMOTRRig_P_AR(@Terminale, @Cd_Operatore, @Id_xMOTR)
select p.Id_xMOTRRig_P, p.Cd_AR, a.Descrizione, p.Cd_ARLotto, p.Cd_ARMisura, p.Cd_MG_P, p.Cd_MGUbicazione_P, p.Quantita,
    ifnull((select sum(Quantita) from xMOTRRig_A r where r.Id_xMOTRRig_P = p.Id_xMOTRRig_P), 0) as QtaDepositata,
    p.Quantita - ifnull((select sum(Quantita) from xMOTRRig_A r where r.Id_xMOTRRig_P = p.Id_xMOTRRig_P), 0) as QtaResidua
from xMOTRRig_P p join AR a on a.Cd_AR = p.Cd_AR where p.Id_xMOTR = @Id_xMOTR

-- name: xmofn_xMOTRRig_A_AR(@Terminale, @Cd_Operatore, @Id_xMOTR)
select r.Id_xMOTRRig_A, r.Id_xMOTRRig_P, p.Cd_AR, a.Descrizione, p.Cd_ARLotto, r.Cd_ARMisura, r.Cd_MG_A, r.Cd_MGUbicazione_A, r.Quantita
from xMOTRRig_A r join xMOTRRig_P p on p.Id_xMOTRRig_P = r.Id_xMOTRRig_P join AR a on a.Cd_AR = p.Cd_AR where r.Id_xMOTR = @Id_xMOTR

-- name: xmofn_xMOTR_To_Edit(@Terminale, @Cd_Operatore, @Id_xMOTR)
select * from xMOTR where Id_xMOTR = @Id_xMOTR and Stato = 0

-- name: xmofn_xMOTRRig_Totali(@Terminale, @Cd_Operatore, @Id_xMOTR)
select (select count(*) from xMOTRRig_P where Id_xMOTR = @Id_xMOTR) as RigheP, (select count(*) from xMOTRRig_A where Id_xMOTR = @Id_xMOTR) as RigheA,
    (select ifnull(sum(Quantita), 0) from xMOTRRig_P where Id_xMOTR = @Id_xMOTR) as QtaP, (select ifnull(sum(Quantita), 0) from xMOTRRig_A where Id_xMOTR = @Id_xMOTR) as QtaA

-- name: xmosp_xMOTRPiede_Save
insert into MGGiac (Cd_MGEsercizio, Cd_AR, Cd_MG, Cd_MGUbicazione, Cd_ARLotto, Cd_DOSottoCommessa, Quantita)
select (select max(Cd_MGEsercizio) from MGEsercizio where Chiuso = 0), p.Cd_AR, m.Cd_MG, m.Cd_MGUbicazione, p.Cd_ARLotto, p.Cd_DOSottoCommessa, m.Quantita
from (select Id_xMOTRRig_P, Cd_MG_A as Cd_MG, Cd_MGUbicazione_A as Cd_MGUbicazione, Quantita from xMOTRRig_A where Id_xMOTR = @Id_xMOTR
      union all select a.Id_xMOTRRig_P, p.Cd_MG_P, p.Cd_MGUbicazione_P, -a.Quantita from xMOTRRig_A a join xMOTRRig_P p on p.Id_xMOTRRig_P = a.Id_xMOTRRig_P where a.Id_xMOTR = @Id_xMOTR) m
join xMOTRRig_P p on p.Id_xMOTRRig_P = m.Id_xMOTRRig_P join xMOTR t on t.Id_xMOTR = p.Id_xMOTR and t.Stato = 0;
update xMOTR set Stato = 1 where Id_xMOTR = @Id_xMOTR and Stato = 0 and changes() > 0;
select case when changes() = 1 then 1 else -1 end as Result, case when changes() = 0 then 'Trasferimento chiuso o senza righe depositate' end as Msg;

-- name: xmosp_xMOTR_Del
delete from xMOTRRig_A where Id_xMOTR = (select Id_xMOTR from xMOTR where Id_xMOTR = @Id_xMOTR and Stato = 0);
delete from xMOTRRig_T where Id_xMOTR = (select Id_xMOTR from xMOTR where Id_xMOTR = @Id_xMOTR and Stato = 0);
delete from xMOTRRig_P where Id_xMOTR = (select Id_xMOTR from xMOTR where Id_xMOTR = @Id_xMOTR and Stato = 0);
delete from xMOTR where Id_xMOTR = @Id_xMOTR and Stato = 0;
select changes() as Result;

-- name: xmofn_xMOTRDoc4Stoccaggio(@Terminale, @Cd_Operatore, @Cd_MG_P, @Cd_MGUbicazione_P)
select t.Id_DOTes, t.Cd_DO, t.NumeroDoc, t.DataDoc, t.Cd_CF, c.Descrizione as CF_Descrizione, sum(r.Qta) as Quantita
from DOTes t join DORig r on r.Id_DOTes = t.Id_DOTes left join CF c on c.Cd_CF = t.Cd_CF
where r.Cd_MG_A = @Cd_MG_P and (ifnull(@Cd_MGUbicazione_P, '') = '' or r.Cd_MGUbicazione_A = @Cd_MGUbicazione_P)
  and exists (select 1 from MGGiac g where g.Cd_AR = r.Cd_AR and g.Cd_MG = r.Cd_MG_A and g.Cd_MGUbicazione is r.Cd_MGUbicazione_A group by g.Cd_AR having sum(g.Quantita) > 0)
group by t.Id_DOTes, t.Cd_DO, t.NumeroDoc, t.DataDoc, t.Cd_CF, c.Descrizione

-- name: xmosp_xMOTRRig_P_FromDocs
insert into xMOTRRig_P (Id_xMOTR, Cd_AR, Cd_ARLotto, Quantita, Cd_ARMisura, Cd_MG_P, Cd_MGUbicazione_P, Id_DORig)
select @Id_xMOTR, r.Cd_AR, r.Cd_ARLotto, r.Qta, r.Cd_ARMisura, r.Cd_MG_A, r.Cd_MGUbicazione_A, r.Id_DORig from DORig r
where instr(',' || replace(ifnull(@Id_DOTess, ''), ' ', '') || ',', ',' || r.Id_DOTes || ',') > 0 and r.Cd_MG_A = @Cd_MG_P
  and (ifnull(@Cd_MGUbicazione_P, '') = '' or r.Cd_MGUbicazione_A = @Cd_MGUbicazione_P)
  and not exists (select 1 from xMOTRRig_P x where x.Id_xMOTR = @Id_xMOTR and x.Id_DORig = r.Id_DORig);
select case when changes() > 0 then 1 else -1 end as Result, changes() || ' righe caricate' as Msg;

-- name: xmosp_xMOTRRig_P_FromMGUBI
insert into xMOTRRig_P (Id_xMOTR, Cd_AR, Cd_ARLotto, Quantita, Cd_ARMisura, Cd_MG_P, Cd_MGUbicazione_P, Cd_DOSottoCommessa)
select @Id_xMOTR, g.Cd_AR, g.Cd_ARLotto, sum(g.Quantita), a.Cd_ARMisura, g.Cd_MG, g.Cd_MGUbicazione, g.Cd_DOSottoCommessa from MGGiac g join AR a on a.Cd_AR = g.Cd_AR
where g.Cd_MG = @Cd_MG_P and g.Cd_MGUbicazione = @Cd_MGUbicazione_P
group by g.Cd_AR, g.Cd_ARLotto, a.Cd_ARMisura, g.Cd_MG, g.Cd_MGUbicazione, g.Cd_DOSottoCommessa having sum(g.Quantita) > 0;
select case when changes() > 0 then 1 else -1 end as Result, changes() || ' righe caricate' as Msg;

-- name: xmosp_xMOTRRig_P_AddAR
insert into xMOTRRig_P (Id_xMOTR, Cd_AR, Quantita, Cd_ARMisura, Cd_MG_P, Cd_MGUbicazione_P)
select @Id_xMOTR, Cd_AR, @Quantita, ifnull(nullif(@Cd_ARMisura, ''), Cd_ARMisura), @Cd_MG_P, nullif(@Cd_MGUbicazione_P, '') from AR where Cd_AR = @Cd_AR and @Quantita > 0;
select case when changes() = 1 then 1 else -1 end as Result, case when changes() = 0 then 'Articolo sconosciuto o quantità non valida' end as Msg,
    case when changes() = 1 then last_insert_rowid() end as Id_xMOTRRig_P;

-- name: xmosp_xMOTRRig_T_Save
delete from xMOTRRig_T where Id_xMOTR = @Id_xMOTR and @Mode = 1;
insert into xMOTRRig_T (Id_xMOTR, Id_xMOTRRig_P, Quantita, Cd_MG_A, Cd_MGUbicazione_A)
select p.Id_xMOTR, p.Id_xMOTRRig_P, p.Quantita, t.Cd_MG_A,
    (select u.Cd_MGUbicazione from MGUbicazione u where u.Cd_MG = t.Cd_MG_A and u.Cd_MGUbicazione is not p.Cd_MGUbicazione_P
        and u.Capienza - (select ifnull(sum(Quantita), 0) from MGGiac g where g.Cd_MG = u.Cd_MG and g.Cd_MGUbicazione = u.Cd_MGUbicazione) >= p.Quantita
     order by u.Cd_MGUbicazione limit 1)
from xMOTRRig_P p join xMOTR t on t.Id_xMOTR = p.Id_xMOTR
where p.Id_xMOTR = @Id_xMOTR and not exists (select 1 from xMOTRRig_T x where x.Id_xMOTRRig_P = p.Id_xMOTRRig_P);
select case when changes() > 0 then 1 else -1 end as Result, changes() || ' righe pianificate' as Msg;

-- name: xmofn_xMOTRRig_TA(@Terminale, @Cd_Operatore, @Id_xMOTR)
select t.Id_xMOTRRig_T, t.Id_xMOTRRig_P, p.Cd_AR, a.Descrizione, p.Cd_ARLotto, p.Cd_ARMisura, p.Cd_MG_P, p.Cd_MGUbicazione_P, t.Cd_MG_A, t.Cd_MGUbicazione_A, t.Quantita,
    ifnull((select sum(Quantita) from xMOTRRig_A r where r.Id_xMOTRRig_P = t.Id_xMOTRRig_P), 0) as QtaDepositata
from xMOTRRig_T t join xMOTRRig_P p on p.Id_xMOTRRig_P = t.Id_xMOTRRig_P join AR a on a.Cd_AR = p.Cd_AR where t.Id_xMOTR = @Id_xMOTR

-- name: xmosp_xMOTRRig_TA_Save
insert into xMOTRRig_A (Id_xMOTR, Id_xMOTRRig_P, Quantita, Cd_ARMisura, Cd_MG_A, Cd_MGUbicazione_A)
select @Id_xMOTR, p.Id_xMOTRRig_P, @Quantita, @Cd_ARMisura, @Cd_MG_A, @Cd_MGUbicazione_A from xMOTRRig_P p
where p.Id_xMOTRRig_P = @Id_xMOTRRig_P and @Quantita > 0
  and @Quantita + (select ifnull(sum(Quantita), 0) from xMOTRRig_A where Id_xMOTRRig_P = p.Id_xMOTRRig_P) <= p.Quantita;
select case when changes() = 1 then 1 else -1 end as Result, case when changes() = 0 then 'Quantità superiore a quella prelevata' end as Msg,
    case when changes() = 1 then last_insert_rowid() end as Id_xMOTRRig_A;
update xMOTRRig_T set Cd_MG_A = @Cd_MG_A, Cd_MGUbicazione_A = @Cd_MGUbicazione_A where Id_xMOTRRig_T = @Id_xMOTRRig_T and changes() = 1;

-- name: xmosp_xMOTRRig_T_RicercaUbicazione_Escludi
select case when u.Cd_MGUbicazione is null then -1 else 1 end as Result, u.Cd_MGUbicazione, min(@Quantita, u.Libera) as QtaAssegnabile
from (select 1) left join (
    select u.Cd_MGUbicazione, u.Capienza - ifnull((select sum(Quantita) from MGGiac g where g.Cd_MG = u.Cd_MG and g.Cd_MGUbicazione = u.Cd_MGUbicazione), 0) as Libera
    from MGUbicazione u
    where u.Cd_MG = @Cd_MG_A and u.Cd_MGUbicazione <> ifnull(@Cd_MGUbicazione_Escludi, '')
      and u.Cd_MGUbicazione is not (select Cd_MGUbicazione_P from xMOTRRig_P where Id_xMOTRRig_P = @Id_xMOTRRig_P)) u on u.Libera > 0
order by u.Libera >= @Quantita desc, u.Cd_MGUbicazione
limit 1

-- name: xmosp_xMOIN_Save
insert into xMOIN (Terminale, Cd_Operatore, Descrizione, Cd_MGEsercizio, DataOra, Cd_MG, Cd_MGUbicazione, Stato)
select @Terminale, @Cd_Operatore, @Descrizione, @Cd_MGEsercizio, ifnull(datetime(@DataOra), datetime('now')), @Cd_MG, nullif(@Cd_MGUbicazione, ''), 0
where (ifnull(@Id_xMOIN, 0) + 0) = 0 and exists (select 1 from MG where Cd_MG = @Cd_MG);
insert into xMOINRig (Id_xMOIN, Cd_AR, Cd_MG, Cd_MGUbicazione, Cd_ARLotto, Cd_DOSottoCommessa, QtaGiacenza)
select (select max(Id_xMOIN) from xMOIN), Cd_AR, Cd_MG, Cd_MGUbicazione, Cd_ARLotto, Cd_DOSottoCommessa, Quantita
from (select Cd_AR, Cd_MG, Cd_MGUbicazione, Cd_ARLotto, Cd_DOSottoCommessa, sum(Quantita) as Quantita from MGGiac
    where Cd_MG = @Cd_MG and (ifnull(@Cd_MGUbicazione, '') = '' or Cd_MGUbicazione = @Cd_MGUbicazione) and Cd_MGEsercizio = @Cd_MGEsercizio
    group by Cd_AR, Cd_MG, Cd_MGUbicazione, Cd_ARLotto, Cd_DOSottoCommessa having sum(Quantita) <> 0 order by Cd_AR limit max(ifnull(@Top, 0), 0))
where changes() = 1;
update xMOIN set Descrizione = @Descrizione, DataOra = ifnull(datetime(@DataOra), DataOra) where Id_xMOIN = @Id_xMOIN and Stato = 0;
select case when Id is null then -1 else 1 end as Result, case when Id is null then 'Inventario non salvato' end as Msg, Id as Id_xMOIN
from (select case when (ifnull(@Id_xMOIN, 0) + 0) <> 0 then (select Id_xMOIN from xMOIN where Id_xMOIN = @Id_xMOIN and Stato = 0)
    when exists (select 1 from MG where Cd_MG = @Cd_MG) then (select max(Id_xMOIN) from xMOIN) end as Id);

-- name: xmosp_xMOINRig_AR
insert into xMOINRig (Id_xMOIN, Cd_AR, Cd_MG, Cd_MGUbicazione, Cd_ARLotto, Cd_DOSottoCommessa, QtaGiacenza)
select @Id_xMOIN, g.Cd_AR, g.Cd_MG, g.Cd_MGUbicazione, g.Cd_ARLotto, g.Cd_DOSottoCommessa, sum(g.Quantita) from MGGiac g
where g.Cd_MG = @Cd_MG and (ifnull(@Cd_MGUbicazione, '') = '' or g.Cd_MGUbicazione = @Cd_MGUbicazione) and g.Cd_MGEsercizio = @Cd_MGEsercizio
  and not exists (select 1 from xMOINRig r where r.Id_xMOIN = @Id_xMOIN and r.Cd_AR = g.Cd_AR and r.Cd_MGUbicazione is g.Cd_MGUbicazione and r.Cd_ARLotto is g.Cd_ARLotto
      and r.Cd_DOSottoCommessa is g.Cd_DOSottoCommessa)
group by g.Cd_AR, g.Cd_MG, g.Cd_MGUbicazione, g.Cd_ARLotto, g.Cd_DOSottoCommessa having sum(g.Quantita) <> 0;
select * from xMOINRig where Id_xMOIN = @Id_xMOIN;

-- name: xmofn_xMOIN_Aperti(@Terminale, @Cd_Operatore, @Id_xMOIN)
select i.*, (select count(*) from xMOINRig r where r.Id_xMOIN = i.Id_xMOIN) as Righe from xMOIN i
where i.Stato = 0 and (@Id_xMOIN is null or i.Id_xMOIN = @Id_xMOIN)

-- name: xmofn_xMOINRig_AR(@Terminale, @Cd_Operatore, @Id_xMOIN, @Cd_MG, @Cd_MGUbicazione, @Id_xMOINRig)
select r.*, a.Descrizione, a.Cd_ARMisura from xMOINRig r join AR a on a.Cd_AR = r.Cd_AR
where r.Id_xMOIN = @Id_xMOIN and (ifnull(@Cd_MG, '') = '' or r.Cd_MG = @Cd_MG) and (ifnull(@Cd_MGUbicazione, '') = '' or r.Cd_MGUbicazione = @Cd_MGUbicazione)
  and (@Id_xMOINRig is null or r.Id_xMOINRig = @Id_xMOINRig)

-- name: xmosp_xMOINRig_AR_Add
insert into xMOINRig (Id_xMOIN, Cd_AR, Cd_MG, Cd_MGUbicazione, Cd_ARLotto, Cd_DOSottoCommessa, QtaGiacenza)
select @Id_xMOIN, a.Cd_AR, @Cd_MG, nullif(@Cd_MGUbicazione, ''), nullif(@Cd_ARLotto, ''), nullif(@Cd_DOSottoCommessa, ''),
    (select ifnull(sum(Quantita), 0) from MGGiac g where g.Cd_AR = a.Cd_AR and g.Cd_MG = @Cd_MG and g.Cd_MGUbicazione is nullif(@Cd_MGUbicazione, '')
        and g.Cd_ARLotto is nullif(@Cd_ARLotto, '') and g.Cd_DOSottoCommessa is nullif(@Cd_DOSottoCommessa, '') and g.Cd_MGEsercizio = @Cd_MGEsercizio)
from AR a where a.Cd_AR = @Cd_AR and exists (select 1 from xMOIN where Id_xMOIN = @Id_xMOIN and Stato = 0);
select case when changes() = 1 then 1 else -1 end as Result, case when changes() = 0 then 'Articolo sconosciuto o inventario chiuso' end as Msg,
    case when changes() = 1 then last_insert_rowid() end as Id_xMOINRig;

-- name: xmosp_xMOINRig_AR_Save
update xMOINRig set QtaRilevata = @QtaRilevata where Id_xMOINRig = @Id_xMOINRig and @QtaRilevata >= 0 and Movimentato = 0;
select case when changes() = 1 then 1 else -1 end as Result, case when changes() = 0 then 'Quantità non valida o riga già movimentata' end as Msg;

-- name: xmofn_xMOGiacenza_IN(@Terminale, @Cd_Operatore, @Cd_MGEsercizio, @Cd_MG, @Cd_AR, @Cd_MGUbicazione, @Cd_ARLotto, @Cd_DOSottoCommessa)
select g.*, (select sum(r.QtaRilevata) from xMOINRig r join xMOIN i on i.Id_xMOIN = r.Id_xMOIN where i.Stato = 0 and r.Movimentato = 0 and r.Cd_AR = g.Cd_AR
    and r.Cd_MG = g.Cd_MG and r.Cd_MGUbicazione is g.Cd_MGUbicazione and r.Cd_ARLotto is g.Cd_ARLotto) as QtaRilevata
from xmofn_xMOGiacenza(@Terminale, @Cd_Operatore, @Cd_MGEsercizio, @Cd_MG, @Cd_AR, @Cd_MGUbicazione, @Cd_ARLotto, @Cd_DOSottoCommessa) g

-- name: xmosp_xMOIN_Make_MGMov
insert into MGGiac (Cd_MGEsercizio, Cd_AR, Cd_MG, Cd_MGUbicazione, Cd_ARLotto, Cd_DOSottoCommessa, Quantita)
select i.Cd_MGEsercizio, r.Cd_AR, r.Cd_MG, r.Cd_MGUbicazione, r.Cd_ARLotto, r.Cd_DOSottoCommessa,
    ifnull(r.QtaRilevata, 0) - (select ifnull(sum(Quantita), 0) from MGGiac g where g.Cd_AR = r.Cd_AR and g.Cd_MG = r.Cd_MG and g.Cd_MGUbicazione is r.Cd_MGUbicazione
        and g.Cd_ARLotto is r.Cd_ARLotto and g.Cd_DOSottoCommessa is r.Cd_DOSottoCommessa and g.Cd_MGEsercizio = i.Cd_MGEsercizio)
from xMOINRig r join xMOIN i on i.Id_xMOIN = r.Id_xMOIN
where r.Id_xMOIN = @Id_xMOIN and i.Stato = 0 and r.Movimentato = 0 and (r.QtaRilevata is not null or @INRig_AllOut = 1);
update xMOINRig set Movimentato = 1 where Id_xMOIN = @Id_xMOIN and Movimentato = 0 and (QtaRilevata is not null or @INRig_AllOut = 1)
    and exists (select 1 from xMOIN where Id_xMOIN = @Id_xMOIN and Stato = 0);
select case when changes() > 0 then 1 else -1 end as Result, changes() || ' righe movimentate' as Msg;
update xMOIN set Stato = 1 where Id_xMOIN = @Id_xMOIN and @IN_Chiudi = 1;

-- name: xmosp_xMOIN_MakeOne_MGMov
insert into MGGiac (Cd_MGEsercizio, Cd_AR, Cd_MG, Cd_MGUbicazione, Cd_ARLotto, Cd_DOSottoCommessa, Quantita)
select @Cd_MGEsercizio, Cd_AR, @Cd_MG, nullif(@Cd_MGUbicazione, ''), nullif(@Cd_ARLotto, ''), nullif(@Cd_DOSottoCommessa, ''),
    @QtaRilevata - (select ifnull(sum(Quantita), 0) from MGGiac g where g.Cd_AR = @Cd_AR and g.Cd_MG = @Cd_MG and g.Cd_MGUbicazione is nullif(@Cd_MGUbicazione, '')
        and g.Cd_ARLotto is nullif(@Cd_ARLotto, '') and g.Cd_DOSottoCommessa is nullif(@Cd_DOSottoCommessa, '') and g.Cd_MGEsercizio = @Cd_MGEsercizio)
from AR where Cd_AR = @Cd_AR and @QtaRilevata >= 0 and exists (select 1 from MGEsercizio where Cd_MGEsercizio = @Cd_MGEsercizio and Chiuso = 0);
select case when changes() = 1 then 1 else -1 end as Result, case when changes() = 0 then 'Articolo, esercizio o quantità non validi' end as Msg;

-- name: xmosp_xMOIN_Delete
delete from xMOINRig where Id_xMOIN = @Id_xMOIN;
delete from xMOIN where Id_xMOIN = @Id_xMOIN;
select changes() as Result;

-- name: xmofn_xMOPRBLAttivita(@Terminale, @Cd_Operatore)
select b.Id_PrBLAttivita, b.Cd_AR, a.Descrizione, a.Cd_ARMisura, b.Quantita, b.Cd_xMOLinea, b.Cd_PrRisorsa, b.Cd_MG, b.Cd_MGUbicazione,
    (select sum(PercTrasferita) from PRTRAttivita t where t.Id_PrBLAttivita = b.Id_PrBLAttivita) as PercTrasferita
from PRBLAttivita b join AR a on a.Cd_AR = b.Cd_AR join xMOLinea l on l.Cd_xMOLinea = b.Cd_xMOLinea
where ifnull(l.Cd_Operatore, @Cd_Operatore) = @Cd_Operatore

-- name: xmofn_xMOPRBLMateriali(@Terminale, @Cd_Operatore, @Id_PRBLAttivita, @QtaUsrUM1)
select m.Id_PrBLMateriale, m.Id_PrBLAttivita, m.Cd_AR, a.Descrizione, m.Cd_ARMisura, m.Consumo * @QtaUsrUM1 as Quantita,
    ifnull((select sum(r.Quantita * r.FattoreToUM1) from xMOPRTRRig r where r.Id_PrBLMateriale = m.Id_PrBLMateriale), 0) as QtaTrasferita,
    ifnull((select max(r.Mancante) from xMOPRTRRig r where r.Id_PrBLMateriale = m.Id_PrBLMateriale), 0) as Mancante
from PRBLMateriale m join AR a on a.Cd_AR = m.Cd_AR where m.Id_PrBLAttivita = @Id_PRBLAttivita

-- name: xmosp_xMOPRTRRig_Save
insert into xMOPRTR (Id_PrBLAttivita, Terminale, Cd_Operatore)
select @Id_PrBLAttivita, @Terminale, @Cd_Operatore from PRBLMateriale where Id_PrBLMateriale = @Id_PrBLMateriale and Id_PrBLAttivita = @Id_PrBLAttivita
  and not exists (select 1 from xMOPRTR where Id_PrBLAttivita = @Id_PrBLAttivita and Id_PrTrAttivita is null);
insert into xMOPRTRRig (Id_xMOPRTR, Id_PrBLMateriale, Cd_ARLotto, Quantita, Cd_ARMisura, FattoreToUM1, Cd_MG_P, Cd_MGUbicazione_P, Mancante, Note)
select t.Id_xMOPRTR, m.Id_PrBLMateriale, nullif(@Cd_ARLotto, ''), @Quantita, @Cd_ARMisura, @FattoreToUM1, @Cd_MG_P, nullif(@Cd_MGUbicazione_P, ''), @Mancante, @Note
from xMOPRTR t join PRBLMateriale m on m.Id_PrBLAttivita = t.Id_PrBLAttivita and m.Id_PrBLMateriale = @Id_PrBLMateriale
where t.Id_PrBLAttivita = @Id_PrBLAttivita and t.Id_PrTrAttivita is null and (@Quantita > 0 or @Mancante = 1)
  and @Quantita * @FattoreToUM1 <= (select ifnull(sum(Quantita), 0) from MGGiac where Cd_AR = m.Cd_AR and Cd_MG = @Cd_MG_P
      and Cd_MGUbicazione is nullif(@Cd_MGUbicazione_P, '') and (ifnull(@Cd_ARLotto, '') = '' or Cd_ARLotto = @Cd_ARLotto));
select case when changes() = 1 then 1 when not exists (select 1 from PRBLMateriale where Id_PrBLMateriale = @Id_PrBLMateriale and Id_PrBLAttivita = @Id_PrBLAttivita) then -1 else -2 end as Result,
    case when changes() = 1 then null when not exists (select 1 from PRBLMateriale where Id_PrBLMateriale = @Id_PrBLMateriale and Id_PrBLAttivita = @Id_PrBLAttivita)
        then 'Materiale non previsto dall''attività' else 'Quantità non valida o giacenza insufficiente' end as Msg,
    (select Id_xMOPRTR from xMOPRTR where Id_PrBLAttivita = @Id_PrBLAttivita and Id_PrTrAttivita is null) as Id_xMOPRTR,
    case when changes() = 1 then last_insert_rowid() end as Id_xMOPRTRRig;

-- name: xmosp_xMOPRTRRig_Delete
delete from xMOPRTRRig where Id_PrBLMateriale = @Id_PrBLMateriale
    and Id_xMOPRTR in (select Id_xMOPRTR from xMOPRTR where Id_PrBLAttivita = @Id_PrBLAttivita and Id_PrTrAttivita is null);
select case when changes() > 0 then 1 else -1 end as Result, case when changes() = 0 then 'Nessun trasferimento aperto del materiale' end as Msg;

-- name: xmosp_xMOPRTR_Close
insert into PRTRAttivita (Id_PrBLAttivita, Cd_PrRisorsa, PercTrasferita)
select b.Id_PrBLAttivita, b.Cd_PrRisorsa, cast(@PercTrasferita as real) from PRBLAttivita b join xMOPRTR t on t.Id_PrBLAttivita = b.Id_PrBLAttivita
where b.Id_PrBLAttivita = @Id_PrBLAttivita and t.Id_PrTrAttivita is null and exists (select 1 from xMOPRTRRig r where r.Id_xMOPRTR = t.Id_xMOPRTR);
insert into MgMovInt (Cd_AR, Cd_ARLotto, Cd_MG_P, Cd_MGUbicazione_P, Cd_MG_A, Cd_MGUbicazione_A, Quantita_P, Quantita_A, Note)
select m.Cd_AR, r.Cd_ARLotto, r.Cd_MG_P, r.Cd_MGUbicazione_P, b.Cd_MG, b.Cd_MGUbicazione, r.Quantita * r.FattoreToUM1, r.Quantita * r.FattoreToUM1, r.Note
from xMOPRTR t join xMOPRTRRig r on r.Id_xMOPRTR = t.Id_xMOPRTR join PRBLMateriale m on m.Id_PrBLMateriale = r.Id_PrBLMateriale join PRBLAttivita b on b.Id_PrBLAttivita = t.Id_PrBLAttivita
where t.Id_PrBLAttivita = @Id_PrBLAttivita and t.Id_PrTrAttivita is null and r.Quantita > 0;
update xMOPRTR set Id_PrTrAttivita = (select max(Id_PrTrAttivita) from PRTRAttivita)
where Id_PrBLAttivita = @Id_PrBLAttivita and Id_PrTrAttivita is null and exists (select 1 from xMOPRTRRig r where r.Id_xMOPRTR = xMOPRTR.Id_xMOPRTR);
select case when changes() = 1 then 1 else -1 end as Result, case when changes() = 0 then 'Nessun materiale da trasferire per l''attività' end as Msg,
    case when changes() = 1 then (select max(Id_PrTrAttivita) from PRTRAttivita) end as Id_PrTrAttivita;

-- name: xmosp_xMOPRTRMateriale_Back
insert into MgMovInt (Cd_AR, Cd_ARLotto, Cd_MG_P, Cd_MGUbicazione_P, Cd_MG_A, Cd_MGUbicazione_A, Quantita_P, Quantita_A, Note)
select Cd_AR, nullif(@Cd_ARLotto, ''), @Cd_MG_P, nullif(@Cd_MGUbicazione_P, ''), @Cd_MG_A, nullif(@Cd_MGUbicazione_A, ''), @Quantita_P * @FattoreToUM1, @Quantita_A * @FattoreToUM1, @Note
from AR where Cd_AR = @Cd_AR and @Quantita_P > 0 and ifnull(@Cd_MG_A, '') <> ''
  and @Quantita_P * @FattoreToUM1 <= (select ifnull(sum(Quantita), 0) from MGGiac where Cd_AR = @Cd_AR and Cd_MG = @Cd_MG_P
      and Cd_MGUbicazione is nullif(@Cd_MGUbicazione_P, '') and (ifnull(@Cd_ARLotto, '') = '' or Cd_ARLotto = @Cd_ARLotto));
select case when changes() = 1 then 1 else -1 end as Result, case when changes() = 0 then 'Quantità non valida o giacenza insufficiente' end as Msg,
    case when changes() = 1 then last_insert_rowid() end as Id_MgMovInt;

-- name: xmosp_xMOPRTRMateriale_Drop
insert into MgMovInt (Cd_AR, Cd_ARLotto, Cd_MG_P, Cd_MGUbicazione_P, Quantita_P, Quantita_A, Note)
select Cd_AR, nullif(@Cd_ARLotto, ''), @Cd_MG_P, nullif(@Cd_MGUbicazione_P, ''), @Quantita_P * @FattoreToUM1, @Quantita_A * @FattoreToUM1, @Note
from AR where Cd_AR = @Cd_AR and @Quantita_P > 0
  and @Quantita_P * @FattoreToUM1 <= (select ifnull(sum(Quantita), 0) from MGGiac where Cd_AR = @Cd_AR and Cd_MG = @Cd_MG_P
      and Cd_MGUbicazione is nullif(@Cd_MGUbicazione_P, '') and (ifnull(@Cd_ARLotto, '') = '' or Cd_ARLotto = @Cd_ARLotto));
select case when changes() = 1 then 1 else -1 end as Result, case when changes() = 0 then 'Quantità non valida o giacenza insufficiente' end as Msg,
    case when changes() = 1 then last_insert_rowid() end as Id_MgMovInt;

-- name: xmosp_xMOPRTRMateriale_ToBL
insert into PRTRAttivita (Id_PrBLAttivita, Cd_PrRisorsa)
select m.Id_PrBLAttivita, @Cd_PrRisorsa from PRBLMateriale m
where m.Id_PrBLMateriale = @Id_PrBLMateriale_A and m.Id_PrBLAttivita = @Id_PrBLAttivita_A and @Quantita_P > 0 and @Quantita_A > 0
  and @Quantita_P * @FattoreToUM1 <= (select ifnull(sum(Quantita), 0) from MGGiac where Cd_AR = m.Cd_AR and Cd_MG = @Cd_MG_P
      and Cd_MGUbicazione is nullif(@Cd_MGUbicazione_P, '') and (ifnull(@Cd_ARLotto, '') = '' or Cd_ARLotto = @Cd_ARLotto));
insert into xMOPRTR (Id_PrBLAttivita, Terminale, Cd_Operatore, Id_PrTrAttivita)
select @Id_PrBLAttivita_A, @Terminale, @Cd_Operatore, Id_PrTrAttivita from PRTRAttivita
where Id_PrTrAttivita = (select max(Id_PrTrAttivita) from PRTRAttivita) and changes() = 1;
insert into xMOPRTRRig (Id_xMOPRTR, Id_PrBLMateriale, Cd_ARLotto, Quantita, Cd_ARMisura, FattoreToUM1, Cd_MG_P, Cd_MGUbicazione_P, Mancante, Note)
select Id_xMOPRTR, @Id_PrBLMateriale_A, nullif(@Cd_ARLotto, ''), @Quantita_A, @Cd_ARMisura, @FattoreToUM1, @Cd_MG_P, nullif(@Cd_MGUbicazione_P, ''), 0, @Note
from xMOPRTR where Id_xMOPRTR = (select max(Id_xMOPRTR) from xMOPRTR) and changes() = 1;
insert into MgMovInt (Cd_AR, Cd_ARLotto, Cd_MG_P, Cd_MGUbicazione_P, Cd_MG_A, Cd_MGUbicazione_A, Quantita_P, Quantita_A, Note)
select m.Cd_AR, nullif(@Cd_ARLotto, ''), @Cd_MG_P, nullif(@Cd_MGUbicazione_P, ''), b.Cd_MG, b.Cd_MGUbicazione, @Quantita_P * @FattoreToUM1, @Quantita_A * @FattoreToUM1, @Note
from PRBLMateriale m join PRBLAttivita b on b.Id_PrBLAttivita = m.Id_PrBLAttivita where m.Id_PrBLMateriale = @Id_PrBLMateriale_A and changes() = 1;
select case when changes() = 1 then 1 else -1 end as Result, case when changes() = 0 then 'Materiale non previsto, quantità non valida o giacenza insufficiente' end as Msg,
    case when changes() = 1 then (select max(Id_PrTrAttivita) from PRTRAttivita) end as Id_PRTRAttivita;

-- name: xmofn_xMOPRMPLinea(@Terminale, @Cd_Operatore, @Cd_xMOLinea)
select m.Id_PrBLAttivita, m.Id_PrBLMateriale, m.Cd_AR, a.Descrizione, m.Cd_ARMisura, b.Cd_MG, b.Cd_MGUbicazione,
    ifnull((select sum(g.Quantita) from MGGiac g where g.Cd_AR = m.Cd_AR and g.Cd_MG = b.Cd_MG and g.Cd_MGUbicazione = b.Cd_MGUbicazione), 0) as Giacenza
from PRBLMateriale m join PRBLAttivita b on b.Id_PrBLAttivita = m.Id_PrBLAttivita join AR a on a.Cd_AR = m.Cd_AR
where b.Cd_xMOLinea = @Cd_xMOLinea

-- name: xmofn_xMOPRBLMateriali_4BL(@Terminale, @Cd_Operatore, @Cd_AR)
select m.Id_PrBLAttivita, m.Id_PrBLMateriale, m.Cd_AR, a.Descrizione, m.Cd_ARMisura, b.Cd_xMOLinea, b.Cd_PrRisorsa, m.Consumo * b.Quantita as Quantita,
    ifnull((select sum(r.Quantita * r.FattoreToUM1) from xMOPRTRRig r where r.Id_PrBLMateriale = m.Id_PrBLMateriale), 0) as QtaTrasferita
from PRBLMateriale m join PRBLAttivita b on b.Id_PrBLAttivita = m.Id_PrBLAttivita join AR a on a.Cd_AR = m.Cd_AR
where m.Cd_AR = @Cd_AR

-- name: xmosp_xMOConsumo_Save
insert into xMOConsumo (Terminale, Cd_Operatore, Cd_xMOLinea, DataOra, Cd_AR, Cd_ARLotto)
select @Terminale, @Cd_Operatore, l.Cd_xMOLinea, ifnull(datetime(@DataOra), datetime('now')), a.Cd_AR, nullif(@Cd_ARLotto, '')
from xMOLinea l join AR a on a.Cd_AR = @Cd_AR where l.Cd_xMOLinea = @Cd_xMOLinea
  and (ifnull(@Cd_ARLotto, '') = '' or exists (select 1 from ARLotto where Cd_AR = a.Cd_AR and Cd_ARLotto = @Cd_ARLotto));
select case when changes() = 1 then 1 else -1 end as Result, case when changes() = 0 then 'Linea, articolo o lotto sconosciuti' end as Msg,
    case when changes() = 1 then last_insert_rowid() end as Id_xMOConsumo;

-- name: xmosp_xMOConsumoFromRL_Save
insert into xMOConsumo (Terminale, Cd_Operatore, Cd_xMOLinea, DataOra, Cd_AR, Cd_ARLotto, Id_xMORL)
select @Terminale, @Cd_Operatore, t.Cd_xMOLinea, r.DataOra, r.Cd_AR, r.Cd_ARLotto, t.Id_xMORL from xMORL t join xMORLRig r on r.Id_xMORL = t.Id_xMORL
where t.Id_xMORL = @Id_xMORL and t.Cd_xMOLinea is not null and not exists (select 1 from xMOConsumo c where c.Id_xMORL = t.Id_xMORL);
select case when changes() > 0 then 1 else -1 end as Result, changes() || ' consumi registrati' as Msg;

-- name: xmosp_ARAlias_Save
insert or replace into ARAlias (Alias, Cd_AR, Cd_ARMisura)
select @Alias, Cd_AR, Cd_ARMisura from ARARMisura where Cd_AR = @Cd_AR and Cd_ARMisura = @Cd_ARMisura and ifnull(@Alias, '') <> ''
  and not exists (select 1 from ARAlias where Alias = @Alias and Cd_AR <> @Cd_AR);
select case when changes() = 1 then 1 else -1 end as Result,
    case when changes() = 0 then 'Alias vuoto o di un altro articolo, oppure unità di misura non dell''articolo' end as Msg;

-- name: xmosp_ARCodCF_Save
update ARCodCF set ARCodCF = @ARCodCF, Descrizione = @Descrizione where Cd_AR = @Cd_AR and Cd_CF = @Cd_CF and ifnull(@ARCodCF, '') <> '';
insert into ARCodCF (Cd_AR, Cd_CF, ARCodCF, Descrizione)
select a.Cd_AR, c.Cd_CF, @ARCodCF, @Descrizione from AR a join CF c on c.Cd_CF = @Cd_CF where a.Cd_AR = @Cd_AR and ifnull(@ARCodCF, '') <> '' and changes() = 0;
select case when Saved then 1 else -1 end as Result, case when not Saved then 'Articolo o cliente sconosciuti, o codice vuoto' end as Msg
from (select exists (select 1 from ARCodCF where Cd_AR = @Cd_AR and Cd_CF = @Cd_CF and ARCodCF = @ARCodCF) as Saved);

-- name: xmofn_xMOListenerDevice(@Terminale, @Cd_Operatore, @Cd_xMOListener)
select Cd_xMOListener, ComputerName, Descrizione, IP, Porta from xMOListenerDevice where ifnull(@Cd_xMOListener, '') = '' or Cd_xMOListener = @Cd_xMOListener

-- name: xmofn_xMOListener_Moduli(@Terminale, @Cd_Operatore, @ComputerName, @Cd_DO)
select m.Cd_xMOListener, d.ComputerName, m.Cd_DO, m.Modulo, m.Copie from xMOListenerModulo m join xMOListenerDevice d on d.Cd_xMOListener = m.Cd_xMOListener
where (ifnull(@ComputerName, '') = '' or d.ComputerName = @ComputerName) and (ifnull(@Cd_DO, '') = '' or m.Cd_DO = @Cd_DO)

-- name: xmosp_ListenerCoda_Add
insert into xMOListenerCoda (Cd_xMOListener, Terminale, Cd_Operatore, Comando, Id_xMORL, Id_xMOTR)
select Cd_xMOListener, @Terminale, @Cd_Operatore, @Comando, nullif(@Id_xMORL, 0), nullif(@Id_xMOTR, 0) from xMOListener where Cd_xMOListener = @Cd_xMOListener;
select case when c.Id_xMOListenerCoda is null then -1 else 1 end as Result, case when c.Id_xMOListenerCoda is null then 'Listener sconosciuto' end as Msg, c.*
from (select 1) left join xMOListenerCoda c on c.Id_xMOListenerCoda = last_insert_rowid() and changes() = 1;
