-- Seed of the database stand-in: one invented company, Borgoverde Distribuzione.
insert into Version values (1, '1218.5'), (2, '1218.9'), (3, '1219.2');
-- Passwords are the upper-case SHA-256 hex of 'segreto' (MARIO) and 'magazzino' (LUCA).
insert into Operatore values ('MARIO', 'Mario Rossetti', '5567ECDEA32955E7DB7B34381A0FE4C38003BFE44915795C6D67DD5C58D173E1'),
    ('LUCA', 'Luca Ferretti', 'F37173137AA2F58480CB83FBBACCEFFD2439D8ABBE8C099B899E20E032AD66CE');
insert into xMOTerminale values ('TERM01', 'Palmare banco 1'), ('TERM02', 'Palmare banchina');
insert into xMOImpostazioniWeb values (1, 'Borgoverde Distribuzione Srl', 'MG1', 'UM', 1, 30);
insert into xMOMenu values (1, 'Ricezione merce', 'DO', 'DDF', 'truck', '#2e7d32'),
    (2, 'Trasferimenti interni', 'TI', null, 'arrows', '#1565c0'),
    (3, 'Inventario', 'INM', null, 'list', '#ef6c00');
insert into DO values
    ('DDF', 'DDT fornitore', 'DO', 'F', 0, '<rows><row><Campo>xLottoFornitore</Campo><Descrizione>Lotto fornitore</Descrizione><Obbligatorio>1</Obbligatorio></row><row><Campo>xNote</Campo><Descrizione>Note di ricezione</Descrizione><Obbligatorio>0</Obbligatorio></row></rows>'),
    ('DDT', 'DDT cliente', 'DO', 'C', 1, ''),
    ('PRL', 'Prelievo da ordini', 'PR', 'C', 1, null),
    ('SPE', 'Spedizione', 'SP', 'C', 1, '');
insert into xMOOperatoreDO values ('MARIO', 'DDF'), ('MARIO', 'DDT'), ('MARIO', 'PRL'), ('MARIO', 'SPE'), ('LUCA', 'DDF');
insert into xMOLinea values ('L01', 'Linea confezionamento', null), ('L02', 'Linea etichettatura', 'MARIO'), ('L03', 'Linea pallet', 'LUCA');
insert into xMOListener values ('STAMPA1', 'Stampante ufficio spedizioni', null, '127.0.0.1', 9100), ('STAMPA2', 'Stampante banchina', 'TERM02', '127.0.0.1', 9101);
insert into ARMisura values ('PZ', 'Pezzi'), ('CF', 'Confezione'), ('KG', 'Chilogrammi'), ('CT', 'Cartone');
insert into AR values ('OLIO1L', 'Olio extravergine 1 l', 'PZ', 0, 1), ('PASTA500', 'Pasta di semola 500 g', 'PZ', 0, 1),
    ('CAFFE250', 'Caffè macinato 250 g', 'PZ', 0, 0), ('ZUCCHERO', 'Zucchero semolato sfuso', 'KG', 0, 0), ('SPESE', 'Spese di trasporto', 'PZ', 1, 0);
insert into ARARMisura values ('OLIO1L', 'PZ', 'V', 1, 1), ('OLIO1L', 'CT', 'V', 12, 2), ('OLIO1L', 'CF', 'A', 6, 3),
    ('PASTA500', 'PZ', 'V', 1, 1), ('PASTA500', 'CT', 'A', 24, 2), ('CAFFE250', 'PZ', 'V', 1, 1), ('ZUCCHERO', 'KG', 'V', 1, 1);
insert into ARAlias values ('8001234500017', 'OLIO1L', 'PZ'), ('18001234500014', 'OLIO1L', 'CT'), ('8009876500026', 'PASTA500', 'PZ');
insert into CF values ('C0001', 'Alimentari Fontana Snc', 'C', 'Via Roma 12', 'Bergamo'), ('C0002', 'Market Colli Srl', 'C', 'Viale Europa 3', 'Brescia'),
    ('F0001', 'Frantoio Valle Oliva', 'F', 'Strada Ulivi 5', 'Bari'), ('F0002', 'Pastificio Sole Spa', 'F', 'Via Grano 1', 'Foggia');
insert into ARCodCF values ('OLIO1L', 'C0001', 'FON-OLIO', 'Olio EVO Fontana'), ('PASTA500', 'F0002', 'PS-500', 'Semola 500');
insert into ARLotto values ('OLIO1L', 'L2601', '2027-06-30 00:00:00'), ('OLIO1L', 'L2602', '2027-09-30 00:00:00'), ('OLIO1L', 'L2599', '2026-10-31 00:00:00'),
    ('PASTA500', 'P100', '2027-12-31 00:00:00');
