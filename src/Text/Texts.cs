/*
 * Holds the program's fixed user-facing text in one internal class, grouped by region into
 * messages, control labels, report-line drafts and print texts. Callers read the members directly.
 * Entries with {n} placeholders use .NET composite format syntax, so their final layout appears
 * only when they are passed with arguments to String.Format or a similar API. Alignment and format
 * specifiers in the draft strings pad values so that many report lines come out at a fixed width.
 * Most entries are static fields that any code in the assembly can reassign at runtime, while the
 * const ones are fixed at compile time.
 */
namespace EjViewer.Text {
    /// <summary>
    /// Declared with no access modifier inside a namespace, so it is internal. It is not static, so
    /// new Texts() compiles, but every member is static or const, which leaves an instance with
    /// nothing of its own.
    /// </summary>
    class Texts {
        #region Komunikaty
        /// <summary>
        /// Static fields like this one are neither const nor readonly. Assigning a new value at
        /// runtime changes what every later reader sees, and readers that already copied the old
        /// string keep it.
        /// </summary>
        public static string TEXT_NIEZNANA_SEKWENCJA = "Nieznana sekwencja sterująca.";

        /// <summary>
        /// Unlike its neighbours this is a const. Its value is copied into each use at compile
        /// time, and it can appear in switch case labels and attribute arguments, which the static
        /// fields cannot.
        /// </summary>
        public const string TEXT_NIEZNANE_URZADZENIE = "Nieznane urządzenie";

        public static string TEXT_PODPIS_POPRAWNY = "Podpis poprawny";

        public static string TEXT_SKASOWANY_CMOS = "Skasowany CMOS";

        public static string TEXT_COM_PRZEKROCZENIE_CZASU = "COM przekroczenie czasu oczekiwania";

        public static string TEXT_PARAMETR_N_POZA_ZAKRESEM = "Parametr N poza zakresem";

        public static string TEXT_ROZKAZ_NIE_MOGL_BYC_WYKONANY = "Rozkaz nie mógł być wykonany";

        public static string TEXT_PODPIS_NIEPOPRAWNY = "Podpis niepoprawny";

        public static string TEXT_BLAD_CRC = "Błąd CRC";

        public static string TEXT_BLEDNA_POSTAC_ODP = "Błędna postać odpowiedzi";

        public static string TEXT_PARAGON = "Paragon";

        public static string TEXT_RAPORT_DOBOWY = "Raport dobowy";

        public static string TEXT_RAPORT_FINANSOWY = "Raport finansowy podatkowy";

        public static string TEXT_SPRZEDAZ_ZWROT = "Sprzedaż/zwrot opakowań";

        public static string TEXT_USTAWIENIE_STAWEK = "Ustawienie stawek";

        public static string TEXT_RAPORT_STANU_MODULU = "Raport stanu modułu";

        public static string TEXT_USTAWIENIE_DATY = "Ustawienie daty i czasu";

        public static string TEXT_TEST_PAMIECI_PROM = "Test pamięci PROM";

        public static string TEXT_RAPORT_KONFIGURACJI = "Raport konfiguracji";

        public static string TEXT_RAPORT_SPRZEDAWCOW = "Raport sprzedawców";

        public static string TEXT_RAPORT_DANYCH_TOWAR = "Raport danych o towarach";

        public static string TEXT_WPLATA = "Wpłata do kasy";

        public static string TEXT_WYPLATA = "Wypłata z kasy";

        public static string TEXT_RAPORT_EDYCJI_KARTY = "Raport edycji karty";

        public static string TEXT_RAPORT_STATYSTYCZNY_TOWAROW = "Raport statystyczny towarów";

        public static string TEXT_RAPORT_TOWAROW_NIEUZYWANYCH = "Raport towarów nieużywanych";

        public static string TEXT_RAPORT_ZWROTOW_OPAK = "Raport zwrotów opakowań";

        public static string TEXT_RAPORT_SZCZEG_SPRZ = "Raport szczegółowy sprzedaży";

        public static string TEXT_RAPORT_GODZINOWY = "Raport godzinowy";

        public static string TEXT_OTWARCIE_ZMIANY = "Otwarcie zmiany";

        public static string TEXT_STAN_KASY = "Stan kasy";

        public static string TEXT_ZAMKNIECIE_ZMIANY = "Zamkniecie zmiany";

        public static string TEXT_RAPORT_SPRZ_WG_GRUP = "Raport sprzedaży wg grup";

        public static string TEXT_ZMIANA_DATY = "Zmiana daty i czasu";

        public static string TEXT_PRZEGLAD_SERWISOWY = "Przegląd serwisowy";

        public static string TEXT_ZMIANA_WALUTY = "Zmiana waluty";

        public static string TEXT_RAPORT_OPISOW_ST = "Raport opisów stałych";

        public static string TEXT_ZAPELNIENIE_PAMIECI = "Zapełnianie pamięci fiskalnej";

        public static string TEXT_SERWISOWE_KASOWANIE = "Serwisowe kasowanie liczników";

        public static string TEXT_TEST_DRUKARKI = "Test drukarki";

        public static string TEXT_TEST_DLUGOTRWALY = "Test długotrwały";

        public static string TEXT_WPROWADZENIE_NAGLOWKA = "Wprowadzenie nagłówka";

        public static string TEXT_KONTROLNY_WYDRUK_NAGL = "Kontrolny wydruk nagłówka";

