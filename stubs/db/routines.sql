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
    min(@Quantita, u.Libera) as QtaAssegnabile, @Esclusioni as Esclusioni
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