insert into CFDest values ('D0001', 'C0001', 'Punto vendita centro', 'Via Roma 12', 'Bergamo'), ('D0002', 'C0001', 'Punto vendita stazione', 'Piazzale Stazione 1', 'Bergamo'),
    ('D0003', 'C0002', 'Magazzino Colli', 'Via Industria 8', 'Brescia');
insert into DOSottoCommessa values ('SC-FON-01', 'C0001', 'Promozione autunno Fontana'), ('SC-COL-01', 'C0002', 'Rifornimento Colli');
insert into DOCaricatore values ('TRASP1', 'Trasporti Bianchi', 'FG123AB'), ('TRASP2', 'Autolinee Verdi', 'EX456CD');
insert into MG values ('MG1', 'Magazzino centrale'), ('MG2', 'Deposito esterno');
insert into MGUbicazione values ('MG1', 'A-01', 'Scaffale A ripiano 1', 100), ('MG1', 'A-02', 'Scaffale A ripiano 2', 100),
    ('MG1', 'B-01', 'Scaffale B ripiano 1', 50), ('MG1', 'RIC', 'Area ricevimento', 1000), ('MG2', 'E-01', 'Deposito fila 1', 200);
insert into MGEsercizio values ('2025', 'Esercizio 2025', '2025-01-01 00:00:00', '2025-12-31 00:00:00', 1), ('2026', 'Esercizio 2026', '2026-01-01 00:00:00', '2026-12-31 00:00:00', 0);
insert into MGGiac values ('2026', 'OLIO1L', 'MG1', 'A-01', 'L2601', null, 40), ('2026', 'OLIO1L', 'MG1', 'A-02', 'L2602', null, 60),
    ('2026', 'OLIO1L', 'MG1', 'A-01', 'L2599', null, 0), ('2026', 'PASTA500', 'MG1', 'A-02', 'P100', 'SC-FON-01', 30),
    ('2026', 'CAFFE250', 'MG1', 'B-01', null, null, 50), ('2026', 'ZUCCHERO', 'MG2', 'E-01', null, null, 120),
    ('2026', 'PASTA500', 'MG1', 'RIC', 'P100', null, 48);
insert into xMOBC values ('GS1-128', 'GS1-128 articolo, lotto e quantità', 1, 'GS1', 1, 1), ('Ean13 ', 'EAN 13 articolo', 2, 'EAN', 0, 2),
    ('SSCC', 'Etichetta collo SSCC', 1, 'GS1', 0, 3);
insert into xMOBCStruttura values ('GS1-128', 'GTIN', 1, 'Cd_AR', '01', 14, 14), ('GS1-128', 'LOTTO', 2, 'Cd_ARLotto', '10', 1, 20),
    ('GS1-128', 'QTA', 3, 'Quantita', '37', 1, 8), ('Ean13 ', 'EAN ', 1, 'Cd_AR', '', 13, 13), ('Ean13 ', 'PREZZO', 2, 'Prezzo', '', 0, 5),
    ('SSCC', 'SSCC', 1, 'Sscc', '00', 18, 18);
insert into xMODOBC values ('DDF', 'GS1-128', 1), ('DDF', 'Ean13 ', 2), ('DDT', 'SSCC', 1);
insert into DODOPrel values ('DDT', 'OVC'), ('DDF', 'OFF'), ('PRL', 'OVC');
insert into DO values ('OVC', 'Ordine cliente', null, 'C', 0, null), ('OFF', 'Ordine fornitore', null, 'F', 0, null);
insert into DOTes values (101, 'OVC', 501, '2026-12-01 00:00:00', '2026-12-15 00:00:00', 'C0001', 'D0001', 'SC-FON-01', 'MG1', null, 'SP-01', 'LC-01', 'Consegna mattina', 1),
    (102, 'OVC', 502, '2026-12-02 00:00:00', '2026-12-15 00:00:00', 'C0001', 'D0001', null, 'MG1', null, 'SP-01', 'LC-01', 'Scaricare sul retro', 1),
    (103, 'OVC', 503, '2026-12-03 00:00:00', null, 'C0001', 'D0002', null, 'MG1', null, 'SP-02', null, null, 0),
    (104, 'OVC', 504, '2026-12-04 00:00:00', '2026-12-18 00:00:00', 'C0002', 'D0003', 'SC-COL-01', 'MG1', null, 'SP-02', 'LC-02', null, 0),
    (105, 'OFF', 901, '2026-11-28 00:00:00', '2026-12-10 00:00:00', 'F0001', null, null, null, 'MG1', null, null, null, 1);
insert into DORig values (1001, 101, 1, 'OLIO1L', 'PZ', null, 'MG1', null, null, null, 12, 12), (1002, 101, 2, 'PASTA500', 'PZ', null, 'MG1', null, null, null, 24, 24),
    (1003, 102, 1, 'CAFFE250', 'PZ', null, 'MG1', null, null, null, 10, 10), (1004, 103, 1, 'OLIO1L', 'PZ', null, 'MG1', null, null, null, 6, 0),
    (1005, 104, 1, 'CAFFE250', 'PZ', null, 'MG1', null, null, null, 20, 20), (1006, 105, 1, 'OLIO1L', 'CT', null, null, null, 'MG1', null, 10, 10);