        public static string TEXT_RAPORT_ZMIAN_TOWAROW = "Raport zmian towarów";

        public static string TEXT_POTWIERDZENIE_ZAPISU = "Potwierdzenie zapisu na kartę";

        public static string TEXT_ZAMKNIECIE_KARTY = "Zamknięcie karty";

        public static string TEXT_WERYFIKACJA_NUMERU = "Weryfikacja numeru kontrolnego";

        public static string TEXT_FAKTURA_VAT = "Faktura VAT";

        public static string TEXT_WLACZENIE_ZASILANIA = "Włączenie zasilania";

        public static string TEXT_KOMUNIKAT_SYSTEMOWY = "Komunikat systemowy";

        public static string TEXT_KOMUNIKA_BLEDU = "Komunikat błędu";

        public static string TEXT_RAP_WEZWIJ_SERWIS = "Rap.serw. 'wezwij serwis'";

        public static string TEXT_RAP_ZMIANY_OPERATORA = "Rap. zmiany terminala/operatora";

        public static string TEXT_TEST_ZAPELN_PAMIECI = "Test zapełn. pamięci flash EJ";

        public static string TEXT_STATUS_POLACZENIA = "Status połączenia";

        public static string TEXT_RAP_TRANSFERU_SR = "Rap. transferu środków";

        public static string TEXT_RAP_WPL_WYP = "Rap. wpłat i wypłat";

        public static string TEXT_RAPORT_PLATNOSCI = "Raport płatności";

        public static string TEXT_RAPORT_KATEGORII = "Raport kategorii";

        public static string TEXT_RAPORT_DEPARTAMENTOW = "Raport departamentów";

        public static string TEXT_RAPORT_KASJEROW = "Raport kasjerów";

        public static string TEXT_FORMATKA = "Formatka";

        public static string TEXT_RAP_STR_KOD = "Rap. serw. stron kodowych";

        public static string TEXT_RAP_WERSJI = "Rap. serw. wersji";

        public static string TEXT_RAPORT_TOW_ZABLOK = "Raport towarów zablokowanych";

        public static string TEXT_RAP_REKORDOW = "Rap. serw. rekordów";

        public static string TEXT_RAP_PAM_FISK = "Rap. pamięci fiskalnej";

        public static string TEXT_RAPORT_STATYSTYCZNY = "Raport statystyczny";

        public static string TEXT_RAPORT_MOD_FISK = "Raport modułu fiskalnego";

        public static string TEXT_LOGOWANIE_SERWISANTA = "Logowanie serwisanta";

        public static string TEXT_MENU = "Menu";

        public static string TEXT_RAPORT_MIESIECZNY = "Raport miesięczny";

        public static string TEXT_RAPORT_TOTALIZEROW = "Raport totalizerów";

        public static string TEXT_RAPORT_AKTUALNYCH_STAWEK = "Raport aktualnych stawek VAT";

        public static string TEXT_RAPORT_STAWEK_VAT = "Raport stawek VAT";

        public static string TEXT_RAPORT_TOWAROW = "Raport towarów";

        public static string TEXT_ODBLOKOWANIE_PAM_RAM = "Odblokowanie pamięci RAM";

        public static string TEXT_ODBLOKOWANIE_PAM_FISK = "Odblokowanie pamięci fiskalnej";

        public static string TEXT_ZMIANA_WALUTY_EW = "Zmiana waluty ewidencyjnej";

        public static string TEXT_SERIALIZACJA = "Serializacja";

        public static string TEXT_FISKALIZACJA = "Fiskalizacja";

        public static string TEXT_WERYFIKACJA_FAKTURY = "Weryfikacja faktury";

        public static string TEXT_WERYFIKACJA_PARAGONU = "Weryfikacja paragonu";

        public static string TEXT_KOPIA_PARAGONU_TRYB = "Kopia paragonu w trybie treningowym";

        public static string TEXT_PARAGON_TRYB = "Paragon w trybie treningowym";

        public static string TEXT_KOPIA_PARAGONU = "Kopia paragonu";

        public static string TEXT_RAPORT_INWENTARYZACYJNY = "Raport inwentaryzacyjny";

        public static string TEXT_RAPORT_Z_APLIKACJI = "Raport z aplikacji";

        public static string TEXT_RAPORT_SUM_KONTORLNYCH = "Raport sum kontrolnych";

        public static string TEXT_RAPORT_HISTORII_KOPII = "Raport historii kopii";

        public static string TEXT_WYDRUK_Z_KOPII = "Wydruk z kopii elektronicznej";

        public static string TEXT_KARTA_PLATNICZA = "Karta płatnicza";

        public static string TEXT_POKWITOWANIE_WPLATY_REJ = "Pokw. wpłaty - klient zarejestrowany";

        public static string TEXT_POKWITOWANIE_WPLATY = "Pokwitowanie wpłaty";

        public static string TEXT_POKWITOWANIE_WYDANIA = "Pokw. wyd. tow. - klient zarejestrowany";

        public static string TEXT_POTWIERDZENIE_WYDANIA = "Potwierdzenie wydania dokumentu";

        public static string TEXT_ZALACZENIE = "Załączenie";

        public static string TEXT_ROZPOCZECIE_TRANSAKCJI = "Rozpoczęcie transakcji";

