/*
 * Books a transaction's payment against an order row held in a SQL Server database, as one
 * implementation of the AutoOrderBooking base class. UpdateReceivedPaymentData first works out the
 * target status from the booking rules' section mappings. Then, inside one SQL transaction, it
 * moves the order to that status and, when the rules ask for it, writes the remaining balance and
 * inserts a row into [PlatnosciDokumentow]. AddHistoryLogEntry separately writes a note row tied
 * to the order, first creating the [NaglowkiEncji] header the note needs. Both methods use the
 * inherited connection string and operator fields, and each opens and commits its own transaction.
 */
using IAutoOrderBooking;
using IAutoOrderBooking.Interface;
using ITransaction;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;

namespace dorvaRel
{
    /// <summary>
    /// Works on the order tables directly through SqlClient; which steps run is decided by the
    /// inherited BookingRules.
    /// </summary>
    public class SelloNXAutoOrderBooking : IAutoOrderBooking.AutoOrderBooking
    {
        private NotifySelloNX _notifySelloNX;

        public SelloNXAutoOrderBooking(NotifySelloNX notifySelloNX) 
        {

            _notifySelloNX = notifySelloNX;
        }
        /// <summary>
        /// Fixed label identifying this implementation among booking systems.
        /// </summary>
        public override string BookingSystem
        {
            get
            {
                return "Sello NX";
            }
        }

