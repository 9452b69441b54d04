/*
 * Fills in the display description of print items by looking up each item's PrintoutName in a
 * static table that maps printout names to text constants from Texts. The list overload applies
 * the single-item overload to every element in turn. The single-item overload never touches a
 * description that is already present, so it can be run again, or after another source has filled
 * some items, without losing text. A name that is not in the table leaves the description as it
 * was, which for a new PrintItem is the empty string set by its constructor.
 */
using System.Collections.Generic;
using EjViewer.Text;

namespace EjViewer.Data
{
    /// <summary>
    /// Has only static members: a lookup table and the two overloads that apply it, so it is used
    /// without creating an instance. The table is built once, when the class is first used.
    /// </summary>
    class PrintDescription
    {
        /// <summary>
        /// Updates the items in place and returns nothing; the list is not reordered or resized. A
        /// null list throws when the foreach starts, and a null element throws inside the
        /// single-item overload when its description is read.
        /// </summary>
        public static void AddDescription(List<PrintItem> printItems)
        {
            foreach (PrintItem printItem in printItems)
            {
                // Each item is handled on its own, so a name missing from the table on one item
                // does not stop later items from being filled.
                AddDescription(printItem);
            }
        }

        /// <summary>
        /// Sets PrintoutDescription from the table entry keyed by PrintoutName. The item changes
        /// only when its description is null or empty and its name is a key in the table; in every
        /// other case it is left exactly as passed in.
        /// </summary>
        public static void AddDescription(PrintItem printItem)
        {
            // A non-empty description takes precedence over the table, so text set elsewhere is
            // never overwritten. Null and empty are treated alike here, and both go on to the
            // lookup.
            if (!string.IsNullOrEmpty(printItem.PrintoutDescription))
                return;

            string printoutDescription;
            // TryGetValue avoids an exception for names not in the table, and the out value
            // reaches the item only on success. Keys are compared with the default ordinal,
            // case-sensitive comparer, so "RCPT" or "rcpt " does not match "rcpt". A null
            // PrintoutName makes TryGetValue throw ArgumentNullException, which is not caught
            // here.
            if (printDictionary.TryGetValue(printItem.PrintoutName, out printoutDescription))
                printItem.PrintoutDescription = printoutDescription;
        }