        public static string TEXT_NUMERY_STANOWISK = "Numery stanowisk";

        public static string TEXT_POTWIERDZENIE_WYDRUKU = "Potwierdzenie wydr. zaległych rap.dob.";

        public static string TEXT_PARAMETRY_KASY = "Parametry kasy";

        public static string TEXT_PARAGON_ORYGINAL = "Paragon - oryginał";

        public static string TEXT_PARAGON_ANUL_ORYGINAL = "Paragon anulowany - oryginał";

        public static string TEXT_KOMUNIKAT = "Komunikat";

        public static string TEXT_TRANSAKCJE_PRZETERMINOWANE = "Transakcje przeterminowane";

        public static string TEXT_ZMIANA_CZASU_LATO_ZIMA = "Zmiana czasu letni/zimowy";

        public static string TEXT_KOD_ODBLOKOWANIA = "Kod odblokowania";

        public static string TEXT_KWIT = "Kwit";

        public static string TEXT_WERYFIKACJA_PROGRAMU = "Weryfikacja programu";

        public static string TEXT_WYDRUK_NIEFISKALNY = "Wydruk niefiskalny";

        public static string TEXT_SUMA_KONTORLNA_PROGRAMU = "Suma kontrolna programu";

        /// <summary>
        /// Ends in "\n", so text concatenated after it starts on a new line.
        /// </summary>
        public static string TEXT_BRAK_PODGLADU = "Brak podglądu\n";

        /// <summary>
        /// Two-placeholder path pattern: "\\" in a regular literal is a single backslash, so
        /// String.Format with "C:\\dane" and 123 yields C:\dane\historia\123.xml. {1} is inserted
        /// as given, so it must not already contain the .xml extension.
        /// </summary>
        public static string TEXT_HISTORIA3 = "{0}\\historia\\{1}.xml";
        #endregion

        #region Etykiety widżetów
        public static string TEXT_PROGRAM = "Program:";

        public static string TEXT_WERSJA = "Wersja:";

        /// <summary>
        /// An '&amp;' before a letter marks that letter as the keyboard access key in Windows Forms
        /// controls that honour mnemonics; it is not displayed there. "&amp;&amp;" would be needed
        /// to show a literal ampersand.
        /// </summary>
        public static string TEXT_OK = "&OK";

        /// <summary>
        /// The leading space is part of the value, so anything concatenated before it stays
        /// separated from the program name.
        /// </summary>
        public static string TEXT_EjViewer = " EjViewer2";

        public static string TEXT_OEjViewer = "O EjViewer2";

        public static string TEXT_METRYKA = "Metryka";

        public static string TEXT_KARTA = "Karta: ";

        public static string TEXT_URZADZENIE = "Urządzenie";

        public static string TEXT_PARZYSTOSC = "Parzystość:";

        public static string TEXT_PREDKOSC = "Prędkość:";

        public static string TEXT_NUMER_UNIKATOWY = "Numer unikatowy:";

        public static string TEXT_MODEL = "Model:";

        public static string TEXT_PORT = "Port:";

        public static string TEXT_POLACZ = "&Połącz";

        public static string TEXT_POLACZ_Z_KASA = "Połącz z kasą";

        public static string TEXT_PLIK = "&Plik";

        public static string TEXT_WSKAZ_KARTE = "&Wskaż kartę...";

        public static string TEXT_ZAKONCZ = "&Zakończ";

        public static string TEXT_KASA = "&Kasa";

        public static string TEXT_POLACZENIE_Z_KASA = "&Połączenie z kasą...";

        public static string TEXT_WERYFIKACJA_KARTY = "&Weryfikacja karty";

        public static string TEXT_RAPORTY = "&Raporty";

        public static string TEXT_RAPORT_OKRESOWY = "Raport &okresowy...";

        public static string TEXT_HISTORIA = "&Historia";

        /// <summary>
        /// The trailing space is part of the value, so a value appended directly after it is
        /// already separated.
        /// </summary>
        public static string TEXT_WYDRUKI_Z_KARTY_SD = "Wydruki z karty SD zainstalowanej w drukarce fiskalnej ";

        public static string TEXT_POMOC = "Pomo&c";

        public static string TEXT_OEjViewer2 = "&O EjViewer";

        public static string TEXT_PODGLAD_WYDRUKU = "Podgląd wydruku:";

        public static string TEXT_WERYFIKUJ = "Wery&fikuj";

        public static string TEXT_DRUKUJ = "&Drukuj...";

        public static string TEXT_WYDRUKI = "Wydruki:";

        public static string TEXT_NUMER_WYDRUKU = "Numer wydruku";

        public static string TEXT_RODZAJ_WYDRUKU = "Rodzaj wydruku";

        public static string TEXT_DATA = "Data";

        public static string TEXT_WYDRUKI_WYNIK = "Wydruki - wyniki wyszukiwania:";

        public static string TEXT_WYSZUKIWANIE = "Wyszukiwanie:";

        public static string TEXT_ODSWIEZ_WIDOK = "&Odśwież widok";

        public static string TEXT_WYSZUKAJ = "Wy&szukaj...";

        public static string TEXT_RAPORTY_DOBOWE = "Raporty dobowe:";

        public static string TEXT_RAPORTY_DOBOWE_WYNIK = "Raporty dobowe - wyniki wyszukiwania:";

