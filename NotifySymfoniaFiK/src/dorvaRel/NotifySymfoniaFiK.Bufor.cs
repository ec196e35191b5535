using System;
using System.Globalization;
using INotify.StatementExportNotify;
using ITransaction.Extensions;
using MxBtbase;

namespace dorvaRel
{
	/// <summary>
	/// Zapis wyciągów do buforów Symfonii FK: nagłówek wyciągu (buf_dokum), zapisy operacji (buf_zapisy) i kursy walut (kursy).
	/// </summary>
	public partial class NotifySymfoniaFiK
	{
		/// <summary>
		/// Zwraca identyfikator wyciągu o numerze wynikającym z daty; brakujący wyciąg zakłada w buforze.
		/// </summary>
		private int GetWyciagId(MxBtbase.BtDatabase db, DateTime data)
		{
			string numerWyciagu = FormatujNumerWyciagu(data, NotifySettings.BankStatementNumber);
			BtRecordset dok = new BtRecordset { BtDatabase = db };
			OpenBufDokum(db, dok);
			try
			{
				dok.SetKey("nrdok");
				dok.set_KeyField(0, numerWyciagu);
				if (dok.GetRec(BO.GETEQ) == 0)
					return Convert.ToInt32(dok["id"]);

				if (!NotifySettings.CreateBankStatement)
					throw new Exception(GateName + ": Brak wyciągu " + numerWyciagu + " w buforze, a zakładanie wyciągów jest wyłączone.");

				int id = 1;
				dok.SetKey("id");
				if (dok.GetRec(BO.GETLAST) == 0)
					id = Convert.ToInt32(dok["id"]) + 1;

				dok.ClearRecord();
				dok["id"] = id;
				dok["wzorzec"] = NotifySettings.WzorzecDokumentu == "WBW" ? DEF_DOK_WBW_WZORZEC : DEF_DOK_WB_WZORZEC;
				dok["symbol"] = NotifySettings.SymbolDokumentu;
				dok["nrdok"] = numerWyciagu;
				dok["datadok"] = data.Date;
				dok["konto"] = NotifySettings.KontoKsiegowe;
				dok["sumawn"] = 0m;
				dok["sumama"] = 0m;
				if (dok.Insert() != 0)
					throw new Exception(GateName + ": Błąd zapisu wyciągu w buforze: " + dok.ErrorDesc());
				return id;
			}
			finally
			{
				dok.Close();
			}
		}

		/// <summary>
		/// Dopisuje operację do wyciągu: rachunek bankowy i konto przeciwne (z mapowania kontrahentów albo techniczne).
		/// </summary>
		private void InsertTransaction(MxBtbase.BtDatabase db, int idWyciag, ITransaction.ITransaction transakcja)
		{
			string kontoPrzeciwne = NotifySettings.KontoKontrahentowTechniczne;
			string kontoMapowane, typPodmiotu;
			if (GetPodmiotByAccountMapping(transakcja, NotifySettings.ContractorAccountMapping, out kontoMapowane, out typPodmiotu))
			{
				kontoPrzeciwne = NotifySettings.MapujBezposrednioNaKontoKsiegowe
					? kontoMapowane
					: (transakcja.TransactionAmount >= 0 ? NotifySettings.KontoKontrahentowOdbiorcy : NotifySettings.KontoKontrahentowDostawcow).Replace("X", kontoMapowane);
			}

			string opis = NotifySettings.ImportOnlyPaymentDetails ? transakcja.GetPaymentDetails() : transakcja.GetSingleLineDescription();
			if (!NotifySettings.ImportWithoutAccountNo && !string.IsNullOrEmpty(transakcja.TransactionPartnerAccountNoVirtual))
				opis = transakcja.TransactionPartnerAccountNoVirtual + " " + opis;
			if (NotifySettings.ImportWithNoteData && !string.IsNullOrEmpty(transakcja.TransactionNote))
				opis = opis + " " + transakcja.TransactionNote;

			string waluta = _a.AccountCurrency.ToUpper();
			decimal kwota = Math.Abs(transakcja.TransactionAmount);
			decimal kurs = 1.0m;
			string tabelaKursu = "";
			if (waluta != "PLN" && NotifySettings.TypKursu != (int)TypKursu.Brak)
				kurs = GetKursWaluty(db, waluta, transakcja.TransactionBookingDate, out tabelaKursu);

			BtRecordset zapis = new BtRecordset { BtDatabase = db };
			OpenBufZapisy(db, zapis);
			try
			{
				int id = 1;
				zapis.SetKey("id");
				if (zapis.GetRec(BO.GETLAST) == 0)
					id = Convert.ToInt32(zapis["id"]) + 1;

				int lp = 1;
				zapis.SetKey("iddok");
				zapis.set_KeyField(0, idWyciag);
				for (short r = zapis.GetRec(BO.GETEQ); r == 0 && Convert.ToInt32(zapis["iddok"]) == idWyciag; r = zapis.GetRec(BO.GETNEXT))
					lp++;

				zapis.ClearRecord();
				zapis["id"] = id;
				zapis["iddok"] = idWyciag;
				zapis["lp"] = lp;
				zapis["datazap"] = transakcja.TransactionBookingDate.Date;
				// Wpływ: rachunek bankowy po stronie Wn, konto przeciwne po Ma; wypływ odwrotnie.
				zapis["kontown"] = transakcja.TransactionAmount >= 0 ? NotifySettings.KontoKsiegowe : kontoPrzeciwne;
				zapis["kontoma"] = transakcja.TransactionAmount >= 0 ? kontoPrzeciwne : NotifySettings.KontoKsiegowe;
				zapis["kwota"] = Math.Round(kwota * kurs, 2);
				zapis["kwotawal"] = kwota;
				zapis["waluta"] = waluta;
				zapis["kurs"] = kurs;
				zapis["tabelakursu"] = tabelaKursu;
				zapis["opis"] = opis.Length > 255 ? opis.Substring(0, 255) : opis;
				if (zapis.Insert() != 0)
					throw new Exception(GateName + ": Błąd zapisu operacji w buforze: " + zapis.ErrorDesc());
			}
			finally
			{
				zapis.Close();
			}
		}

