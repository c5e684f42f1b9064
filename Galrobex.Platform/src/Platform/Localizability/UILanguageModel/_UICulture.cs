/*
 * Holds a fixed catalog of UI cultures as compile-time constants. Each nested static class stands
 * for one language-and-region pairing and carries six values: an integer Id, a Supported flag, a
 * lowercase language code, an uppercase region code, the name in that language and the name in
 * English. There are no methods, no mutable state and no lookup tables, so a caller reaches an
 * entry only by naming its class, as in UICultureTyped.ArabicEgypt.Id. Classes are listed
 * alphabetically by their English-style names, while the Ids follow a separate sequence, so
 * neither order can be worked out from the other. Because every member is const, the C# compiler
 * copies each value into every assembly that reads it, and those assemblies keep the old value
 * until they are rebuilt.
 */
namespace Galrobex.Platform.Localizability.UILanguageModel
{
    /// <summary>
    /// Used only as a container: it has no members of its own except two version strings, and each
    /// nested class works as a named group of six constants. Supported is true in every entry
    /// listed here, so nothing in the table marks an entry as unsupported.
    /// </summary>
    public static class UICultureTyped
    {
        /// <summary>
        /// Framework name and four-part number are kept together in one display string. The number
        /// has to be split off the end before any numeric comparison, and nothing in this class
        /// reads it.
        /// </summary>
        public const string RuntimeVersion = ".NET Framework 4.8.9290.0";
        /// <summary>
        /// Four-part version text in the form accepted by System.Version parsing. It is held
        /// separately from RuntimeVersion, and neither value is linked to any entry below.
        /// </summary>
        public const string CultureInfoVersion = "4.0.0.0";
        /// <summary>
        /// First of three Afar entries sharing the language code aa. Only the region code and the
        /// two names tell them apart, and Ids 1 to 3 follow the region codes DJ, ER and ET in
        /// alphabetical order.
        /// </summary>
        public static class AfarDjibouti
        {
            /// <summary>
            /// Integer key for the entry, not computed from the class's position: this first class
            /// holds 1, yet AlbanianAlbania, the eighth class, holds 476. Read it from the constant
            /// rather than deriving it from file order.
            /// </summary>
            public const int Id = 1;
            /// <summary>
            /// True in this entry as in every other one. A test such as if (AfarDjibouti.Supported)
            /// is a constant expression, so the compiler treats the other branch as unreachable.
            /// </summary>
            public const bool Supported = true;
            /// <summary>
            /// Holds two or three lowercase letters despite its name: aa here, but agq in
            /// AghemCameroon and ast in AsturianSpain. Code that assumes a length of two would cut
            /// those to ag and as.
            /// </summary>
            public const string TwoLetterLanguageNameLower = "aa";
            /// <summary>
            /// Two uppercase letters naming a country or area. Many entries share one region code,
            /// so it picks out a single entry only together with the language code, and sometimes
            /// not even then.
            /// </summary>
            public const string TwoLetterRegionNameUpper = "DJ";
            /// <summary>
            /// Name in the entry's own language, usually written as language then region in
            /// parentheses. Exceptions in this table include empty strings, an entry with no
            /// parenthesis (MohawkMohawk) and entries with no space before the parenthesis
            /// (ChineseSimplifiedChina).
            /// </summary>
            public const string Endonym = "Qafar (Yabuuti)";
            /// <summary>
            /// English display text, usually in the form language (region). The parenthesis can
            /// also hold a script before the region, as in AzerbaijaniCyrillicAzerbaijan, or only a
            /// script, as in KashmiriPersoArabic.
            /// </summary>
            public const string EnglishName = "Afar (Djibouti)";
        }
        /// <summary>
        /// Region ER is also carried by the Arabic, Blin, English, Saho, Tigre and Tigrinya Eritrea
        /// entries. A region code alone therefore never selects a single class.
        /// </summary>
        public static class AfarEritrea
        {
            public const int Id = 2;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "aa";
            public const string TwoLetterRegionNameUpper = "ER";
            public const string Endonym = "Qafar (Eretria)";
            public const string EnglishName = "Afar (Eritrea)";
        }
        /// <summary>
        /// Id 3 ends the Afar run, and the next Id, 4, belongs to AfrikaansNamibia. Within these
        /// early entries the Ids rise with language code first and region code second.
        /// </summary>
        public static class AfarEthiopia
        {
            public const int Id = 3;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "aa";
            public const string TwoLetterRegionNameUpper = "ET";
            public const string Endonym = "Qafar (Otobbia)";
            public const string EnglishName = "Afar (Ethiopia)";
        }
        /// <summary>
        /// The endonym keeps the diaeresis in Namibië. An ordinal comparison against an ASCII
        /// spelling of the same word does not match.
        /// </summary>
        public static class AfrikaansNamibia
        {
            public const int Id = 4;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "af";
            public const string TwoLetterRegionNameUpper = "NA";
            public const string Endonym = "Afrikaans (Namibië)";
            public const string EnglishName = "Afrikaans (Namibia)";
        }
        /// <summary>
        /// Afrikaans takes Ids 4 and 5 in region order, NA then ZA. Region ZA appears in many later
        /// entries, from English through isiZulu.
        /// </summary>
        public static class AfrikaansSouthAfrica
        {
            public const int Id = 5;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "af";
            public const string TwoLetterRegionNameUpper = "ZA";
            public const string Endonym = "Afrikaans (Suid-Afrika)";
            public const string EnglishName = "Afrikaans (South Africa)";
        }
        /// <summary>
        /// The three-letter code agq is a case where TwoLetterLanguageNameLower holds three
        /// characters. Its Id, 6, still sits in the run of a codes between af (4 and 5) and ak (7).
        /// </summary>
        public static class AghemCameroon
        {
            public const int Id = 6;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "agq";
            public const string TwoLetterRegionNameUpper = "CM";
            public const string Endonym = "Aghem (Kàmàlûŋ)";
            public const string EnglishName = "Aghem (Cameroon)";
        }
        /// <summary>
        /// Class order and Id order part ways right after this entry. The next two classes,
        /// Albanian and Alsatian, carry Ids in the 470s and 290s, and AmharicEthiopia then resumes
        /// at 8.
        /// </summary>
        public static class AkanGhana
        {
            public const int Id = 7;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ak";
            public const string TwoLetterRegionNameUpper = "GH";
            public const string Endonym = "Akan (Gaana)";
            public const string EnglishName = "Akan (Ghana)";
        }
        /// <summary>
        /// Albanian sorts near the top by English name, but its language code sq places its three
        /// Ids at 476 to 478. Counting classes cannot find an Id.
        /// </summary>
        public static class AlbanianAlbania
        {
            public const int Id = 476;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "sq";
            public const string TwoLetterRegionNameUpper = "AL";
            public const string Endonym = "shqip (Shqipëri)";
            public const string EnglishName = "Albanian (Albania)";
        }
        /// <summary>
        /// XK is not among the officially assigned ISO 3166-1 alpha-2 codes, so checking region
        /// codes against that list rejects this entry and SerbianCyrillicKosovo. Its Id, 478, is
        /// above North Macedonia's 477 because MK sorts before XK, even though the Kosovo class is
        /// listed first.
        /// </summary>
        public static class AlbanianKosovo
        {
            public const int Id = 478;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "sq";
            public const string TwoLetterRegionNameUpper = "XK";
            public const string Endonym = "shqip (Kosovë)";
            public const string EnglishName = "Albanian (Kosovo)";
        }
        /// <summary>
        /// Region MK is shared with MacedonianNorthMacedonia, and the two Ids are far apart, 477
        /// here and 371 there.
        /// </summary>
        public static class AlbanianNorthMacedonia
        {
            public const int Id = 477;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "sq";
            public const string TwoLetterRegionNameUpper = "MK";
            public const string Endonym = "shqip (Maqedonia e Veriut)";
            public const string EnglishName = "Albanian (North Macedonia)";
        }
        /// <summary>
        /// The code gsw is shared with the two Swiss German entries. Their Ids 291, 292 and 293
        /// follow the regions CH, FR and LI, so this entry takes the middle value although it is
        /// listed far from them under a different English name.
        /// </summary>
        public static class AlsatianFrance
        {
            public const int Id = 292;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "gsw";
            public const string TwoLetterRegionNameUpper = "FR";
            public const string Endonym = "Elsässisch (Frànkrisch)";
            public const string EnglishName = "Alsatian (France)";
        }
        /// <summary>
        /// The endonym is in Ethiopic script. Region ET is shared with the Afar, Oromo, Somali,
        /// Tigrinya and Wolaytta entries, and Id 8 directly follows Akan's 7.
        /// </summary>
        public static class AmharicEthiopia
        {
            public const int Id = 8;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "am";
            public const string TwoLetterRegionNameUpper = "ET";
            public const string Endonym = "አማርኛ (ኢትዮጵያ)";
            public const string EnglishName = "Amharic (Ethiopia)";
        }
        /// <summary>
        /// Every Arabic entry uses the code ar. Their Ids run from 9 to 34 in the order of the
        /// region codes (AE 9, BH 10, DJ 11, DZ 12), not in the order of the English class names
        /// that arrange the file.
        /// </summary>
        public static class ArabicAlgeria
        {
            public const int Id = 12;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ar";
            public const string TwoLetterRegionNameUpper = "DZ";
            public const string Endonym = "العربية (الجزائر)";
            public const string EnglishName = "Arabic (Algeria)";
        }
        /// <summary>
        /// Listed second among the Arabic classes but holding Id 10. BH is the second region code
        /// alphabetically, after AE, and the AE entry with Id 9 sits near the end of the Arabic
        /// block.
        /// </summary>
        public static class ArabicBahrain
        {
            public const int Id = 10;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ar";
            public const string TwoLetterRegionNameUpper = "BH";
            public const string Endonym = "العربية (البحرين)";
            public const string EnglishName = "Arabic (Bahrain)";
        }
        /// <summary>
        /// Chad sorts early by its English name but its region code TD sorts late among the Arabic
        /// regions, which gives it Id 32, just before Tunisia's 33.
        /// </summary>
        public static class ArabicChad
        {
            public const int Id = 32;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ar";
            public const string TwoLetterRegionNameUpper = "TD";
            public const string Endonym = "العربية (تشاد)";
            public const string EnglishName = "Arabic (Chad)";
        }
        /// <summary>
        /// Region KM places this entry at Id 18, between Jordan (JO, 17) and Kuwait (KW, 19). KM is
        /// also used by FrenchComoros.
        /// </summary>
        public static class ArabicComoros
        {
            public const int Id = 18;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ar";
            public const string TwoLetterRegionNameUpper = "KM";
            public const string Endonym = "العربية (جزر القمر)";
            public const string EnglishName = "Arabic (Comoros)";
        }
        /// <summary>
        /// Region DJ is shared with the Afar, French and Somali Djibouti entries. Id 11 is the
        /// third Arabic value because DJ sorts after AE and BH.
        /// </summary>
        public static class ArabicDjibouti
        {
            public const int Id = 11;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ar";
            public const string TwoLetterRegionNameUpper = "DJ";
            public const string Endonym = "العربية (جيبوتي)";
            public const string EnglishName = "Arabic (Djibouti)";
        }
        /// <summary>
        /// Like every Arabic endonym here, the string is stored in logical order with right-to-left
        /// text around the ASCII parentheses. How it appears on screen depends on the bidirectional
        /// handling of whatever renders it.
        /// </summary>
        public static class ArabicEgypt
        {
            public const int Id = 13;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ar";
            public const string TwoLetterRegionNameUpper = "EG";
            public const string Endonym = "العربية (مصر)";
            public const string EnglishName = "Arabic (Egypt)";
        }
        /// <summary>
        /// Id 14 directly follows Egypt's 13 because region ER sorts right after EG.
        /// </summary>
        public static class ArabicEritrea
        {
            public const int Id = 14;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ar";
            public const string TwoLetterRegionNameUpper = "ER";
            public const string Endonym = "العربية (إريتريا)";
            public const string EnglishName = "Arabic (Eritrea)";
        }
        /// <summary>
        /// Iraq is listed before Israel but holds Id 16 against Israel's 15, because IL sorts
        /// before IQ.
        /// </summary>
        public static class ArabicIraq
        {
            public const int Id = 16;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ar";
            public const string TwoLetterRegionNameUpper = "IQ";
            public const string Endonym = "العربية (العراق)";
            public const string EnglishName = "Arabic (Iraq)";
        }
        /// <summary>
        /// Region IL is also used by EnglishIsrael and HebrewIsrael. Id 15 comes from IL sorting
        /// between ER (14) and IQ (16).
        /// </summary>
        public static class ArabicIsrael
        {
            public const int Id = 15;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ar";
            public const string TwoLetterRegionNameUpper = "IL";
            public const string Endonym = "العربية (إسرائيل)";
            public const string EnglishName = "Arabic (Israel)";
        }
        /// <summary>
        /// Region JO gives Id 17, the value between Iraq's 16 and Comoros's 18.
        /// </summary>
        public static class ArabicJordan
        {
            public const int Id = 17;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ar";
            public const string TwoLetterRegionNameUpper = "JO";
            public const string Endonym = "العربية (الأردن)";
            public const string EnglishName = "Arabic (Jordan)";
        }
        /// <summary>
        /// Region KW gives Id 19, after Comoros (KM, 18) and before Lebanon (LB, 20).
        /// </summary>
        public static class ArabicKuwait
        {
            public const int Id = 19;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ar";
            public const string TwoLetterRegionNameUpper = "KW";
            public const string Endonym = "العربية (الكويت)";
            public const string EnglishName = "Arabic (Kuwait)";
        }
        /// <summary>
        /// Id 20 follows from region LB sorting between KW and LY.
        /// </summary>
        public static class ArabicLebanon
        {
            public const int Id = 20;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ar";
            public const string TwoLetterRegionNameUpper = "LB";
            public const string Endonym = "العربية (لبنان)";
            public const string EnglishName = "Arabic (Lebanon)";
        }
        /// <summary>
        /// Id 21 follows from region LY. The next region in order, MA, belongs to Morocco and not
        /// to Mauritania, which is listed first.
        /// </summary>
        public static class ArabicLibya
        {
            public const int Id = 21;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ar";
            public const string TwoLetterRegionNameUpper = "LY";
            public const string Endonym = "العربية (ليبيا)";
            public const string EnglishName = "Arabic (Libya)";
        }
        /// <summary>
        /// Listed before Morocco but holding Id 23 against Morocco's 22, because MA sorts ahead of
        /// MR.
        /// </summary>
        public static class ArabicMauritania
        {
            public const int Id = 23;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ar";
            public const string TwoLetterRegionNameUpper = "MR";
            public const string Endonym = "العربية (موريتانيا)";
            public const string EnglishName = "Arabic (Mauritania)";
        }
        /// <summary>
        /// Region MA is shared with the Central Atlas Tamazight Arabic-script entry, the French,
        /// Standard Moroccan Tamazight and Tachelhit entries.
        /// </summary>
        public static class ArabicMorocco
        {
            public const int Id = 22;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ar";
            public const string TwoLetterRegionNameUpper = "MA";
            public const string Endonym = "العربية (المملكة المغربية)";
            public const string EnglishName = "Arabic (Morocco)";
        }
        /// <summary>
        /// Region OM gives Id 24, right after Mauritania's 23.
        /// </summary>
        public static class ArabicOman
        {
            public const int Id = 24;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ar";
            public const string TwoLetterRegionNameUpper = "OM";
            public const string Endonym = "العربية (عمان)";
            public const string EnglishName = "Arabic (Oman)";
        }
        /// <summary>
        /// Region PS gives Id 25. This is the only entry in the table with PS, and the English name
        /// has three words inside the parenthesis.
        /// </summary>
        public static class ArabicPalestinianAuthority
        {
            public const int Id = 25;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ar";
            public const string TwoLetterRegionNameUpper = "PS";
            public const string Endonym = "العربية (السلطة الفلسطينية)";
            public const string EnglishName = "Arabic (Palestinian Authority)";
        }
        /// <summary>
        /// Region QA gives Id 26, between PS (25) and SA (27).
        /// </summary>
        public static class ArabicQatar
        {
            public const int Id = 26;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ar";
            public const string TwoLetterRegionNameUpper = "QA";
            public const string Endonym = "العربية (قطر)";
            public const string EnglishName = "Arabic (Qatar)";
        }
        /// <summary>
        /// Region SA gives Id 27. Sudan, listed further down, takes the next value because SD
        /// follows SA.
        /// </summary>
        public static class ArabicSaudiArabia
        {
            public const int Id = 27;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ar";
            public const string TwoLetterRegionNameUpper = "SA";
            public const string Endonym = "العربية (المملكة العربية السعودية)";
            public const string EnglishName = "Arabic (Saudi Arabia)";
        }
        /// <summary>
        /// Somalia is listed after Saudi Arabia, but its Id, 29, also comes after Sudan's 28, since
        /// SD sorts before SO.
        /// </summary>
        public static class ArabicSomalia
        {
            public const int Id = 29;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ar";
            public const string TwoLetterRegionNameUpper = "SO";
            public const string Endonym = "العربية (الصومال)";
            public const string EnglishName = "Arabic (Somalia)";
        }
        /// <summary>
        /// Region SS gives Id 30, above Somalia's 29 and below Syria's 31. SS is also carried by
        /// EnglishSouthSudan and NuerSouthSudan.
        /// </summary>
        public static class ArabicSouthSudan
        {
            public const int Id = 30;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ar";
            public const string TwoLetterRegionNameUpper = "SS";
            public const string Endonym = "العربية (جنوب السودان)";
            public const string EnglishName = "Arabic (South Sudan)";
        }
        /// <summary>
        /// Region SD gives Id 28 even though Sudan is listed after South Sudan, whose SS sorts
        /// later.
        /// </summary>
        public static class ArabicSudan
        {
            public const int Id = 28;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ar";
            public const string TwoLetterRegionNameUpper = "SD";
            public const string Endonym = "العربية (السودان)";
            public const string EnglishName = "Arabic (Sudan)";
        }
        /// <summary>
        /// Region SY gives Id 31. The same region code appears in FrenchSyria and SyriacSyria.
        /// </summary>
        public static class ArabicSyria
        {
            public const int Id = 31;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ar";
            public const string TwoLetterRegionNameUpper = "SY";
            public const string Endonym = "العربية (سوريا)";
            public const string EnglishName = "Arabic (Syria)";
        }
        /// <summary>
        /// TN sorts after TD (Chad, 32), so Tunisia takes 33 even though many classes separate the
        /// two in the file.
        /// </summary>
        public static class ArabicTunisia
        {
            public const int Id = 33;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ar";
            public const string TwoLetterRegionNameUpper = "TN";
            public const string Endonym = "العربية (تونس)";
            public const string EnglishName = "Arabic (Tunisia)";
        }
        /// <summary>
        /// Holds the lowest Arabic Id, 9, because AE is the first region code alphabetically,
        /// though the class sits near the end of the Arabic block by English name.
        /// </summary>
        public static class ArabicUnitedArabEmirates
        {
            public const int Id = 9;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ar";
            public const string TwoLetterRegionNameUpper = "AE";
            public const string Endonym = "العربية (الإمارات العربية المتحدة)";
            public const string EnglishName = "Arabic (United Arab Emirates)";
        }
        /// <summary>
        /// Id 34 ends the Arabic range. The next Id, 35, belongs to MapucheChile (code arn), which
        /// is far away in file order.
        /// </summary>
        public static class ArabicYemen
        {
            public const int Id = 34;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ar";
            public const string TwoLetterRegionNameUpper = "YE";
            public const string Endonym = "العربية (اليمن)";
            public const string EnglishName = "Arabic (Yemen)";
        }
        /// <summary>
        /// The code hy puts this entry at Id 307, between Hungarian's 306 and Ibibio's 308, not
        /// among the early a Ids its English name would suggest.
        /// </summary>
        public static class ArmenianArmenia
        {
            public const int Id = 307;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "hy";
            public const string TwoLetterRegionNameUpper = "AM";
            public const string Endonym = "Հայերեն (Հայաստան)";
            public const string EnglishName = "Armenian (Armenia)";
        }
        /// <summary>
        /// Id 36 follows Mapuche's 35 because the code as sorts after arn.
        /// </summary>
        public static class AssameseIndia
        {
            public const int Id = 36;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "as";
            public const string TwoLetterRegionNameUpper = "IN";
            public const string Endonym = "অসমীয়া (ভাৰত)";
            public const string EnglishName = "Assamese (India)";
        }
        /// <summary>
        /// Three-letter code ast. Its Id, 38, comes after Asu's 37 (code asa) even though Asturian
        /// is listed first.
        /// </summary>
        public static class AsturianSpain
        {
            public const int Id = 38;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ast";
            public const string TwoLetterRegionNameUpper = "ES";
            public const string Endonym = "asturianu (España)";
            public const string EnglishName = "Asturian (Spain)";
        }
        /// <summary>
        /// Three-letter code asa. Id 37 sits between Assamese (as, 36) and Asturian (ast, 38).
        /// </summary>
        public static class AsuTanzania
        {
            public const int Id = 37;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "asa";
            public const string TwoLetterRegionNameUpper = "TZ";
            public const string Endonym = "Kipare (Tadhania)";
            public const string EnglishName = "Asu (Tanzania)";
        }
        /// <summary>
        /// Cyrillic appears only in EnglishName and the class name. No field carries the script,
        /// and this is the only entry with the code az.
        /// </summary>
        public static class AzerbaijaniCyrillicAzerbaijan
        {
            public const int Id = 39;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "az";
            public const string TwoLetterRegionNameUpper = "AZ";
            public const string Endonym = "азәрбајҹан (Азәрбајҹан)";
            public const string EnglishName = "Azerbaijani (Cyrillic, Azerbaijan)";
        }
        /// <summary>
        /// The code ksf places this entry at Id 341 among the k codes, far from its alphabetical
        /// neighbours Bamanankan (47) and Bangla (48).
        /// </summary>
        public static class BafiaCameroon
        {
            public const int Id = 341;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ksf";
            public const string TwoLetterRegionNameUpper = "CM";
            public const string Endonym = "rikpa (kamɛrún)";
            public const string EnglishName = "Bafia (Cameroon)";
        }
        /// <summary>
        /// Latin appears only in the English name. The endonym names the region without a script,
        /// and the code bm gives Id 47 after Edo's bin (46).
        /// </summary>
        public static class BamanankanLatinMali
        {
            public const int Id = 47;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "bm";
            public const string TwoLetterRegionNameUpper = "ML";
            public const string Endonym = "bamanakan (Mali)";
            public const string EnglishName = "Bamanankan (Latin, Mali)";
        }
        /// <summary>
        /// Shares the code bn with BengaliIndia, but the two English names use different words,
        /// Bangla and Bengali. Grouping by EnglishName prefix splits them, while grouping by
        /// language code joins them as Ids 48 and 49.
        /// </summary>
        public static class BanglaBangladesh
        {
            public const int Id = 48;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "bn";
            public const string TwoLetterRegionNameUpper = "BD";
            public const string Endonym = "বাংলা (বাংলাদেশ)";
            public const string EnglishName = "Bangla (Bangladesh)";
        }
        /// <summary>
        /// The endonym uses a combining mark over one ɛ, so its length in UTF-16 units is greater
        /// than the number of letters a reader sees.
        /// </summary>
        public static class BasaaCameroon
        {
            public const int Id = 41;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "bas";
            public const string TwoLetterRegionNameUpper = "CM";
            public const string Endonym = "Ɓàsàa (Kàmɛ̀rûn)";
            public const string EnglishName = "Basaa (Cameroon)";
        }
        /// <summary>
        /// Id 40 is below Basaa's 41 because ba sorts before bas, which is the reverse of their
        /// file order.
        /// </summary>
        public static class BashkirRussia
        {
            public const int Id = 40;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ba";
            public const string TwoLetterRegionNameUpper = "RU";
            public const string Endonym = "Башҡорт (Рәсәй)";
            public const string EnglishName = "Bashkir (Russia)";
        }
        /// <summary>
        /// The parenthesis in both names repeats the language instead of naming a country. Region
        /// code ES is the only country information, and the code eu gives Id 220.
        /// </summary>
        public static class BasqueBasque
        {
            public const int Id = 220;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "eu";
            public const string TwoLetterRegionNameUpper = "ES";
            public const string Endonym = "euskara (euskara)";
            public const string EnglishName = "Basque (Basque)";
        }
        /// <summary>
        /// Code be gives Id 42, after Basaa's bas (41) and before Bemba's bem (43).
        /// </summary>
        public static class BelarusianBelarus
        {
            public const int Id = 42;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "be";
            public const string TwoLetterRegionNameUpper = "BY";
            public const string Endonym = "Беларуская (Беларусь)";
            public const string EnglishName = "Belarusian (Belarus)";
        }
        /// <summary>
        /// Three-letter code bem. Id 43 sits between be and bez.
        /// </summary>
        public static class BembaZambia
        {
            public const int Id = 43;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "bem";
            public const string TwoLetterRegionNameUpper = "ZM";
            public const string Endonym = "Ichibemba (Zambia)";
            public const string EnglishName = "Bemba (Zambia)";
        }
        /// <summary>
        /// Three-letter code bez. Id 44 places it just before Bulgarian's bg (45).
        /// </summary>
        public static class BenaTanzania
        {
            public const int Id = 44;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "bez";
            public const string TwoLetterRegionNameUpper = "TZ";
            public const string Endonym = "Hibena (Hutanzania)";
            public const string EnglishName = "Bena (Tanzania)";
        }
        /// <summary>
        /// Second bn entry, Id 49, directly after BanglaBangladesh's 48, since BD sorts before IN.
        /// </summary>
        public static class BengaliIndia
        {
            public const int Id = 49;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "bn";
            public const string TwoLetterRegionNameUpper = "IN";
            public const string Endonym = "বাংলা (ভারত)";
            public const string EnglishName = "Bengali (India)";
        }
        /// <summary>
        /// Code byn places Blin at Id 55, after Bosnian's 54, although Blin is listed before Bodo
        /// (53) and Bosnian.
        /// </summary>
        public static class BlinEritrea
        {
            public const int Id = 55;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "byn";
            public const string TwoLetterRegionNameUpper = "ER";
            public const string Endonym = "ብሊን (ኤርትራ)";
            public const string EnglishName = "Blin (Eritrea)";
        }
        /// <summary>
        /// Three-letter code brx. Id 53 follows Breton's br (52).
        /// </summary>
        public static class BodoIndia
        {
            public const int Id = 53;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "brx";
            public const string TwoLetterRegionNameUpper = "IN";
            public const string Endonym = "बड़ो (भारत)";
            public const string EnglishName = "Bodo (India)";
        }
        /// <summary>
        /// EnglishName writes out Bosnia and Herzegovina, while CroatianBosniaHerzegovina uses an
        /// ampersand. Region BA is the reliable shared key. Cyrillic appears only in the names, and
        /// bs has no other entry here.
        /// </summary>
        public static class BosnianCyrillicBosniaAndHerzegovina
        {
            public const int Id = 54;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "bs";
            public const string TwoLetterRegionNameUpper = "BA";
            public const string Endonym = "босански (Босна и Херцеговина)";
            public const string EnglishName = "Bosnian (Cyrillic, Bosnia and Herzegovina)";
        }
        /// <summary>
        /// Code br gives Id 52. Region FR is shared with the Alsatian, Catalan, Corsican, French
        /// and Occitan entries.
        /// </summary>
        public static class BretonFrance
        {
            public const int Id = 52;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "br";
            public const string TwoLetterRegionNameUpper = "FR";
            public const string Endonym = "brezhoneg (Frañs)";
            public const string EnglishName = "Breton (France)";
        }
        /// <summary>
        /// Code bg gives Id 45, although Bulgarian appears after the b entries with Ids 46 to 55.
        /// </summary>
        public static class BulgarianBulgaria
        {
            public const int Id = 45;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "bg";
            public const string TwoLetterRegionNameUpper = "BG";
            public const string Endonym = "български (България)";
            public const string EnglishName = "Bulgarian (Bulgaria)";
        }
        /// <summary>
        /// Code my places this entry at Id 383 among the m codes, between Maltese (mt, 381) and
        /// Mazanderani (mzn, 384).
        /// </summary>
        public static class BurmeseMyanmar
        {
            public const int Id = 383;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "my";
            public const string TwoLetterRegionNameUpper = "MM";
            public const string Endonym = "မြန်မာ (မြန်မာ)";
            public const string EnglishName = "Burmese (Myanmar)";
        }
        /// <summary>
        /// Catalan takes Ids 56 to 59 in region order: AD, ES, FR, IT.
        /// </summary>
        public static class CatalanAndorra
        {
            public const int Id = 56;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ca";
            public const string TwoLetterRegionNameUpper = "AD";
            public const string Endonym = "català (Andorra)";
            public const string EnglishName = "Catalan (Andorra)";
        }
        /// <summary>
        /// The parenthesis names the language again, not a country. The only country information is
        /// the region ES.
        /// </summary>
        public static class CatalanCatalan
        {
            public const int Id = 57;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ca";
            public const string TwoLetterRegionNameUpper = "ES";
            public const string Endonym = "català (català)";
            public const string EnglishName = "Catalan (Catalan)";
        }
        /// <summary>
        /// Region FR gives Id 58, between Spain's ES (57) and Italy's IT (59).
        /// </summary>
        public static class CatalanFrance
        {
            public const int Id = 58;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ca";
            public const string TwoLetterRegionNameUpper = "FR";
            public const string Endonym = "català (França)";
            public const string EnglishName = "Catalan (France)";
        }
        /// <summary>
        /// Id 59 ends the Catalan run. The next value, 60, belongs to the first Chakma entry.
        /// </summary>
        public static class CatalanItaly
        {
            public const int Id = 59;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ca";
            public const string TwoLetterRegionNameUpper = "IT";
            public const string Endonym = "català (Itàlia)";
            public const string EnglishName = "Catalan (Italy)";
        }
        /// <summary>
        /// Three-letter code ceb. Latin appears only in the English name, and Id 63 follows
        /// Chechen's ce (62).
        /// </summary>
        public static class CebuanoLatinPhilippines
        {
            public const int Id = 63;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ceb";
            public const string TwoLetterRegionNameUpper = "PH";
            public const string Endonym = "Cebuano (Pilipinas)";
            public const string EnglishName = "Cebuano (Latin, Philippines)";
        }
        /// <summary>
        /// Shares the code tzm with the Latin Algeria entry. Id 517 here comes before 518 there
        /// even though MA sorts after DZ, so region order does not decide Ids for this pair. The
        /// endonym mixes Arabic-script text with the English word Morocco.
        /// </summary>
        public static class CentralAtlasTamazightArabicMorocco
        {
            public const int Id = 517;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "tzm";
            public const string TwoLetterRegionNameUpper = "MA";
            public const string Endonym = "أطلس المركزية التامازيتية (Morocco)";
            public const string EnglishName = "Central Atlas Tamazight (Arabic, Morocco)";
        }
        /// <summary>
        /// Id 518 is the second tzm value. Latin appears only in EnglishName, and no field tells
        /// the two tzm entries apart except the region and the names.
        /// </summary>
        public static class CentralAtlasTamazightLatinAlgeria
        {
            public const int Id = 518;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "tzm";
            public const string TwoLetterRegionNameUpper = "DZ";
            public const string Endonym = "Tamaziɣt n laṭlaṣ (Djazaïr)";
            public const string EnglishName = "Central Atlas Tamazight (Latin, Algeria)";
        }
        /// <summary>
        /// Shares the code ku with KurdishPersoArabicIran (344). The two English names use
        /// different language words, so EnglishName prefixes do not group them.
        /// </summary>
        public static class CentralKurdishIraq
        {
            public const int Id = 343;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ku";
            public const string TwoLetterRegionNameUpper = "IQ";
            public const string Endonym = "کوردیی ناوەڕاست (عێراق)";
            public const string EnglishName = "Central Kurdish (Iraq)";
        }
        /// <summary>
        /// Endonym is an empty string here, so it gives no display text and EnglishName is the only
        /// name this entry offers. Chakma appears twice in the English name, once as the language
        /// and once as the script.
        /// </summary>
        public static class ChakmaChakmaBangladesh
        {
            public const int Id = 60;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ccp";
            public const string TwoLetterRegionNameUpper = "BD";
            public const string Endonym = "";
            public const string EnglishName = "Chakma (Chakma, Bangladesh)";
        }
        /// <summary>
        /// The second ccp entry, also with an empty endonym. Ids 60 and 61 follow the regions BD
        /// and IN.
        /// </summary>
        public static class ChakmaChakmaIndia
        {
            public const int Id = 61;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ccp";
            public const string TwoLetterRegionNameUpper = "IN";
            public const string Endonym = "";
            public const string EnglishName = "Chakma (Chakma, India)";
        }
        /// <summary>
        /// Code ce gives Id 62, right after the two Chakma entries (ccp) even though Cherokee and
        /// Chiga sit between them in the file.
        /// </summary>
        public static class ChechenRussia
        {
            public const int Id = 62;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ce";
            public const string TwoLetterRegionNameUpper = "RU";
            public const string Endonym = "нохчийн (Росси)";
            public const string EnglishName = "Chechen (Russia)";
        }
        /// <summary>
        /// Code chr gives Id 65, after Chiga's cgg (64), which is the reverse of their file order.
        /// The endonym is in Cherokee syllabics.
        /// </summary>
        public static class CherokeeCherokeeUnitedStates
        {
            public const int Id = 65;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "chr";
            public const string TwoLetterRegionNameUpper = "US";
            public const string Endonym = "ᏣᎳᎩ (ᏌᏊ ᎢᏳᎾᎵᏍᏔᏅ ᏍᎦᏚᎩ)";
            public const string EnglishName = "Cherokee (Cherokee, United States)";
        }
        /// <summary>
        /// Three-letter code cgg. Id 64 comes after Cebuano's ceb (63).
        /// </summary>
        public static class ChigaUganda
        {
            public const int Id = 64;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "cgg";
            public const string TwoLetterRegionNameUpper = "UG";
            public const string Endonym = "Rukiga (Uganda)";
            public const string EnglishName = "Chiga (Uganda)";
        }
        /// <summary>
        /// The endonym has no space before the parenthesis, unlike the Hong Kong and Macao entries,
        /// so splitting on a space followed by a parenthesis finds nothing here.
        /// </summary>
        public static class ChineseSimplifiedChina
        {
            public const int Id = 538;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "zh";
            public const string TwoLetterRegionNameUpper = "CN";
            public const string Endonym = "中文(中国)";
            public const string EnglishName = "Chinese (Simplified, China)";
        }
        /// <summary>
        /// The English name says Simplified Han, while the China and Singapore entries say only
        /// Simplified. The endonym has a space before the parenthesis.
        /// </summary>
        public static class ChineseSimplifiedHanHongKongSar
        {
            public const int Id = 539;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "zh";
            public const string TwoLetterRegionNameUpper = "HK";
            public const string Endonym = "中文 (香港特别行政区)";
            public const string EnglishName = "Chinese (Simplified Han, Hong Kong SAR)";
        }
        /// <summary>
        /// Id 540 follows Hong Kong's 539 in region order, HK then MO. The naming pattern matches
        /// the Hong Kong entry.
        /// </summary>
        public static class ChineseSimplifiedHanMacaoSar
        {
            public const int Id = 540;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "zh";
            public const string TwoLetterRegionNameUpper = "MO";
            public const string Endonym = "中文 (澳门特别行政区)";
            public const string EnglishName = "Chinese (Simplified Han, Macao SAR)";
        }
        /// <summary>
        /// Region SG gives Id 541. Like the China entry, the endonym has no space before the
        /// parenthesis.
        /// </summary>
        public static class ChineseSimplifiedSingapore
        {
            public const int Id = 541;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "zh";
            public const string TwoLetterRegionNameUpper = "SG";
            public const string Endonym = "中文(新加坡)";
            public const string EnglishName = "Chinese (Simplified, Singapore)";
        }
        /// <summary>
        /// The only entry whose English name says Traditional. The script is visible only in the
        /// names, and Id 542 ends the zh run.
        /// </summary>
        public static class ChineseTraditionalTaiwan
        {
            public const int Id = 542;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "zh";
            public const string TwoLetterRegionNameUpper = "TW";
            public const string Endonym = "中文(台灣)";
            public const string EnglishName = "Chinese (Traditional, Taiwan)";
        }
        /// <summary>
        /// The endonym contains combining accent marks, so the same visible text could also be
        /// stored with a different sequence of code units.
        /// </summary>
        public static class ChurchSlavicRussia
        {
            public const int Id = 68;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "cu";
            public const string TwoLetterRegionNameUpper = "RU";
            public const string Endonym = "церковнослове́нскїй (рѡссі́а)";
            public const string EnglishName = "Church Slavic (Russia)";
        }
        /// <summary>
        /// Three-letter code ksh. Id 342 places it among the k codes, before Kurdish's ku.
        /// </summary>
        public static class ColognianGermany
        {
            public const int Id = 342;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ksh";
            public const string TwoLetterRegionNameUpper = "DE";
            public const string Endonym = "Kölsch (Doütschland)";
            public const string EnglishName = "Colognian (Germany)";
        }
        /// <summary>
        /// Code kw gives Id 345. Region GB is shared with the English, Scottish Gaelic and Welsh
        /// entries.
        /// </summary>
        public static class CornishUnitedKingdom
        {
            public const int Id = 345;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "kw";
            public const string TwoLetterRegionNameUpper = "GB";
            public const string Endonym = "kernewek (Rywvaneth Unys)";
            public const string EnglishName = "Cornish (United Kingdom)";
        }
        /// <summary>
        /// Code co gives Id 66, after Cherokee's chr (65).
        /// </summary>
        public static class CorsicanFrance
        {
            public const int Id = 66;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "co";
            public const string TwoLetterRegionNameUpper = "FR";
            public const string Endonym = "Corsu (Francia)";
            public const string EnglishName = "Corsican (France)";
        }
        /// <summary>
        /// English name uses an ampersand where the Bosnian and Serbian entries for BA write out
        /// and. Ids 303 and 304 follow the regions BA and HR.
        /// </summary>
        public static class CroatianBosniaHerzegovina
        {
            public const int Id = 303;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "hr";
            public const string TwoLetterRegionNameUpper = "BA";
            public const string Endonym = "hrvatski (Bosna i Hercegovina)";
            public const string EnglishName = "Croatian (Bosnia & Herzegovina)";
        }
        /// <summary>
        /// Code hr with region HR. Id 304 is followed by Upper Sorbian's hsb (305).
        /// </summary>
        public static class CroatianCroatia
        {
            public const int Id = 304;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "hr";
            public const string TwoLetterRegionNameUpper = "HR";
            public const string Endonym = "hrvatski (Hrvatska)";
            public const string EnglishName = "Croatian (Croatia)";
        }
        /// <summary>
        /// Code cs gives Id 67, before Church Slavic's cu (68).
        /// </summary>
        public static class CzechCzechia
        {
            public const int Id = 67;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "cs";
            public const string TwoLetterRegionNameUpper = "CZ";
            public const string Endonym = "čeština (Česko)";
            public const string EnglishName = "Czech (Czechia)";
        }
        /// <summary>
        /// Danish holds Ids 70 and 71 for the regions DK and GL. The value just below, 69, belongs
        /// to Welsh (code cy), which is listed near the end.
        /// </summary>
        public static class DanishDenmark
        {
            public const int Id = 70;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "da";
            public const string TwoLetterRegionNameUpper = "DK";
            public const string Endonym = "dansk (Danmark)";
            public const string EnglishName = "Danish (Denmark)";
        }
        /// <summary>
        /// Region GL is shared with KalaallisutGreenland. The endonym keeps the letter ø.
        /// </summary>
        public static class DanishGreenland
        {
            public const int Id = 71;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "da";
            public const string TwoLetterRegionNameUpper = "GL";
            public const string Endonym = "dansk (Grønland)";
            public const string EnglishName = "Danish (Greenland)";
        }
        /// <summary>
        /// Code prs places Dari at Id 417, between Polish (pl, 416) and Pashto (ps, 418).
        /// </summary>
        public static class DariAfghanistan
        {
            public const int Id = 417;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "prs";
            public const string TwoLetterRegionNameUpper = "AF";
            public const string Endonym = "درى (افغانستان)";
            public const string EnglishName = "Dari (Afghanistan)";
        }
        /// <summary>
        /// The endonym is written right to left in Thaana script. Code dv gives Id 83.
        /// </summary>
        public static class DivehiMaldives
        {
            public const int Id = 83;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "dv";
            public const string TwoLetterRegionNameUpper = "MV";
            public const string Endonym = "ދިވެހިބަސް (ދިވެހި ރާއްޖެ)";
            public const string EnglishName = "Divehi (Maldives)";
        }
        /// <summary>
        /// Three-letter code dua. Id 82 sits between Lower Sorbian (dsb, 81) and Divehi (dv, 83).
        /// </summary>
        public static class DualaCameroon
        {
            public const int Id = 82;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "dua";
            public const string TwoLetterRegionNameUpper = "CM";
            public const string Endonym = "duálá (Cameroun)";
            public const string EnglishName = "Duala (Cameroon)";
        }
        /// <summary>
        /// Dutch takes Ids 393 to 399 in region order: AW, BE, BQ, CW, NL, SR, SX.
        /// </summary>
        public static class DutchAruba
        {
            public const int Id = 393;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "nl";
            public const string TwoLetterRegionNameUpper = "AW";
            public const string Endonym = "Nederlands (Aruba)";
            public const string EnglishName = "Dutch (Aruba)";
        }
        /// <summary>
        /// Region BE is shared with the English, French and German Belgium entries.
        /// </summary>
        public static class DutchBelgium
        {
            public const int Id = 394;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "nl";
            public const string TwoLetterRegionNameUpper = "BE";
            public const string Endonym = "Nederlands (België)";
            public const string EnglishName = "Dutch (Belgium)";
        }
        /// <summary>
        /// Region BQ gives Id 395. Commas inside the parenthesis mean the region name cannot be
        /// split on commas.
        /// </summary>
        public static class DutchBonaireSintEustatiusAndSaba
        {
            public const int Id = 395;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "nl";
            public const string TwoLetterRegionNameUpper = "BQ";
            public const string Endonym = "Nederlands (Bonaire, Sint Eustatius en Saba)";
            public const string EnglishName = "Dutch (Bonaire, Sint Eustatius and Saba)";
        }
        /// <summary>
        /// The class name contains ç, so code that refers to it must use that exact character.
        /// </summary>
        public static class DutchCuraçao
        {
            public const int Id = 396;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "nl";
            public const string TwoLetterRegionNameUpper = "CW";
            public const string Endonym = "Nederlands (Curaçao)";
            public const string EnglishName = "Dutch (Curaçao)";
        }
        /// <summary>
        /// Code nl with region NL gives Id 397. EnglishNetherlands, LowGermanNetherlands and
        /// WesternFrisianNetherlands share NL.
        /// </summary>
        public static class DutchNetherlands
        {
            public const int Id = 397;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "nl";
            public const string TwoLetterRegionNameUpper = "NL";
            public const string Endonym = "Nederlands (Nederland)";
            public const string EnglishName = "Dutch (Netherlands)";
        }
        /// <summary>
        /// Listed before Suriname but holding 399 against Suriname's 398, because SR sorts before
        /// SX.
        /// </summary>
        public static class DutchSintMaarten
        {
            public const int Id = 399;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "nl";
            public const string TwoLetterRegionNameUpper = "SX";
            public const string Endonym = "Nederlands (Sint-Maarten)";
            public const string EnglishName = "Dutch (Sint Maarten)";
        }
        /// <summary>
        /// Region SR gives Id 398, just below Sint Maarten's SX.
        /// </summary>
        public static class DutchSuriname
        {
            public const int Id = 398;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "nl";
            public const string TwoLetterRegionNameUpper = "SR";
            public const string Endonym = "Nederlands (Suriname)";
            public const string EnglishName = "Dutch (Suriname)";
        }
        /// <summary>
        /// Code dz gives Id 85. The endonym is in Tibetan script.
        /// </summary>
        public static class DzongkhaBhutan
        {
            public const int Id = 85;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "dz";
            public const string TwoLetterRegionNameUpper = "BT";
            public const string Endonym = "རྫོང་ཁ (འབྲུག)";
            public const string EnglishName = "Dzongkha (Bhutan)";
        }
        /// <summary>
        /// Three-letter code bin. Id 46 places it between Bulgarian (bg, 45) and Bamanankan (bm,
        /// 47).
        /// </summary>
        public static class EdoNigeria
        {
            public const int Id = 46;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "bin";
            public const string TwoLetterRegionNameUpper = "NG";
            public const string Endonym = "Ẹ̀dó (Nigeria)";
            public const string EnglishName = "Edo (Nigeria)";
        }
        /// <summary>
        /// Three-letter code ebu. Id 86 follows Dzongkha's dz (85).
        /// </summary>
        public static class EmbuKenya
        {
            public const int Id = 86;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ebu";
            public const string TwoLetterRegionNameUpper = "KE";
            public const string Endonym = "Kĩembu (Kenya)";
            public const string EnglishName = "Embu (Kenya)";
        }
        /// <summary>
        /// In every English entry, Ids 91 to 193, the endonym equals the English name. Either field
        /// gives the same display text here, unlike most other languages.
        /// </summary>
        public static class EnglishAmericanSamoa
        {
            public const int Id = 94;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "AS";
            public const string Endonym = "English (American Samoa)";
            public const string EnglishName = "English (American Samoa)";
        }
        /// <summary>
        /// Region AI gives Id 93, after Antigua's AG (92), although Anguilla is listed first.
        /// </summary>
        public static class EnglishAnguilla
        {
            public const int Id = 93;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "AI";
            public const string Endonym = "English (Anguilla)";
            public const string EnglishName = "English (Anguilla)";
        }
        /// <summary>
        /// Both names use an ampersand, which the class name drops.
        /// </summary>
        public static class EnglishAntiguaBarbuda
        {
            public const int Id = 92;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "AG";
            public const string Endonym = "English (Antigua & Barbuda)";
            public const string EnglishName = "English (Antigua & Barbuda)";
        }
        /// <summary>
        /// Region AU gives Id 96, one above Austria's AT (95).
        /// </summary>
        public static class EnglishAustralia
        {
            public const int Id = 96;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "AU";
            public const string Endonym = "English (Australia)";
            public const string EnglishName = "English (Australia)";
        }
        /// <summary>
        /// Region AT gives Id 95, below Australia's 96, although Austria is listed second.
        /// </summary>
        public static class EnglishAustria
        {
            public const int Id = 95;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "AT";
            public const string Endonym = "English (Austria)";
            public const string EnglishName = "English (Austria)";
        }
        /// <summary>
        /// Region BS, not BA, gives Id 101, so Bahamas comes after Bermuda's 100 in Id order.
        /// </summary>
        public static class EnglishBahamas
        {
            public const int Id = 101;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "BS";
            public const string Endonym = "English (Bahamas)";
            public const string EnglishName = "English (Bahamas)";
        }
        /// <summary>
        /// Region BB gives Id 97, the first of the B regions.
        /// </summary>
        public static class EnglishBarbados
        {
            public const int Id = 97;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "BB";
            public const string Endonym = "English (Barbados)";
            public const string EnglishName = "English (Barbados)";
        }
        /// <summary>
        /// Region BE gives Id 98, between BB and BI.
        /// </summary>
        public static class EnglishBelgium
        {
            public const int Id = 98;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "BE";
            public const string Endonym = "English (Belgium)";
            public const string EnglishName = "English (Belgium)";
        }
        /// <summary>
        /// Region BZ gives Id 103, the last of the English B regions.
        /// </summary>
        public static class EnglishBelize
        {
            public const int Id = 103;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "BZ";
            public const string Endonym = "English (Belize)";
            public const string EnglishName = "English (Belize)";
        }
        /// <summary>
        /// Region BM gives Id 100, after Burundi's BI (99).
        /// </summary>
        public static class EnglishBermuda
        {
            public const int Id = 100;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "BM";
            public const string Endonym = "English (Bermuda)";
            public const string EnglishName = "English (Bermuda)";
        }
        /// <summary>
        /// Region BW gives Id 102, between BS (101) and BZ (103).
        /// </summary>
        public static class EnglishBotswana
        {
            public const int Id = 102;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "BW";
            public const string Endonym = "English (Botswana)";
            public const string EnglishName = "English (Botswana)";
        }
        /// <summary>
        /// Region IO gives Id 133, far from the British Virgin Islands entry listed next.
        /// </summary>
        public static class EnglishBritishIndianOceanTerritory
        {
            public const int Id = 133;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "IO";
            public const string Endonym = "English (British Indian Ocean Territory)";
            public const string EnglishName = "English (British Indian Ocean Territory)";
        }
        /// <summary>
        /// Region VG gives Id 187, among the late English Ids.
        /// </summary>
        public static class EnglishBritishVirginIslands
        {
            public const int Id = 187;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "VG";
            public const string Endonym = "English (British Virgin Islands)";
            public const string EnglishName = "English (British Virgin Islands)";
        }
        /// <summary>
        /// Region BI gives Id 99. FrenchBurundi and RundiBurundi share BI.
        /// </summary>
        public static class EnglishBurundi
        {
            public const int Id = 99;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "BI";
            public const string Endonym = "English (Burundi)";
            public const string EnglishName = "English (Burundi)";
        }
        /// <summary>
        /// Region CM gives Id 108, after Cook Islands' CK (107).
        /// </summary>
        public static class EnglishCameroon
        {
            public const int Id = 108;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "CM";
            public const string Endonym = "English (Cameroon)";
            public const string EnglishName = "English (Cameroon)";
        }
        /// <summary>
        /// Region CA gives Id 104, the first English C value.
        /// </summary>
        public static class EnglishCanada
        {
            public const int Id = 104;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "CA";
            public const string Endonym = "English (Canada)";
            public const string EnglishName = "English (Canada)";
        }
        /// <summary>
        /// Region KY gives Id 139, after St Kitts' KN (138).
        /// </summary>
        public static class EnglishCaymanIslands
        {
            public const int Id = 139;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "KY";
            public const string Endonym = "English (Cayman Islands)";
            public const string EnglishName = "English (Cayman Islands)";
        }
        /// <summary>
        /// Region CX gives Id 109, between CM and CY.
        /// </summary>
        public static class EnglishChristmasIsland
        {
            public const int Id = 109;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "CX";
            public const string Endonym = "English (Christmas Island)";
            public const string EnglishName = "English (Christmas Island)";
        }
        /// <summary>
        /// Both names contain nested parentheses. Text taken up to the first closing parenthesis
        /// stops at Cocos (Keeling and loses the rest of the region.
        /// </summary>
        public static class EnglishCocosKeelingIslands
        {
            public const int Id = 105;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "CC";
            public const string Endonym = "English (Cocos (Keeling) Islands)";
            public const string EnglishName = "English (Cocos (Keeling) Islands)";
        }
        /// <summary>
        /// Region CK gives Id 107, between CH (106) and CM (108).
        /// </summary>
        public static class EnglishCookIslands
        {
            public const int Id = 107;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "CK";
            public const string Endonym = "English (Cook Islands)";
            public const string EnglishName = "English (Cook Islands)";
        }
        /// <summary>
        /// Region CY gives Id 110. GreekCyprus and TurkishCyprus share CY.
        /// </summary>
        public static class EnglishCyprus
        {
            public const int Id = 110;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "CY";
            public const string Endonym = "English (Cyprus)";
            public const string EnglishName = "English (Cyprus)";
        }
        /// <summary>
        /// Region DK gives Id 112, after Germany's DE (111).
        /// </summary>
        public static class EnglishDenmark
        {
            public const int Id = 112;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "DK";
            public const string Endonym = "English (Denmark)";
            public const string EnglishName = "English (Denmark)";
        }
        /// <summary>
        /// Region DM gives Id 113.
        /// </summary>
        public static class EnglishDominica
        {
            public const int Id = 113;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "DM";
            public const string Endonym = "English (Dominica)";
            public const string EnglishName = "English (Dominica)";
        }
        /// <summary>
        /// Region ER gives Id 114, the only English E region value.
        /// </summary>
        public static class EnglishEritrea
        {
            public const int Id = 114;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "ER";
            public const string Endonym = "English (Eritrea)";
            public const string EnglishName = "English (Eritrea)";
        }
        /// <summary>
        /// Region SZ gives Id 176, among the S values rather than near E.
        /// </summary>
        public static class EnglishEswatini
        {
            public const int Id = 176;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "SZ";
            public const string Endonym = "English (Eswatini)";
            public const string EnglishName = "English (Eswatini)";
        }
        /// <summary>
        /// Region FK gives Id 117, after Fiji's FJ (116).
        /// </summary>
        public static class EnglishFalklandIslands
        {
            public const int Id = 117;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "FK";
            public const string Endonym = "English (Falkland Islands)";
            public const string EnglishName = "English (Falkland Islands)";
        }
        /// <summary>
        /// Region FJ gives Id 116, between Finland's FI (115) and the Falklands' FK.
        /// </summary>
        public static class EnglishFiji
        {
            public const int Id = 116;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "FJ";
            public const string Endonym = "English (Fiji)";
            public const string EnglishName = "English (Fiji)";
        }
        /// <summary>
        /// Region FI gives Id 115, the first English F value.
        /// </summary>
        public static class EnglishFinland
        {
            public const int Id = 115;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "FI";
            public const string Endonym = "English (Finland)";
            public const string EnglishName = "English (Finland)";
        }
        /// <summary>
        /// Region GM gives Id 124, after Gibraltar's GI (123).
        /// </summary>
        public static class EnglishGambia
        {
            public const int Id = 124;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "GM";
            public const string Endonym = "English (Gambia)";
            public const string EnglishName = "English (Gambia)";
        }
        /// <summary>
        /// Region DE gives Id 111, among the D values even though Germany is listed among the G
        /// names.
        /// </summary>
        public static class EnglishGermany
        {
            public const int Id = 111;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "DE";
            public const string Endonym = "English (Germany)";
            public const string EnglishName = "English (Germany)";
        }
        /// <summary>
        /// Region GH gives Id 122.
        /// </summary>
        public static class EnglishGhana
        {
            public const int Id = 122;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "GH";
            public const string Endonym = "English (Ghana)";
            public const string EnglishName = "English (Ghana)";
        }
        /// <summary>
        /// Region GI gives Id 123.
        /// </summary>
        public static class EnglishGibraltar
        {
            public const int Id = 123;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "GI";
            public const string Endonym = "English (Gibraltar)";
            public const string EnglishName = "English (Gibraltar)";
        }
        /// <summary>
        /// Region GD gives Id 120, right after the United Kingdom's GB (119).
        /// </summary>
        public static class EnglishGrenada
        {
            public const int Id = 120;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "GD";
            public const string Endonym = "English (Grenada)";
            public const string EnglishName = "English (Grenada)";
        }
        /// <summary>
        /// Region GU gives Id 125.
        /// </summary>
        public static class EnglishGuam
        {
            public const int Id = 125;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "GU";
            public const string Endonym = "English (Guam)";
            public const string EnglishName = "English (Guam)";
        }
        /// <summary>
        /// Region GG gives Id 121.
        /// </summary>
        public static class EnglishGuernsey
        {
            public const int Id = 121;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "GG";
            public const string Endonym = "English (Guernsey)";
            public const string EnglishName = "English (Guernsey)";
        }
        /// <summary>
        /// Region GY gives Id 126, the last English G value.
        /// </summary>
        public static class EnglishGuyana
        {
            public const int Id = 126;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "GY";
            public const string Endonym = "English (Guyana)";
            public const string EnglishName = "English (Guyana)";
        }
        /// <summary>
        /// Region HK gives Id 127.
        /// </summary>
        public static class EnglishHongKongSar
        {
            public const int Id = 127;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "HK";
            public const string Endonym = "English (Hong Kong SAR)";
            public const string EnglishName = "English (Hong Kong SAR)";
        }
        /// <summary>
        /// Region IN gives Id 132, after the Isle of Man's IM (131).
        /// </summary>
        public static class EnglishIndia
        {
            public const int Id = 132;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "IN";
            public const string Endonym = "English (India)";
            public const string EnglishName = "English (India)";
        }
        public static class EnglishIndonesia
        {
            public const int Id = 128;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "ID";
            public const string Endonym = "English (Indonesia)";
            public const string EnglishName = "English (Indonesia)";
        }
        /// <summary>
        /// Region IE gives Id 129.
        /// </summary>
        public static class EnglishIreland
        {
            public const int Id = 129;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "IE";
            public const string Endonym = "English (Ireland)";
            public const string EnglishName = "English (Ireland)";
        }
        /// <summary>
        /// Region IM gives Id 131, after Israel's IL (130).
        /// </summary>
        public static class EnglishIsleOfMan
        {
            public const int Id = 131;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "IM";
            public const string Endonym = "English (Isle of Man)";
            public const string EnglishName = "English (Isle of Man)";
        }
        /// <summary>
        /// Region IL gives Id 130.
        /// </summary>
        public static class EnglishIsrael
        {
            public const int Id = 130;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "IL";
            public const string Endonym = "English (Israel)";
            public const string EnglishName = "English (Israel)";
        }
        /// <summary>
        /// Region JM gives Id 135, after Jersey's JE (134).
        /// </summary>
        public static class EnglishJamaica
        {
            public const int Id = 135;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "JM";
            public const string Endonym = "English (Jamaica)";
            public const string EnglishName = "English (Jamaica)";
        }
        /// <summary>
        /// Region JE gives Id 134.
        /// </summary>
        public static class EnglishJersey
        {
            public const int Id = 134;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "JE";
            public const string Endonym = "English (Jersey)";
            public const string EnglishName = "English (Jersey)";
        }
        /// <summary>
        /// Region KE gives Id 136.
        /// </summary>
        public static class EnglishKenya
        {
            public const int Id = 136;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "KE";
            public const string Endonym = "English (Kenya)";
            public const string EnglishName = "English (Kenya)";
        }
        /// <summary>
        /// Region KI gives Id 137.
        /// </summary>
        public static class EnglishKiribati
        {
            public const int Id = 137;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "KI";
            public const string Endonym = "English (Kiribati)";
            public const string EnglishName = "English (Kiribati)";
        }
        /// <summary>
        /// Region LS gives Id 142, after Liberia's LR (141).
        /// </summary>
        public static class EnglishLesotho
        {
            public const int Id = 142;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "LS";
            public const string Endonym = "English (Lesotho)";
            public const string EnglishName = "English (Lesotho)";
        }
        /// <summary>
        /// Region LR gives Id 141.
        /// </summary>
        public static class EnglishLiberia
        {
            public const int Id = 141;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "LR";
            public const string Endonym = "English (Liberia)";
            public const string EnglishName = "English (Liberia)";
        }
        /// <summary>
        /// Region MO gives Id 145, between MH (144) and MP (146).
        /// </summary>
        public static class EnglishMacaoSar
        {
            public const int Id = 145;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "MO";
            public const string Endonym = "English (Macao SAR)";
            public const string EnglishName = "English (Macao SAR)";
        }
        /// <summary>
        /// Region MG gives Id 143, the first English M value.
        /// </summary>
        public static class EnglishMadagascar
        {
            public const int Id = 143;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "MG";
            public const string Endonym = "English (Madagascar)";
            public const string EnglishName = "English (Madagascar)";
        }
        /// <summary>
        /// Region MW gives Id 150.
        /// </summary>
        public static class EnglishMalawi
        {
            public const int Id = 150;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "MW";
            public const string Endonym = "English (Malawi)";
            public const string EnglishName = "English (Malawi)";
        }
        /// <summary>
        /// Region MY gives Id 151.
        /// </summary>
        public static class EnglishMalaysia
        {
            public const int Id = 151;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "MY";
            public const string Endonym = "English (Malaysia)";
            public const string EnglishName = "English (Malaysia)";
        }
        /// <summary>
        /// Region MT gives Id 148.
        /// </summary>
        public static class EnglishMalta
        {
            public const int Id = 148;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "MT";
            public const string Endonym = "English (Malta)";
            public const string EnglishName = "English (Malta)";
        }
        /// <summary>
        /// Region MH gives Id 144.
        /// </summary>
        public static class EnglishMarshallIslands
        {
            public const int Id = 144;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "MH";
            public const string Endonym = "English (Marshall Islands)";
            public const string EnglishName = "English (Marshall Islands)";
        }
        /// <summary>
        /// Region MU gives Id 149.
        /// </summary>
        public static class EnglishMauritius
        {
            public const int Id = 149;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "MU";
            public const string Endonym = "English (Mauritius)";
            public const string EnglishName = "English (Mauritius)";
        }
        /// <summary>
        /// Region FM gives Id 118, among the F values.
        /// </summary>
        public static class EnglishMicronesia
        {
            public const int Id = 118;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "FM";
            public const string Endonym = "English (Micronesia)";
            public const string EnglishName = "English (Micronesia)";
        }
        /// <summary>
        /// Region MS gives Id 147.
        /// </summary>
        public static class EnglishMontserrat
        {
            public const int Id = 147;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "MS";
            public const string Endonym = "English (Montserrat)";
            public const string EnglishName = "English (Montserrat)";
        }
        /// <summary>
        /// Region NA gives Id 152, the first English N value.
        /// </summary>
        public static class EnglishNamibia
        {
            public const int Id = 152;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "NA";
            public const string Endonym = "English (Namibia)";
            public const string EnglishName = "English (Namibia)";
        }
        /// <summary>
        /// Region NR gives Id 156.
        /// </summary>
        public static class EnglishNauru
        {
            public const int Id = 156;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "NR";
            public const string Endonym = "English (Nauru)";
            public const string EnglishName = "English (Nauru)";
        }
        /// <summary>
        /// Region NL gives Id 155.
        /// </summary>
        public static class EnglishNetherlands
        {
            public const int Id = 155;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "NL";
            public const string Endonym = "English (Netherlands)";
            public const string EnglishName = "English (Netherlands)";
        }
        /// <summary>
        /// Region NZ gives Id 158, the last English N value.
        /// </summary>
        public static class EnglishNewZealand
        {
            public const int Id = 158;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "NZ";
            public const string Endonym = "English (New Zealand)";
            public const string EnglishName = "English (New Zealand)";
        }
        /// <summary>
        /// Region NG gives Id 154.
        /// </summary>
        public static class EnglishNigeria
        {
            public const int Id = 154;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "NG";
            public const string Endonym = "English (Nigeria)";
            public const string EnglishName = "English (Nigeria)";
        }
        /// <summary>
        /// Region NU gives Id 157.
        /// </summary>
        public static class EnglishNiue
        {
            public const int Id = 157;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "NU";
            public const string Endonym = "English (Niue)";
            public const string EnglishName = "English (Niue)";
        }
        /// <summary>
        /// Region NF gives Id 153.
        /// </summary>
        public static class EnglishNorfolkIsland
        {
            public const int Id = 153;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "NF";
            public const string Endonym = "English (Norfolk Island)";
            public const string EnglishName = "English (Norfolk Island)";
        }
        /// <summary>
        /// Region MP gives Id 146, among the M values.
        /// </summary>
        public static class EnglishNorthernMarianaIslands
        {
            public const int Id = 146;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "MP";
            public const string Endonym = "English (Northern Mariana Islands)";
            public const string EnglishName = "English (Northern Mariana Islands)";
        }
        /// <summary>
        /// Region PK gives Id 161.
        /// </summary>
        public static class EnglishPakistan
        {
            public const int Id = 161;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "PK";
            public const string Endonym = "English (Pakistan)";
            public const string EnglishName = "English (Pakistan)";
        }
        /// <summary>
        /// Region PW gives Id 164, the last English P value.
        /// </summary>
        public static class EnglishPalau
        {
            public const int Id = 164;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "PW";
            public const string Endonym = "English (Palau)";
            public const string EnglishName = "English (Palau)";
        }
        /// <summary>
        /// Region PG gives Id 159, the first English P value.
        /// </summary>
        public static class EnglishPapuaNewGuinea
        {
            public const int Id = 159;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "PG";
            public const string Endonym = "English (Papua New Guinea)";
            public const string EnglishName = "English (Papua New Guinea)";
        }
        /// <summary>
        /// Region PH gives Id 160.
        /// </summary>
        public static class EnglishPhilippines
        {
            public const int Id = 160;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "PH";
            public const string Endonym = "English (Philippines)";
            public const string EnglishName = "English (Philippines)";
        }
        /// <summary>
        /// Region PN gives Id 162.
        /// </summary>
        public static class EnglishPitcairnIslands
        {
            public const int Id = 162;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "PN";
            public const string Endonym = "English (Pitcairn Islands)";
            public const string EnglishName = "English (Pitcairn Islands)";
        }
        /// <summary>
        /// Region PR gives Id 163. SpanishPuertoRico shares PR.
        /// </summary>
        public static class EnglishPuertoRico
        {
            public const int Id = 163;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "PR";
            public const string Endonym = "English (Puerto Rico)";
            public const string EnglishName = "English (Puerto Rico)";
        }
        /// <summary>
        /// Region RW gives Id 165.
        /// </summary>
        public static class EnglishRwanda
        {
            public const int Id = 165;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "RW";
            public const string Endonym = "English (Rwanda)";
            public const string EnglishName = "English (Rwanda)";
        }
        /// <summary>
        /// Region WS gives Id 190, among the late values.
        /// </summary>
        public static class EnglishSamoa
        {
            public const int Id = 190;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "WS";
            public const string Endonym = "English (Samoa)";
            public const string EnglishName = "English (Samoa)";
        }
        /// <summary>
        /// Region SC gives Id 167.
        /// </summary>
        public static class EnglishSeychelles
        {
            public const int Id = 167;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "SC";
            public const string Endonym = "English (Seychelles)";
            public const string EnglishName = "English (Seychelles)";
        }
        /// <summary>
        /// Region SL gives Id 173.
        /// </summary>
        public static class EnglishSierraLeone
        {
            public const int Id = 173;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "SL";
            public const string Endonym = "English (Sierra Leone)";
            public const string EnglishName = "English (Sierra Leone)";
        }
        /// <summary>
        /// Region SG gives Id 170.
        /// </summary>
        public static class EnglishSingapore
        {
            public const int Id = 170;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "SG";
            public const string Endonym = "English (Singapore)";
            public const string EnglishName = "English (Singapore)";
        }
        /// <summary>
        /// Region SX gives Id 175.
        /// </summary>
        public static class EnglishSintMaarten
        {
            public const int Id = 175;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "SX";
            public const string Endonym = "English (Sint Maarten)";
            public const string EnglishName = "English (Sint Maarten)";
        }
        /// <summary>
        /// Region SI gives Id 172.
        /// </summary>
        public static class EnglishSlovenia
        {
            public const int Id = 172;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "SI";
            public const string Endonym = "English (Slovenia)";
            public const string EnglishName = "English (Slovenia)";
        }
        /// <summary>
        /// Region SB gives Id 166, the first English S value.
        /// </summary>
        public static class EnglishSolomonIslands
        {
            public const int Id = 166;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "SB";
            public const string Endonym = "English (Solomon Islands)";
            public const string EnglishName = "English (Solomon Islands)";
        }
        /// <summary>
        /// Region ZA gives Id 191.
        /// </summary>
        public static class EnglishSouthAfrica
        {
            public const int Id = 191;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "ZA";
            public const string Endonym = "English (South Africa)";
            public const string EnglishName = "English (South Africa)";
        }
        /// <summary>
        /// Region SS gives Id 174.
        /// </summary>
        public static class EnglishSouthSudan
        {
            public const int Id = 174;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "SS";
            public const string Endonym = "English (South Sudan)";
            public const string EnglishName = "English (South Sudan)";
        }
        /// <summary>
        /// Region SH gives Id 171. The parenthesis lists three places separated by commas.
        /// </summary>
        public static class EnglishStHelenaAscensionTristanDaCunha
        {
            public const int Id = 171;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "SH";
            public const string Endonym = "English (St Helena, Ascension, Tristan da Cunha)";
            public const string EnglishName = "English (St Helena, Ascension, Tristan da Cunha)";
        }
        /// <summary>
        /// Region KN gives Id 138, among the K values.
        /// </summary>
        public static class EnglishStKittsNevis
        {
            public const int Id = 138;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "KN";
            public const string Endonym = "English (St. Kitts & Nevis)";
            public const string EnglishName = "English (St. Kitts & Nevis)";
        }
        /// <summary>
        /// Region LC gives Id 140, the first English L value.
        /// </summary>
        public static class EnglishStLucia
        {
            public const int Id = 140;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "LC";
            public const string Endonym = "English (St. Lucia)";
            public const string EnglishName = "English (St. Lucia)";
        }
        /// <summary>
        /// Region VC gives Id 186.
        /// </summary>
        public static class EnglishStVincentGrenadines
        {
            public const int Id = 186;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "VC";
            public const string Endonym = "English (St. Vincent & Grenadines)";
            public const string EnglishName = "English (St. Vincent & Grenadines)";
        }
        /// <summary>
        /// Region SD gives Id 168.
        /// </summary>
        public static class EnglishSudan
        {
            public const int Id = 168;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "SD";
            public const string Endonym = "English (Sudan)";
            public const string EnglishName = "English (Sudan)";
        }
        /// <summary>
        /// Region SE gives Id 169.
        /// </summary>
        public static class EnglishSweden
        {
            public const int Id = 169;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "SE";
            public const string Endonym = "English (Sweden)";
            public const string EnglishName = "English (Sweden)";
        }
        /// <summary>
        /// Region CH gives Id 106, among the C values.
        /// </summary>
        public static class EnglishSwitzerland
        {
            public const int Id = 106;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "CH";
            public const string Endonym = "English (Switzerland)";
            public const string EnglishName = "English (Switzerland)";
        }
        /// <summary>
        /// Region TZ gives Id 182.
        /// </summary>
        public static class EnglishTanzania
        {
            public const int Id = 182;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "TZ";
            public const string Endonym = "English (Tanzania)";
            public const string EnglishName = "English (Tanzania)";
        }
        /// <summary>
        /// Region TK gives Id 178.
        /// </summary>
        public static class EnglishTokelau
        {
            public const int Id = 178;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "TK";
            public const string Endonym = "English (Tokelau)";
            public const string EnglishName = "English (Tokelau)";
        }
        /// <summary>
        /// Region TO gives Id 179.
        /// </summary>
        public static class EnglishTonga
        {
            public const int Id = 179;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "TO";
            public const string Endonym = "English (Tonga)";
            public const string EnglishName = "English (Tonga)";
        }
        /// <summary>
        /// Region TT gives Id 180.
        /// </summary>
        public static class EnglishTrinidadTobago
        {
            public const int Id = 180;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "TT";
            public const string Endonym = "English (Trinidad & Tobago)";
            public const string EnglishName = "English (Trinidad & Tobago)";
        }
        /// <summary>
        /// Region TC gives Id 177, the first English T value.
        /// </summary>
        public static class EnglishTurksCaicosIslands
        {
            public const int Id = 177;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "TC";
            public const string Endonym = "English (Turks & Caicos Islands)";
            public const string EnglishName = "English (Turks & Caicos Islands)";
        }
        /// <summary>
        /// Region TV gives Id 181.
        /// </summary>
        public static class EnglishTuvalu
        {
            public const int Id = 181;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "TV";
            public const string Endonym = "English (Tuvalu)";
            public const string EnglishName = "English (Tuvalu)";
        }
        /// <summary>
        /// Region UM gives Id 184. The names contain periods inside the parenthesis.
        /// </summary>
        public static class EnglishUSOutlyingIslands
        {
            public const int Id = 184;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "UM";
            public const string Endonym = "English (U.S. Outlying Islands)";
            public const string EnglishName = "English (U.S. Outlying Islands)";
        }
        /// <summary>
        /// Region VI gives Id 188.
        /// </summary>
        public static class EnglishUSVirginIslands
        {
            public const int Id = 188;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "VI";
            public const string Endonym = "English (U.S. Virgin Islands)";
            public const string EnglishName = "English (U.S. Virgin Islands)";
        }
        /// <summary>
        /// Region UG gives Id 183.
        /// </summary>
        public static class EnglishUganda
        {
            public const int Id = 183;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "UG";
            public const string Endonym = "English (Uganda)";
            public const string EnglishName = "English (Uganda)";
        }
        /// <summary>
        /// Region AE gives Id 91, the lowest English Id, although the class is listed near the end
        /// of the English block.
        /// </summary>
        public static class EnglishUnitedArabEmirates
        {
            public const int Id = 91;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "AE";
            public const string Endonym = "English (United Arab Emirates)";
            public const string EnglishName = "English (United Arab Emirates)";
        }
        /// <summary>
        /// Region GB gives Id 119, among the G values.
        /// </summary>
        public static class EnglishUnitedKingdom
        {
            public const int Id = 119;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "GB";
            public const string Endonym = "English (United Kingdom)";
            public const string EnglishName = "English (United Kingdom)";
        }
        /// <summary>
        /// Region US gives Id 185.
        /// </summary>
        public static class EnglishUnitedStates
        {
            public const int Id = 185;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "US";
            public const string Endonym = "English (United States)";
            public const string EnglishName = "English (United States)";
        }
        /// <summary>
        /// Region VU gives Id 189.
        /// </summary>
        public static class EnglishVanuatu
        {
            public const int Id = 189;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "VU";
            public const string Endonym = "English (Vanuatu)";
            public const string EnglishName = "English (Vanuatu)";
        }
        /// <summary>
        /// Region ZM gives Id 192.
        /// </summary>
        public static class EnglishZambia
        {
            public const int Id = 192;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "ZM";
            public const string Endonym = "English (Zambia)";
            public const string EnglishName = "English (Zambia)";
        }
        /// <summary>
        /// Region ZW gives Id 193, which ends the English range. Spanish begins at 194.
        /// </summary>
        public static class EnglishZimbabwe
        {
            public const int Id = 193;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "en";
            public const string TwoLetterRegionNameUpper = "ZW";
            public const string Endonym = "English (Zimbabwe)";
            public const string EnglishName = "English (Zimbabwe)";
        }
        /// <summary>
        /// Code et gives Id 219, between Spanish's last value (218) and Basque's eu (220).
        /// </summary>
        public static class EstonianEstonia
        {
            public const int Id = 219;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "et";
            public const string TwoLetterRegionNameUpper = "EE";
            public const string Endonym = "eesti (Eesti)";
            public const string EnglishName = "Estonian (Estonia)";
        }
        /// <summary>
        /// Code ee gives Id 87. The endonym contains the letter ʋ, which is not ASCII v.
        /// </summary>
        public static class EweGhana
        {
            public const int Id = 87;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ee";
            public const string TwoLetterRegionNameUpper = "GH";
            public const string Endonym = "Eʋegbe (Ghana nutome)";
            public const string EnglishName = "Ewe (Ghana)";
        }
        /// <summary>
        /// Region TG gives Id 88, directly after the Ghana entry's 87.
        /// </summary>
        public static class EweTogo
        {
            public const int Id = 88;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ee";
            public const string TwoLetterRegionNameUpper = "TG";
            public const string Endonym = "Eʋegbe (Togo nutome)";
            public const string EnglishName = "Ewe (Togo)";
        }
        /// <summary>
        /// Three-letter code ewo. Id 221 follows Basque's eu (220).
        /// </summary>
        public static class EwondoCameroon
        {
            public const int Id = 221;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ewo";
            public const string TwoLetterRegionNameUpper = "CM";
            public const string Endonym = "ewondo (Kamərún)";
            public const string EnglishName = "Ewondo (Cameroon)";
        }
        /// <summary>
        /// Faroese holds Ids 237 and 238 for the regions DK and FO.
        /// </summary>
        public static class FaroeseDenmark
        {
            public const int Id = 237;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "fo";
            public const string TwoLetterRegionNameUpper = "DK";
            public const string Endonym = "føroyskt (Danmark)";
            public const string EnglishName = "Faroese (Denmark)";
        }
        /// <summary>
        /// Region FO gives Id 238. No other entry here uses FO.
        /// </summary>
        public static class FaroeseFaroeIslands
        {
            public const int Id = 238;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "fo";
            public const string TwoLetterRegionNameUpper = "FO";
            public const string Endonym = "føroyskt (Føroyar)";
            public const string EnglishName = "Faroese (Faroe Islands)";
        }
        /// <summary>
        /// Three-letter code fil. Id 236 follows Finnish's fi (235), the reverse of their file
        /// order.
        /// </summary>
        public static class FilipinoPhilippines
        {
            public const int Id = 236;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "fil";
            public const string TwoLetterRegionNameUpper = "PH";
            public const string Endonym = "Filipino (Pilipinas)";
            public const string EnglishName = "Filipino (Philippines)";
        }
        /// <summary>
        /// Code fi gives Id 235.
        /// </summary>
        public static class FinnishFinland
        {
            public const int Id = 235;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "fi";
            public const string TwoLetterRegionNameUpper = "FI";
            public const string Endonym = "suomi (Suomi)";
            public const string EnglishName = "Finnish (Finland)";
        }
        /// <summary>
        /// French takes Ids 239 to 284 in region order. DZ gives 252, after Djibouti's DJ (251).
        /// </summary>
        public static class FrenchAlgeria
        {
            public const int Id = 252;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "fr";
            public const string TwoLetterRegionNameUpper = "DZ";
            public const string Endonym = "français (Algérie)";
            public const string EnglishName = "French (Algeria)";
        }
        /// <summary>
        /// Region BE gives Id 239, the lowest French Id.
        /// </summary>
        public static class FrenchBelgium
        {
            public const int Id = 239;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "fr";
            public const string TwoLetterRegionNameUpper = "BE";
            public const string Endonym = "français (Belgique)";
            public const string EnglishName = "French (Belgium)";
        }
        /// <summary>
        /// Region BJ gives Id 242, after Burundi's BI (241).
        /// </summary>
        public static class FrenchBenin
        {
            public const int Id = 242;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "fr";
            public const string TwoLetterRegionNameUpper = "BJ";
            public const string Endonym = "français (Bénin)";
            public const string EnglishName = "French (Benin)";
        }
        /// <summary>
        /// Region BF gives Id 240.
        /// </summary>
        public static class FrenchBurkinaFaso
        {
            public const int Id = 240;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "fr";
            public const string TwoLetterRegionNameUpper = "BF";
            public const string Endonym = "français (Burkina Faso)";
            public const string EnglishName = "French (Burkina Faso)";
        }
        /// <summary>
        /// Region BI gives Id 241.
        /// </summary>
        public static class FrenchBurundi
        {
            public const int Id = 241;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "fr";
            public const string TwoLetterRegionNameUpper = "BI";
            public const string Endonym = "français (Burundi)";
            public const string EnglishName = "French (Burundi)";
        }
        /// <summary>
        /// Region CM gives Id 250, after Côte d’Ivoire's CI (249).
        /// </summary>
        public static class FrenchCameroon
        {
            public const int Id = 250;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "fr";
            public const string TwoLetterRegionNameUpper = "CM";
            public const string Endonym = "français (Cameroun)";
            public const string EnglishName = "French (Cameroon)";
        }
        /// <summary>
        /// Region CA gives Id 244.
        /// </summary>
        public static class FrenchCanada
        {
            public const int Id = 244;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "fr";
            public const string TwoLetterRegionNameUpper = "CA";
            public const string Endonym = "français (Canada)";
            public const string EnglishName = "French (Canada)";
        }
        /// <summary>
        /// Region CF gives Id 246.
        /// </summary>
        public static class FrenchCentralAfricanRepublic
        {
            public const int Id = 246;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "fr";
            public const string TwoLetterRegionNameUpper = "CF";
            public const string Endonym = "français (République centrafricaine)";
            public const string EnglishName = "French (Central African Republic)";
        }
        /// <summary>
        /// Region TD gives Id 279, among the late French values.
        /// </summary>
        public static class FrenchChad
        {
            public const int Id = 279;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "fr";
            public const string TwoLetterRegionNameUpper = "TD";
            public const string Endonym = "français (Tchad)";
            public const string EnglishName = "French (Chad)";
        }
        /// <summary>
        /// Region KM gives Id 260.
        /// </summary>
        public static class FrenchComoros
        {
            public const int Id = 260;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "fr";
            public const string TwoLetterRegionNameUpper = "KM";
            public const string Endonym = "français (Comores)";
            public const string EnglishName = "French (Comoros)";
        }
        /// <summary>
        /// Region CG gives Id 247, after the DRC entry's CD (245) and the Central African
        /// Republic's CF (246).
        /// </summary>
        public static class FrenchCongo
        {
            public const int Id = 247;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "fr";
            public const string TwoLetterRegionNameUpper = "CG";
            public const string Endonym = "français (Congo)";
            public const string EnglishName = "French (Congo)";
        }
        /// <summary>
        /// EnglishName does not follow the language (region) pattern: the parenthesis holds only
        /// DRC. Splitting at the first parenthesis gives French Congo as the language part.
        /// </summary>
        public static class FrenchCongoDrc
        {
            public const int Id = 245;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "fr";
            public const string TwoLetterRegionNameUpper = "CD";
            public const string Endonym = "français (Congo, République démocratique du)";
            public const string EnglishName = "French Congo (DRC)";
        }
        /// <summary>
        /// The class name contains ô, and both names use the typographic apostrophe ’ rather than
        /// ASCII '.
        /// </summary>
        public static class FrenchCôteDIvoire
        {
            public const int Id = 249;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "fr";
            public const string TwoLetterRegionNameUpper = "CI";
            public const string Endonym = "français (Côte d’Ivoire)";
            public const string EnglishName = "French (Côte d’Ivoire)";
        }
        /// <summary>
        /// Region DJ gives Id 251.
        /// </summary>
        public static class FrenchDjibouti
        {
            public const int Id = 251;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "fr";
            public const string TwoLetterRegionNameUpper = "DJ";
            public const string Endonym = "français (Djibouti)";
            public const string EnglishName = "French (Djibouti)";
        }
        /// <summary>
        /// Region GQ gives Id 258.
        /// </summary>
        public static class FrenchEquatorialGuinea
        {
            public const int Id = 258;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "fr";
            public const string TwoLetterRegionNameUpper = "GQ";
            public const string Endonym = "français (Guinée équatoriale)";
            public const string EnglishName = "French (Equatorial Guinea)";
        }
        /// <summary>
        /// Region FR gives Id 253.
        /// </summary>
        public static class FrenchFrance
        {
            public const int Id = 253;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "fr";
            public const string TwoLetterRegionNameUpper = "FR";
            public const string Endonym = "français (France)";
            public const string EnglishName = "French (France)";
        }
        /// <summary>
        /// Region GF gives Id 255.
        /// </summary>
        public static class FrenchFrenchGuiana
        {
            public const int Id = 255;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "fr";
            public const string TwoLetterRegionNameUpper = "GF";
            public const string Endonym = "français (Guyane française)";
            public const string EnglishName = "French (French Guiana)";
        }
        /// <summary>
        /// Region PF gives Id 272.
        /// </summary>
        public static class FrenchFrenchPolynesia
        {
            public const int Id = 272;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "fr";
            public const string TwoLetterRegionNameUpper = "PF";
            public const string Endonym = "français (Polynésie française)";
            public const string EnglishName = "French (French Polynesia)";
        }
        /// <summary>
        /// Region GA gives Id 254, the first French G value.
        /// </summary>
        public static class FrenchGabon
        {
            public const int Id = 254;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "fr";
            public const string TwoLetterRegionNameUpper = "GA";
            public const string Endonym = "français (Gabon)";
            public const string EnglishName = "French (Gabon)";
        }
        /// <summary>
        /// Region GP gives Id 257.
        /// </summary>
        public static class FrenchGuadeloupe
        {
            public const int Id = 257;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "fr";
            public const string TwoLetterRegionNameUpper = "GP";
            public const string Endonym = "français (Guadeloupe)";
            public const string EnglishName = "French (Guadeloupe)";
        }
        /// <summary>
        /// Region GN gives Id 256.
        /// </summary>
        public static class FrenchGuinea
        {
            public const int Id = 256;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "fr";
            public const string TwoLetterRegionNameUpper = "GN";
            public const string Endonym = "français (Guinée)";
            public const string EnglishName = "French (Guinea)";
        }
        /// <summary>
        /// Region HT gives Id 259.
        /// </summary>
        public static class FrenchHaiti
        {
            public const int Id = 259;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "fr";
            public const string TwoLetterRegionNameUpper = "HT";
            public const string Endonym = "français (Haïti)";
            public const string EnglishName = "French (Haiti)";
        }
        /// <summary>
        /// Region LU gives Id 261.
        /// </summary>
        public static class FrenchLuxembourg
        {
            public const int Id = 261;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "fr";
            public const string TwoLetterRegionNameUpper = "LU";
            public const string Endonym = "français (Luxembourg)";
            public const string EnglishName = "French (Luxembourg)";
        }
        /// <summary>
        /// Region MG gives Id 265.
        /// </summary>
        public static class FrenchMadagascar
        {
            public const int Id = 265;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "fr";
            public const string TwoLetterRegionNameUpper = "MG";
            public const string Endonym = "français (Madagascar)";
            public const string EnglishName = "French (Madagascar)";
        }
        /// <summary>
        /// Region ML gives Id 266.
        /// </summary>
        public static class FrenchMali
        {
            public const int Id = 266;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "fr";
            public const string TwoLetterRegionNameUpper = "ML";
            public const string Endonym = "français (Mali)";
            public const string EnglishName = "French (Mali)";
        }
        /// <summary>
        /// Region MQ gives Id 267.
        /// </summary>
        public static class FrenchMartinique
        {
            public const int Id = 267;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "fr";
            public const string TwoLetterRegionNameUpper = "MQ";
            public const string Endonym = "français (Martinique)";
            public const string EnglishName = "French (Martinique)";
        }
        /// <summary>
        /// Region MR gives Id 268.
        /// </summary>
        public static class FrenchMauritania
        {
            public const int Id = 268;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "fr";
            public const string TwoLetterRegionNameUpper = "MR";
            public const string Endonym = "français (Mauritanie)";
            public const string EnglishName = "French (Mauritania)";
        }
        /// <summary>
        /// Region MU gives Id 269.
        /// </summary>
        public static class FrenchMauritius
        {
            public const int Id = 269;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "fr";
            public const string TwoLetterRegionNameUpper = "MU";
            public const string Endonym = "français (Maurice)";
            public const string EnglishName = "French (Mauritius)";
        }
        /// <summary>
        /// Region YT gives Id 284, the highest French Id.
        /// </summary>
        public static class FrenchMayotte
        {
            public const int Id = 284;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "fr";
            public const string TwoLetterRegionNameUpper = "YT";
            public const string Endonym = "français (Mayotte)";
            public const string EnglishName = "French (Mayotte)";
        }
        /// <summary>
        /// Region MC gives Id 263.
        /// </summary>
        public static class FrenchMonaco
        {
            public const int Id = 263;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "fr";
            public const string TwoLetterRegionNameUpper = "MC";
            public const string Endonym = "français (Monaco)";
            public const string EnglishName = "French (Monaco)";
        }
        /// <summary>
        /// Region MA gives Id 262, the first French M value.
        /// </summary>
        public static class FrenchMorocco
        {
            public const int Id = 262;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "fr";
            public const string TwoLetterRegionNameUpper = "MA";
            public const string Endonym = "français (Maroc)";
            public const string EnglishName = "French (Morocco)";
        }
        /// <summary>
        /// Region NC gives Id 270.
        /// </summary>
        public static class FrenchNewCaledonia
        {
            public const int Id = 270;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "fr";
            public const string TwoLetterRegionNameUpper = "NC";
            public const string Endonym = "français (Nouvelle-Calédonie)";
            public const string EnglishName = "French (New Caledonia)";
        }
        /// <summary>
        /// Region NE gives Id 271.
        /// </summary>
        public static class FrenchNiger
        {
            public const int Id = 271;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "fr";
            public const string TwoLetterRegionNameUpper = "NE";
            public const string Endonym = "français (Niger)";
            public const string EnglishName = "French (Niger)";
        }
        /// <summary>
        /// Region RW gives Id 275, after Réunion's RE (274).
        /// </summary>
        public static class FrenchRwanda
        {
            public const int Id = 275;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "fr";
            public const string TwoLetterRegionNameUpper = "RW";
            public const string Endonym = "français (Rwanda)";
            public const string EnglishName = "French (Rwanda)";
        }
        /// <summary>
        /// The class name contains é and is listed after Rwanda. Its region RE gives the lower Id,
        /// 274.
        /// </summary>
        public static class FrenchRéunion
        {
            public const int Id = 274;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "fr";
            public const string TwoLetterRegionNameUpper = "RE";
            public const string Endonym = "français (La Réunion)";
            public const string EnglishName = "French (Réunion)";
        }
        /// <summary>
        /// Region SN gives Id 277.
        /// </summary>
        public static class FrenchSenegal
        {
            public const int Id = 277;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "fr";
            public const string TwoLetterRegionNameUpper = "SN";
            public const string Endonym = "français (Sénégal)";
            public const string EnglishName = "French (Senegal)";
        }
        /// <summary>
        /// Region SC gives Id 276.
        /// </summary>
        public static class FrenchSeychelles
        {
            public const int Id = 276;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "fr";
            public const string TwoLetterRegionNameUpper = "SC";
            public const string Endonym = "français (Seychelles)";
            public const string EnglishName = "French (Seychelles)";
        }
        /// <summary>
        /// The class name contains é. Region BL gives Id 243, among the early French values.
        /// </summary>
        public static class FrenchStBarthélemy
        {
            public const int Id = 243;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "fr";
            public const string TwoLetterRegionNameUpper = "BL";
            public const string Endonym = "français (Saint-Barthélemy)";
            public const string EnglishName = "French (St. Barthélemy)";
        }
        /// <summary>
        /// Region MF gives Id 264.
        /// </summary>
        public static class FrenchStMartin
        {
            public const int Id = 264;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "fr";
            public const string TwoLetterRegionNameUpper = "MF";
            public const string Endonym = "français (Saint-Martin)";
            public const string EnglishName = "French (St. Martin)";
        }
        /// <summary>
        /// Region PM gives Id 273.
        /// </summary>
        public static class FrenchStPierreMiquelon
        {
            public const int Id = 273;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "fr";
            public const string TwoLetterRegionNameUpper = "PM";
            public const string Endonym = "français (Saint-Pierre-et-Miquelon)";
            public const string EnglishName = "French (St. Pierre & Miquelon)";
        }
        /// <summary>
        /// Region CH gives Id 248.
        /// </summary>
        public static class FrenchSwitzerland
        {
            public const int Id = 248;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "fr";
            public const string TwoLetterRegionNameUpper = "CH";
            public const string Endonym = "français (Suisse)";
            public const string EnglishName = "French (Switzerland)";
        }
        /// <summary>
        /// Region SY gives Id 278.
        /// </summary>
        public static class FrenchSyria
        {
            public const int Id = 278;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "fr";
            public const string TwoLetterRegionNameUpper = "SY";
            public const string Endonym = "français (Syrie)";
            public const string EnglishName = "French (Syria)";
        }
        /// <summary>
        /// Region TG gives Id 280.
        /// </summary>
        public static class FrenchTogo
        {
            public const int Id = 280;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "fr";
            public const string TwoLetterRegionNameUpper = "TG";
            public const string Endonym = "français (Togo)";
            public const string EnglishName = "French (Togo)";
        }
        /// <summary>
        /// Region TN gives Id 281.
        /// </summary>
        public static class FrenchTunisia
        {
            public const int Id = 281;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "fr";
            public const string TwoLetterRegionNameUpper = "TN";
            public const string Endonym = "français (Tunisie)";
            public const string EnglishName = "French (Tunisia)";
        }
        /// <summary>
        /// Region VU gives Id 282.
        /// </summary>
        public static class FrenchVanuatu
        {
            public const int Id = 282;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "fr";
            public const string TwoLetterRegionNameUpper = "VU";
            public const string Endonym = "français (Vanuatu)";
            public const string EnglishName = "French (Vanuatu)";
        }
        /// <summary>
        /// Region WF gives Id 283. The English name uses an ampersand where the endonym uses
        /// hyphens.
        /// </summary>
        public static class FrenchWallisFutuna
        {
            public const int Id = 283;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "fr";
            public const string TwoLetterRegionNameUpper = "WF";
            public const string Endonym = "français (Wallis-et-Futuna)";
            public const string EnglishName = "French (Wallis & Futuna)";
        }
        /// <summary>
        /// Three-letter code fur. Id 285 follows the last French value.
        /// </summary>
        public static class FriulianItaly
        {
            public const int Id = 285;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "fur";
            public const string TwoLetterRegionNameUpper = "IT";
            public const string Endonym = "furlan (Italie)";
            public const string EnglishName = "Friulian (Italy)";
        }
        /// <summary>
        /// Fulah takes Ids 223 to 234 in region order. BF gives 223. Latin appears only in the
        /// English names.
        /// </summary>
        public static class FulahLatinBurkinaFaso
        {
            public const int Id = 223;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ff";
            public const string TwoLetterRegionNameUpper = "BF";
            public const string Endonym = "Pulaar (Burkibaa Faaso)";
            public const string EnglishName = "Fulah (Latin, Burkina Faso)";
        }
        /// <summary>
        /// Region CM gives Id 224.
        /// </summary>
        public static class FulahLatinCameroon
        {
            public const int Id = 224;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ff";
            public const string TwoLetterRegionNameUpper = "CM";
            public const string Endonym = "Pulaar (Kameruun)";
            public const string EnglishName = "Fulah (Latin, Cameroon)";
        }
        /// <summary>
        /// Region GM gives Id 226, after Ghana's GH (225), although Gambia is listed first.
        /// </summary>
        public static class FulahLatinGambia
        {
            public const int Id = 226;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ff";
            public const string TwoLetterRegionNameUpper = "GM";
            public const string Endonym = "Pulaar (Gammbi)";
            public const string EnglishName = "Fulah (Latin, Gambia)";
        }
        /// <summary>
        /// Region GH gives Id 225.
        /// </summary>
        public static class FulahLatinGhana
        {
            public const int Id = 225;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ff";
            public const string TwoLetterRegionNameUpper = "GH";
            public const string Endonym = "Pulaar (Ganaa)";
            public const string EnglishName = "Fulah (Latin, Ghana)";
        }
        /// <summary>
        /// Region GN gives Id 227.
        /// </summary>
        public static class FulahLatinGuinea
        {
            public const int Id = 227;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ff";
            public const string TwoLetterRegionNameUpper = "GN";
            public const string Endonym = "Pulaar (Gine)";
            public const string EnglishName = "Fulah (Latin, Guinea)";
        }
        /// <summary>
        /// Region GW gives Id 228.
        /// </summary>
        public static class FulahLatinGuineaBissau
        {
            public const int Id = 228;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ff";
            public const string TwoLetterRegionNameUpper = "GW";
            public const string Endonym = "Pulaar (Gine-Bisaawo)";
            public const string EnglishName = "Fulah (Latin, Guinea-Bissau)";
        }
        /// <summary>
        /// Region LR gives Id 229.
        /// </summary>
        public static class FulahLatinLiberia
        {
            public const int Id = 229;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ff";
            public const string TwoLetterRegionNameUpper = "LR";
            public const string Endonym = "Pulaar (Liberiyaa)";
            public const string EnglishName = "Fulah (Latin, Liberia)";
        }
        /// <summary>
        /// Region MR gives Id 230.
        /// </summary>
        public static class FulahLatinMauritania
        {
            public const int Id = 230;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ff";
            public const string TwoLetterRegionNameUpper = "MR";
            public const string Endonym = "Pulaar (Muritani)";
            public const string EnglishName = "Fulah (Latin, Mauritania)";
        }
        /// <summary>
        /// Region NE gives Id 231.
        /// </summary>
        public static class FulahLatinNiger
        {
            public const int Id = 231;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ff";
            public const string TwoLetterRegionNameUpper = "NE";
            public const string Endonym = "Pulaar (Nijeer)";
            public const string EnglishName = "Fulah (Latin, Niger)";
        }
        /// <summary>
        /// Region NG gives Id 232.
        /// </summary>
        public static class FulahLatinNigeria
        {
            public const int Id = 232;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ff";
            public const string TwoLetterRegionNameUpper = "NG";
            public const string Endonym = "Pulaar (Nijeriyaa)";
            public const string EnglishName = "Fulah (Latin, Nigeria)";
        }
        /// <summary>
        /// Region SN gives Id 234, after Sierra Leone's SL (233), although Senegal is listed first.
        /// </summary>
        public static class FulahLatinSenegal
        {
            public const int Id = 234;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ff";
            public const string TwoLetterRegionNameUpper = "SN";
            public const string Endonym = "Pulaar (Senegaal)";
            public const string EnglishName = "Fulah (Latin, Senegal)";
        }
        /// <summary>
        /// Region SL gives Id 233.
        /// </summary>
        public static class FulahLatinSierraLeone
        {
            public const int Id = 233;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ff";
            public const string TwoLetterRegionNameUpper = "SL";
            public const string Endonym = "Pulaar (Seraa liyon)";
            public const string EnglishName = "Fulah (Latin, Sierra Leone)";
        }
        /// <summary>
        /// The parenthesis repeats the language rather than naming a country. Region ES carries the
        /// country, and the code gl gives Id 289.
        /// </summary>
        public static class GalicianGalician
        {
            public const int Id = 289;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "gl";
            public const string TwoLetterRegionNameUpper = "ES";
            public const string Endonym = "galego (galego)";
            public const string EnglishName = "Galician (Galician)";
        }
        /// <summary>
        /// Code lg places Ganda at Id 349, among the l codes, between Luxembourgish (lb, 348) and
        /// Lakota (lkt, 350).
        /// </summary>
        public static class GandaUganda
        {
            public const int Id = 349;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "lg";
            public const string TwoLetterRegionNameUpper = "UG";
            public const string Endonym = "Luganda (Yuganda)";
            public const string EnglishName = "Ganda (Uganda)";
        }
        /// <summary>
        /// Code ka places Georgian at Id 322, between Javanese (jv, 321) and Kabyle (kab, 323).
        /// </summary>
        public static class GeorgianGeorgia
        {
            public const int Id = 322;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ka";
            public const string TwoLetterRegionNameUpper = "GE";
            public const string Endonym = "ქართული (საქართველო)";
            public const string EnglishName = "Georgian (Georgia)";
        }
        /// <summary>
        /// German takes Ids 73 to 79 in region order. AT gives 73.
        /// </summary>
        public static class GermanAustria
        {
            public const int Id = 73;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "de";
            public const string TwoLetterRegionNameUpper = "AT";
            public const string Endonym = "Deutsch (Österreich)";
            public const string EnglishName = "German (Austria)";
        }
        /// <summary>
        /// Region BE gives Id 74.
        /// </summary>
        public static class GermanBelgium
        {
            public const int Id = 74;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "de";
            public const string TwoLetterRegionNameUpper = "BE";
            public const string Endonym = "Deutsch (Belgien)";
            public const string EnglishName = "German (Belgium)";
        }
        /// <summary>
        /// Region DE gives Id 76, after Switzerland's CH (75).
        /// </summary>
        public static class GermanGermany
        {
            public const int Id = 76;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "de";
            public const string TwoLetterRegionNameUpper = "DE";
            public const string Endonym = "Deutsch (Deutschland)";
            public const string EnglishName = "German (Germany)";
        }
        /// <summary>
        /// Region IT gives Id 77.
        /// </summary>
        public static class GermanItaly
        {
            public const int Id = 77;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "de";
            public const string TwoLetterRegionNameUpper = "IT";
            public const string Endonym = "Deutsch (Italien)";
            public const string EnglishName = "German (Italy)";
        }
        /// <summary>
        /// Region LI gives Id 78.
        /// </summary>
        public static class GermanLiechtenstein
        {
            public const int Id = 78;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "de";
            public const string TwoLetterRegionNameUpper = "LI";
            public const string Endonym = "Deutsch (Liechtenstein)";
            public const string EnglishName = "German (Liechtenstein)";
        }
        /// <summary>
        /// Region LU gives Id 79, which ends the German run.
        /// </summary>
        public static class GermanLuxembourg
        {
            public const int Id = 79;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "de";
            public const string TwoLetterRegionNameUpper = "LU";
            public const string Endonym = "Deutsch (Luxemburg)";
            public const string EnglishName = "German (Luxembourg)";
        }
        /// <summary>
        /// Listed last among the German classes, but region CH gives Id 75.
        /// </summary>
        public static class GermanSwitzerland
        {
            public const int Id = 75;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "de";
            public const string TwoLetterRegionNameUpper = "CH";
            public const string Endonym = "Deutsch (Schweiz)";
            public const string EnglishName = "German (Switzerland)";
        }
        /// <summary>
        /// Code el gives Ids 89 and 90 for CY and GR.
        /// </summary>
        public static class GreekCyprus
        {
            public const int Id = 89;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "el";
            public const string TwoLetterRegionNameUpper = "CY";
            public const string Endonym = "Ελληνικά (Κύπρος)";
            public const string EnglishName = "Greek (Cyprus)";
        }
        /// <summary>
        /// Region GR gives Id 90. No other entry here uses GR.
        /// </summary>
        public static class GreekGreece
        {
            public const int Id = 90;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "el";
            public const string TwoLetterRegionNameUpper = "GR";
            public const string Endonym = "Ελληνικά (Ελλάδα)";
            public const string EnglishName = "Greek (Greece)";
        }
        /// <summary>
        /// The endonym uses the typographic apostrophe ’ and ẽ. Code gn gives Id 290.
        /// </summary>
        public static class GuaraniParaguay
        {
            public const int Id = 290;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "gn";
            public const string TwoLetterRegionNameUpper = "PY";
            public const string Endonym = "Avañe’ẽ (Paraguái)";
            public const string EnglishName = "Guarani (Paraguay)";
        }
        /// <summary>
        /// Code gu gives Id 294, after the three gsw entries (291 to 293).
        /// </summary>
        public static class GujaratiIndia
        {
            public const int Id = 294;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "gu";
            public const string TwoLetterRegionNameUpper = "IN";
            public const string Endonym = "ગુજરાતી (ભારત)";
            public const string EnglishName = "Gujarati (India)";
        }
        /// <summary>
        /// Three-letter code guz. Id 295 follows Gujarati's gu.
        /// </summary>
        public static class GusiiKenya
        {
            public const int Id = 295;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "guz";
            public const string TwoLetterRegionNameUpper = "KE";
            public const string Endonym = "Ekegusii (Kenya)";
            public const string EnglishName = "Gusii (Kenya)";
        }
        /// <summary>
        /// Hausa takes Ids 297 to 299 for GH, NE and NG. Latin appears only in the English names.
        /// </summary>
        public static class HausaLatinGhana
        {
            public const int Id = 297;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ha";
            public const string TwoLetterRegionNameUpper = "GH";
            public const string Endonym = "Hausa (Gana)";
            public const string EnglishName = "Hausa (Latin, Ghana)";
        }
        /// <summary>
        /// Region NE gives Id 298.
        /// </summary>
        public static class HausaLatinNiger
        {
            public const int Id = 298;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ha";
            public const string TwoLetterRegionNameUpper = "NE";
            public const string Endonym = "Hausa (Nijar)";
            public const string EnglishName = "Hausa (Latin, Niger)";
        }
        /// <summary>
        /// Region NG gives Id 299.
        /// </summary>
        public static class HausaLatinNigeria
        {
            public const int Id = 299;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ha";
            public const string TwoLetterRegionNameUpper = "NG";
            public const string Endonym = "Hausa (Najeriya)";
            public const string EnglishName = "Hausa (Latin, Nigeria)";
        }
        /// <summary>
        /// Three-letter code haw. The endonym uses the ʻokina, a modifier letter that is not the
        /// ASCII apostrophe.
        /// </summary>
        public static class HawaiianUnitedStates
        {
            public const int Id = 300;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "haw";
            public const string TwoLetterRegionNameUpper = "US";
            public const string Endonym = "ʻŌlelo Hawaiʻi (ʻAmelika Hui Pū ʻIa)";
            public const string EnglishName = "Hawaiian (United States)";
        }
        /// <summary>
        /// Code he gives Id 301. The endonym is right-to-left Hebrew text.
        /// </summary>
        public static class HebrewIsrael
        {
            public const int Id = 301;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "he";
            public const string TwoLetterRegionNameUpper = "IL";
            public const string Endonym = "עברית (ישראל)";
            public const string EnglishName = "Hebrew (Israel)";
        }
        /// <summary>
        /// Code hi gives Id 302.
        /// </summary>
        public static class HindiIndia
        {
            public const int Id = 302;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "hi";
            public const string TwoLetterRegionNameUpper = "IN";
            public const string Endonym = "हिन्दी (भारत)";
            public const string EnglishName = "Hindi (India)";
        }
        /// <summary>
        /// Code hu gives Id 306, after Upper Sorbian's hsb (305).
        /// </summary>
        public static class HungarianHungary
        {
            public const int Id = 306;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "hu";
            public const string TwoLetterRegionNameUpper = "HU";
            public const string Endonym = "magyar (Magyarország)";
            public const string EnglishName = "Hungarian (Hungary)";
        }
        /// <summary>
        /// Three-letter code ibb. Id 308 follows Armenian's hy (307).
        /// </summary>
        public static class IbibioNigeria
        {
            public const int Id = 308;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ibb";
            public const string TwoLetterRegionNameUpper = "NG";
            public const string Endonym = "Ibibio-Efik (Nigeria)";
            public const string EnglishName = "Ibibio (Nigeria)";
        }
        /// <summary>
        /// Code is gives Id 312, after Yi's ii (311).
        /// </summary>
        public static class IcelandicIceland
        {
            public const int Id = 312;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "is";
            public const string TwoLetterRegionNameUpper = "IS";
            public const string Endonym = "íslenska (Ísland)";
            public const string EnglishName = "Icelandic (Iceland)";
        }
        /// <summary>
        /// Code ig gives Id 310.
        /// </summary>
        public static class IgboNigeria
        {
            public const int Id = 310;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ig";
            public const string TwoLetterRegionNameUpper = "NG";
            public const string Endonym = "Asụsụ Igbo (Naịjịrịa)";
            public const string EnglishName = "Igbo (Nigeria)";
        }
        /// <summary>
        /// Code id gives Id 309. The endonym has the same word inside and outside the parenthesis.
        /// </summary>
        public static class IndonesianIndonesia
        {
            public const int Id = 309;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "id";
            public const string TwoLetterRegionNameUpper = "ID";
            public const string Endonym = "Indonesia (Indonesia)";
            public const string EnglishName = "Indonesian (Indonesia)";
        }
        /// <summary>
        /// Code iu gives Id 317. Syllabics appears only in the English name.
        /// </summary>
        public static class InuktitutSyllabicsCanada
        {
            public const int Id = 317;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "iu";
            public const string TwoLetterRegionNameUpper = "CA";
            public const string Endonym = "ᐃᓄᒃᑎᑐᑦ (ᑲᓇᑕᒥ)";
            public const string EnglishName = "Inuktitut (Syllabics, Canada)";
        }
        /// <summary>
        /// Code ga gives Id 287, after Western Frisian's fy (286).
        /// </summary>
        public static class IrishIreland
        {
            public const int Id = 287;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ga";
            public const string TwoLetterRegionNameUpper = "IE";
            public const string Endonym = "Gaeilge (Éire)";
            public const string EnglishName = "Irish (Ireland)";
        }
        /// <summary>
        /// Code xh gives Id 532. The English name starts with a lowercase letter, isiXhosa.
        /// </summary>
        public static class IsixhosaSouthAfrica
        {
            public const int Id = 532;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "xh";
            public const string TwoLetterRegionNameUpper = "ZA";
            public const string Endonym = "isiXhosa (eMzantsi Afrika)";
            public const string EnglishName = "isiXhosa (South Africa)";
        }
        /// <summary>
        /// Code zu gives Id 543. The English name starts with a lowercase letter.
        /// </summary>
        public static class IsizuluSouthAfrica
        {
            public const int Id = 543;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "zu";
            public const string TwoLetterRegionNameUpper = "ZA";
            public const string Endonym = "isiZulu (iNingizimu Afrika)";
            public const string EnglishName = "isiZulu (South Africa)";
        }
        /// <summary>
        /// Italian takes Ids 313 to 316. Region IT gives 314.
        /// </summary>
        public static class ItalianItaly
        {
            public const int Id = 314;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "it";
            public const string TwoLetterRegionNameUpper = "IT";
            public const string Endonym = "italiano (Italia)";
            public const string EnglishName = "Italian (Italy)";
        }
        /// <summary>
        /// Region SM gives Id 315.
        /// </summary>
        public static class ItalianSanMarino
        {
            public const int Id = 315;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "it";
            public const string TwoLetterRegionNameUpper = "SM";
            public const string Endonym = "italiano (San Marino)";
            public const string EnglishName = "Italian (San Marino)";
        }
        /// <summary>
        /// Region CH gives Id 313, the lowest Italian value.
        /// </summary>
        public static class ItalianSwitzerland
        {
            public const int Id = 313;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "it";
            public const string TwoLetterRegionNameUpper = "CH";
            public const string Endonym = "italiano (Svizzera)";
            public const string EnglishName = "Italian (Switzerland)";
        }
        /// <summary>
        /// Region VA gives Id 316. No other entry here uses VA.
        /// </summary>
        public static class ItalianVaticanCity
        {
            public const int Id = 316;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "it";
            public const string TwoLetterRegionNameUpper = "VA";
            public const string Endonym = "italiano (Città del Vaticano)";
            public const string EnglishName = "Italian (Vatican City)";
        }
        /// <summary>
        /// Code ja gives Id 318.
        /// </summary>
        public static class JapaneseJapan
        {
            public const int Id = 318;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ja";
            public const string TwoLetterRegionNameUpper = "JP";
            public const string Endonym = "日本語 (日本)";
            public const string EnglishName = "Japanese (Japan)";
        }
        /// <summary>
        /// The endonym is an empty string, so only EnglishName gives display text. Javanese appears
        /// twice in the English name, once as the language and once as the script.
        /// </summary>
        public static class JavaneseJavaneseIndonesia
        {
            public const int Id = 321;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "jv";
            public const string TwoLetterRegionNameUpper = "ID";
            public const string Endonym = "";
            public const string EnglishName = "Javanese (Javanese, Indonesia)";
        }
        /// <summary>
        /// Three-letter code dyo. Id 84 places it between Divehi (dv, 83) and Dzongkha (dz, 85).
        /// </summary>
        public static class JolaFonyiSenegal
        {
            public const int Id = 84;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "dyo";
            public const string TwoLetterRegionNameUpper = "SN";
            public const string Endonym = "joola (Senegal)";
            public const string EnglishName = "Jola-Fonyi (Senegal)";
        }
        /// <summary>
        /// Three-letter code quc. The class name drops the apostrophes, while both names keep ASCII
        /// apostrophes and are identical.
        /// </summary>
        public static class KIcheGuatemala
        {
            public const int Id = 432;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "quc";
            public const string TwoLetterRegionNameUpper = "GT";
            public const string Endonym = "K'iche' (Guatemala)";
            public const string EnglishName = "K'iche' (Guatemala)";
        }
        /// <summary>
        /// Three-letter code kea. Id 326 follows Makonde's kde (325).
        /// </summary>
        public static class KabuverdianuCaboVerde
        {
            public const int Id = 326;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "kea";
            public const string TwoLetterRegionNameUpper = "CV";
            public const string Endonym = "kabuverdianu (Kabu Verdi)";
            public const string EnglishName = "Kabuverdianu (Cabo Verde)";
        }
        /// <summary>
        /// Three-letter code kab. Id 323 follows Georgian's ka (322).
        /// </summary>
        public static class KabyleAlgeria
        {
            public const int Id = 323;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "kab";
            public const string TwoLetterRegionNameUpper = "DZ";
            public const string Endonym = "Taqbaylit (Lezzayer)";
            public const string EnglishName = "Kabyle (Algeria)";
        }
        /// <summary>
        /// Three-letter code kkj. Id 330 follows Kazakh's kk (329).
        /// </summary>
        public static class KakoCameroon
        {
            public const int Id = 330;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "kkj";
            public const string TwoLetterRegionNameUpper = "CM";
            public const string Endonym = "kakɔ (Kamɛrun)";
            public const string EnglishName = "Kako (Cameroon)";
        }
        /// <summary>
        /// Code kl gives Id 331.
        /// </summary>
        public static class KalaallisutGreenland
        {
            public const int Id = 331;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "kl";
            public const string TwoLetterRegionNameUpper = "GL";
            public const string Endonym = "kalaallisut (Kalaallit Nunaat)";
            public const string EnglishName = "Kalaallisut (Greenland)";
        }
        /// <summary>
        /// Three-letter code kln. Id 332 follows Kalaallisut's kl (331).
        /// </summary>
        public static class KalenjinKenya
        {
            public const int Id = 332;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "kln";
            public const string TwoLetterRegionNameUpper = "KE";
            public const string Endonym = "Kalenjin (Emetab Kenya)";
            public const string EnglishName = "Kalenjin (Kenya)";
        }
        /// <summary>
        /// Three-letter code kam. Id 324 places it between Kabyle (323) and Makonde (325).
        /// </summary>
        public static class KambaKenya
        {
            public const int Id = 324;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "kam";
            public const string TwoLetterRegionNameUpper = "KE";
            public const string Endonym = "Kikamba (Kenya)";
            public const string EnglishName = "Kamba (Kenya)";
        }
        /// <summary>
        /// Code kn gives Id 334.
        /// </summary>
        public static class KannadaIndia
        {
            public const int Id = 334;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "kn";
            public const string TwoLetterRegionNameUpper = "IN";
            public const string Endonym = "ಕನ್ನಡ (ಭಾರತ)";
            public const string EnglishName = "Kannada (India)";
        }
        /// <summary>
        /// Code kr gives Id 338. Both names are the same string.
        /// </summary>
        public static class KanuriNigeria
        {
            public const int Id = 338;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "kr";
            public const string TwoLetterRegionNameUpper = "NG";
            public const string Endonym = "Kanuri (Nigeria)";
            public const string EnglishName = "Kanuri (Nigeria)";
        }
        /// <summary>
        /// The parenthesis in EnglishName holds a script, not a region. The region is only in the
        /// IN code.
        /// </summary>
        public static class KashmiriPersoArabic
        {
            public const int Id = 339;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ks";
            public const string TwoLetterRegionNameUpper = "IN";
            public const string Endonym = "کٲشُر (اَربی)";
            public const string EnglishName = "Kashmiri (Perso-Arabic)";
        }
        /// <summary>
        /// Code kk gives Id 329.
        /// </summary>
        public static class KazakhKazakhstan
        {
            public const int Id = 329;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "kk";
            public const string TwoLetterRegionNameUpper = "KZ";
            public const string Endonym = "қазақ тілі (Қазақстан)";
            public const string EnglishName = "Kazakh (Kazakhstan)";
        }
        /// <summary>
        /// Code km gives Id 333.
        /// </summary>
        public static class KhmerCambodia
        {
            public const int Id = 333;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "km";
            public const string TwoLetterRegionNameUpper = "KH";
            public const string Endonym = "ខ្មែរ (កម្ពុជា)";
            public const string EnglishName = "Khmer (Cambodia)";
        }
        /// <summary>
        /// Code ki gives Id 328.
        /// </summary>
        public static class KikuyuKenya
        {
            public const int Id = 328;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ki";
            public const string TwoLetterRegionNameUpper = "KE";
            public const string Endonym = "Gikuyu (Kenya)";
            public const string EnglishName = "Kikuyu (Kenya)";
        }
        /// <summary>
        /// Code rw gives Id 447, after Russian's last value (446).
        /// </summary>
        public static class KinyarwandaRwanda
        {
            public const int Id = 447;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "rw";
            public const string TwoLetterRegionNameUpper = "RW";
            public const string Endonym = "Kinyarwanda (U Rwanda)";
            public const string EnglishName = "Kinyarwanda (Rwanda)";
        }
        /// <summary>
        /// Kiswahili takes Ids 491 to 494 for CD, KE, TZ and UG. Code sw.
        /// </summary>
        public static class KiswahiliCongoDrc
        {
            public const int Id = 491;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "sw";
            public const string TwoLetterRegionNameUpper = "CD";
            public const string Endonym = "Kiswahili (Jamhuri ya Kidemokrasia ya Kongo)";
            public const string EnglishName = "Kiswahili (Congo DRC)";
        }
        /// <summary>
        /// Region KE gives Id 492. Both names are the same string.
        /// </summary>
        public static class KiswahiliKenya
        {
            public const int Id = 492;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "sw";
            public const string TwoLetterRegionNameUpper = "KE";
            public const string Endonym = "Kiswahili (Kenya)";
            public const string EnglishName = "Kiswahili (Kenya)";
        }
        /// <summary>
        /// Region TZ gives Id 493. Both names are the same string.
        /// </summary>
        public static class KiswahiliTanzania
        {
            public const int Id = 493;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "sw";
            public const string TwoLetterRegionNameUpper = "TZ";
            public const string Endonym = "Kiswahili (Tanzania)";
            public const string EnglishName = "Kiswahili (Tanzania)";
        }
        /// <summary>
        /// Region UG gives Id 494, which ends the sw run.
        /// </summary>
        public static class KiswahiliUganda
        {
            public const int Id = 494;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "sw";
            public const string TwoLetterRegionNameUpper = "UG";
            public const string Endonym = "Kiswahili (Uganda)";
            public const string EnglishName = "Kiswahili (Uganda)";
        }
        /// <summary>
        /// Three-letter code kok. Id 337 follows Korean's ko (335 and 336).
        /// </summary>
        public static class KonkaniIndia
        {
            public const int Id = 337;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "kok";
            public const string TwoLetterRegionNameUpper = "IN";
            public const string Endonym = "कोंकणी (भारत)";
            public const string EnglishName = "Konkani (India)";
        }
        /// <summary>
        /// The endonym has no space before the parenthesis, unlike the North Korea entry.
        /// </summary>
        public static class KoreanKorea
        {
            public const int Id = 336;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ko";
            public const string TwoLetterRegionNameUpper = "KR";
            public const string Endonym = "한국어(대한민국)";
            public const string EnglishName = "Korean (Korea)";
        }
        /// <summary>
        /// Region KP gives Id 335, below South Korea's 336 because KP sorts before KR.
        /// </summary>
        public static class KoreanNorthKorea
        {
            public const int Id = 335;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ko";
            public const string TwoLetterRegionNameUpper = "KP";
            public const string Endonym = "한국어 (조선민주주의인민공화국)";
            public const string EnglishName = "Korean (North Korea)";
        }
        /// <summary>
        /// Three-letter code khq. Id 327 follows Kabuverdianu's kea (326).
        /// </summary>
        public static class KoyraChiiniMali
        {
            public const int Id = 327;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "khq";
            public const string TwoLetterRegionNameUpper = "ML";
            public const string Endonym = "Koyra ciini (Maali)";
            public const string EnglishName = "Koyra Chiini (Mali)";
        }
        /// <summary>
        /// Three-letter code ses. Id 459 places it among the s codes, after Sena's seh (458).
        /// </summary>
        public static class KoyraboroSenniMali
        {
            public const int Id = 459;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ses";
            public const string TwoLetterRegionNameUpper = "ML";
            public const string Endonym = "Koyraboro senni (Maali)";
            public const string EnglishName = "Koyraboro Senni (Mali)";
        }
        /// <summary>
        /// Shares the code ku with CentralKurdishIraq. IR gives Id 344, one above Iraq's 343.
        /// </summary>
        public static class KurdishPersoArabicIran
        {
            public const int Id = 344;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ku";
            public const string TwoLetterRegionNameUpper = "IR";
            public const string Endonym = "کوردی (ئێران)";
            public const string EnglishName = "Kurdish (Perso-Arabic, Iran)";
        }
        /// <summary>
        /// Three-letter code nmg. Id 400 falls between Dutch's last value (399) and Nynorsk's nn
        /// (401).
        /// </summary>
        public static class KwasioCameroon
        {
            public const int Id = 400;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "nmg";
            public const string TwoLetterRegionNameUpper = "CM";
            public const string Endonym = "Kwasio (Kamerun)";
            public const string EnglishName = "Kwasio (Cameroon)";
        }
        /// <summary>
        /// Code ky gives Id 346.
        /// </summary>
        public static class KyrgyzKyrgyzstan
        {
            public const int Id = 346;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ky";
            public const string TwoLetterRegionNameUpper = "KG";
            public const string Endonym = "кыргызча (Кыргызстан)";
            public const string EnglishName = "Kyrgyz (Kyrgyzstan)";
        }
        /// <summary>
        /// Three-letter code lkt. The endonym uses a modifier-letter apostrophe and several
        /// accented letters.
        /// </summary>
        public static class LakotaUnitedStates
        {
            public const int Id = 350;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "lkt";
            public const string TwoLetterRegionNameUpper = "US";
            public const string Endonym = "Lakȟólʼiyapi (Mílahaŋska Tȟamákȟočhe)";
            public const string EnglishName = "Lakota (United States)";
        }
        /// <summary>
        /// Three-letter code lag. Id 347 follows Kyrgyz's ky (346).
        /// </summary>
        public static class LangiTanzania
        {
            public const int Id = 347;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "lag";
            public const string TwoLetterRegionNameUpper = "TZ";
            public const string Endonym = "Kɨlaangi (Taansanía)";
            public const string EnglishName = "Langi (Tanzania)";
        }
        /// <summary>
        /// Code lo gives Id 355. The same word appears inside and outside the parenthesis of the
        /// endonym.
        /// </summary>
        public static class LaoLaos
        {
            public const int Id = 355;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "lo";
            public const string TwoLetterRegionNameUpper = "LA";
            public const string Endonym = "ລາວ (ລາວ)";
            public const string EnglishName = "Lao (Laos)";
        }
        /// <summary>
        /// Code lv gives Id 362.
        /// </summary>
        public static class LatvianLatvia
        {
            public const int Id = 362;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "lv";
            public const string TwoLetterRegionNameUpper = "LV";
            public const string Endonym = "latviešu (Latvija)";
            public const string EnglishName = "Latvian (Latvia)";
        }
        /// <summary>
        /// Lingala takes Ids 351 to 354 in region order: AO, CD, CF, CG.
        /// </summary>
        public static class LingalaAngola
        {
            public const int Id = 351;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ln";
            public const string TwoLetterRegionNameUpper = "AO";
            public const string Endonym = "lingála (Angóla)";
            public const string EnglishName = "Lingala (Angola)";
        }
        /// <summary>
        /// Region CF gives Id 353.
        /// </summary>
        public static class LingalaCentralAfricanRepublic
        {
            public const int Id = 353;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ln";
            public const string TwoLetterRegionNameUpper = "CF";
            public const string Endonym = "lingála (Repibiki ya Afríka ya Káti)";
            public const string EnglishName = "Lingala (Central African Republic)";
        }
        /// <summary>
        /// Region CG gives Id 354.
        /// </summary>
        public static class LingalaCongo
        {
            public const int Id = 354;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ln";
            public const string TwoLetterRegionNameUpper = "CG";
            public const string Endonym = "lingála (Kongo)";
            public const string EnglishName = "Lingala (Congo)";
        }
        /// <summary>
        /// Region CD gives Id 352, though this class is listed last among the Lingala entries.
        /// </summary>
        public static class LingalaCongoDrc
        {
            public const int Id = 352;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ln";
            public const string TwoLetterRegionNameUpper = "CD";
            public const string Endonym = "lingála (Republíki ya Kongó Demokratíki)";
            public const string EnglishName = "Lingala (Congo DRC)";
        }
        /// <summary>
        /// Code lt gives Id 358.
        /// </summary>
        public static class LithuanianLithuania
        {
            public const int Id = 358;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "lt";
            public const string TwoLetterRegionNameUpper = "LT";
            public const string Endonym = "lietuvių (Lietuva)";
            public const string EnglishName = "Lithuanian (Lithuania)";
        }
        /// <summary>
        /// Three-letter code nds. Ids 389 and 390 follow the regions DE and NL.
        /// </summary>
        public static class LowGermanGermany
        {
            public const int Id = 389;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "nds";
            public const string TwoLetterRegionNameUpper = "DE";
            public const string Endonym = "Neddersass’sch (Düütschland)";
            public const string EnglishName = "Low German (Germany)";
        }
        /// <summary>
        /// Region NL gives Id 390.
        /// </summary>
        public static class LowGermanNetherlands
        {
            public const int Id = 390;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "nds";
            public const string TwoLetterRegionNameUpper = "NL";
            public const string Endonym = "Neddersass’sch (Nedderlannen)";
            public const string EnglishName = "Low German (Netherlands)";
        }
        /// <summary>
        /// Three-letter code dsb. Id 81 follows Zarma's dje (80).
        /// </summary>
        public static class LowerSorbianGermany
        {
            public const int Id = 81;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "dsb";
            public const string TwoLetterRegionNameUpper = "DE";
            public const string Endonym = "dolnoserbšćina (Nimska)";
            public const string EnglishName = "Lower Sorbian (Germany)";
        }
        /// <summary>
        /// Code lu gives Id 359, just after Lithuanian's lt (358).
        /// </summary>
        public static class LubaKatangaCongoDrc
        {
            public const int Id = 359;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "lu";
            public const string TwoLetterRegionNameUpper = "CD";
            public const string Endonym = "Tshiluba (Ditunga wa Kongu)";
            public const string EnglishName = "Luba-Katanga (Congo DRC)";
        }
        /// <summary>
        /// Three-letter code luo. Id 360 follows Luba-Katanga's lu.
        /// </summary>
        public static class LuoKenya
        {
            public const int Id = 360;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "luo";
            public const string TwoLetterRegionNameUpper = "KE";
            public const string Endonym = "Dholuo (Kenya)";
            public const string EnglishName = "Luo (Kenya)";
        }
        /// <summary>
        /// Code lb gives Id 348.
        /// </summary>
        public static class LuxembourgishLuxembourg
        {
            public const int Id = 348;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "lb";
            public const string TwoLetterRegionNameUpper = "LU";
            public const string Endonym = "Lëtzebuergesch (Lëtzebuerg)";
            public const string EnglishName = "Luxembourgish (Luxembourg)";
        }
        /// <summary>
        /// Three-letter code luy. Id 361 follows Luo's 360.
        /// </summary>
        public static class LuyiaKenya
        {
            public const int Id = 361;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "luy";
            public const string TwoLetterRegionNameUpper = "KE";
            public const string Endonym = "Luluhia (Kenya)";
            public const string EnglishName = "Luyia (Kenya)";
        }
        /// <summary>
        /// Code mk gives Id 371.
        /// </summary>
        public static class MacedonianNorthMacedonia
        {
            public const int Id = 371;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "mk";
            public const string TwoLetterRegionNameUpper = "MK";
            public const string Endonym = "македонски (Северна Македонија)";
            public const string EnglishName = "Macedonian (North Macedonia)";
        }
        /// <summary>
        /// Three-letter code jmc. Id 320 places it among the j codes.
        /// </summary>
        public static class MachameTanzania
        {
            public const int Id = 320;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "jmc";
            public const string TwoLetterRegionNameUpper = "TZ";
            public const string Endonym = "Kimachame (Tanzania)";
            public const string EnglishName = "Machame (Tanzania)";
        }
        /// <summary>
        /// Three-letter code mgh. Id 368 follows Malagasy's mg (367).
        /// </summary>
        public static class MakhuwaMeettoMozambique
        {
            public const int Id = 368;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "mgh";
            public const string TwoLetterRegionNameUpper = "MZ";
            public const string Endonym = "Makua (Umozambiki)";
            public const string EnglishName = "Makhuwa-Meetto (Mozambique)";
        }
        /// <summary>
        /// Three-letter code kde. Id 325 places it among the k codes.
        /// </summary>
        public static class MakondeTanzania
        {
            public const int Id = 325;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "kde";
            public const string TwoLetterRegionNameUpper = "TZ";
            public const string Endonym = "Chimakonde (Tanzania)";
            public const string EnglishName = "Makonde (Tanzania)";
        }
        /// <summary>
        /// Code mg gives Id 367.
        /// </summary>
        public static class MalagasyMadagascar
        {
            public const int Id = 367;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "mg";
            public const string TwoLetterRegionNameUpper = "MG";
            public const string Endonym = "Malagasy (Madagasikara)";
            public const string EnglishName = "Malagasy (Madagascar)";
        }
        /// <summary>
        /// Malay takes Ids 378 to 380 for BN, MY and SG.
        /// </summary>
        public static class MalayBrunei
        {
            public const int Id = 378;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ms";
            public const string TwoLetterRegionNameUpper = "BN";
            public const string Endonym = "Melayu (Brunei)";
            public const string EnglishName = "Malay (Brunei)";
        }
        /// <summary>
        /// Region MY gives Id 379.
        /// </summary>
        public static class MalayMalaysia
        {
            public const int Id = 379;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ms";
            public const string TwoLetterRegionNameUpper = "MY";
            public const string Endonym = "Melayu (Malaysia)";
            public const string EnglishName = "Malay (Malaysia)";
        }
        /// <summary>
        /// Region SG gives Id 380.
        /// </summary>
        public static class MalaySingapore
        {
            public const int Id = 380;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ms";
            public const string TwoLetterRegionNameUpper = "SG";
            public const string Endonym = "Melayu (Singapura)";
            public const string EnglishName = "Malay (Singapore)";
        }
        /// <summary>
        /// Code ml gives Id 372.
        /// </summary>
        public static class MalayalamIndia
        {
            public const int Id = 372;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ml";
            public const string TwoLetterRegionNameUpper = "IN";
            public const string Endonym = "മലയാളം (ഇന്ത്യ)";
            public const string EnglishName = "Malayalam (India)";
        }
        /// <summary>
        /// Code mt gives Id 381.
        /// </summary>
        public static class MalteseMalta
        {
            public const int Id = 381;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "mt";
            public const string TwoLetterRegionNameUpper = "MT";
            public const string Endonym = "Malti (Malta)";
            public const string EnglishName = "Maltese (Malta)";
        }
        /// <summary>
        /// Three-letter code mni. The endonym pairs non-Latin script with the English word India.
        /// </summary>
        public static class ManipuriIndia
        {
            public const int Id = 375;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "mni";
            public const string TwoLetterRegionNameUpper = "IN";
            public const string Endonym = "মৈতৈলোন্ (India)";
            public const string EnglishName = "Manipuri (India)";
        }
        /// <summary>
        /// Code gv gives Id 296, after Gusii's guz (295).
        /// </summary>
        public static class ManxIsleOfMan
        {
            public const int Id = 296;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "gv";
            public const string TwoLetterRegionNameUpper = "IM";
            public const string Endonym = "Gaelg (Ellan Vannin)";
            public const string EnglishName = "Manx (Isle of Man)";
        }
        /// <summary>
        /// Code mi gives Id 370. The endonym contains ā.
        /// </summary>
        public static class MaoriNewZealand
        {
            public const int Id = 370;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "mi";
            public const string TwoLetterRegionNameUpper = "NZ";
            public const string Endonym = "te reo Māori (Aotearoa)";
            public const string EnglishName = "Maori (New Zealand)";
        }
        /// <summary>
        /// Three-letter code arn. Id 35 sits right after the last Arabic value (34).
        /// </summary>
        public static class MapucheChile
        {
            public const int Id = 35;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "arn";
            public const string TwoLetterRegionNameUpper = "CL";
            public const string Endonym = "Mapudungun (Chile)";
            public const string EnglishName = "Mapuche (Chile)";
        }
        /// <summary>
        /// Code mr gives Id 377.
        /// </summary>
        public static class MarathiIndia
        {
            public const int Id = 377;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "mr";
            public const string TwoLetterRegionNameUpper = "IN";
            public const string Endonym = "मराठी (भारत)";
            public const string EnglishName = "Marathi (India)";
        }
        /// <summary>
        /// Three-letter code mas. Ids 363 and 364 follow the regions KE and TZ.
        /// </summary>
        public static class MasaiKenya
        {
            public const int Id = 363;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "mas";
            public const string TwoLetterRegionNameUpper = "KE";
            public const string Endonym = "Maa (Kenya)";
            public const string EnglishName = "Masai (Kenya)";
        }
        /// <summary>
        /// Region TZ gives Id 364.
        /// </summary>
        public static class MasaiTanzania
        {
            public const int Id = 364;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "mas";
            public const string TwoLetterRegionNameUpper = "TZ";
            public const string Endonym = "Maa (Tansania)";
            public const string EnglishName = "Masai (Tanzania)";
        }
        /// <summary>
        /// Three-letter code mzn. Id 384 follows Burmese's my (383).
        /// </summary>
        public static class MazanderaniIran
        {
            public const int Id = 384;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "mzn";
            public const string TwoLetterRegionNameUpper = "IR";
            public const string Endonym = "مازرونی (ایران)";
            public const string EnglishName = "Mazanderani (Iran)";
        }
        /// <summary>
        /// Three-letter code mer. Id 365 follows Masai's 364.
        /// </summary>
        public static class MeruKenya
        {
            public const int Id = 365;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "mer";
            public const string TwoLetterRegionNameUpper = "KE";
            public const string Endonym = "Kĩmĩrũ (Kenya)";
            public const string EnglishName = "Meru (Kenya)";
        }
        /// <summary>
        /// The class name contains ʼ, a modifier letter that C# accepts in identifiers, so typing
        /// an ASCII apostrophe does not name this class.
        /// </summary>
        public static class MetaʼCameroon
        {
            public const int Id = 369;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "mgo";
            public const string TwoLetterRegionNameUpper = "CM";
            public const string Endonym = "metaʼ (Kamalun)";
            public const string EnglishName = "Metaʼ (Cameroon)";
        }
        /// <summary>
        /// The endonym has no parenthesis, and the English name repeats the language instead of
        /// naming a country. Region CA is the only country information.
        /// </summary>
        public static class MohawkMohawk
        {
            public const int Id = 376;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "moh";
            public const string TwoLetterRegionNameUpper = "CA";
            public const string Endonym = "Kanien'kéha";
            public const string EnglishName = "Mohawk (Mohawk)";
        }
        /// <summary>
        /// Code mn gives Id 373 for region MN.
        /// </summary>
        public static class MongolianMongolia
        {
            public const int Id = 373;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "mn";
            public const string TwoLetterRegionNameUpper = "MN";
            public const string Endonym = "монгол (Монгол)";
            public const string EnglishName = "Mongolian (Mongolia)";
        }
        /// <summary>
        /// Id 374 comes after Mongolia's 373 even though CN sorts before MN, so region order alone
        /// does not decide Ids here.
        /// </summary>
        public static class MongolianTraditionalMongolianChina
        {
            public const int Id = 374;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "mn";
            public const string TwoLetterRegionNameUpper = "CN";
            public const string Endonym = "ᠮᠣᠩᠭᠣᠤᠯ ᠬᠡᠯᠡ (ᠪᠦᠭᠦᠳᠡ ᠨᠠᠢᠷᠠᠮᠳᠠᠬᠤ ᠳᠤᠮᠳᠠᠳᠤ ᠠᠷᠠᠳ ᠣᠯᠣᠰ)";
            public const string EnglishName = "Mongolian (Traditional Mongolian, China)";
        }
        /// <summary>
        /// Three-letter code mfe. Id 366 follows Meru's mer (365).
        /// </summary>
        public static class MorisyenMauritius
        {
            public const int Id = 366;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "mfe";
            public const string TwoLetterRegionNameUpper = "MU";
            public const string Endonym = "kreol morisien (Moris)";
            public const string EnglishName = "Morisyen (Mauritius)";
        }
        /// <summary>
        /// Three-letter code mua. The endonym is partly in uppercase and contains ŋ.
        /// </summary>
        public static class MundangCameroon
        {
            public const int Id = 382;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "mua";
            public const string TwoLetterRegionNameUpper = "CM";
            public const string Endonym = "MUNDAŊ (kameruŋ)";
            public const string EnglishName = "Mundang (Cameroon)";
        }
        /// <summary>
        /// The endonym is an empty string, so only EnglishName gives display text. The English name
        /// contains an ASCII apostrophe that the class name drops.
        /// </summary>
        public static class NKoGuinea
        {
            public const int Id = 403;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "nqo";
            public const string TwoLetterRegionNameUpper = "GN";
            public const string Endonym = "";
            public const string EnglishName = "N'ko (Guinea)";
        }
        /// <summary>
        /// Three-letter code naq. Id 385 follows Mazanderani's 384.
        /// </summary>
        public static class NamaNamibia
        {
            public const int Id = 385;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "naq";
            public const string TwoLetterRegionNameUpper = "NA";
            public const string Endonym = "Khoekhoegowab (Namibiab)";
            public const string EnglishName = "Nama (Namibia)";
        }
        /// <summary>
        /// Code ne gives Ids 391 and 392 for IN and NP.
        /// </summary>
        public static class NepaliIndia
        {
            public const int Id = 391;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ne";
            public const string TwoLetterRegionNameUpper = "IN";
            public const string Endonym = "नेपाली (भारत)";
            public const string EnglishName = "Nepali (India)";
        }
        /// <summary>
        /// Region NP gives Id 392. No other entry here uses NP.
        /// </summary>
        public static class NepaliNepal
        {
            public const int Id = 392;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ne";
            public const string TwoLetterRegionNameUpper = "NP";
            public const string Endonym = "नेपाली (नेपाल)";
            public const string EnglishName = "Nepali (Nepal)";
        }
        /// <summary>
        /// Three-letter code nnh. Id 402 follows Nynorsk's nn (401).
        /// </summary>
        public static class NgiemboonCameroon
        {
            public const int Id = 402;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "nnh";
            public const string TwoLetterRegionNameUpper = "CM";
            public const string Endonym = "Shwóŋò ngiembɔɔn (Kàmalûm)";
            public const string EnglishName = "Ngiemboon (Cameroon)";
        }
        /// <summary>
        /// Three-letter code jgo. Id 319 places it among the j codes, before Machame's jmc (320).
        /// </summary>
        public static class NgombaCameroon
        {
            public const int Id = 319;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "jgo";
            public const string TwoLetterRegionNameUpper = "CM";
            public const string Endonym = "Ndaꞌa (Kamɛlûn)";
            public const string EnglishName = "Ngomba (Cameroon)";
        }
        /// <summary>
        /// Code nd gives Id 388. SouthNdebeleSouthAfrica uses the same language word in its endonym
        /// under the different code nr.
        /// </summary>
        public static class NorthNdebeleZimbabwe
        {
            public const int Id = 388;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "nd";
            public const string TwoLetterRegionNameUpper = "ZW";
            public const string Endonym = "isiNdebele (Zimbabwe)";
            public const string EnglishName = "North Ndebele (Zimbabwe)";
        }
        /// <summary>
        /// Three-letter code lrc. Id 357 comes after Iraq's 356 since IQ sorts before IR. The
        /// endonym gives the region in English.
        /// </summary>
        public static class NorthernLuriIran
        {
            public const int Id = 357;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "lrc";
            public const string TwoLetterRegionNameUpper = "IR";
            public const string Endonym = "لۊری شومالی (Iran)";
            public const string EnglishName = "Northern Luri (Iran)";
        }
        /// <summary>
        /// Region IQ gives Id 356.
        /// </summary>
        public static class NorthernLuriIraq
        {
            public const int Id = 356;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "lrc";
            public const string TwoLetterRegionNameUpper = "IQ";
            public const string Endonym = "لۊری شومالی (Iraq)";
            public const string EnglishName = "Northern Luri (Iraq)";
        }
        /// <summary>
        /// The class name contains å. Code nb gives Ids 386 and 387 for NO and SJ.
        /// </summary>
        public static class NorwegianBokmålNorway
        {
            public const int Id = 386;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "nb";
            public const string TwoLetterRegionNameUpper = "NO";
            public const string Endonym = "norsk bokmål (Norge)";
            public const string EnglishName = "Norwegian Bokmål (Norway)";
        }
        /// <summary>
        /// Region SJ gives Id 387. Both names use different joiners between the two place names.
        /// </summary>
        public static class NorwegianBokmålSvalbardJanMayen
        {
            public const int Id = 387;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "nb";
            public const string TwoLetterRegionNameUpper = "SJ";
            public const string Endonym = "norsk bokmål (Svalbard og Jan Mayen)";
            public const string EnglishName = "Norwegian Bokmål (Svalbard & Jan Mayen)";
        }
        /// <summary>
        /// Code nn gives Id 401, separate from Bokmål's nb although both have region NO.
        /// </summary>
        public static class NorwegianNynorskNorway
        {
            public const int Id = 401;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "nn";
            public const string TwoLetterRegionNameUpper = "NO";
            public const string Endonym = "nynorsk (Noreg)";
            public const string EnglishName = "Norwegian Nynorsk (Norway)";
        }
        /// <summary>
        /// Three-letter code nus. The endonym gives the region in English.
        /// </summary>
        public static class NuerSouthSudan
        {
            public const int Id = 406;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "nus";
            public const string TwoLetterRegionNameUpper = "SS";
            public const string Endonym = "Thok Nath (South Sudan)";
            public const string EnglishName = "Nuer (South Sudan)";
        }
        /// <summary>
        /// Three-letter code nyn. Id 407 follows Nuer's nus (406).
        /// </summary>
        public static class NyankoleUganda
        {
            public const int Id = 407;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "nyn";
            public const string TwoLetterRegionNameUpper = "UG";
            public const string Endonym = "Runyankore (Uganda)";
            public const string EnglishName = "Nyankole (Uganda)";
        }
        /// <summary>
        /// Code oc gives Id 408.
        /// </summary>
        public static class OccitanFrance
        {
            public const int Id = 408;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "oc";
            public const string TwoLetterRegionNameUpper = "FR";
            public const string Endonym = "Occitan (França)";
            public const string EnglishName = "Occitan (France)";
        }
        /// <summary>
        /// Code or gives Id 411, between Oromo's om (409 and 410) and Ossetic's os (412).
        /// </summary>
        public static class OdiaIndia
        {
            public const int Id = 411;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "or";
            public const string TwoLetterRegionNameUpper = "IN";
            public const string Endonym = "ଓଡ଼ିଆ (ଭାରତ)";
            public const string EnglishName = "Odia (India)";
        }
        /// <summary>
        /// Code om gives Ids 409 and 410 for ET and KE.
        /// </summary>
        public static class OromoEthiopia
        {
            public const int Id = 409;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "om";
            public const string TwoLetterRegionNameUpper = "ET";
            public const string Endonym = "Oromoo (Itoophiyaa)";
            public const string EnglishName = "Oromo (Ethiopia)";
        }
        /// <summary>
        /// Region KE gives Id 410.
        /// </summary>
        public static class OromoKenya
        {
            public const int Id = 410;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "om";
            public const string TwoLetterRegionNameUpper = "KE";
            public const string Endonym = "Oromoo (Keeniyaa)";
            public const string EnglishName = "Oromo (Kenya)";
        }
        /// <summary>
        /// Code os gives Ids 412 and 413 for GE and RU.
        /// </summary>
        public static class OsseticGeorgia
        {
            public const int Id = 412;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "os";
            public const string TwoLetterRegionNameUpper = "GE";
            public const string Endonym = "ирон (Гуырдзыстон)";
            public const string EnglishName = "Ossetic (Georgia)";
        }
        /// <summary>
        /// Region RU gives Id 413.
        /// </summary>
        public static class OsseticRussia
        {
            public const int Id = 413;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "os";
            public const string TwoLetterRegionNameUpper = "RU";
            public const string Endonym = "ирон (Уӕрӕсе)";
            public const string EnglishName = "Ossetic (Russia)";
        }
        /// <summary>
        /// Code ps gives Ids 418 and 419 for AF and PK.
        /// </summary>
        public static class PashtoAfghanistan
        {
            public const int Id = 418;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ps";
            public const string TwoLetterRegionNameUpper = "AF";
            public const string Endonym = "پښتو (افغانستان)";
            public const string EnglishName = "Pashto (Afghanistan)";
        }
        /// <summary>
        /// Region PK gives Id 419.
        /// </summary>
        public static class PashtoPakistan
        {
            public const int Id = 419;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ps";
            public const string TwoLetterRegionNameUpper = "PK";
            public const string Endonym = "پښتو (پاکستان)";
            public const string EnglishName = "Pashto (Pakistan)";
        }
        /// <summary>
        /// Code fa gives Id 222, after Ewondo's ewo (221).
        /// </summary>
        public static class PersianIran
        {
            public const int Id = 222;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "fa";
            public const string TwoLetterRegionNameUpper = "IR";
            public const string Endonym = "فارسی (ایران)";
            public const string EnglishName = "Persian (Iran)";
        }
        /// <summary>
        /// Code pl gives Id 416.
        /// </summary>
        public static class PolishPoland
        {
            public const int Id = 416;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "pl";
            public const string TwoLetterRegionNameUpper = "PL";
            public const string Endonym = "polski (Polska)";
            public const string EnglishName = "Polish (Poland)";
        }
        /// <summary>
        /// Portuguese takes Ids 420 to 431 in region order. AO gives 420.
        /// </summary>
        public static class PortugueseAngola
        {
            public const int Id = 420;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "pt";
            public const string TwoLetterRegionNameUpper = "AO";
            public const string Endonym = "português (Angola)";
            public const string EnglishName = "Portuguese (Angola)";
        }
        /// <summary>
        /// Region BR gives Id 421.
        /// </summary>
        public static class PortugueseBrazil
        {
            public const int Id = 421;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "pt";
            public const string TwoLetterRegionNameUpper = "BR";
            public const string Endonym = "português (Brasil)";
            public const string EnglishName = "Portuguese (Brazil)";
        }
        /// <summary>
        /// Region CV gives Id 423.
        /// </summary>
        public static class PortugueseCaboVerde
        {
            public const int Id = 423;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "pt";
            public const string TwoLetterRegionNameUpper = "CV";
            public const string Endonym = "português (Cabo Verde)";
            public const string EnglishName = "Portuguese (Cabo Verde)";
        }
        /// <summary>
        /// Region GQ gives Id 424.
        /// </summary>
        public static class PortugueseEquatorialGuinea
        {
            public const int Id = 424;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "pt";
            public const string TwoLetterRegionNameUpper = "GQ";
            public const string Endonym = "português (Guiné Equatorial)";
            public const string EnglishName = "Portuguese (Equatorial Guinea)";
        }
        /// <summary>
        /// Region GW gives Id 425.
        /// </summary>
        public static class PortugueseGuineaBissau
        {
            public const int Id = 425;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "pt";
            public const string TwoLetterRegionNameUpper = "GW";
            public const string Endonym = "português (Guiné-Bissau)";
            public const string EnglishName = "Portuguese (Guinea-Bissau)";
        }
        /// <summary>
        /// Region LU gives Id 426.
        /// </summary>
        public static class PortugueseLuxembourg
        {
            public const int Id = 426;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "pt";
            public const string TwoLetterRegionNameUpper = "LU";
            public const string Endonym = "português (Luxemburgo)";
            public const string EnglishName = "Portuguese (Luxembourg)";
        }
        /// <summary>
        /// Region MO gives Id 427.
        /// </summary>
        public static class PortugueseMacaoSar
        {
            public const int Id = 427;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "pt";
            public const string TwoLetterRegionNameUpper = "MO";
            public const string Endonym = "português (RAE de Macau)";
            public const string EnglishName = "Portuguese (Macao SAR)";
        }
        /// <summary>
        /// Region MZ gives Id 428.
        /// </summary>
        public static class PortugueseMozambique
        {
            public const int Id = 428;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "pt";
            public const string TwoLetterRegionNameUpper = "MZ";
            public const string Endonym = "português (Moçambique)";
            public const string EnglishName = "Portuguese (Mozambique)";
        }
        /// <summary>
        /// Region PT gives Id 429.
        /// </summary>
        public static class PortuguesePortugal
        {
            public const int Id = 429;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "pt";
            public const string TwoLetterRegionNameUpper = "PT";
            public const string Endonym = "português (Portugal)";
            public const string EnglishName = "Portuguese (Portugal)";
        }
        /// <summary>
        /// Region CH gives Id 422, between Brazil (BR) and Cabo Verde (CV).
        /// </summary>
        public static class PortugueseSwitzerland
        {
            public const int Id = 422;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "pt";
            public const string TwoLetterRegionNameUpper = "CH";
            public const string Endonym = "português (Suíça)";
            public const string EnglishName = "Portuguese (Switzerland)";
        }
        /// <summary>
        /// The class name contains ã, é and í. Region ST gives Id 430.
        /// </summary>
        public static class PortugueseSãoToméPríncipe
        {
            public const int Id = 430;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "pt";
            public const string TwoLetterRegionNameUpper = "ST";
            public const string Endonym = "português (São Tomé e Príncipe)";
            public const string EnglishName = "Portuguese (São Tomé & Príncipe)";
        }
        /// <summary>
        /// Region TL gives Id 431, which ends the Portuguese run.
        /// </summary>
        public static class PortugueseTimorLeste
        {
            public const int Id = 431;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "pt";
            public const string TwoLetterRegionNameUpper = "TL";
            public const string Endonym = "português (Timor-Leste)";
            public const string EnglishName = "Portuguese (Timor-Leste)";
        }
        /// <summary>
        /// Code pa gives Id 415 for IN, above the Pakistan entry's 414.
        /// </summary>
        public static class PunjabiIndia
        {
            public const int Id = 415;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "pa";
            public const string TwoLetterRegionNameUpper = "IN";
            public const string Endonym = "ਪੰਜਾਬੀ (ਭਾਰਤ)";
            public const string EnglishName = "Punjabi (India)";
        }
        /// <summary>
        /// Id 414 is below India's 415 even though PK sorts after IN, so region order does not
        /// decide Ids for this pair. The endonym is in Arabic script.
        /// </summary>
        public static class PunjabiPakistan
        {
            public const int Id = 414;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "pa";
            public const string TwoLetterRegionNameUpper = "PK";
            public const string Endonym = "پنجابی (پاکستان)";
            public const string EnglishName = "Punjabi (Pakistan)";
        }
        /// <summary>
        /// Three-letter code quz. Ids 433 to 435 follow BO, EC and PE.
        /// </summary>
        public static class QuechuaBolivia
        {
            public const int Id = 433;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "quz";
            public const string TwoLetterRegionNameUpper = "BO";
            public const string Endonym = "Runasimi (Bolivia)";
            public const string EnglishName = "Quechua (Bolivia)";
        }
        /// <summary>
        /// Region EC gives Id 434.
        /// </summary>
        public static class QuechuaEcuador
        {
            public const int Id = 434;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "quz";
            public const string TwoLetterRegionNameUpper = "EC";
            public const string Endonym = "Runasimi (Ecuador)";
            public const string EnglishName = "Quechua (Ecuador)";
        }
        /// <summary>
        /// Region PE gives Id 435.
        /// </summary>
        public static class QuechuaPeru
        {
            public const int Id = 435;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "quz";
            public const string TwoLetterRegionNameUpper = "PE";
            public const string Endonym = "Runasimi (Perú)";
            public const string EnglishName = "Quechua (Peru)";
        }
        /// <summary>
        /// Code ro gives Ids 438 and 439 for MD and RO.
        /// </summary>
        public static class RomanianMoldova
        {
            public const int Id = 438;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ro";
            public const string TwoLetterRegionNameUpper = "MD";
            public const string Endonym = "română (Republica Moldova)";
            public const string EnglishName = "Romanian (Moldova)";
        }
        /// <summary>
        /// Region RO gives Id 439.
        /// </summary>
        public static class RomanianRomania
        {
            public const int Id = 439;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ro";
            public const string TwoLetterRegionNameUpper = "RO";
            public const string Endonym = "română (România)";
            public const string EnglishName = "Romanian (Romania)";
        }
        /// <summary>
        /// Code rm gives Id 436.
        /// </summary>
        public static class RomanshSwitzerland
        {
            public const int Id = 436;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "rm";
            public const string TwoLetterRegionNameUpper = "CH";
            public const string Endonym = "rumantsch (Svizra)";
            public const string EnglishName = "Romansh (Switzerland)";
        }
        /// <summary>
        /// Three-letter code rof. Id 440 follows Romanian's 439.
        /// </summary>
        public static class RomboTanzania
        {
            public const int Id = 440;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "rof";
            public const string TwoLetterRegionNameUpper = "TZ";
            public const string Endonym = "Kihorombo (Tanzania)";
            public const string EnglishName = "Rombo (Tanzania)";
        }
        /// <summary>
        /// Code rn gives Id 437.
        /// </summary>
        public static class RundiBurundi
        {
            public const int Id = 437;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "rn";
            public const string TwoLetterRegionNameUpper = "BI";
            public const string Endonym = "Ikirundi (Uburundi)";
            public const string EnglishName = "Rundi (Burundi)";
        }
        /// <summary>
        /// Russian takes Ids 441 to 446 in region order. BY gives 441.
        /// </summary>
        public static class RussianBelarus
        {
            public const int Id = 441;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ru";
            public const string TwoLetterRegionNameUpper = "BY";
            public const string Endonym = "русский (Беларусь)";
            public const string EnglishName = "Russian (Belarus)";
        }
        /// <summary>
        /// Region KZ gives Id 443, after Kyrgyzstan's KG (442), although Kazakhstan is listed
        /// first.
        /// </summary>
        public static class RussianKazakhstan
        {
            public const int Id = 443;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ru";
            public const string TwoLetterRegionNameUpper = "KZ";
            public const string Endonym = "русский (Казахстан)";
            public const string EnglishName = "Russian (Kazakhstan)";
        }
        /// <summary>
        /// Region KG gives Id 442.
        /// </summary>
        public static class RussianKyrgyzstan
        {
            public const int Id = 442;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ru";
            public const string TwoLetterRegionNameUpper = "KG";
            public const string Endonym = "русский (Киргизия)";
            public const string EnglishName = "Russian (Kyrgyzstan)";
        }
        /// <summary>
        /// Region MD gives Id 444.
        /// </summary>
        public static class RussianMoldova
        {
            public const int Id = 444;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ru";
            public const string TwoLetterRegionNameUpper = "MD";
            public const string Endonym = "русский (Молдова)";
            public const string EnglishName = "Russian (Moldova)";
        }
        /// <summary>
        /// Region RU gives Id 445.
        /// </summary>
        public static class RussianRussia
        {
            public const int Id = 445;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ru";
            public const string TwoLetterRegionNameUpper = "RU";
            public const string Endonym = "русский (Россия)";
            public const string EnglishName = "Russian (Russia)";
        }
        /// <summary>
        /// Region UA gives Id 446.
        /// </summary>
        public static class RussianUkraine
        {
            public const int Id = 446;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ru";
            public const string TwoLetterRegionNameUpper = "UA";
            public const string Endonym = "русский (Украина)";
            public const string EnglishName = "Russian (Ukraine)";
        }
        /// <summary>
        /// Three-letter code rwk. Id 448 follows Kinyarwanda's rw (447).
        /// </summary>
        public static class RwaTanzania
        {
            public const int Id = 448;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "rwk";
            public const string TwoLetterRegionNameUpper = "TZ";
            public const string Endonym = "Kiruwa (Tanzania)";
            public const string EnglishName = "Rwa (Tanzania)";
        }
        /// <summary>
        /// Three-letter code ssy. Id 485 places it after the Siswati ss entries (483 and 484).
        /// </summary>
        public static class SahoEritrea
        {
            public const int Id = 485;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ssy";
            public const string TwoLetterRegionNameUpper = "ER";
            public const string Endonym = "Saho (Eretria)";
            public const string EnglishName = "Saho (Eritrea)";
        }
        /// <summary>
        /// Three-letter code sah. Id 450 follows Sanskrit's sa (449).
        /// </summary>
        public static class SakhaRussia
        {
            public const int Id = 450;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "sah";
            public const string TwoLetterRegionNameUpper = "RU";
            public const string Endonym = "Саха (Россия)";
            public const string EnglishName = "Sakha (Russia)";
        }
        /// <summary>
        /// Three-letter code saq. Id 451 follows Sakha's 450.
        /// </summary>
        public static class SamburuKenya
        {
            public const int Id = 451;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "saq";
            public const string TwoLetterRegionNameUpper = "KE";
            public const string Endonym = "Kisampur (Kenya)";
            public const string EnglishName = "Samburu (Kenya)";
        }
        /// <summary>
        /// Three-letter code smn. The English name puts a comma between the language and its
        /// variety before the parenthesis.
        /// </summary>
        public static class SamiInariFinland
        {
            public const int Id = 469;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "smn";
            public const string TwoLetterRegionNameUpper = "FI";
            public const string Endonym = "anarâškielâ (Suomâ)";
            public const string EnglishName = "Sami, Inari (Finland)";
        }
        /// <summary>
        /// Three-letter code smj. Ids 467 and 468 follow NO and SE.
        /// </summary>
        public static class SamiLuleNorway
        {
            public const int Id = 467;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "smj";
            public const string TwoLetterRegionNameUpper = "NO";
            public const string Endonym = "julevusámegiella (Vuodna)";
            public const string EnglishName = "Sami, Lule (Norway)";
        }
        /// <summary>
        /// Region SE gives Id 468.
        /// </summary>
        public static class SamiLuleSweden
        {
            public const int Id = 468;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "smj";
            public const string TwoLetterRegionNameUpper = "SE";
            public const string Endonym = "julevusámegiella (Svierik)";
            public const string EnglishName = "Sami, Lule (Sweden)";
        }
        /// <summary>
        /// Code se gives Ids 455 to 457 for FI, NO and SE.
        /// </summary>
        public static class SamiNorthernFinland
        {
            public const int Id = 455;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "se";
            public const string TwoLetterRegionNameUpper = "FI";
            public const string Endonym = "davvisámegiella (Suopma)";
            public const string EnglishName = "Sami, Northern (Finland)";
        }
        /// <summary>
        /// Region NO gives Id 456.
        /// </summary>
        public static class SamiNorthernNorway
        {
            public const int Id = 456;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "se";
            public const string TwoLetterRegionNameUpper = "NO";
            public const string Endonym = "davvisámegiella (Norga)";
            public const string EnglishName = "Sami, Northern (Norway)";
        }
        /// <summary>
        /// Region SE gives Id 457.
        /// </summary>
        public static class SamiNorthernSweden
        {
            public const int Id = 457;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "se";
            public const string TwoLetterRegionNameUpper = "SE";
            public const string Endonym = "davvisámegiella (Ruoŧŧa)";
            public const string EnglishName = "Sami, Northern (Sweden)";
        }
        /// <summary>
        /// Three-letter code sms. The endonym contains a spacing acute accent ´ inside words.
        /// </summary>
        public static class SamiSkoltFinland
        {
            public const int Id = 470;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "sms";
            public const string TwoLetterRegionNameUpper = "FI";
            public const string Endonym = "sää´mǩiõll (Lää´ddjânnam)";
            public const string EnglishName = "Sami, Skolt (Finland)";
        }
        /// <summary>
        /// Three-letter code sma. Ids 465 and 466 follow NO and SE.
        /// </summary>
        public static class SamiSouthernNorway
        {
            public const int Id = 465;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "sma";
            public const string TwoLetterRegionNameUpper = "NO";
            public const string Endonym = "åarjelsaemiengïele (Nöörje)";
            public const string EnglishName = "Sami, Southern (Norway)";
        }
        /// <summary>
        /// Region SE gives Id 466.
        /// </summary>
        public static class SamiSouthernSweden
        {
            public const int Id = 466;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "sma";
            public const string TwoLetterRegionNameUpper = "SE";
            public const string Endonym = "åarjelsaemiengïele (Sveerje)";
            public const string EnglishName = "Sami, Southern (Sweden)";
        }
        /// <summary>
        /// Code sg gives Id 460.
        /// </summary>
        public static class SangoCentralAfricanRepublic
        {
            public const int Id = 460;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "sg";
            public const string TwoLetterRegionNameUpper = "CF";
            public const string Endonym = "Sängö (Ködörösêse tî Bêafrîka)";
            public const string EnglishName = "Sango (Central African Republic)";
        }
        /// <summary>
        /// Three-letter code sbp. Id 452 follows Samburu's saq (451).
        /// </summary>
        public static class SanguTanzania
        {
            public const int Id = 452;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "sbp";
            public const string TwoLetterRegionNameUpper = "TZ";
            public const string Endonym = "Ishisangu (Tansaniya)";
            public const string EnglishName = "Sangu (Tanzania)";
        }
        /// <summary>
        /// Code sa gives Id 449.
        /// </summary>
        public static class SanskritIndia
        {
            public const int Id = 449;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "sa";
            public const string TwoLetterRegionNameUpper = "IN";
            public const string Endonym = "संस्कृत (भारतम्)";
            public const string EnglishName = "Sanskrit (India)";
        }
        /// <summary>
        /// Code gd gives Id 288.
        /// </summary>
        public static class ScottishGaelicUnitedKingdom
        {
            public const int Id = 288;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "gd";
            public const string TwoLetterRegionNameUpper = "GB";
            public const string Endonym = "Gàidhlig (An Rìoghachd Aonaichte)";
            public const string EnglishName = "Scottish Gaelic (United Kingdom)";
        }
        /// <summary>
        /// Three-letter code seh. Id 458 follows Northern Sami's 457.
        /// </summary>
        public static class SenaMozambique
        {
            public const int Id = 458;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "seh";
            public const string TwoLetterRegionNameUpper = "MZ";
            public const string Endonym = "sena (Moçambique)";
            public const string EnglishName = "Sena (Mozambique)";
        }
        /// <summary>
        /// Serbian takes Ids 479 to 482 in region order: BA, ME, RS, XK. Cyrillic appears only in
        /// the English names.
        /// </summary>
        public static class SerbianCyrillicBosniaAndHerzegovina
        {
            public const int Id = 479;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "sr";
            public const string TwoLetterRegionNameUpper = "BA";
            public const string Endonym = "српски (Босна и Херцеговина)";
            public const string EnglishName = "Serbian (Cyrillic, Bosnia and Herzegovina)";
        }
        /// <summary>
        /// Region XK gives Id 482, the last Serbian value. AlbanianKosovo shares XK.
        /// </summary>
        public static class SerbianCyrillicKosovo
        {
            public const int Id = 482;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "sr";
            public const string TwoLetterRegionNameUpper = "XK";
            public const string Endonym = "српски (Косово)";
            public const string EnglishName = "Serbian (Cyrillic, Kosovo)";
        }
        /// <summary>
        /// Region ME gives Id 480. No other entry here uses ME.
        /// </summary>
        public static class SerbianCyrillicMontenegro
        {
            public const int Id = 480;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "sr";
            public const string TwoLetterRegionNameUpper = "ME";
            public const string Endonym = "српски (Црна Гора)";
            public const string EnglishName = "Serbian (Cyrillic, Montenegro)";
        }
        /// <summary>
        /// Region RS gives Id 481.
        /// </summary>
        public static class SerbianCyrillicSerbia
        {
            public const int Id = 481;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "sr";
            public const string TwoLetterRegionNameUpper = "RS";
            public const string Endonym = "српски (Србија)";
            public const string EnglishName = "Serbian (Cyrillic, Serbia)";
        }
        /// <summary>
        /// Code st gives Ids 486 and 487 for LS and ZA. Both names are the same string.
        /// </summary>
        public static class SesothoLesotho
        {
            public const int Id = 486;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "st";
            public const string TwoLetterRegionNameUpper = "LS";
            public const string Endonym = "Sesotho (Lesotho)";
            public const string EnglishName = "Sesotho (Lesotho)";
        }
        /// <summary>
        /// Three-letter code nso, distinct from Sesotho's st although the English names begin
        /// alike.
        /// </summary>
        public static class SesothoSaLeboaSouthAfrica
        {
            public const int Id = 405;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "nso";
            public const string TwoLetterRegionNameUpper = "ZA";
            public const string Endonym = "Sesotho sa Leboa (Afrika Borwa)";
            public const string EnglishName = "Sesotho sa Leboa (South Africa)";
        }
        /// <summary>
        /// Region ZA gives Id 487. Both names are the same string.
        /// </summary>
        public static class SesothoSouthAfrica
        {
            public const int Id = 487;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "st";
            public const string TwoLetterRegionNameUpper = "ZA";
            public const string Endonym = "Sesotho (South Africa)";
            public const string EnglishName = "Sesotho (South Africa)";
        }
        /// <summary>
        /// Code tn gives Ids 509 and 510 for BW and ZA.
        /// </summary>
        public static class SetswanaBotswana
        {
            public const int Id = 509;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "tn";
            public const string TwoLetterRegionNameUpper = "BW";
            public const string Endonym = "Setswana (Botswana)";
            public const string EnglishName = "Setswana (Botswana)";
        }
        /// <summary>
        /// Region ZA gives Id 510.
        /// </summary>
        public static class SetswanaSouthAfrica
        {
            public const int Id = 510;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "tn";
            public const string TwoLetterRegionNameUpper = "ZA";
            public const string Endonym = "Setswana (Aforika Borwa)";
            public const string EnglishName = "Setswana (South Africa)";
        }
        /// <summary>
        /// Three-letter code ksb. Id 340 follows Kashmiri's ks (339).
        /// </summary>
        public static class ShambalaTanzania
        {
            public const int Id = 340;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ksb";
            public const string TwoLetterRegionNameUpper = "TZ";
            public const string Endonym = "Kishambaa (Tanzania)";
            public const string EnglishName = "Shambala (Tanzania)";
        }
        /// <summary>
        /// Code sn gives Id 471. Latin appears only in the English name.
        /// </summary>
        public static class ShonaLatinZimbabwe
        {
            public const int Id = 471;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "sn";
            public const string TwoLetterRegionNameUpper = "ZW";
            public const string Endonym = "chiShona (Zimbabwe)";
            public const string EnglishName = "Shona (Latin, Zimbabwe)";
        }
        /// <summary>
        /// Code sd gives Id 454 for IN, above Pakistan's 453. The endonym pairs Devanagari with the
        /// English word India.
        /// </summary>
        public static class SindhiDevanagariIndia
        {
            public const int Id = 454;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "sd";
            public const string TwoLetterRegionNameUpper = "IN";
            public const string Endonym = "सिन्धी (India)";
            public const string EnglishName = "Sindhi (Devanagari, India)";
        }
        /// <summary>
        /// Id 453 is below India's 454 even though PK sorts after IN. The endonym is in Arabic
        /// script.
        /// </summary>
        public static class SindhiPakistan
        {
            public const int Id = 453;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "sd";
            public const string TwoLetterRegionNameUpper = "PK";
            public const string Endonym = "سنڌي (پاکستان)";
            public const string EnglishName = "Sindhi (Pakistan)";
        }
        public static class SinhalaSriLanka
        {
            public const int Id = 462;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "si";
            public const string TwoLetterRegionNameUpper = "LK";
            public const string Endonym = "සිංහල (ශ්\u200Dරී ලංකාව)";
            public const string EnglishName = "Sinhala (Sri Lanka)";
        }
        /// <summary>
        /// Code ss gives Ids 483 and 484 for SZ and ZA.
        /// </summary>
        public static class SiswatiEswatini
        {
            public const int Id = 483;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ss";
            public const string TwoLetterRegionNameUpper = "SZ";
            public const string Endonym = "siSwati (eSwatini)";
            public const string EnglishName = "siSwati (Eswatini)";
        }
        /// <summary>
        /// Region ZA gives Id 484. Both names are the same string.
        /// </summary>
        public static class SiswatiSouthAfrica
        {
            public const int Id = 484;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ss";
            public const string TwoLetterRegionNameUpper = "ZA";
            public const string Endonym = "siSwati (South Africa)";
            public const string EnglishName = "siSwati (South Africa)";
        }
        /// <summary>
        /// Code sk gives Id 463.
        /// </summary>
        public static class SlovakSlovakia
        {
            public const int Id = 463;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "sk";
            public const string TwoLetterRegionNameUpper = "SK";
            public const string Endonym = "slovenčina (Slovensko)";
            public const string EnglishName = "Slovak (Slovakia)";
        }
        /// <summary>
        /// Code sl gives Id 464.
        /// </summary>
        public static class SlovenianSlovenia
        {
            public const int Id = 464;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "sl";
            public const string TwoLetterRegionNameUpper = "SI";
            public const string Endonym = "slovenščina (Slovenija)";
            public const string EnglishName = "Slovenian (Slovenia)";
        }
        /// <summary>
        /// Three-letter code xog. Id 533 follows isiXhosa's xh (532).
        /// </summary>
        public static class SogaUganda
        {
            public const int Id = 533;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "xog";
            public const string TwoLetterRegionNameUpper = "UG";
            public const string Endonym = "Olusoga (Yuganda)";
            public const string EnglishName = "Soga (Uganda)";
        }
        /// <summary>
        /// Somali takes Ids 472 to 475 for DJ, ET, KE and SO.
        /// </summary>
        public static class SomaliDjibouti
        {
            public const int Id = 472;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "so";
            public const string TwoLetterRegionNameUpper = "DJ";
            public const string Endonym = "Soomaali (Jabuuti)";
            public const string EnglishName = "Somali (Djibouti)";
        }
        /// <summary>
        /// Region ET gives Id 473.
        /// </summary>
        public static class SomaliEthiopia
        {
            public const int Id = 473;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "so";
            public const string TwoLetterRegionNameUpper = "ET";
            public const string Endonym = "Soomaali (Itoobiya)";
            public const string EnglishName = "Somali (Ethiopia)";
        }
        /// <summary>
        /// Region KE gives Id 474.
        /// </summary>
        public static class SomaliKenya
        {
            public const int Id = 474;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "so";
            public const string TwoLetterRegionNameUpper = "KE";
            public const string Endonym = "Soomaali (Kenya)";
            public const string EnglishName = "Somali (Kenya)";
        }
        /// <summary>
        /// Region SO gives Id 475.
        /// </summary>
        public static class SomaliSomalia
        {
            public const int Id = 475;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "so";
            public const string TwoLetterRegionNameUpper = "SO";
            public const string Endonym = "Soomaali (Soomaaliya)";
            public const string EnglishName = "Somali (Somalia)";
        }
        /// <summary>
        /// Code nr gives Id 404. The endonym shares its language word with NorthNdebeleZimbabwe.
        /// </summary>
        public static class SouthNdebeleSouthAfrica
        {
            public const int Id = 404;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "nr";
            public const string TwoLetterRegionNameUpper = "ZA";
            public const string Endonym = "isiNdebele (South Africa)";
            public const string EnglishName = "South Ndebele (South Africa)";
        }
        /// <summary>
        /// Spanish takes Ids 194 to 218 in region order. AR gives 194.
        /// </summary>
        public static class SpanishArgentina
        {
            public const int Id = 194;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "es";
            public const string TwoLetterRegionNameUpper = "AR";
            public const string Endonym = "español (Argentina)";
            public const string EnglishName = "Spanish (Argentina)";
        }
        /// <summary>
        /// Region BZ gives Id 197, after Brazil's BR (196).
        /// </summary>
        public static class SpanishBelize
        {
            public const int Id = 197;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "es";
            public const string TwoLetterRegionNameUpper = "BZ";
            public const string Endonym = "español (Belice)";
            public const string EnglishName = "Spanish (Belize)";
        }
        /// <summary>
        /// Region BO gives Id 195.
        /// </summary>
        public static class SpanishBolivia
        {
            public const int Id = 195;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "es";
            public const string TwoLetterRegionNameUpper = "BO";
            public const string Endonym = "español (Bolivia)";
            public const string EnglishName = "Spanish (Bolivia)";
        }
        /// <summary>
        /// Region BR gives Id 196.
        /// </summary>
        public static class SpanishBrazil
        {
            public const int Id = 196;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "es";
            public const string TwoLetterRegionNameUpper = "BR";
            public const string Endonym = "español (Brasil)";
            public const string EnglishName = "Spanish (Brazil)";
        }
        /// <summary>
        /// Region CL gives Id 198.
        /// </summary>
        public static class SpanishChile
        {
            public const int Id = 198;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "es";
            public const string TwoLetterRegionNameUpper = "CL";
            public const string Endonym = "español (Chile)";
            public const string EnglishName = "Spanish (Chile)";
        }
        /// <summary>
        /// Region CO gives Id 199.
        /// </summary>
        public static class SpanishColombia
        {
            public const int Id = 199;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "es";
            public const string TwoLetterRegionNameUpper = "CO";
            public const string Endonym = "español (Colombia)";
            public const string EnglishName = "Spanish (Colombia)";
        }
        /// <summary>
        /// Region CR gives Id 200.
        /// </summary>
        public static class SpanishCostaRica
        {
            public const int Id = 200;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "es";
            public const string TwoLetterRegionNameUpper = "CR";
            public const string Endonym = "español (Costa Rica)";
            public const string EnglishName = "Spanish (Costa Rica)";
        }
        /// <summary>
        /// Region CU gives Id 201.
        /// </summary>
        public static class SpanishCuba
        {
            public const int Id = 201;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "es";
            public const string TwoLetterRegionNameUpper = "CU";
            public const string Endonym = "español (Cuba)";
            public const string EnglishName = "Spanish (Cuba)";
        }
        /// <summary>
        /// Region DO gives Id 202.
        /// </summary>
        public static class SpanishDominicanRepublic
        {
            public const int Id = 202;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "es";
            public const string TwoLetterRegionNameUpper = "DO";
            public const string Endonym = "español (República Dominicana)";
            public const string EnglishName = "Spanish (Dominican Republic)";
        }
        /// <summary>
        /// Region EC gives Id 203.
        /// </summary>
        public static class SpanishEcuador
        {
            public const int Id = 203;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "es";
            public const string TwoLetterRegionNameUpper = "EC";
            public const string Endonym = "español (Ecuador)";
            public const string EnglishName = "Spanish (Ecuador)";
        }
        /// <summary>
        /// Region SV gives Id 215, among the late Spanish values.
        /// </summary>
        public static class SpanishElSalvador
        {
            public const int Id = 215;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "es";
            public const string TwoLetterRegionNameUpper = "SV";
            public const string Endonym = "español (El Salvador)";
            public const string EnglishName = "Spanish (El Salvador)";
        }
        /// <summary>
        /// Region GQ gives Id 205.
        /// </summary>
        public static class SpanishEquatorialGuinea
        {
            public const int Id = 205;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "es";
            public const string TwoLetterRegionNameUpper = "GQ";
            public const string Endonym = "español (Guinea Ecuatorial)";
            public const string EnglishName = "Spanish (Equatorial Guinea)";
        }
        /// <summary>
        /// Region GT gives Id 206.
        /// </summary>
        public static class SpanishGuatemala
        {
            public const int Id = 206;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "es";
            public const string TwoLetterRegionNameUpper = "GT";
            public const string Endonym = "español (Guatemala)";
            public const string EnglishName = "Spanish (Guatemala)";
        }
        /// <summary>
        /// Region HN gives Id 207.
        /// </summary>
        public static class SpanishHonduras
        {
            public const int Id = 207;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "es";
            public const string TwoLetterRegionNameUpper = "HN";
            public const string Endonym = "español (Honduras)";
            public const string EnglishName = "Spanish (Honduras)";
        }
        /// <summary>
        /// Region MX gives Id 208.
        /// </summary>
        public static class SpanishMexico
        {
            public const int Id = 208;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "es";
            public const string TwoLetterRegionNameUpper = "MX";
            public const string Endonym = "español (México)";
            public const string EnglishName = "Spanish (Mexico)";
        }
        /// <summary>
        /// Region NI gives Id 209.
        /// </summary>
        public static class SpanishNicaragua
        {
            public const int Id = 209;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "es";
            public const string TwoLetterRegionNameUpper = "NI";
            public const string Endonym = "español (Nicaragua)";
            public const string EnglishName = "Spanish (Nicaragua)";
        }
        /// <summary>
        /// Region PA gives Id 210.
        /// </summary>
        public static class SpanishPanama
        {
            public const int Id = 210;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "es";
            public const string TwoLetterRegionNameUpper = "PA";
            public const string Endonym = "español (Panamá)";
            public const string EnglishName = "Spanish (Panama)";
        }
        /// <summary>
        /// Region PY gives Id 214, after Puerto Rico's PR (213).
        /// </summary>
        public static class SpanishParaguay
        {
            public const int Id = 214;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "es";
            public const string TwoLetterRegionNameUpper = "PY";
            public const string Endonym = "español (Paraguay)";
            public const string EnglishName = "Spanish (Paraguay)";
        }
        /// <summary>
        /// Region PE gives Id 211.
        /// </summary>
        public static class SpanishPeru
        {
            public const int Id = 211;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "es";
            public const string TwoLetterRegionNameUpper = "PE";
            public const string Endonym = "español (Perú)";
            public const string EnglishName = "Spanish (Peru)";
        }
        /// <summary>
        /// Region PH gives Id 212.
        /// </summary>
        public static class SpanishPhilippines
        {
            public const int Id = 212;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "es";
            public const string TwoLetterRegionNameUpper = "PH";
            public const string Endonym = "español (Filipinas)";
            public const string EnglishName = "Spanish (Philippines)";
        }
        /// <summary>
        /// Region PR gives Id 213.
        /// </summary>
        public static class SpanishPuertoRico
        {
            public const int Id = 213;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "es";
            public const string TwoLetterRegionNameUpper = "PR";
            public const string Endonym = "español (Puerto Rico)";
            public const string EnglishName = "Spanish (Puerto Rico)";
        }
        /// <summary>
        /// The only es entry for region ES. The sort variant is named only in the two names, and
        /// region ES gives Id 204.
        /// </summary>
        public static class SpanishSpainInternationalSort
        {
            public const int Id = 204;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "es";
            public const string TwoLetterRegionNameUpper = "ES";
            public const string Endonym = "español (España, alfabetización internacional)";
            public const string EnglishName = "Spanish (Spain, International Sort)";
        }
        /// <summary>
        /// Region US gives Id 216.
        /// </summary>
        public static class SpanishUnitedStates
        {
            public const int Id = 216;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "es";
            public const string TwoLetterRegionNameUpper = "US";
            public const string Endonym = "español (Estados Unidos)";
            public const string EnglishName = "Spanish (United States)";
        }
        /// <summary>
        /// Region UY gives Id 217.
        /// </summary>
        public static class SpanishUruguay
        {
            public const int Id = 217;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "es";
            public const string TwoLetterRegionNameUpper = "UY";
            public const string Endonym = "español (Uruguay)";
            public const string EnglishName = "Spanish (Uruguay)";
        }
        /// <summary>
        /// Region VE gives Id 218, which ends the Spanish run.
        /// </summary>
        public static class SpanishVenezuela
        {
            public const int Id = 218;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "es";
            public const string TwoLetterRegionNameUpper = "VE";
            public const string Endonym = "español (Venezuela)";
            public const string EnglishName = "Spanish (Venezuela)";
        }
        /// <summary>
        /// Three-letter code zgh, distinct from the tzm entries. The endonym is in Tifinagh script.
        /// </summary>
        public static class StandardMoroccanTamazightTifinaghMorocco
        {
            public const int Id = 537;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "zgh";
            public const string TwoLetterRegionNameUpper = "MA";
            public const string Endonym = "ⵜⴰⵎⴰⵣⵉⵖⵜ (ⵍⵎⵖⵔⵉⴱ)";
            public const string EnglishName = "Standard Moroccan Tamazight (Tifinagh, Morocco)";
        }
        /// <summary>
        /// Code sv gives Ids 488 to 490 for AX, FI and SE.
        /// </summary>
        public static class SwedishFinland
        {
            public const int Id = 489;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "sv";
            public const string TwoLetterRegionNameUpper = "FI";
            public const string Endonym = "svenska (Finland)";
            public const string EnglishName = "Swedish (Finland)";
        }
        /// <summary>
        /// Region SE gives Id 490.
        /// </summary>
        public static class SwedishSweden
        {
            public const int Id = 490;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "sv";
            public const string TwoLetterRegionNameUpper = "SE";
            public const string Endonym = "svenska (Sverige)";
            public const string EnglishName = "Swedish (Sweden)";
        }
        /// <summary>
        /// The class name contains Å. Region AX gives Id 488, the lowest Swedish value.
        /// </summary>
        public static class SwedishÅlandIslands
        {
            public const int Id = 488;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "sv";
            public const string TwoLetterRegionNameUpper = "AX";
            public const string Endonym = "svenska (Åland)";
            public const string EnglishName = "Swedish (Åland Islands)";
        }
        /// <summary>
        /// Code gsw with region LI gives Id 293.
        /// </summary>
        public static class SwissGermanLiechtenstein
        {
            public const int Id = 293;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "gsw";
            public const string TwoLetterRegionNameUpper = "LI";
            public const string Endonym = "Schwiizertüütsch (Liächteschtäi)";
            public const string EnglishName = "Swiss German (Liechtenstein)";
        }
        /// <summary>
        /// Region CH gives Id 291, the lowest gsw value.
        /// </summary>
        public static class SwissGermanSwitzerland
        {
            public const int Id = 291;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "gsw";
            public const string TwoLetterRegionNameUpper = "CH";
            public const string Endonym = "Schwiizertüütsch (Schwiiz)";
            public const string EnglishName = "Swiss German (Switzerland)";
        }
        /// <summary>
        /// Three-letter code syr. The endonym is right-to-left Syriac text.
        /// </summary>
        public static class SyriacSyria
        {
            public const int Id = 495;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "syr";
            public const string TwoLetterRegionNameUpper = "SY";
            public const string Endonym = "ܣܘܪܝܝܐ (ܣܘܪܝܐ)";
            public const string EnglishName = "Syriac (Syria)";
        }
        /// <summary>
        /// Three-letter code shi. Latin appears only in the English name.
        /// </summary>
        public static class TachelhitLatinMorocco
        {
            public const int Id = 461;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "shi";
            public const string TwoLetterRegionNameUpper = "MA";
            public const string Endonym = "Tashelḥiyt (lmɣrib)";
            public const string EnglishName = "Tachelhit (Latin, Morocco)";
        }
        /// <summary>
        /// Three-letter code dav. Id 72 places it between Danish (70 and 71) and German (73).
        /// </summary>
        public static class TaitaKenya
        {
            public const int Id = 72;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "dav";
            public const string TwoLetterRegionNameUpper = "KE";
            public const string Endonym = "Kitaita (Kenya)";
            public const string EnglishName = "Taita (Kenya)";
        }
        /// <summary>
        /// Code tg gives Id 503. Cyrillic appears only in the English name.
        /// </summary>
        public static class TajikCyrillicTajikistan
        {
            public const int Id = 503;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "tg";
            public const string TwoLetterRegionNameUpper = "TJ";
            public const string Endonym = "тоҷикӣ (Тоҷикистон)";
            public const string EnglishName = "Tajik (Cyrillic, Tajikistan)";
        }
        /// <summary>
        /// Tamil takes Ids 496 to 499 for IN, LK, MY and SG.
        /// </summary>
        public static class TamilIndia
        {
            public const int Id = 496;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ta";
            public const string TwoLetterRegionNameUpper = "IN";
            public const string Endonym = "தமிழ் (இந்தியா)";
            public const string EnglishName = "Tamil (India)";
        }
        /// <summary>
        /// Region MY gives Id 498.
        /// </summary>
        public static class TamilMalaysia
        {
            public const int Id = 498;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ta";
            public const string TwoLetterRegionNameUpper = "MY";
            public const string Endonym = "தமிழ் (மலேசியா)";
            public const string EnglishName = "Tamil (Malaysia)";
        }
        /// <summary>
        /// Region SG gives Id 499.
        /// </summary>
        public static class TamilSingapore
        {
            public const int Id = 499;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ta";
            public const string TwoLetterRegionNameUpper = "SG";
            public const string Endonym = "தமிழ் (சிங்கப்பூர்)";
            public const string EnglishName = "Tamil (Singapore)";
        }
        /// <summary>
        /// Region LK gives Id 497, though Sri Lanka is listed last.
        /// </summary>
        public static class TamilSriLanka
        {
            public const int Id = 497;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ta";
            public const string TwoLetterRegionNameUpper = "LK";
            public const string Endonym = "தமிழ் (இலங்கை)";
            public const string EnglishName = "Tamil (Sri Lanka)";
        }
        /// <summary>
        /// Three-letter code twq. Id 516 follows Tatar's tt (515).
        /// </summary>
        public static class TasawaqNiger
        {
            public const int Id = 516;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "twq";
            public const string TwoLetterRegionNameUpper = "NE";
            public const string Endonym = "Tasawaq senni (Nižer)";
            public const string EnglishName = "Tasawaq (Niger)";
        }
        /// <summary>
        /// Code tt gives Id 515.
        /// </summary>
        public static class TatarRussia
        {
            public const int Id = 515;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "tt";
            public const string TwoLetterRegionNameUpper = "RU";
            public const string Endonym = "Татар (Россия)";
            public const string EnglishName = "Tatar (Russia)";
        }
        /// <summary>
        /// Code te gives Id 500.
        /// </summary>
        public static class TeluguIndia
        {
            public const int Id = 500;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "te";
            public const string TwoLetterRegionNameUpper = "IN";
            public const string Endonym = "తెలుగు (భారతదేశం)";
            public const string EnglishName = "Telugu (India)";
        }
        /// <summary>
        /// Three-letter code teo. Ids 501 and 502 follow KE and UG.
        /// </summary>
        public static class TesoKenya
        {
            public const int Id = 501;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "teo";
            public const string TwoLetterRegionNameUpper = "KE";
            public const string Endonym = "Kiteso (Kenia)";
            public const string EnglishName = "Teso (Kenya)";
        }
        /// <summary>
        /// Region UG gives Id 502.
        /// </summary>
        public static class TesoUganda
        {
            public const int Id = 502;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "teo";
            public const string TwoLetterRegionNameUpper = "UG";
            public const string Endonym = "Kiteso (Uganda)";
            public const string EnglishName = "Teso (Uganda)";
        }
        /// <summary>
        /// Code th gives Id 504. The same word appears inside and outside the parenthesis of the
        /// endonym.
        /// </summary>
        public static class ThaiThailand
        {
            public const int Id = 504;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "th";
            public const string TwoLetterRegionNameUpper = "TH";
            public const string Endonym = "ไทย (ไทย)";
            public const string EnglishName = "Thai (Thailand)";
        }
        /// <summary>
        /// Code bo gives Ids 50 and 51 for CN and IN.
        /// </summary>
        public static class TibetanChina
        {
            public const int Id = 50;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "bo";
            public const string TwoLetterRegionNameUpper = "CN";
            public const string Endonym = "བོད་ཡིག (ཀྲུང་ཧྭ་མི་དམངས་སྤྱི་མཐུན་རྒྱལ་ཁབ།)";
            public const string EnglishName = "Tibetan (China)";
        }
        /// <summary>
        /// Region IN gives Id 51.
        /// </summary>
        public static class TibetanIndia
        {
            public const int Id = 51;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "bo";
            public const string TwoLetterRegionNameUpper = "IN";
            public const string Endonym = "བོད་སྐད་ (རྒྱ་གར་)";
            public const string EnglishName = "Tibetan (India)";
        }
        /// <summary>
        /// Three-letter code tig. Id 507 follows Tigrinya's ti (505 and 506).
        /// </summary>
        public static class TigreEritrea
        {
            public const int Id = 507;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "tig";
            public const string TwoLetterRegionNameUpper = "ER";
            public const string Endonym = "ትግረ (ኤርትራ)";
            public const string EnglishName = "Tigre (Eritrea)";
        }
        /// <summary>
        /// Code ti gives Ids 505 and 506 for ER and ET.
        /// </summary>
        public static class TigrinyaEritrea
        {
            public const int Id = 505;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ti";
            public const string TwoLetterRegionNameUpper = "ER";
            public const string Endonym = "ትግርኛ (ኤርትራ)";
            public const string EnglishName = "Tigrinya (Eritrea)";
        }
        /// <summary>
        /// Region ET gives Id 506.
        /// </summary>
        public static class TigrinyaEthiopia
        {
            public const int Id = 506;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ti";
            public const string TwoLetterRegionNameUpper = "ET";
            public const string Endonym = "ትግርኛ (ኢትዮጵያ)";
            public const string EnglishName = "Tigrinya (Ethiopia)";
        }
        /// <summary>
        /// Code to gives Id 511.
        /// </summary>
        public static class TonganTonga
        {
            public const int Id = 511;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "to";
            public const string TwoLetterRegionNameUpper = "TO";
            public const string Endonym = "lea fakatonga (Tonga)";
            public const string EnglishName = "Tongan (Tonga)";
        }
        /// <summary>
        /// Code tr gives Ids 512 and 513 for CY and TR.
        /// </summary>
        public static class TurkishCyprus
        {
            public const int Id = 512;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "tr";
            public const string TwoLetterRegionNameUpper = "CY";
            public const string Endonym = "Türkçe (Kıbrıs)";
            public const string EnglishName = "Turkish (Cyprus)";
        }
        /// <summary>
        /// The class name contains ü. Region TR gives Id 513.
        /// </summary>
        public static class TurkishTürkiye
        {
            public const int Id = 513;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "tr";
            public const string TwoLetterRegionNameUpper = "TR";
            public const string Endonym = "Türkçe (Türkiye)";
            public const string EnglishName = "Turkish (Türkiye)";
        }
        /// <summary>
        /// Code tk gives Id 508.
        /// </summary>
        public static class TurkmenTurkmenistan
        {
            public const int Id = 508;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "tk";
            public const string TwoLetterRegionNameUpper = "TM";
            public const string Endonym = "Türkmen dili (Türkmenistan)";
            public const string EnglishName = "Turkmen (Turkmenistan)";
        }
        /// <summary>
        /// Code uk gives Id 520.
        /// </summary>
        public static class UkrainianUkraine
        {
            public const int Id = 520;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "uk";
            public const string TwoLetterRegionNameUpper = "UA";
            public const string Endonym = "українська (Україна)";
            public const string EnglishName = "Ukrainian (Ukraine)";
        }
        /// <summary>
        /// Three-letter code hsb. Id 305 follows Croatian's hr (303 and 304).
        /// </summary>
        public static class UpperSorbianGermany
        {
            public const int Id = 305;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "hsb";
            public const string TwoLetterRegionNameUpper = "DE";
            public const string Endonym = "hornjoserbšćina (Němska)";
            public const string EnglishName = "Upper Sorbian (Germany)";
        }
        /// <summary>
        /// Code ur gives Ids 521 and 522 for IN and PK.
        /// </summary>
        public static class UrduIndia
        {
            public const int Id = 521;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ur";
            public const string TwoLetterRegionNameUpper = "IN";
            public const string Endonym = "اردو (بھارت)";
            public const string EnglishName = "Urdu (India)";
        }
        /// <summary>
        /// Region PK gives Id 522. The endonym's language word is written differently from the
        /// India entry's.
        /// </summary>
        public static class UrduPakistan
        {
            public const int Id = 522;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ur";
            public const string TwoLetterRegionNameUpper = "PK";
            public const string Endonym = "اُردو (پاکستان)";
            public const string EnglishName = "Urdu (Pakistan)";
        }
        /// <summary>
        /// Code ug gives Id 519.
        /// </summary>
        public static class UyghurChina
        {
            public const int Id = 519;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ug";
            public const string TwoLetterRegionNameUpper = "CN";
            public const string Endonym = "ئۇيغۇرچە (جۇڭخۇا خەلق جۇمھۇرىيىتى)";
            public const string EnglishName = "Uyghur (China)";
        }
        /// <summary>
        /// Code uz gives Id 524 for UZ, above Afghanistan's 523.
        /// </summary>
        public static class UzbekCyrillicUzbekistan
        {
            public const int Id = 524;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "uz";
            public const string TwoLetterRegionNameUpper = "UZ";
            public const string Endonym = "ўзбекча (Ўзбекистон)";
            public const string EnglishName = "Uzbek (Cyrillic, Uzbekistan)";
        }
        /// <summary>
        /// Id 523 is below Uzbekistan's 524. The script appears only in the English name.
        /// </summary>
        public static class UzbekPersoArabicAfghanistan
        {
            public const int Id = 523;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "uz";
            public const string TwoLetterRegionNameUpper = "AF";
            public const string Endonym = "اوزبیک (افغانستان)";
            public const string EnglishName = "Uzbek (Perso-Arabic, Afghanistan)";
        }
        /// <summary>
        /// Three-letter code vai. Latin appears only in the English name.
        /// </summary>
        public static class VaiLatinLiberia
        {
            public const int Id = 525;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "vai";
            public const string TwoLetterRegionNameUpper = "LR";
            public const string Endonym = "Vai (Laibhiya)";
            public const string EnglishName = "Vai (Latin, Liberia)";
        }
        /// <summary>
        /// Code ve gives Id 526. The endonym gives the region in English.
        /// </summary>
        public static class VendaSouthAfrica
        {
            public const int Id = 526;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ve";
            public const string TwoLetterRegionNameUpper = "ZA";
            public const string Endonym = "Tshivenḓa (South Africa)";
            public const string EnglishName = "Venda (South Africa)";
        }
        /// <summary>
        /// Code vi gives Id 527.
        /// </summary>
        public static class VietnameseVietnam
        {
            public const int Id = 527;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "vi";
            public const string TwoLetterRegionNameUpper = "VN";
            public const string Endonym = "Tiếng Việt (Việt Nam)";
            public const string EnglishName = "Vietnamese (Vietnam)";
        }
        /// <summary>
        /// Three-letter code vun. Id 528 follows Vietnamese's vi (527).
        /// </summary>
        public static class VunjoTanzania
        {
            public const int Id = 528;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "vun";
            public const string TwoLetterRegionNameUpper = "TZ";
            public const string Endonym = "Kyivunjo (Tanzania)";
            public const string EnglishName = "Vunjo (Tanzania)";
        }
        /// <summary>
        /// Three-letter code wae. Id 529 follows Vunjo's 528.
        /// </summary>
        public static class WalserSwitzerland
        {
            public const int Id = 529;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "wae";
            public const string TwoLetterRegionNameUpper = "CH";
            public const string Endonym = "Walser (Schwiz)";
            public const string EnglishName = "Walser (Switzerland)";
        }
        /// <summary>
        /// Code cy gives Id 69, between Church Slavic (68) and Danish (70).
        /// </summary>
        public static class WelshUnitedKingdom
        {
            public const int Id = 69;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "cy";
            public const string TwoLetterRegionNameUpper = "GB";
            public const string Endonym = "Cymraeg (Y Deyrnas Unedig)";
            public const string EnglishName = "Welsh (United Kingdom)";
        }
        /// <summary>
        /// Code fy gives Id 286.
        /// </summary>
        public static class WesternFrisianNetherlands
        {
            public const int Id = 286;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "fy";
            public const string TwoLetterRegionNameUpper = "NL";
            public const string Endonym = "Frysk (Nederlân)";
            public const string EnglishName = "Western Frisian (Netherlands)";
        }
        /// <summary>
        /// Three-letter code wal. The endonym is in Ethiopic script.
        /// </summary>
        public static class WolayttaEthiopia
        {
            public const int Id = 530;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "wal";
            public const string TwoLetterRegionNameUpper = "ET";
            public const string Endonym = "ወላይታቱ (ኢትዮጵያ)";
            public const string EnglishName = "Wolaytta (Ethiopia)";
        }
        /// <summary>
        /// Code wo gives Id 531.
        /// </summary>
        public static class WolofSenegal
        {
            public const int Id = 531;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "wo";
            public const string TwoLetterRegionNameUpper = "SN";
            public const string Endonym = "Wolof (Senegaal)";
            public const string EnglishName = "Wolof (Senegal)";
        }
        /// <summary>
        /// Code ts gives Id 514. Both names are the same string.
        /// </summary>
        public static class XitsongaSouthAfrica
        {
            public const int Id = 514;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ts";
            public const string TwoLetterRegionNameUpper = "ZA";
            public const string Endonym = "Xitsonga (South Africa)";
            public const string EnglishName = "Xitsonga (South Africa)";
        }
        /// <summary>
        /// Three-letter code yav. Id 534 follows Soga's xog (533).
        /// </summary>
        public static class YangbenCameroon
        {
            public const int Id = 534;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "yav";
            public const string TwoLetterRegionNameUpper = "CM";
            public const string Endonym = "nuasue (Kemelún)";
            public const string EnglishName = "Yangben (Cameroon)";
        }
        /// <summary>
        /// The endonym is an empty string, so only EnglishName gives display text. Code ii gives Id
        /// 311.
        /// </summary>
        public static class YiChina
        {
            public const int Id = 311;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "ii";
            public const string TwoLetterRegionNameUpper = "CN";
            public const string Endonym = "";
            public const string EnglishName = "Yi (China)";
        }
        /// <summary>
        /// Code yo gives Ids 535 and 536 for BJ and NG. The endonym contains ɛ with combining
        /// marks.
        /// </summary>
        public static class YorubaBenin
        {
            public const int Id = 535;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "yo";
            public const string TwoLetterRegionNameUpper = "BJ";
            public const string Endonym = "Èdè Yorùbá (Orílɛ́ède Bɛ̀nɛ̀)";
            public const string EnglishName = "Yoruba (Benin)";
        }
        /// <summary>
        /// Region NG gives Id 536. The endonym uses different diacritics from the Benin entry.
        /// </summary>
        public static class YorubaNigeria
        {
            public const int Id = 536;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "yo";
            public const string TwoLetterRegionNameUpper = "NG";
            public const string Endonym = "Èdè Yorùbá (Orilẹ̀-èdè Nàìjíríà)";
            public const string EnglishName = "Yoruba (Nigeria)";
        }
        /// <summary>
        /// Three-letter code dje. Id 80 comes between German's last value (79) and Lower Sorbian's
        /// dsb (81). This is the last class in the file, although its Id is far from the highest.
        /// </summary>
        public static class ZarmaNiger
        {
            public const int Id = 80;
            public const bool Supported = true;
            public const string TwoLetterLanguageNameLower = "dje";
            public const string TwoLetterRegionNameUpper = "NE";
            public const string Endonym = "Zarmaciine (Nižer)";
            public const string EnglishName = "Zarma (Niger)";
        }
    }
}