        public static string TEXT_USUN_KARTE_Z_LISTY = "&Usuń kartę z listy";

        public static string TEXT_RAPORT_HISTORII = "&Raport historii";

        public static string TEXT_NUMER_DOBY = "Numer doby";

        public static string TEXT_DATA_ZAMKNIECIA = "Data zamknięcia";

        public static string TEXT_OBROTY = "Obroty";

        public static string TEXT_STATUS = "Status";

        public static string TEXT_HISTORIA2 = "Historia";

        public static string TEXT_ZAKRES_RAPORTU_OKR = "Zakres raportu okresowego";

        public static string TEXT_OD = "Od:";

        public static string TEXT_DO = "do:";

        public static string TEXT_PELNY = "Pełny";

        public static string TEXT_GENERUJ = "&Generuj";

        public static string TEXT_ANULUJ = "&Anuluj";

        public static string TEXT_RAPORT_OKRESOWY2 = "Raport okresowy";

        public static string TEXT_KARTY_ZAWIERAJACE_SZUKANE_DOBY = "Karty zawierające szukane doby";

        public static string TEXT_ETYKIETA_KARTY = "Etykieta karty";

        public static string TEXT_NUMER_DOBY_OD = "Numer doby od";

        public static string TEXT_NUMER_DOBY_DO = "Numer doby do";

        public static string TEXT_DATA_POCZATKOWA = "Data początkowa";

        public static string TEXT_DATA_KONCOWA = "Data końcowa";

        public static string TEXT_WYSZUKIWANIE2 = "Wyszukiwanie";

        public static string TEXT_WYSZUKAJ2 = "&Wyszukaj";

        public static string TEXT_WYDRUK = "Wydruk";

        public static string TEXT_STAWKA_VAT = "Stawka VAT:";

        public static string TEXT_NAZWA_TOWARU = "Nazwa towaru:";

        public static string TEXT_DATA2 = "Data:";

        public static string TEXT_PAR_ANUL = "par. anul.";

        public static string TEXT_RAPORTY_DOBOWE2 = "raporty dobowe";

        public static string TEXT_PARAGONY = "paragony";

        public static string TEXT_WSZYSTKIE_WYDR = "wszystkie wydr.";

        public static string TEXT_DOBA = "Doba";

        public static string TEXT_NUMER = "Numer:";

        public static string TEXT_WYCZYSC = "Wy&czyść";

        public static string TEXT_SCIEZKA = "Ścieżka:";

        public static string TEXT_PRZEGLADAJ = "&Przeglądaj...";

        public static string TEXT_WCZYTAJ_DANE = "&Wczytaj dane";

        public static string TEXT_WSKAZ_KARTE2 = "Wskaż kartę";

        public static string TEXT_WERYFIKUJ2 = "&Weryfikuj";

        public static string TEXT_POZIOM_WERYFIKACJI = "Poziom weryfikacji";

        public static string TEXT_WERYFIKACJA_PLIKU_XML = "weryfikacja pliku xml dla doby";

        public static string TEXT_WERYFIKACJA_Z_URZADZENIEM = "weryfikacja z urządzeniem na którym wygenerowano kartę";

        public static string TEXT_WERYFIKACJA_Z_DOWOLNM_URZ = "weryfikacja z dowolnym urządzeniem danego modelu";

        public static string TEXT_STAN_WERYFIKACJI = "Stan weryfikacji";

        public static string TEXT_DOBA2 = "Doba:";

        public static string TEXT_WERYFIKACJA_KARTY2 = "Weryfikacja karty";

        public static string TEXT_PARZYSTE = "Parzyste";

        public static string TEXT_NIEPARZYSTE = "Nieparzyste";

        public static string TEXT_ZNACZNIK = "Znacznik";

        public static string TEXT_SPACJA = "Spacja";

        public static string TEXT_BRAK2 = "Brak";

        public static string TEXT_ROZLACZ = "Rozłącz";

        public static string TEXT_NIE_UDALO_SIE_POLACZYC = "Nie udało się połączyć";

        /// <summary>
        /// Four placeholders with runs of literal spaces between them. String.Format with 12, "a",
        /// "b", "X" gives "Doba nr: 12,     data od: a     do b,     waluta: X". Dates are inserted
        /// with their own ToString formatting because no format specifier is given.
        /// </summary>
        public static string TEXT_DOBA_NR_DATA = "Doba nr: {0},     data od: {1}     do {2},     waluta: {3}";

        public static string TEXT_USZKODZONE_DANE = "Uszkodzone dane";

        public static string TEXT_PODLACZONE_URZ_NIE_JEST = "Podłączone urządzenie nie jest drukarką fiskalną. Wykonanie wydruków nie jest możliwe.";

        public static string TEXT_UWAGA = "Uwaga";

        /// <summary>
        /// Starts with "\n", so when appended to another message this sentence begins on its own
        /// line.
        /// </summary>
        public static string TEXT_NASTAPI_ZAMKNIECIE = "\nNastąpi zamknięcie aplikacji";

        public static string TEXT_BRAK_BIBLIOTEKI_EJTOOLS = "Brak biblioteki EjTools.dll";

        public static string TEXT_PROGRAM_WYMAGA_NETFRAME = "Program wymaga Microsoft .NET Framework 3.5";