		/// <summary>
		/// Kurs waluty wybranego typu z ostatniego dnia roboczego przed datą operacji (ostatni znany do tego dnia).
		/// </summary>
		private decimal GetKursWaluty(MxBtbase.BtDatabase db, string waluta, DateTime dataOperacji, out string tabelaKursu)
		{
			DateTime dataKursu = GetWorkingDay(dataOperacji.Date.AddDays(-1));
			tabelaKursu = NotifySettings.TabelaKursuSymbol
				.Replace("{NBP-1D}", GetWorkingDays(new DateTime(dataKursu.Year, 1, 1), dataKursu).ToString().PadLeft(3, '0'))
				.Replace("{yyyy}", dataKursu.ToString("yyyy", CultureInfo.InvariantCulture));

			BtRecordset kursy = new BtRecordset { BtDatabase = db };
			OpenBufKursy(db, kursy);
			try
			{
				decimal? kurs = null;
				DateTime dataZnaleziona = DateTime.MinValue;
				kursy.SetKey("waluta");
				kursy.set_KeyField(0, waluta);
				for (short r = kursy.GetRec(BO.GETEQ); r == 0 && Convert.ToString(kursy["waluta"]) == waluta; r = kursy.GetRec(BO.GETNEXT))
				{
					DateTime d = Convert.ToDateTime(kursy["data"]);
					if (Convert.ToInt32(kursy["typ"]) == NotifySettings.TypKursu && d <= dataKursu && d >= dataZnaleziona)
					{
						kurs = Convert.ToDecimal(kursy["kurs"]);
						dataZnaleziona = d;
					}
				}
				if (kurs == null)
					throw new Exception(GateName + ": Brak kursu waluty " + waluta + " na dzień " + dataKursu.ToString("dd-MM-yyyy"));
				return kurs.Value;
			}
			finally
			{
				kursy.Close();
			}
		}

		/// <summary>
		/// Przelicza sumy wpływów (Wn rachunku) i wypływów (Ma rachunku) wyciągu z jego zapisów.
		/// </summary>
		private void UpdateWyciagSumy(MxBtbase.BtDatabase db, int idWyciag)
		{
			if (idWyciag == -1)
				return;
			try
			{
				decimal wplywy = 0m, wyplywy = 0m;
				BtRecordset zapis = new BtRecordset { BtDatabase = db };
				OpenBufZapisy(db, zapis);
				try
				{
					zapis.SetKey("iddok");
					zapis.set_KeyField(0, idWyciag);
					for (short r = zapis.GetRec(BO.GETEQ); r == 0 && Convert.ToInt32(zapis["iddok"]) == idWyciag; r = zapis.GetRec(BO.GETNEXT))
					{
						if (Convert.ToString(zapis["kontown"]) == NotifySettings.KontoKsiegowe)
							wplywy += Convert.ToDecimal(zapis["kwota"]);
						else
							wyplywy += Convert.ToDecimal(zapis["kwota"]);
					}
				}
				finally
				{
					zapis.Close();
				}

				BtRecordset dok = new BtRecordset { BtDatabase = db };
				OpenBufDokum(db, dok);
				try
				{
					dok.SetKey("id");
					dok.set_KeyField(0, idWyciag);
					if (dok.GetRec(BO.GETEQ) == 0)
					{
						dok["sumawn"] = wplywy;
						dok["sumama"] = wyplywy;
						if (dok.Update() != 0)
							throw new Exception(dok.ErrorDesc());
					}
				}
				finally
				{
					dok.Close();
				}
			}
			catch (Exception ex)
			{
				HandleUpdateStatementSummaryException(ex);
			}
		}
	}
}