        /// <summary>
        /// Returns true once the commit succeeds; a failure inside the transaction rolls it back
        /// and rethrows, so callers get either true or an exception, never false.
        /// </summary>
        public override bool UpdateReceivedPaymentData(IOrder order, ITransaction.ITransaction transaction, decimal amount)
        {
            // The order's status is a numeric id held as a string; a non-numeric value throws
            // here, before any connection is opened.
            int statusPrzed = int.Parse(order.OrderStatus);
            int statusPo = statusPrzed;
            // With no mappings the status stays as read, so the status update below is skipped.
            // Otherwise Single needs exactly one mapping whose SectionBeforeBooking equals the
            // current status text, and it throws if none or several match. Example: status "3"
            // with a mapping from 3 to 7 gives statusPo 7.
            if (BookingRules.BookingSectionMappings.Count > 0)
            {
                statusPo = int.Parse((from w in this.BookingRules.BookingSectionMappings
                                      where w.SectionBeforeBooking == order.OrderStatus
                                      select w.SectionAfterBooking).Single()
                                      );
            }

            // Connection and transaction live only for this call; both SQL steps share the
            // transaction, so either both land or neither does.
            using (SqlConnection connection = new SqlConnection(_connectionString))
            {
                connection.Open();
                var sqlTransaction = connection.BeginTransaction();
                try
                {
                    // Equal before and after values mean there is nothing to move, so neither the
                    // order nor its header is touched.
                    if (statusPo != statusPrzed)
                    {
                        var command = connection.CreateCommand();
                        command.Transaction = sqlTransaction; ;
                        // The batch first reads the order's header id. It then updates the status
                        // only while the row still holds statusPrzed, so a status changed
                        // elsewhere in the meantime is left alone. The header's change stamp and
                        // operator are written either way.
                        command.CommandText = @"
DECLARE @Naglowek_id int 
SELECT @Naglowek_id = Naglowek_id FROM [ModelDanychContainer].[ZamowieniaWysylkowe] WHERE Id = @Id

UPDATE 
    [ModelDanychContainer].[ZamowieniaWysylkowe]
SET 
    [Status_Id] = @statusPo
WHERE 
    ([Id] = @Id) 
AND 
    ([Status_Id] = @statusPrzed)

UPDATE 
    [ModelDanychContainer].[NaglowkiEncji]
SET 
    [Zmieniono] = @Zmieniono,
    [ZmienionoOperatorId] = @ZmienionoOperatorId,
    [ZmienionoOperatorNazwa] = @ZmienionoOperatorNazwa
WHERE 
    ([Id] = @Naglowek_id)
";
                        // order.Id is parsed to int; a non-numeric id throws and the catch rolls
                        // back.
                        command.Parameters.AddWithValue("@Id", int.Parse(order.Id));
                        command.Parameters.AddWithValue("@statusPrzed", statusPrzed);
                        command.Parameters.AddWithValue("@statusPo", statusPo);
                        DateTimeOffset tmpZmieniono = (DateTimeOffset)DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Utc);
                        command.Parameters.AddWithValue("@Zmieniono", tmpZmieniono);
                        command.Parameters.AddWithValue("@ZmienionoOperatorId", _operatorGuid);
                        command.Parameters.AddWithValue("@ZmienionoOperatorNazwa", _operatorName);
                        command.ExecuteNonQuery();
                    }

                    // The balance and payment row are written only when the rules ask for them,
                    // whether or not the status moved.
                    if (BookingRules.MarkTransactionAsPaid)
                    {
                        var docsCommand = connection.CreateCommand();
                        docsCommand.Transaction = sqlTransaction;
                        // The batch updates the balance and header first, then looks up an active
                        // [FormyPlatnosci] row by the configured name. If none matches, RAISERROR
                        // at severity 16 makes ExecuteNonQuery throw, and the catch rolls back the
                        // updates that already ran in this batch.
                        docsCommand.CommandText = @"
DECLARE @Naglowek_id int 
SELECT @Naglowek_id = Naglowek_id FROM [ModelDanychContainer].[ZamowieniaWysylkowe] WHERE Id = @Id

UPDATE 
    [ModelDanychContainer].[ZamowieniaWysylkowe]
SET 
    [PozostaloDoZaplaty] = @PozostaloDoZaplaty
WHERE 
    ([Id] = @Id) 

UPDATE 
    [ModelDanychContainer].[NaglowkiEncji]
SET 
    [Zmieniono] = @Zmieniono,
    [ZmienionoOperatorId] = @ZmienionoOperatorId,
    [ZmienionoOperatorNazwa] = @ZmienionoOperatorNazwa
WHERE 
    ([Id] = @Naglowek_id)


DECLARE @FormaPlatnosci_Id int
SELECT @FormaPlatnosci_Id = Id FROM [ModelDanychContainer].[FormyPlatnosci] WHERE (Nazwa = @FormaPlatnosciNazwa) AND (Aktywna = 1)

IF (@FormaPlatnosci_Id) IS NULL
BEGIN
	RAISERROR('Brak podanej definicji formy płatności (%s)',16,1, @FormaPlatnosciNazwa);
END;


INSERT [ModelDanychContainer].[PlatnosciDokumentow]
(
[NotaKsiegowaId], 
[ZamowienieWysylkoweId], [KwotaDokumentu], [KwotaPlatnosci], [RodzajPlatnosci], 
[Termin], [TerminDni], [RodzajZaplaty], 
[Data], [Czas], 
[DokumentId], 
[NadplataDokumentu], 
[NadplataPlatnosci], 
[LP], [OdbiorSprzedazyId], 
[Procent], [IdentyfikatorPlatnosci], [IdentyfikatorStatusuPlatnosci], [Przepisana], 
[DanePlatnosciZSerwisu_Id], 
[PozycjaHarmonogramuRozrachunku_Id], 
[FormaPlatnosci_Id], 
[CentrumGromadzeniaFinansow_Id], [PodmiotCesjiPracownika_Id]
)
VALUES 
(
NULL, 
@ZamowienieWysylkoweId, @KwotaDokumentu, @KwotaPlatnosci, @RodzajPlatnosci, 
NULL, NULL, NULL, 
@Data, @Czas, 
NULL, 
@NadplataDokumentu, @NadplataPlatnosci,
NULL, NULL, 
@Procent, @IdentyfikatorPlatnosci, @IdentyfikatorStatusuPlatnosci, @Przepisana, 
NULL, NULL, 
@FormaPlatnosci_Id, 
NULL, NULL
)
";
                        docsCommand.Parameters.AddWithValue("@Id", int.Parse(order.Id));
                        // Amount still due is the order value minus this payment: 1000.00 less
                        // 250.00 leaves 750.00. A null order value is written as null. The amount
                        // is not clamped, so a payment larger than the order stores a negative
                        // figure.
                        docsCommand.Parameters.AddWithValue("@PozostaloDoZaplaty", order.OrderValue == null ? null : (Decimal?)(order.OrderValue.GetValueOrDefault() - amount));
                        DateTimeOffset tmpZmieniono = (DateTimeOffset)DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Utc);
                        docsCommand.Parameters.AddWithValue("@Zmieniono", tmpZmieniono);
                        docsCommand.Parameters.AddWithValue("@ZmienionoOperatorId", _operatorGuid);
                        docsCommand.Parameters.AddWithValue("@ZmienionoOperatorNazwa", _operatorName);
                        // This configured name must match an active row for the lookup in the
                        // batch to find a payment method id.
                        docsCommand.Parameters.AddWithValue("@FormaPlatnosciNazwa", BookingRules.PaymentMethodName);
                        docsCommand.Parameters.AddWithValue("@ZamowienieWysylkoweId", int.Parse(order.Id));
                        // Document and payment amounts are both the booked amount, and both
                        // overpayment columns are zero, so the row records an exact payment of
                        // that amount.
                        docsCommand.Parameters.AddWithValue("@KwotaDokumentu", amount);
                        docsCommand.Parameters.AddWithValue("@KwotaPlatnosci", amount);
                        docsCommand.Parameters.AddWithValue("@RodzajPlatnosci", 2);
                        // The booking date is split in two: the date part goes to [Data] and the
                        // time of day to [Czas].
                        docsCommand.Parameters.AddWithValue("@Data", transaction.TransactionBookingDate.Date);
                        docsCommand.Parameters.AddWithValue("@Czas", transaction.TransactionBookingDate.TimeOfDay);
                        docsCommand.Parameters.AddWithValue("@NadplataDokumentu", 0.0m);
                        docsCommand.Parameters.AddWithValue("@NadplataPlatnosci", 0.0m);
                        // Share of the order value covered by this payment, as a percentage to two
                        // places: 250.00 of 1000.00 gives 25.00, and 1 of 3 gives 33.33.
                        docsCommand.Parameters.AddWithValue("@Procent", Math.Round((amount) / order.OrderValue.Value * 100.0m, 2));
                        // Empty identifiers and Przepisana 0 are written as fixed values for every
                        // booked payment.
                        docsCommand.Parameters.AddWithValue("@IdentyfikatorPlatnosci", "");
                        docsCommand.Parameters.AddWithValue("@IdentyfikatorStatusuPlatnosci", "");
                        docsCommand.Parameters.AddWithValue("@Przepisana", 0);
                        docsCommand.ExecuteNonQuery();
                    }
                    // Commit runs only after both optional steps succeed; reaching it returns true
                    // even when neither step ran.
                    sqlTransaction.Commit();
                    return true;
                }
                catch (Exception)
                {
                    if (sqlTransaction != null)
                    {
                        // Undoes every statement of this call before the exception is passed on
                        // unchanged.
                        sqlTransaction.Rollback();
                    }
                    throw;
                }
            }
        }

        public override void UpdateDeliveryCostOverPayment(IOrder order, ITransaction.ITransaction transaction)
        {
        }

        /// <summary>
        /// Writes the note only when a note template is configured; a null or empty template means
        /// no database access at all.
        /// </summary>
        public override void AddHistoryLogEntry(IOrder order, ITransaction.ITransaction transaction)
        {
            if (!string.IsNullOrEmpty(this.BookingRules.BookedOrderExternalNoteTemplate))
            {
                var orderExternalNote = GetBookedOrderExternalNote(order, transaction);
                using (SqlConnection connection = new SqlConnection(_connectionString))
                {
                    connection.Open();
                    // Header and note are inserted in one transaction and committed together at
                    // the end.
                    var sqlTransaction = connection.BeginTransaction();
                    var insertHeadersCommand = connection.CreateCommand();
                    insertHeadersCommand.Transaction = sqlTransaction;
                    // Creates the header row the note needs and, in the same batch, selects its
                    // new identity through scope_identity, so only the row inserted here is
                    // returned.
                    insertHeadersCommand.CommandText = @"
insert [ModelDanychContainer].[NaglowkiEncji](
[Usunieto], [UsunietoOperatorId], [UsunietoOperatorNazwa], [UsunietoSupervisorId], [UsunietoSupervisorNazwa], 
[Utworzono], [UtworzonoOperatorId], [UtworzonoOperatorNazwa], 
[UtworzonoSupervisorId], [UtworzonoSupervisorNazwa], 
[WlascicielId], [WlascicielNazwa], 
[Zmieniono], [ZmienionoOperatorId], [ZmienionoOperatorNazwa], 
[ZmienionoSupervisorId], [ZmienionoSupervisorNazwa])
values (null, null, null, null, null, @0, @1, @2, null, null, @3, @4, @5, @6, @7, null, null)
select [Id]
from [ModelDanychContainer].[NaglowkiEncji]
where @@ROWCOUNT > 0 and [Id] = scope_identity()
";
                    // One timestamp and one operator fill the created, owner and changed columns
                    // alike, so a new header shows identical created and changed stamps.
                    DateTimeOffset tmpZmieniono = (DateTimeOffset)DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Utc);
                    insertHeadersCommand.Parameters.AddWithValue("@0", tmpZmieniono);
                    insertHeadersCommand.Parameters.AddWithValue("@1", _operatorGuid);
                    insertHeadersCommand.Parameters.AddWithValue("@2", _operatorName);
                    insertHeadersCommand.Parameters.AddWithValue("@3", _operatorGuid);
                    insertHeadersCommand.Parameters.AddWithValue("@4", _operatorName);
                    insertHeadersCommand.Parameters.AddWithValue("@5", tmpZmieniono);
                    insertHeadersCommand.Parameters.AddWithValue("@6", _operatorGuid);
                    insertHeadersCommand.Parameters.AddWithValue("@7", _operatorName);

                    // The selected identity comes back as an int and becomes the note's
                    // [Naglowek_Id].
                    int naglowekId = (int)insertHeadersCommand.ExecuteScalar();
                    var command = connection.CreateCommand();
                    command.Transaction = sqlTransaction;
                    // Only the text, flags, header and order link get values. Every other foreign
                    // key column is NULL, so the note is tied to the order through
                    // [ZamowienieWysylkowe_Id] alone.
                    command.CommandText = @"
INSERT [ModelDanychContainer].[KomentarzeNexo]
(
[Mobilny_ZdalneIdObiektuZrodlowego], [Mobilny_TworcaId], 
[Tresc], [ZserializowanaTresc], [DodanyAutomatycznie], [Usuniety], [NazwaPowiazanego], [TypPowiazanego], [CzyPrywatny], 
[InformacjeDodatkowe], [Mobilny_ZmianaKomentarzaDoZsynchronizowania_Id], [RegulaAutomatyzacjiZrodlowa_Id], 
[Naglowek_Id], 
[PoziomCen_Id], [Podmiot_Id], [Cennik_Id], [Dokument_Id], 
[Asortyment_Id], [Model_Id], [Promocja_Id], [CennikUslug_Id], [Dzialanie_Id], [Zasob_Id], [Pojazd_Id], [SrodekTrwaly_Id], [ElementWyposazenia_Id], [RezerwacjaZasobu_Id], [SerwisowaneUrzadzenie_Id], 
[DowodWewnetrzny_Id], [DokumentDoKsiegowania_Nr], [ZapisKsiegowy_Id], [BazowyDokumentKsiegowy_Id], [NotaKsiegowa_Id], [Rozrachunek_Id], [Ekwiwalent_Id], [Wynagrodzenie_Id], [UmowaPracownicza_Id], 
[WiadomoscPocztowa_Id], [ProcesOfertowy_Id], [ZlecenieSerwisowe_Id], [DokumentWindykacyjny_Id], [UmowaKliencka_Id], [ZgloszenieKlienta_Id], [ZestawKlientow_Id], [Proces_Id], [ZapisWRejestrzeUslug_Id], 
[TransakcjaWRejestrzeUslug_Id], [WiadomoscSMS_Id], [JednolityPlikKontrolny_Id], [Deklaracja_Id], [DeklaracjaZUS_Id], [PaczkaJednolitychPlikowKontrolnych_Id], [BazowyZapisWEwidencjiVAT_Id], [ZbiorZapisowWEwidencjiVAT_Id], [PieczecVAT_Id], [SchematImportu_Id], [DefinicjaKontaKsiegowego_Id], [KartotekaKsiegowa_Id], [PieczecKsiegowa_Id], [DefinicjaSprawozdaniaFinansowego2_Id], [SprawozdanieFinansowe2_Id], [WyliczoneSprawozdanieFinansowe2_Id], [ZbiorczaWysylkaDeklaracji_Id], [RachunekZaPrzejazd_Id], [Przejazd_Id], [RyczaltZaPrzejazdy_Id], [NaliczenieKosztuEksploatacjiPojazdu_Id], [OperacjaST_Id], [OperacjaAMZ_Id], [RozliczenieWlascicielskie_Id], [DyspozycjaBankowa_Id], [PrzeplywFinansowy_Id], [WyciagBankowy_Id], [RaportKasowy_Id], [SesjaRozliczeniowa_Id], [DokumentKKD_Id], [Remanent_Id], [KorektaKosztow_Id], [Inwentaryzacja_Id], [SpisInwentaryzacyjny_Id], [WysylkaSprawozdanFinansowych_Id], [Kompensata_Id], [TabelaKursowWalut_Id], [RaportDobowy_Id], [AbsencjaWlascicielska_Id], [ZbiorczeNaliczenieDokumentow_Id],[ZapisWEwidencjiVATOSS_Id], 
[ZamowienieWysylkowe_Id], 
[DokumentElektroniczny_Id], [DeklaracjaIntrastat_Id], [ListaWynagrodzen_Id], [DefinicjaListyPlac_Id], [SkladnikPlacowy_Id], [ZapisWECP_Id], [AwariaSerwisuZewnetrznego_Id], [RaportPPK_Id], [ZbiorZapisowWEwidencjiVATOSS_Id], [OfertaInternetowa_Id], [ListaWysylkowa_Id], [RegulaAutomatyzacji_Id], [UrzadzenieZewnetrzne_Id], [OdbiorSprzedazy_Id], [Paragon_Id], [SesjaKasowa_Id], [Cesja_Id], [NotaKorygujaca_Id], [SumarycznaECP_Id], [WypadekPrzyPracy_Id], [RozliczenieMiedzyokresowe_Id], [NaliczenieRozliczeniaMiedzyokresowego_Id], [SprawozdanieFinansowe_Id], [DefinicjaSprawozdaniaFinansowego_Id], [PotracenieKomornicze_Id], [SplataPotraceniaKomorniczego_Id], [WynagrodzenieStawkowe_Id], [Naliczenie_Id], [Delegacja_Id], [NadplataSkladekSpolecznych_Id], [RozliczenieOddelegowania_Id], [KartaKosztowWynagrodzen_Id]
)

VALUES 
(
NULL, NULL, 
@Tresc, @ZserializowanaTresc, @DodanyAutomatycznie, @Usuniety, @NazwaPowiazanego, @TypPowiazanego, @CzyPrywatny, 
NULL, NULL, NULL, 
@Naglowek_Id, 
NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL,
@ZamowienieWysylkowe_Id, 
NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL
)
";
                    // The same note text goes into both the plain and the serialized content
                    // columns.
                    command.Parameters.AddWithValue("@Tresc", orderExternalNote);
                    command.Parameters.AddWithValue("@ZserializowanaTresc", orderExternalNote);
                    command.Parameters.AddWithValue("@DodanyAutomatycznie", 0);
                    command.Parameters.AddWithValue("@Usuniety", 0);
                    // The order's OrderItem is stored as the related object's name, with a fixed
                    // type label beside it.
                    command.Parameters.AddWithValue("@NazwaPowiazanego", order.OrderItem);
                    command.Parameters.AddWithValue("@TypPowiazanego", "Zamówienie wysyłkowe");
                    command.Parameters.AddWithValue("@CzyPrywatny", 0);
                    command.Parameters.AddWithValue("@Naglowek_Id", naglowekId);
                    // order.Id is parsed again to link the note to the order row; a non-numeric id
                    // throws before the commit.
                    command.Parameters.AddWithValue("@ZamowienieWysylkowe_Id", int.Parse(order.Id));
                    command.ExecuteNonQuery();
                    // Nothing from this method is kept in the database until this commit.
                    sqlTransaction.Commit();
                }
            }
        }
    }
}