        /// <summary>
        /// Formats into three lines. With 5 and "K1" it gives "Podpis poprawny.", then "Doba: 5",
        /// then "Karta: K1". The entry on the next line keeps the same shape.
        /// </summary>
        public static string TEXT_PODPIS_POPRAWNY_DOBA = "Podpis poprawny.\nDoba: {0}\nKarta: {1}";

        public static string TEXT_PODPIS_NIEPOPRAWNY_DOBA = "Podpis niepoprawny.\nDoba: {0}\nKarta: {1}";

        public static string TEXT_WERYFIKACJA_DOBR_PER = "Weryfikacja doby per model";

        public static string TEXT_OPERACJA_W_TOKU = "Operacja w toku.";

        public static string TEXT_BRAK_POLACZENIA_Z_KASA = "Brak połączenia z kasą.";

        public static string TEXT_WERYFIKACJA_DOBY = "Weryfikacja doby";

        public static string TEXT_WERYFIKACJA_WYDRUKU = "Weryfikacja wydruku";

        /// <summary>
        /// A single placeholder. Passing "K1" yields "Czy usunąć kartę: K1 z listy?".
        /// </summary>
        public static string TEXT_CZY_USUNAC_KARTE = "Czy usunąć kartę: {0} z listy?";

        public static string TEXT_USUWANIE_KARTY_Z_LISTY = "Usuwanie karty z listy";

        public static string TEXT_WYDRUK_NIE_ZWERYF_Z_URZ = "Wydruk nie został zweryfikowany z urządzeniem fiskalnym.\n Czy kontynuować?";

        public static string TEXT_PYTANIE = "Pytanie";

        public static string TEXT_POCZATEK_ZAKRESU = "Początek zakresu musi być mniejszy lub równy od końca zakresu.";

        public static string TEXT_POCZATEK_LUB_KONIEC = "Początek lub koniec zakresu musi być wypełniony.";

        public static string TEXT_DATA_POCZATKOWA_MUSI = "Data początkowa musi być mniejsza lub równa od daty końcowej.";

        /// <summary>
        /// Like most of the following messages it ends in "\n", so several of them appended one
        /// after another to the same text each take their own line.
        /// </summary>
        public static string TEXT_WYSZUKIWANIE_RAP_DOB = "Wyszukiwanie raportów dobowych\n";

        public static string TEXT_BRAKUJE_WYMAGANYCH_KART = "Brakuje wymaganych kart\n";

        public static string TEXT_NIE_ZNALEZIONO_RAPORTOW = "Nie znaleziono raportów dobowych spełniających kryteria\n";

        /// <summary>
        /// Two placeholders on two lines. With "K1" and 7 it gives "Karta: K1", a newline, then
        /// "Brak pliku danych dla raportu dobowego nr: 7", and a final newline.
        /// </summary>
        public static string TEXT_KARTA_BRAK_PLIKU = "Karta: {0}\nBrak pliku danych dla raportu dobowego nr: {1}\n";

        public static string TEXT_KARTA_0 = "Karta: {0}\n";

        public static string TEXT_KARTA_JEST_W_TRYBIE = "Karta jest w trybie szkoleniowym\n";

        /// <summary>
        /// A const among static fields, so the same compile-time rules apply as for the const near
        /// the top of the class.
        /// </summary>
        public const string TEXT_BRAK = "brak";

        public static string TEXT_RAPORTY_WYMAGAJA_WERYF = "Raporty wymagają weryfikacji\n";

        public static string TEXT_NIE_ZWERYFIKOWANO_RAP = "Nie zweryfikowano raportów\n";

        public static string TEXT_RAPORTY_ZWERYFIKOWANE = "Raporty zweryfikowane poprawnie\n";

        public static string TEXT_GENEROWANIE_RAPORTU = "Generowanie raportu\n";

        public static string TEXT_ZADANY_ZAKRES = "ZADANY ZAKRES:";

        public static string TEXT_ZADANY_ZAKRES_CALOSC = "całość";

        public static string TEXT_ZATRZYMAJ = "Zatrzymaj";

        public static string TEXT_WYGENEROWANO_RAPORTY = "Wygenerowano raport\n";

        public static string TEXT_GENERUJ2 = "Generuj";

        public static string TEXT_ANULOWANO_GENEROWANIE = "Anulowano generowanie raportu\n";

        public static string TEXT_NUMER_PARAGONU = "Numer paragonu";

        public static string TEXT_NUMER_PAR_ANUL = "Numer par. anul.";

        public static string TEXT_NIE_WYBRANO_ZADNEGO = "Nie wybrano żadnego kryterium wyszukiwania.";

        public static string TEXT_WYSZUKWANIE = "Wyszukiwanie";

        public static string TEXT_WYSZUKAJ3 = "Wyszukaj";

        public static string TEXT_NIE_ZNALEZIONO_DANYCH = "Nie znaleziono danych spełniających kryteria wyszukiwania.";

        public static string TEXT_DANE_Z_WSKAZ_KARTY = "Dane z wskazanej karty są już wczytane.";

        public static string TEXT_NIE_MOZNA_PRACOWAC_ROWNO = "Nie można pracować równocześnie na danych pochodzących z różnych kas.";

        /// <summary>
        /// Has no placeholder and ends with a colon and a space, so the value must be concatenated
        /// after it. Passing it to String.Format with arguments would not insert them. The next
        /// entry works the same way.
        /// </summary>
        public static string TEXT_DANE_Z_KARTY_WYGENER = "Dane z wskazanej karty zostały wygenerowane na kasie o numerze unikatowym: ";