        /// <summary>
        /// Maps printout names, as held in PrintItem.PrintoutName, to display texts from Texts. The
        /// collection initializer calls Add for each entry, so a duplicate key would throw while
        /// the type is initialized and make every use of PrintDescription fail; check that a key is
        /// not already present before adding one. Several names share one text, for example the
        /// ".x" and ".z" variants of the same report, and "rep.set_datetim" and "rep.set_datetime".
        /// The empty-string key gives an item with an empty name an empty description. The field is
        /// public and mutable, so entries added at run time take part in later lookups.
        /// </summary>
        public static Dictionary<string, string> printDictionary = new Dictionary<string, string>()
        {
            {
                "", "" 
            },
			{
                "rcpt", Texts.TEXT_PARAGON
            },
            {
                "rep.day", Texts.TEXT_RAPORT_DOBOWY
            },
            {
                "rep.x", Texts.TEXT_RAPORT_FINANSOWY
            },
            {
                "package", Texts.TEXT_SPRZEDAZ_ZWROT
            },
            {
                "rep.set_vat", Texts.TEXT_USTAWIENIE_STAWEK
            },
            {
                "rep.serv.fmstat", Texts.TEXT_RAPORT_STANU_MODULU
            },
            {
                "rep.set_ram", Texts.TEXT_USTAWIENIE_DATY
            },
            {
                "rep.test_fiscal_memory", Texts.TEXT_TEST_PAMIECI_PROM
            },
            {
                "rep.konfig", Texts.TEXT_RAPORT_KONFIGURACJI
            },
            {
                "rep.dealer_sales.x", Texts.TEXT_RAPORT_SPRZEDAWCOW
            },
            {
                "rep.dealer_sales.z", Texts.TEXT_RAPORT_SPRZEDAWCOW
            },
            {
                "rep.item", Texts.TEXT_RAPORT_DANYCH_TOWAR
            },
            {
                "pay.in", Texts.TEXT_WPLATA
            },
            {
                "pay.out", Texts.TEXT_WYPLATA
            },
            {
                "rep.edit_card", Texts.TEXT_RAPORT_EDYCJI_KARTY
            },
            {
                "rep.item_stat", Texts.TEXT_RAPORT_STATYSTYCZNY_TOWAROW
            },
            {
                "rep.item_used", Texts.TEXT_RAPORT_TOWAROW_NIEUZYWANYCH
            },
            {
                "rep.package.x", Texts.TEXT_RAPORT_ZWROTOW_OPAK
            },
            {
                "rep.package.z", Texts.TEXT_RAPORT_ZWROTOW_OPAK
            },
            {
                "rep.sales_item.x", Texts.TEXT_RAPORT_SZCZEG_SPRZ
            },
            {
                "rep.sales_item.z", Texts.TEXT_RAPORT_SZCZEG_SPRZ
            },
            {
                "rep.sales_hour", Texts.TEXT_RAPORT_GODZINOWY
            },
            {
                "pay.in_first", Texts.TEXT_OTWARCIE_ZMIANY
            },
            {
                "rep.clerk.x", Texts.TEXT_STAN_KASY
            },
            {
                "rep.clerk.z", Texts.TEXT_ZAMKNIECIE_ZMIANY
            },
            {
                "rep.group.x", Texts.TEXT_RAPORT_SPRZ_WG_GRUP
            },
            {
                "rep.group.z", Texts.TEXT_RAPORT_SPRZ_WG_GRUP
            },
            {
                "rep.set_datetim", Texts.TEXT_ZMIANA_DATY
            },
            {
                "rep.set_datetime", Texts.TEXT_ZMIANA_DATY
            },
            {
                "rep.next_maintenance", Texts.TEXT_PRZEGLAD_SERWISOWY
            },
            {
                "rep.change_currency", Texts.TEXT_ZMIANA_WALUTY
            },
            {
                "rep.change_currency_warning", Texts.TEXT_ZMIANA_WALUTY
            },
            {
                "rep.const_text", Texts.TEXT_RAPORT_OPISOW_ST
            },
            {
                "rep.day_warning", Texts.TEXT_ZAPELNIENIE_PAMIECI
            },
            {
                "serv.clear_counters", Texts.TEXT_SERWISOWE_KASOWANIE
            },
            {
                "serv_test_printer", Texts.TEXT_TEST_DRUKARKI
            },
            {
                "serv.long_test", Texts.TEXT_TEST_DLUGOTRWALY
            },
            {
                "serv.end_long_test", Texts.TEXT_TEST_DLUGOTRWALY
            },
            {
                "serv.set_header", Texts.TEXT_WPROWADZENIE_NAGLOWKA
            },
            {
                "rep.set_header", Texts.TEXT_KONTROLNY_WYDRUK_NAGL
            },
            {
                "rep.change_item", Texts.TEXT_RAPORT_ZMIAN_TOWAROW
            },
            {
                "rep.ej_ack", Texts.TEXT_POTWIERDZENIE_ZAPISU
            },
            {
                "rep.ej_carrier", Texts.TEXT_ZAMKNIECIE_KARTY
            },
            {
                "rep.verify", Texts.TEXT_WERYFIKACJA_NUMERU
            },
            {
                "inv", Texts.TEXT_FAKTURA_VAT
            },
            {
                "rep.power_on", Texts.TEXT_WLACZENIE_ZASILANIA
            },
            {
                "sysmessage", Texts.TEXT_KOMUNIKAT_SYSTEMOWY
            },
            {
                "error", Texts.TEXT_KOMUNIKA_BLEDU
            },
            {
                "callservice", Texts.TEXT_RAP_WEZWIJ_SERWIS
            },
            {
                "rep.set_posid", Texts.TEXT_RAP_ZMIANY_OPERATORA
            },
            {
                "ej_close_carrier", Texts.TEXT_ZAMKNIECIE_KARTY
            },
            {
                "ej_ack_nak", Texts.TEXT_POTWIERDZENIE_ZAPISU
            },
            {
                "ej_fill", Texts.TEXT_TEST_ZAPELN_PAMIECI
            },
            {
                "cable_disconnect", Texts.TEXT_STATUS_POLACZENIA
            },
			  {
                "pay.transfer", Texts.TEXT_RAP_TRANSFERU_SR
				},
			  {
                "pay.inout", Texts.TEXT_RAP_WPL_WYP
            },
            {
                "rep.payments", Texts.TEXT_RAPORT_PLATNOSCI
            },
            {
                "rep.categories", Texts.TEXT_RAPORT_KATEGORII
            },
            {
                "rep.departments", Texts.TEXT_RAPORT_DEPARTAMENTOW
            },
            {
                "rep.operators", Texts.TEXT_RAPORT_KASJEROW
            },
            {
                "form", Texts.TEXT_FORMATKA
            },
            {
                "serv.codepage", Texts.TEXT_RAP_STR_KOD
            },
            {
                "serv.version", Texts.TEXT_RAP_WEZWIJ_SERWIS
            },
            {
                "serv.block", Texts.TEXT_RAPORT_TOW_ZABLOK
            },
            {
                "serv.recs", Texts.TEXT_RAP_REKORDOW
            },
            {
                "serv.fmstat", Texts.TEXT_RAP_PAM_FISK
            },
            {
                "serv.stat", Texts.TEXT_RAPORT_STATYSTYCZNY
            },
            {
                "serv.long", Texts.TEXT_TEST_DLUGOTRWALY
            },
            {
                "serv.info", Texts.TEXT_RAPORT_MOD_FISK
            },
            {
                "cap", Texts.TEXT_RAPORT_OPISOW_ST
            },
            {
                "login", Texts.TEXT_LOGOWANIE_SERWISANTA
            },
            {
                "menu", Texts.TEXT_MENU
            },
            {
                "rep.mnt", Texts.TEXT_RAPORT_MIESIECZNY
            },
            {
                "rep.tot", Texts.TEXT_RAPORT_TOTALIZEROW
            },
            {
                "rep.current_vat", Texts.TEXT_RAPORT_AKTUALNYCH_STAWEK
            },
            {
                "rep.all_vat", Texts.TEXT_RAPORT_STAWEK_VAT
            },
            {
                "rep.period", Texts.TEXT_RAPORT_OKRESOWY2
            },
            {
                "rep.items", Texts.TEXT_RAPORT_TOWAROW
            },
            {
                "rep.init_unblock_ram", Texts.TEXT_ODBLOKOWANIE_PAM_RAM
            },
            {
                "rep.init_unblock_fm", Texts.TEXT_ODBLOKOWANIE_PAM_FISK
            },
            {
                "rep.init_euro_mode", Texts.TEXT_ZMIANA_WALUTY_EW
            },
            {
                "rep.init_serial", Texts.TEXT_SERIALIZACJA
            },
            {
                "rep.init_fiscal", Texts.TEXT_FISKALIZACJA
            },
            {
                "inv.verify", Texts.TEXT_WERYFIKACJA_FAKTURY
            },
			  {
                "rcpt.verify", Texts.TEXT_WERYFIKACJA_PARAGONU
            },
            {
                "rcpt_training_copy", Texts.TEXT_KOPIA_PARAGONU_TRYB
            },
            {
                "rcpt_training", Texts.TEXT_PARAGON_TRYB
            },
            {
                "rcpt_copy", Texts.TEXT_KOPIA_PARAGONU
            },
            {
                "rep.inventory", Texts.TEXT_RAPORT_INWENTARYZACYJNY
            },
            {
                "rep.app", Texts.TEXT_RAPORT_Z_APLIKACJI
            },
            {
                "set_header", Texts.TEXT_WPROWADZENIE_NAGLOWKA
            },
            {
                "rep.ej_sum", Texts.TEXT_RAPORT_SUM_KONTORLNYCH
            },
            {
                "rep.ej_history", Texts.TEXT_RAPORT_HISTORII_KOPII
            },
            {
                "rep.copy", Texts.TEXT_WYDRUK_Z_KOPII
            },
            {
                "card_charge", Texts.TEXT_KARTA_PLATNICZA
            },
            {
                "card_not_charge", Texts.TEXT_KARTA_PLATNICZA
            },
            {
                "rcpt_of_payment", Texts.TEXT_POKWITOWANIE_WPLATY
            },
            {
                "rcpt_of_payment_reg", Texts.TEXT_POKWITOWANIE_WPLATY_REJ
            },
            {
                "item_received_reg", Texts.TEXT_POKWITOWANIE_WYDANIA
            },
            {
                "doc_received", Texts.TEXT_POTWIERDZENIE_WYDANIA
            },
            {
                "doc_turnon", Texts.TEXT_ZALACZENIE
            },
            {
                "doc_transtart", Texts.TEXT_ROZPOCZECIE_TRANSAKCJI
            },
            {
                "doc_posts", Texts.TEXT_NUMERY_STANOWISK
            },
            {
                "doc_overdue_day", Texts.TEXT_POTWIERDZENIE_WYDRUKU
            },
            {
                "doc_set_params", Texts.TEXT_PARAMETRY_KASY
            },
            {
                "rcpt.orig", Texts.TEXT_PARAGON_ORYGINAL
            },
            {
                "rcpt.cancel", Texts.TEXT_PARAGON_ANUL_ORYGINAL
            },
            {
                "doc_articles", Texts.TEXT_RAPORT_DANYCH_TOWAR
            },
            {
                "doc_template", Texts.TEXT_KOMUNIKAT
            },
            {
                "doc_overdue_tran", Texts.TEXT_TRANSAKCJE_PRZETERMINOWANE
            },
            {
                "doc_time_shift", Texts.TEXT_ZMIANA_CZASU_LATO_ZIMA
            },
            {
                "serv.change_datetime", Texts.TEXT_ZMIANA_DATY
            },
            {
                "serv.access_codes", Texts.TEXT_KOD_ODBLOKOWANIA
            },
            {
                "parking.entry", Texts.TEXT_KWIT
            },
            {
                "rep.test", Texts.TEXT_WERYFIKACJA_PROGRAMU
            },
            {
                "doc_superform", Texts.TEXT_WYDRUK_NIEFISKALNY
            }
        };
    } // class PrintDescription
}