insert into Sscc values ('380123450000000017', 'OLIO1L', 'L2601', 12), ('380123450000000024', 'PASTA500', 'P100', 24);
insert into xMORL (Id_xMORL, Terminale, Cd_Operatore, Cd_DO, DataDoc, Cd_CF, Cd_MG_A, Stato) values (1, 'TERM02', 'LUCA', 'DDF', '2026-12-10 00:00:00', 'F0002', 'MG1', 0);
insert into xMORLRig (Id_xMORL, Cd_AR, Cd_MG_A, Cd_MGUbicazione_A, Cd_ARLotto, Cd_ARMisura, UMFatt, Quantita) values (1, 'PASTA500', 'MG1', 'RIC', 'P100', 'PZ', 1, 48);
insert into xMOCodSpe values ('SP-01', 'Giro Bergamo mattina', '2026-12-15 00:00:00', 'TRASP1'), ('SP-02', 'Giro Brescia', '2026-12-16 00:00:00', 'TRASP2');
insert into xListaCarico values ('LC-01', 'Carico Bianchi 15/12', '2026-12-15 00:00:00', 'FG123AB'), ('LC-02', 'Carico Verdi 18/12', '2026-12-18 00:00:00', 'EX456CD');
insert into xMOUniLog values ('EPAL', 'Pallet EPAL 80x120', 25, 15, 120, 80), ('CART', 'Cartone 40x30', 0.5, 30, 40, 30);
insert into MGUbicazione values ('MG2', 'E-02', 'Deposito fila 2', 100), ('MG2', 'E-03', 'Deposito fila 3', 100), ('MG2', 'E-RIC', 'Deposito ricevimento', 500);
insert into MGGiac values ('2026', 'CAFFE250', 'MG2', 'E-RIC', null, null, 30), ('2026', 'ZUCCHERO', 'MG2', 'E-03', null, null, 15), ('2026', 'CAFFE250', 'MG2', 'E-03', null, null, 5);
insert into DOTes values (106, 'DDF', 77, '2026-12-11 00:00:00', null, 'F0002', null, null, null, 'MG2', null, null, null, 0);
insert into DORig values (1007, 106, 1, 'CAFFE250', 'PZ', null, null, null, 'MG2', 'E-RIC', 30, 0);
-- Production: bottling activities on lines L01 and L02, their materials in the production store MG3.
insert into AR values ('BOTTIGLIA', 'Bottiglia vetro 1 l', 'PZ', 0, 0), ('TAPPO', 'Tappo a vite', 'PZ', 0, 1);
insert into ARARMisura values ('BOTTIGLIA', 'PZ', 'V', 1, 1), ('TAPPO', 'PZ', 'V', 1, 1), ('TAPPO', 'CF', 'A', 100, 2);
insert into ARLotto values ('TAPPO', 'T01', '2028-12-31 00:00:00');
insert into MG values ('MG3', 'Reparto produzione');
insert into MGUbicazione values ('MG3', 'P-01', 'Scorte produzione', 5000), ('MG3', 'L01', 'Bordo linea confezionamento', 500), ('MG3', 'L02', 'Bordo linea etichettatura', 500);
insert into MGGiac values ('2026', 'BOTTIGLIA', 'MG3', 'P-01', null, null, 300), ('2026', 'TAPPO', 'MG3', 'P-01', 'T01', null, 1000);
insert into PRBLAttivita values (1, 'OLIO1L', 120, 'L01', 'IMB1', 'MG3', 'L01'), (2, 'OLIO1L', 60, 'L02', 'ETI1', 'MG3', 'L02');
insert into PRBLMateriale values (11, 1, 'BOTTIGLIA', 'PZ', 1), (12, 1, 'TAPPO', 'PZ', 1), (21, 2, 'BOTTIGLIA', 'PZ', 1), (22, 2, 'TAPPO', 'PZ', 1);
-- The print listener of STAMPA1 runs on PC-SPEDIZIONI; its stand-in listens at 127.0.0.1:9100.
insert into xMOListenerDevice values ('STAMPA1', 'PC-SPEDIZIONI', 'PC ufficio spedizioni', '127.0.0.1', 9100), ('STAMPA2', 'PC-BANCHINA', 'PC banchina', '127.0.0.1', 9101);
insert into xMOListenerModulo values ('STAMPA1', 'DDT', 'DDT cliente A4', 2), ('STAMPA1', 'SPE', 'Lettera di vettura', 1), ('STAMPA2', 'DDT', 'DDT cliente banchina', 1);