        public static string TEXT_AKTUALNE_DANE_WYGENER = "Aktualnie wczytane dane zostały wygenerowane na kasie o numerze unikatowym: ";

        public static string TEXT_NIE_ZNALEZIONO_KARTY = "Nie znaleziono karty.";

        public static string TEXT_NIEROZPOZNANA_ODPOWIEDZ = "Nierozpoznana odpowiedź.\n";

        public static string TEXT_PODPIS_POPRAWNY2 = "Podpis poprawny.\n";

        public static string TEXT_PODPIS_NIEPOPRAWNY2 = "Podpis niepoprawny.\n";

        /// <summary>
        /// {1,4} right-aligns the second argument in at least four characters, padding with spaces
        /// rather than zeros. With "x" and 7 it gives "x Weryfikacja doby nr:    7." plus a
        /// newline, while 12345 would take five characters and widen the line.
        /// </summary>
        public static string TEXT_WERYFIKACJA_DOBY_NR = "{0} Weryfikacja doby nr: {1,4}.\n";

        public static string TEXT_WERYFIKACJA_XMLA_DOBY = "{0} Weryfikacja xml'a doby nr: {1,4}.\n";

        public static string TEXT_WERYFIKACJA_PLIKU_INDEX = "{0} Weryfikacja pliku index.\n";

        public static string TEXT_WERYFIKACJA_PODPISU_KARTY = "{0} Weryfikacja podpisu karty.\n";

        /// <summary>
        /// {0} leads the line and {1} carries the card. The per-instance variant two lines below
        /// has the same argument order.
        /// </summary>
        public static string TEXT_WERYFIKACJA_PER_MODEL_KARTY = "{0} Weryfikacja per model, karty: {1}.\n";

        public static string TEXT_WERYFIKACJA_PER_EGZEMPLARZ = "{0} Weryfikacja per egzemplarz, karty: {1}.\n";

        public static string TEXT_WERYFIKUJ3 = "Weryfikuj";

        public static string TEXT_WYSZUKIWANIE_KARTA = "Wyszukiwanie, karta: {0}\n";

        public static string TEXT_WYSZUKIWANIE_HISTORIA_KARTY = "Wyszukiwanie, historii karty: {0}\n";

        public static string TEXT_WYSZUKIWANIE_DOBA = "Wyszukiwanie, doba nr: {0}\n";

        public static string TEXT_PRZERWANO_WYSZUKIWANIE = "Przerwano wyszukiwanie\n";

        public static string TEXT_NIE_ZMIENILY_SIE_KRYTERIA = "Nie zmieniły się kryteria wyszukiwania";

        /// <summary>
        /// The angle brackets are literal characters around each value. With "a", "b", "c" the
        /// result is "DATA&lt;a&gt;    TYP&lt;b&gt;      OBSZAR&lt;c&gt;".
        /// </summary>
        public static string TEXT_DATA_TYP_OBSZAR = "DATA<{0}>    TYP<{1}>      OBSZAR<{2}>";
        #endregion

        #region Draft

        /// <summary>
        /// Every entry in this region is const, so its value is fixed at compile time and copied
        /// into each place that reads it.
        /// </summary>
        public const string TEXT_METRYKA_TXT = "metryka.txt";

        public const string TEXT_ETYKIETA = "etykieta: ";

        /// <summary>
        /// The leading spaces are literal and set the horizontal position of the heading. Changing
        /// the words without adjusting the spaces shifts it on the printed line.
        /// </summary>
        public const string TEXT_RAPORTY2 = "              R A P O R T\n";

        public const string TEXT_HISTORIA_KARTY = "       H I S T O R I I  K A R T Y\n";

        /// <summary>
        /// {0} is inserted as-is after a literal leading space and the colon; the line ends in
        /// "\n".
        /// </summary>
        public const string TEXT_NUMER_UNIKATOWY_KASY = " Numer unikatowy kasy : {0}\n";

        public const string TEXT_KARTA_O_ETYKIECIE = "Karta o etykiecie:\n";

        public const string TEXT_ETYKIETA2 = "Etykieta: {0}\n";

        public const string TEXT_KARTA_ZAWIERA_DANE_DOB = "Karta zawiera dane z raportów dobowych:\n";

        /// <summary>
        /// Six placeholders, each with the custom format "00", so integers are zero-padded to at
        /// least two digits. With 1, 2, 3, 14, 5, 6 the result is "od dn.01r02.03" followed by the
        /// literal spaces and "do dn.14r05.06".
        /// </summary>
        public const string TEXT_OD_DO = "od dn.{0:00}r{1:00}.{2:00}            do dn.{3:00}r{4:00}.{5:00}\n";

        /// <summary>
        /// "0000" zero-pads to four digits and the width of 4 is then already met. With 7 and 12
        /// the fields read 0007 and 0012, while 12345 prints all five digits and lengthens the
        /// line.
        /// </summary>
        public const string TEXT_NR_RAP = "nr rap. {0,4:0000}                nr rap. {1,4:0000}\n";

        public const string TEXT_BRAK_DANYCH = "Brak danych";

        public const string TEXT_RAPORT_OKRESOWY3 = "      R A P O R T  O K R E S O W Y\n";

