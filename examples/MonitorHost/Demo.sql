-- Impianto di prova del Monitor, sopra il catalogo di data/SmartLook.sql: rete 1 (driver SmartLoop verso il pannello
-- sostituto su 127.0.0.1:6000), centrale 1 (indirizzo 1, PIN 1234 chiesto a ogni comando), punto 1001 sulla mappa 1 e,
-- dietro il collegamento, sulla mappa 2. Lo stato "Allarme" del punto (gruppo 3, valore 3) apre la pagina e il suono.
INSERT INTO RETI (IDRete, Descrizione, TipoConnessione, PathDriver, OffsetPortIPC, Tipo, Par2) VALUES (1, 'Rete 1', '1-127.0.0.1:6000', '\Drivers\Driver_TalmenexSmartLoop.exe', 1, 1, '1#100#2000');
INSERT INTO CENTRALI (IDCentrale, Descrizione, Indirizzo, IDRete, Tipo, Pin, Pin_Richiesta) VALUES (1, 'Centrale 1', 1, 1, 1, 'zX7KO3pJ0rQ=', 1);
UPDATE GRUPPOTEMPLATECONTROLLI SET Blinking = 1, WarningPage = 1, Page = '\Pages\110_11003_4.htm', Sound = 'Wav\allarme.wav'
  WHERE IDGruppoTemplate = 110 AND IDGruppoControllo = 11003 AND IDControllo = 4;
INSERT INTO MAPPE (IDMappa, Descrizione, PathImg, URL) VALUES (1, 'Piano terra', '\Maps\NoIMG.jpg', ''), (2, 'Primo piano', '\Maps\NoIMG.jpg', '');
INSERT INTO OGGETTI (IDOggetto, IDMappa, IDTemplate, IDRete, IDCentrale, Descrizione, DimW, DimH, PosX, PosY, Icon, PathImg) VALUES
  (1, 1, 101001, 1, 1, 'Rivelatore ingresso', 0.05, 0.05, 0.2, 0.3, '2\110\Punto', '\Objects\110_11003_1.bmp'),
  (2, 2, 101001, 1, 1, 'Rivelatore ingresso', 0.05, 0.05, 0.5, 0.5, '2\110\Punto', '\Objects\110_11003_1.bmp');
INSERT INTO LINKMAPPE (IDLink, IDMappaP, IDMappaF, DimW, DimH, PosX, PosY, Tipo, Descrizione) VALUES (1, 1, 2, 0.15, 0.08, 0.6, 0.1, '', 'Primo piano');