        public const string TEXT_ZAWIERA_OKRESY = "        ZAWIERA OKRESY W RÓŻNYCH\n";

        public const string TEXT_WALUTACH_EWIDENCYJNYCH = "         WALUTACH EWIDENCYJNYCH\n";

        /// <summary>
        /// Three two-digit fields: 24, 3, 7 give "dn.24r03.07" plus a newline.
        /// </summary>
        public const string TEXT_DNIA = "dn.{0:00}r{1:00}.{2:00}\n";

        /// <summary>
        /// {1,5:0.00} prints two decimals, right-aligned in five characters. 8 becomes " 8.00" and
        /// 23 becomes "23.00", with the decimal separator taken from the current culture unless a
        /// provider is passed. The next entry differs only by having one tab instead of two.
        /// </summary>
        public const string TEXT_PTU = "         PTU {0} \t\t{1,5:0.00}%\n";

        public const string TEXT_PTU_RYCZALT = "         PTU {0} \t{1,5:0.00}%\n";

        /// <summary>
        /// Combines the three two-digit date fields with a four-digit, zero-padded number. With 1,
        /// 2, 3, 45 the tail reads "nr rap. 0045".
        /// </summary>
        public const string TEXT_DETALE_RAPORT_OKRES = "dn.{0:00}r{1:00}.{2:00}                 nr rap. {3,4:0000}\n";

        public const string TEXT_ROZPOCZECIE_SPRZEDAZY = "Rozpoczęcie sprzedaży:  {0}";

        public const string TEXT_ZAKONCZENIE_SPRZEDAZY = "Zakończenie sprzedaży:  {0}";

        /// <summary>
        /// An alignment works on strings too: {0,5} right-pads nothing and left-pads "AB" to "
        /// AB". A string longer than five characters is printed whole.
        /// </summary>
        public const string TEXT_WALUTA_EWIDENCYJNA = "Waluta ewidencyjna                 {0,5}\n";

        public const string TEXT_PODPIS_DOBY = "Podpis doby:\n";

        /// <summary>
        /// "Ilość zerowań RAM  " is 19 characters and {0,21} adds at least 21 more, so any value up
        /// to 21 characters gives a 40-character line.
        /// </summary>
        public const string TEXT_IL_ZEROWAN_RAM = "Ilość zerowań RAM  {0,21}";

        public const string TEXT_ZEROWANIE_RAM = "Zerowanie RAM";

        /// <summary>
        /// "Anulowane paragony  " is 20 characters plus a field of at least 20, so values that fit
        /// give a 40-character line.
        /// </summary>
        public const string TEXT_ANULOWANE_PARAGONY = "Anulowane paragony  {0,20}";

        public const string TEXT_ANULOWANE_PARAGONY2 = "Anulowane paragony";

        /// <summary>
        /// The value fills a 40-character field with two decimals: 12.5 becomes 36 spaces followed
        /// by "12.50". No text precedes it.
        /// </summary>
        public const string TEXT_WARTOSC_ANUL = "{0,40:0.00}";

        /// <summary>
        /// 34 characters of text plus {0,6} make 40 characters when the value has at most six.
        /// </summary>
        public const string TEXT_WYKONANO_ZMIANY_W_BAZIE = "Wykonano zmiany w bazie towarowej {0,6}";

        public const string TEXT_WYKONANO_ZMIANY_W_BAZIE2 = "Wykonano zmiany w bazie towarowej";

        public const string TEXT_ANULOWANE_PARAGONY3 = "Anulowane paragony             {0,9}\n";

        public const string TEXT_ILOSC_PARAGONOW = "Ilość paragonów                {0,9}\n";

        public const string TEXT_ILOSC_WYCEN = "Ilość wycen                {0,13}\n";

        public const string TEXT_ILOSC_FV = "Ilość faktur                   {0,9}\n";

        public const string TEXT_LACZNY_RAPORT_OKRESOWY = "         ŁĄCZNY RAPORT OKRESOWY\n";

        public const string TEXT_WARTOSCI_SUMOWANE_NARASTAJACO = "     WARTOŚCI SUMOWANE NARASTAJĄCO\n";

        /// <summary>
        /// A bare prefix with no placeholder. Whatever follows must be concatenated by the caller.
        /// </summary>
        public const string TEXT_SPRZED_OPOD_PTU_40 = "Sprzed. opod.PTU ";

        /// <summary>
        /// The "n" format adds group separators and uses the culture's default decimal digits:
        /// 1234.5 is "1,234.50" under en-US, and the characters differ under other cultures. The
        /// line is 18 characters plus the length of {0} plus the amount field, so with a
        /// 2-character {0} and a width of 20 it is 40 characters.
        /// </summary>
        public const string TEXT_SPRZED_OPOD_PTU = "Sprzed. opod.PTU {0} {1,20:n}\n";

        /// <summary>
        /// Same layout with the amount field one narrower, so a 3-character {0} gives the
        /// 40-character line. The next entry, at width 18, gives 40 with a 4-character {0}.
        /// </summary>
        public const string TEXT_SPRZED_OPOD_PTU2 = "Sprzed. opod.PTU {0} {1,19:n}\n";

        public const string TEXT_SPRZED_OPOD_PTU3 = "Sprzed. opod.PTU {0} {1,18:n}\n";

        /// <summary>
        /// Same 18-plus-label-plus-field layout as the taxed lines. Width 21 gives 40 characters
        /// with a 1-character {0}, and the width-19 entry below gives 40 with a 3-character {0}.
        /// </summary>
        public const string TEXT_SPRZED_ZW = "Sprzed. zwol.PTU {0} {1,21:n}\n";

        public const string TEXT_SPRZED_ZW2 = "Sprzed. zwol.PTU {0} {1,19:n}\n";

        /// <summary>
        /// Ends right after {0} and a space, with no amount and no newline, so the caller must
        /// append the rest of the line.
        /// </summary>
        public const string TEXT_SPRZED_ZW3 = "Sprzed. zwol.PTU {0} ";

        /// <summary>
        /// "Kwota PTU " is 10 characters and {0,-2} left-aligns the label in at least two, padding
        /// on the right. With a label of up to 2 characters, the space and the 27-wide amount, the
        /// line is 40 characters.
        /// </summary>
        public const string TEXT_KWOTA_PTU = "Kwota PTU {0,-2} {1,27:n}\n";

        /// <summary>
        /// {0,-3} with a 26-wide amount gives 40 characters for labels up to 3 long. The next two
        /// entries shrink the amount field to 25 and 24, which gives 40 only when the label is 4 or
        /// 5 characters, because a longer label overflows the -3 width.
        /// </summary>
        public const string TEXT_KWOTA_PTU2 = "Kwota PTU {0,-3} {1,26:n}\n";

        public const string TEXT_KWOTA_PTU3 = "Kwota PTU {0,-3} {1,25:n}\n";

        public const string TEXT_KWOTA_PTU4 = "Kwota PTU {0,-3} {1,24:n}\n";

        /// <summary>
        /// The 17-character prefix plus a 23-wide "n" field makes 40 characters. "Łączna należność
        /// " on the entry four lines down is also 17 characters, so it lines up the same way.
        /// </summary>
        public const string TEXT_LACZNA_KWOTA_PTU = "Łączna kwota PTU {0,23:n}\n";

        public const string TEXT_LACZNA_KWOTA_PTU_LITERY = "Łączna kwota PTU ";

        public const string TEXT_LACZNA_NALEZNOSC = "Łączna należność {0,23:n}\n";

        public const string TEXT_LACZNA_NALEZNOSC_LITERY = "Łączna należność ";

        /// <summary>
        /// "Opłata " is 7 characters and the amount field is 33, which again totals 40 when the
        /// formatted amount fits.
        /// </summary>
        public const string TEXT_OPLATA = "Opłata {0,33:n}\n";

        /// <summary>
        /// The count is zero-padded to four digits, so 12 prints as 0012, while 12345 would print
        /// in full and push the line longer.
        /// </summary>
        public const string TEXT_ILOSC_POZYCJI = "Ilość pozycji                       {0,4:0000}\n";

        public const string TEXT_DLA_WALUTY = "     DLA WALUTY EWIDENCYJNEJ: {0,5}\n";

        /// <summary>
        /// Same two-line shape as the card message with a missing data file: with "K1" and 7 it
        /// gives "Karta: K1", then "Uszkodzony raport dobowy nr: 7".
        /// </summary>
        public const string TEXT_KARTA_USZKODZONY_RAPORT = "Karta: {0}\nUszkodzony raport dobowy nr: {1}\n";

        public const string TEXT_ZW_PTU = "ZW.PTU";

        public const string TEXT_RYCZALT_PTU = "RYCZAŁT";

        public const string TEXT_LITERA_RYCZALT = "R";

        /// <summary>
        /// Five placeholders. {0} and {1} sit directly after "RAM" with no separator, so any
        /// spacing between them must come from the arguments. The last three are two-digit date
        /// fields like those in the other date patterns.
        /// </summary>
        public const string TEXT_ZEROWANIE_RAM_DNIA = "Zerowanie RAM{0}{1}              dn.{2:00}r{3:00}.{4:00}";

        /// <summary>
        /// With 3, 9, 5 the fields become "nr 0003" and "g.09:05", separated by the literal spaces.
        /// </summary>
        public const string TEXT_NR_ZEROWANIA = "nr {0:0000}                          g.{1:00}:{2:00}";

        public const string TEXT_FV = "FV";

        public const string TEXT_BLAD_WERYFIKACJI_DLA_DOB = "Doby niezweryfikowane prawidłowo:\n";

        public const string TEXT_WERYFIKACJA_PRAWIDLOWA = "Weryfikacja zakończona prawidłowo";

        #endregion

        #region Wydruki

        /// <summary>
        /// Two placeholders: String.Format with 2 and 5 gives "Strona 2 z 5".
        /// </summary>
        public static string TEXT_STRONA = "Strona {0} z {1}";

        public static string TEXT_SUMA = "SUMA ";

        #endregion

        #region Draft2

        /// <summary>
        /// {0} comes first and the text ends with a space, so anything appended directly stays
        /// separated.
        /// </summary>
        public static string TEXT_wWYGENEROWANO_W_PROG = "{0} Wygenerowano programem EjViewer2 ";

        /// <summary>
        /// The leading and trailing spaces are part of the value and pad the text on both sides
        /// wherever it is placed.
        /// </summary>
        public static string TEXT_WYDRUK_NIE_ZWERYFIKOWANY = " WYDRUK NIE ZOSTAŁ ZWERYFIKOWANY ";

        #endregion
    }
}
