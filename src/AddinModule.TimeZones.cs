/*
 * Fills two lookup tables that translate between region-style time zone names and Windows time
 * zone IDs. t2w takes upper-case keys and returns a Windows ID in its usual mixed casing. Its keys
 * are region paths such as "EUROPE/PARIS" written with spaces where underscores would be, legacy
 * aliases, dotted "(GMT-hh.mm) ..." labels, and the Windows IDs themselves. w2t takes a Windows ID
 * and returns one representative region path. Many keys collapse onto one Windows ID, so a round
 * trip can land elsewhere: "AFRICA/ABIDJAN" gives "GMT Standard Time", which gives
 * "Europe/London".
 */
using AddinExpress.MSO;
using Microsoft.Office.Interop.Outlook;
using System.Windows.Forms;

namespace ZalraZo
{
    public partial class AddinModule : ADXAddinModule
	{
		/// <summary>
		/// Writes every entry with the indexer, first into t2w and then into w2t, and returns
		/// nothing. With a standard dictionary, a key that is already present is overwritten
		/// instead of raising an error, so calling the method twice leaves the same contents.
		/// Nothing is removed, so entries that other code added earlier stay in place. Both tables
		/// must already be created when this runs, or the first write fails on a null reference.
		/// </summary>
		private void LoadTimezoneDictionary()
		{
			// Region keys are upper case and use spaces where the region names in w2t use
			// underscores. "Africa/Addis_Ababa" therefore matches the key "AFRICA/ADDIS ABABA"
			// only after it is upper-cased and its underscore turned into a space. Lookups compare
			// whole strings, so a key with a trailing space or any other stray character finds
			// nothing.
			t2w["AFRICA/ABIDJAN"] = @"GMT Standard Time";
			t2w["AFRICA/ACCRA"] = @"GMT Standard Time";
			t2w["AFRICA/ADDIS ABABA"] = @"E. Africa Standard Time";
			t2w["AFRICA/ALGIERS"] = @"W. Central Africa Standard Time";
			t2w["AFRICA/ASMARA"] = @"E. Africa Standard Time";
			t2w["AFRICA/BAMAKO"] = @"GMT Standard Time";
			t2w["AFRICA/BANGUI"] = @"W. Central Africa Standard Time";
			t2w["AFRICA/BANJUL"] = @"GMT Standard Time";
			t2w["AFRICA/BISSAU"] = @"GMT Standard Time";
			t2w["AFRICA/BLANTYRE"] = @"South Africa Standard Time";
			t2w["AFRICA/BRAZZAVILLE"] = @"W. Central Africa Standard Time";
			t2w["AFRICA/BUJUMBURA"] = @"South Africa Standard Time";
			t2w["AFRICA/CAIRO"] = @"Egypt Standard Time";
			t2w["AFRICA/CASABLANCA"] = @"Morocco Standard Time";
			t2w["AFRICA/CEUTA"] = @"W. Central Africa Standard Time";
			t2w["AFRICA/CONAKRY"] = @"GMT Standard Time";
			t2w["AFRICA/DAKAR"] = @"GMT Standard Time";
			t2w["AFRICA/DAR ES SALAAM"] = @"E. Africa Standard Time";
			t2w["AFRICA/DJIBOUTI"] = @"E. Africa Standard Time";
			t2w["AFRICA/DOUALA"] = @"W. Central Africa Standard Time";
			t2w["AFRICA/EL AAIUN"] = @"GMT Standard Time";
			t2w["AFRICA/FREETOWN"] = @"GMT Standard Time";
			t2w["AFRICA/GABORONE"] = @"South Africa Standard Time";
			t2w["AFRICA/HARARE"] = @"South Africa Standard Time";
			t2w["AFRICA/JOHANNESBURG"] = @"South Africa Standard Time";
			t2w["AFRICA/JUBA"] = @"E. Africa Standard Time";
			t2w["AFRICA/KAMPALA"] = @"E. Africa Standard Time";
			t2w["AFRICA/KHARTOUM"] = @"E. Africa Standard Time";
			t2w["AFRICA/KIGALI"] = @"South Africa Standard Time";
			t2w["AFRICA/KINSHASA"] = @"W. Central Africa Standard Time";
			t2w["AFRICA/LAGOS"] = @"W. Central Africa Standard Time";
			t2w["AFRICA/LIBREVILLE"] = @"W. Central Africa Standard Time";
			t2w["AFRICA/LOME"] = @"GMT Standard Time";
			t2w["AFRICA/LUANDA"] = @"W. Central Africa Standard Time";
			t2w["AFRICA/LUBUMBASHI"] = @"South Africa Standard Time";
			t2w["AFRICA/LUSAKA"] = @"South Africa Standard Time";
			t2w["AFRICA/MALABO"] = @"W. Central Africa Standard Time";
			t2w["AFRICA/MAPUTO"] = @"South Africa Standard Time";
			t2w["AFRICA/MASERU"] = @"South Africa Standard Time";
			t2w["AFRICA/MBABANE"] = @"South Africa Standard Time";
			t2w["AFRICA/MOGADISHU"] = @"E. Africa Standard Time";
			t2w["AFRICA/MONROVIA"] = @"GMT Standard Time";
			t2w["AFRICA/NAIROBI"] = @"E. Africa Standard Time";
			t2w["AFRICA/NDJAMENA"] = @"W. Central Africa Standard Time";
			t2w["AFRICA/NIAMEY"] = @"W. Central Africa Standard Time";
			t2w["AFRICA/NOUAKCHOTT"] = @"GMT Standard Time";
			t2w["AFRICA/OUAGADOUGOU"] = @"GMT Standard Time";
			t2w["AFRICA/PORTO-NOVO"] = @"W. Central Africa Standard Time";
			t2w["AFRICA/SAO TOME"] = @"GMT Standard Time";
			t2w["AFRICA/TRIPOLI"] = @"Middle East Standard Time";
			t2w["AFRICA/TUNIS"] = @"W. Central Africa Standard Time";
			t2w["AFRICA/WINDHOEK"] = @"Namibia Standard Time";
			// Legacy "US/..." aliases sit next to the region path they stand beside and carry the
			// same value. Here both "AMERICA/ADAK" and "US/ALEUTIAN" give "Hawaiian Standard
			// Time", so either spelling reaches one Windows zone.
			t2w["AMERICA/ADAK"] = @"Hawaiian Standard Time";
			t2w["US/ALEUTIAN"] = @"Hawaiian Standard Time";
			t2w["AMERICA/ANCHORAGE"] = @"Alaskan Standard Time";
			t2w["US/ALASKA"] = @"Alaskan Standard Time";
			t2w["AMERICA/ANGUILLA"] = @"Pacific SA Standard Time";
			t2w["AMERICA/ANTIGUA"] = @"Atlantic Standard Time";
			t2w["AMERICA/ARAGUAINA"] = @"E. South America Standard Time";
			// These keys have three path segments. The whole string is the key, so
			// "AMERICA/ARGENTINA/CORDOBA" matches but a two-segment form such as "AMERICA/CORDOBA"
			// is a different key and is not written here. All twelve entries give "Argentina
			// Standard Time", and w2t turns that back into "America/Argentina/Buenos_Aires".
			t2w["AMERICA/ARGENTINA/BUENOS AIRES"] = @"Argentina Standard Time";
			t2w["AMERICA/ARGENTINA/CATAMARCA"] = @"Argentina Standard Time";
			t2w["AMERICA/ARGENTINA/CORDOBA"] = @"Argentina Standard Time";
			t2w["AMERICA/ARGENTINA/JUJUY"] = @"Argentina Standard Time";
			t2w["AMERICA/ARGENTINA/LA RIOJA"] = @"Argentina Standard Time";
			t2w["AMERICA/ARGENTINA/MENDOZA"] = @"Argentina Standard Time";
			t2w["AMERICA/ARGENTINA/RIO GALLEGOS"] = @"Argentina Standard Time";
			t2w["AMERICA/ARGENTINA/SALTA"] = @"Argentina Standard Time";
			t2w["AMERICA/ARGENTINA/SAN JUAN"] = @"Argentina Standard Time";
			t2w["AMERICA/ARGENTINA/SAN LUIS"] = @"Argentina Standard Time";
			t2w["AMERICA/ARGENTINA/TUCUMAN"] = @"Argentina Standard Time";
			t2w["AMERICA/ARGENTINA/USHUAIA"] = @"Argentina Standard Time";
			t2w["AMERICA/ARUBA"] = @"Atlantic Standard Time";
			t2w["AMERICA/ASUNCION"] = @"Paraguay Standard Time";
			t2w["AMERICA/ATIKOKAN"] = @"Eastern Standard Time";
			t2w["AMERICA/BAHIA"] = @"E. South America Standard Time";
			t2w["AMERICA/BARBADOS"] = @"Pacific SA Standard Time";
			t2w["AMERICA/BELEM"] = @"E. South America Standard Time";
			t2w["AMERICA/BELIZE"] = @"Central America Standard Time";
			t2w["AMERICA/BLANC-SABLON"] = @"Atlantic Standard Time";
			t2w["AMERICA/BOA VISTA"] = @"Atlantic Standard Time";
			t2w["AMERICA/BOGOTA"] = @"SA Pacific Standard Time";
			t2w["AMERICA/BOISE"] = @"Mountain Standard Time";
			// This is a label-style key. It is written with a dot between hours and minutes, in
			// upper case, with the parenthesised offset first. A label written with a colon, such
			// as "(GMT-07:00) Mountain Time (US & Canada)", matches only if it is first rewritten
			// into exactly this dotted, upper-case form.
			t2w["(GMT-07.00) MOUNTAIN TIME (US & CANADA)"] = @"Mountain Standard Time";
			t2w["AMERICA/CAMBRIDGE BAY"] = @"Mountain Standard Time";
			t2w["AMERICA/CAMPO GRANDE"] = @"Atlantic Standard Time";
			t2w["AMERICA/CANCUN"] = @"Central Standard Time (Mexico)";
			t2w["AMERICA/CARACAS"] = @"Venezuela Standard Time";
			t2w["AMERICA/CAYENNE"] = @"SA Eastern Standard Time";
			t2w["AMERICA/CAYMAN"] = @"Eastern Standard Time";
			// Three spellings of one zone are written in a row: the region path, the dotted label
			// and the "US/" alias. All three give "Central Standard Time", and w2t maps that to
			// "America/Chicago".
			t2w["AMERICA/CHICAGO"] = @"Central Standard Time";
			t2w["(GMT-06.00) CENTRAL TIME (US & CANADA)"] = @"Central Standard Time";
			t2w["US/CENTRAL"] = @"Central Standard Time";
			t2w["AMERICA/CHIHUAHUA"] = @"Mountain Standard Time (Mexico)";
			t2w["AMERICA/COSTA RICA"] = @"Central America Standard Time";
			t2w["AMERICA/CUIABA"] = @"Central Brazilian Standard Time";
			t2w["AMERICA/CURACAO"] = @"Central Brazilian Standard Time";
			t2w["AMERICA/DANMARKSHAVN"] = @"GMT Standard Time";
			t2w["AMERICA/DAWSON"] = @"Pacific Standard Time";
			t2w["AMERICA/DAWSON CREEK"] = @"Mountain Standard Time";
			t2w["AMERICA/DENVER"] = @"Mountain Standard Time";
			t2w["US/MOUNTAIN"] = @"Mountain Standard Time";
			t2w["AMERICA/DETROIT"] = @"Eastern Standard Time";
			t2w["US/MICHIGAN"] = @"Eastern Standard Time";
			t2w["AMERICA/DOMINICA"] = @"Pacific SA Standard Time";
			t2w["AMERICA/EDMONTON"] = @"Mountain Standard Time";
			t2w["AMERICA/YELLOWKNIFE"] = @"Mountain Standard Time";
			t2w["AMERICA/EIRUNEPE"] = @"Atlantic Standard Time";
			t2w["AMERICA/EL SALVADOR"] = @"Central America Standard Time";
			t2w["AMERICA/FORTALEZA"] = @"SA Eastern Standard Time";
			t2w["AMERICA/GLACE BAY"] = @"Atlantic Standard Time";
			t2w["AMERICA/GODTHAB"] = @"Greenland Standard Time";
			t2w["AMERICA/GOOSE BAY"] = @"Atlantic Standard Time";
			t2w["AMERICA/GRAND TURK"] = @"Eastern Standard Time";
			t2w["AMERICA/GRENADA"] = @"Atlantic Standard Time";
			t2w["AMERICA/GUADELOUPE"] = @"Atlantic Standard Time";
			t2w["AMERICA/GUATEMALA"] = @"Central America Standard Time";
			t2w["AMERICA/GUAYAQUIL"] = @"Eastern Standard Time";
			t2w["AMERICA/GUYANA"] = @"Atlantic Standard Time";
			t2w["AMERICA/HALIFAX"] = @"Atlantic Standard Time";
			t2w["AMERICA/HAVANA"] = @"SA Pacific Standard Time";
			t2w["AMERICA/HERMOSILLO"] = @"Mountain Standard Time";
			// "US Eastern Standard Time" and "Eastern Standard Time" are two different Windows
			// IDs. Indianapolis and most Indiana keys give the first, while Knox and Tell City
			// give "Central Standard Time". w2t turns "US Eastern Standard Time" into
			// "America/Indiana/Indianapolis", not "America/New_York".
			t2w["AMERICA/INDIANA/INDIANAPOLIS"] = @"US Eastern Standard Time";
			t2w["US/EAST-INDIANA"] = @"US Eastern Standard Time";
			t2w["AMERICA/INDIANA/KNOX"] = @"Central Standard Time";
			t2w["US/INDIANA-STARKE"] = @"Central Standard Time";
			t2w["AMERICA/INDIANA/MARENGO"] = @"US Eastern Standard Time";
			t2w["AMERICA/INDIANA/PETERSBURG"] = @"US Eastern Standard Time";
			t2w["AMERICA/INDIANA/TELL CITY"] = @"Central Standard Time";
			t2w["AMERICA/INDIANA/VEVAY"] = @"US Eastern Standard Time";
			t2w["AMERICA/INDIANA/VINCENNES"] = @"US Eastern Standard Time";
			t2w["AMERICA/INDIANA/WINAMAC"] = @"US Eastern Standard Time";
			t2w["AMERICA/INUVIK"] = @"Mountain Standard Time";
			t2w["AMERICA/IQALUIT"] = @"Eastern Standard Time";
			t2w["AMERICA/JAMAICA"] = @"Eastern Standard Time";
			t2w["AMERICA/JUNEAU"] = @"Alaskan Standard Time";
			t2w["AMERICA/KENTUCKY/LOUISVILLE"] = @"Eastern Standard Time";
			t2w["AMERICA/KENTUCKY/MONTICELLO"] = @"Eastern Standard Time";
			t2w["AMERICA/LA PAZ"] = @"SA Western Standard Time";
			t2w["AMERICA/LIMA"] = @"SA Pacific Standard Time";
			// Round trip: "AMERICA/LOS ANGELES" gives "Pacific Standard Time", and w2t gives
			// "America/Dawson" for that ID. A region sent through both tables is not guaranteed to
			// come back as itself.
			t2w["AMERICA/LOS ANGELES"] = @"Pacific Standard Time";
			t2w["US/PACIFIC"] = @"Pacific Standard Time";
			t2w["AMERICA/MACEIO"] = @"E. South America Standard Time";
			t2w["AMERICA/MANAGUA"] = @"Central Standard Time";
			t2w["AMERICA/MANAUS"] = @"SA Western Standard Time";
			t2w["AMERICA/MARIGOT"] = @"Atlantic Standard Time";
			t2w["AMERICA/MARTINIQUE"] = @"Atlantic Standard Time";
			t2w["AMERICA/MATAMOROS"] = @"Central Standard Time";
			t2w["AMERICA/MAZATLAN"] = @"Mountain Standard Time";
			t2w["AMERICA/MENOMINEE"] = @"Central Standard Time";
			t2w["AMERICA/MERIDA"] = @"Central Standard Time";
			t2w["AMERICA/MEXICO CITY"] = @"Central Standard Time (Mexico)";
			t2w["AMERICA/MIQUELON"] = @"E. South America Standard Time";
			t2w["AMERICA/MONCTON"] = @"Atlantic Standard Time";
			t2w["AMERICA/MONTERREY"] = @"Central Standard Time (Mexico)";
			t2w["AMERICA/MONTEVIDEO"] = @"Montevideo Standard Time";
			t2w["AMERICA/MONTREAL"] = @"Eastern Standard Time";
			t2w["AMERICA/MONTSERRAT"] = @"Atlantic Standard Time";
			t2w["AMERICA/NASSAU"] = @"Eastern Standard Time";
			// Round trip: "AMERICA/NEW YORK" gives "Eastern Standard Time", and w2t gives
			// "America/New_York" for that ID. This is the same place in a different spelling, with
			// mixed case and an underscore, so the result does not equal the key string.
			t2w["AMERICA/NEW YORK"] = @"Eastern Standard Time";
			t2w["US/EASTERN"] = @"Eastern Standard Time";
			t2w["AMERICA/NIPIGON"] = @"Eastern Standard Time";
			t2w["AMERICA/NOME"] = @"Alaskan Standard Time";
			t2w["AMERICA/NORONHA"] = @"Mid-Atlantic Standard Time";
			t2w["AMERICA/NORTH DAKOTA/CENTER"] = @"Central Standard Time";
			t2w["AMERICA/NORTH DAKOTA/NEW SALEM"] = @"Central Standard Time";
			t2w["AMERICA/OJINAGA"] = @"US Mountain Standard Time";
			t2w["AMERICA/PANAMA"] = @"SA Pacific Standard Time";
			t2w["AMERICA/PANGNIRTUNG"] = @"Eastern Standard Time";
			t2w["AMERICA/PARAMARIBO"] = @"SA Eastern Standard Time";
			t2w["AMERICA/PHOENIX"] = @"US Mountain Standard Time";
			t2w["US/ARIZONA"] = @"US Mountain Standard Time";
			t2w["AMERICA/PORT OF SPAIN"] = @"Atlantic Standard Time";
			t2w["AMERICA/PORT-AU-PRINCE"] = @"Eastern Standard Time";
			t2w["AMERICA/PORTO VELHO"] = @"Central Brazilian Standard Time";
			t2w["AMERICA/PUERTO RICO"] = @"Central Brazilian Standard Time";
			t2w["AMERICA/RAINY RIVER"] = @"Central Standard Time";
			t2w["AMERICA/RANKIN INLET"] = @"Central Standard Time";
			t2w["AMERICA/RECIFE"] = @"SA Eastern Standard Time";
			t2w["AMERICA/REGINA"] = @"Central Standard Time";
			t2w["AMERICA/RESOLUTE"] = @"Eastern Standard Time";
			t2w["AMERICA/RIO BRANCO"] = @"Central Brazilian Standard Time";
			// The IDs ending in "(Mexico)" are separate strings from their plain counterparts.
			// "Pacific Standard Time (Mexico)" and "Pacific Standard Time" are looked up
			// independently in w2t and give "America/Santa_Isabel" and "America/Dawson"
			// respectively.
			t2w["AMERICA/SANTA ISABEL"] = @"Pacific Standard Time (Mexico)";
			t2w["AMERICA/SANTAREM"] = @"E. South America Standard Time";
			t2w["AMERICA/SANTIAGO"] = @"Pacific SA Standard Time";
			// A name-style key whose value is worded differently from the key. In the block of
			// Windows-ID keys further down, each key is instead the upper-case form of its own
			// value.
			t2w["CHILE STANDARD TIME"] = @"Pacific SA Standard Time";
			t2w["AMERICA/SANTO DOMINGO"] = @"Atlantic Standard Time";
			t2w["AMERICA/SAO PAULO"] = @"E. South America Standard Time";
			t2w["AMERICA/SCORESBYSUND"] = @"Azores Standard Time";
			t2w["AMERICA/SHIPROCK"] = @"Mountain Standard Time";
			t2w["AMERICA/ST BARTHELEMY"] = @"Atlantic Standard Time";
			t2w["AMERICA/ST JOHNS"] = @"Newfoundland Standard Time";
			t2w["AMERICA/ST KITTS"] = @"Atlantic Standard Time";
			t2w["AMERICA/ST LUCIA"] = @"Atlantic Standard Time";
			t2w["AMERICA/ST THOMAS"] = @"Atlantic Standard Time";
			t2w["AMERICA/ST VINCENT"] = @"Atlantic Standard Time";
			t2w["AMERICA/SWIFT CURRENT"] = @"Central Standard Time";
			t2w["AMERICA/TEGUCIGALPA"] = @"Central Standard Time";
			t2w["AMERICA/THULE"] = @"Atlantic Standard Time";
			t2w["AMERICA/THUNDER BAY"] = @"Eastern Standard Time";
			t2w["AMERICA/TIJUANA"] = @"Pacific Standard Time (Mexico)";
			t2w["AMERICA/TORONTO"] = @"Eastern Standard Time";
			t2w["AMERICA/TORTOLA"] = @"Atlantic Standard Time";
			t2w["AMERICA/VANCOUVER"] = @"Pacific Standard Time";
			t2w["(GMT-08.00) PACIFIC TIME (US & CANADA)"] = @"Pacific Standard Time";
			t2w["AMERICA/WHITEHORSE"] = @"Pacific Standard Time";
			t2w["AMERICA/WINNIPEG"] = @"Central Standard Time";
			t2w["AMERICA/YAKUTAT"] = @"Alaskan Standard Time";
			// The Antarctic stations map onto zones named after other regions. "ANTARCTICA/CASEY"
			// gives "W. Australia Standard Time", and w2t returns "Antarctica/Casey" for that ID,
			// so this pair does round-trip.
			t2w["ANTARCTICA/CASEY"] = @"W. Australia Standard Time";
			t2w["ANTARCTICA/DAVIS"] = @"SE Asia Standard Time";
			t2w["ANTARCTICA/DUMONTDURVILLE"] = @"E. Australia Standard Time";
			t2w["ANTARCTICA/MAWSON"] = @"Central Asia Standard Time";
			// Here the value is "UTC+12" rather than a name ending in "Standard Time". w2t turns
			// it into "Etc/GMT-12", whose minus sign follows the reversed sign convention of the
			// "Etc/GMT" names and still means twelve hours ahead of UTC.
			t2w["ANTARCTICA/MCMURDO"] = @"UTC+12";
			t2w["ANTARCTICA/PALMER"] = @"Atlantic Standard Time";
			t2w["ANTARCTICA/ROTHERA"] = @"Argentina Standard Time";
			t2w["ANTARCTICA/SOUTH POLE"] = @"UTC+12";
			t2w["ANTARCTICA/SYOWA"] = @"Kaliningrad Standard Time";
			t2w["ANTARCTICA/VOSTOK"] = @"Central Asia Standard Time";
			// Only one Arctic key is written, and it joins the same Windows zone as the Berlin and
			// Amsterdam keys.
			t2w["ARCTIC/LONGYEARBYEN"] = @"W. Europe Standard Time";
			// The Asia block starts here. The Outlook-style labels in the middle of it are
			// independent keys; the order of writes has no effect on lookups.
			t2w["ASIA/ADEN"] = @"Kaliningrad Standard Time";
			t2w["ASIA/ALMATY"] = @"Central Asia Standard Time";
			t2w["ASIA/AMMAN"] = @"Jordan Standard Time";
			t2w["ASIA/ANADYR"] = @"Magadan Standard Time";
			t2w["ASIA/AQTAU"] = @"West Asia Standard Time";
			t2w["ASIA/AQTOBE"] = @"West Asia Standard Time";
			t2w["ASIA/ASHGABAT"] = @"West Asia Standard Time";
			t2w["ASIA/BAGHDAD"] = @"Arabic Standard Time";
			t2w["ASIA/BAHRAIN"] = @"Arabic Standard Time";
			t2w["ASIA/BAKU"] = @"Caucasus Standard Time";
			t2w["ASIA/BANGKOK"] = @"SE Asia Standard Time";
			t2w["ASIA/BEIRUT"] = @"Middle East Standard Time";
			t2w["ASIA/BISHKEK"] = @"Central Asia Standard Time";
			t2w["ASIA/BRUNEI"] = @"North Asia Standard Time";
			t2w["ASIA/CHOIBALSAN"] = @"China Standard Time";
			t2w["ASIA/CHONGQING"] = @"China Standard Time";
			t2w["ASIA/COLOMBO"] = @"Sri Lanka Standard Time";
			t2w["ASIA/DAMASCUS"] = @"Syria Standard Time";
			t2w["ASIA/DHAKA"] = @"Bangladesh Standard Time";
			t2w["ASIA/DILI"] = @"North Asia East Standard Time";
			t2w["ASIA/DUBAI"] = @"Arabian Standard Time";
			t2w["ASIA/DUSHANBE"] = @"West Asia Standard Time";
			t2w["ASIA/GAZA"] = @"Middle East Standard Time";
			t2w["ASIA/HARBIN"] = @"China Standard Time";
			t2w["ASIA/HO CHI MINH"] = @"SE Asia Standard Time";
			t2w["ASIA/HONG KONG"] = @"China Standard Time";
			t2w["ASIA/HOVD"] = @"N. Central Asia Standard Time";
			t2w["ASIA/IRKUTSK"] = @"North Asia East Standard Time";
			t2w["ASIA/JAKARTA"] = @"SE Asia Standard Time";
			t2w["ASIA/JAYAPURA"] = @"North Asia East Standard Time";
			t2w["ASIA/JERUSALEM"] = @"Israel Standard Time";
			t2w["ASIA/KABUL"] = @"Afghanistan Standard Time";
			t2w["ASIA/KAMCHATKA"] = @"Magadan Standard Time";
			t2w["ASIA/KARACHI"] = @"Pakistan Standard Time";
			t2w["ASIA/KASHGAR"] = @"North Asia Standard Time";
			t2w["ASIA/KATHMANDU"] = @"Nepal Standard Time";
			// Two spellings of one city both give "India Standard Time". w2t maps that ID to
			// "Asia/Calcutta", so the older spelling is what a round trip returns even when the
			// lookup started from "ASIA/KOLKATA".
			t2w["ASIA/KOLKATA"] = @"India Standard Time";
			t2w["ASIA/CALCUTTA"] = @"India Standard Time";
			t2w["ASIA/KRASNOYARSK"] = @"North Asia Standard Time";
			t2w["ASIA/KUALA LUMPUR"] = @"Singapore Standard Time";
			t2w["ASIA/KUCHING"] = @"North Asia Standard Time";
			t2w["ASIA/KUWAIT"] = @"Arab Standard Time";
			// Further dotted labels, written in the same upper-case, dot-separated form as the
			// Mountain and Central labels above. Although some contain " / " between city names,
			// they are plain keys and are never split into parts.
			t2w["(GMT-05.00) EASTERN TIME (US & CANADA)"] = @"Eastern Standard Time";
			t2w["(GMT-07.00) ARIZONA"] = @"US Mountain Standard Time";
			t2w["(GMT-09.00) ALASKA"] = @"Alaskan Standard Time";
			t2w["(GMT-10.00) HAWAII"] = @"Hawaiian Standard Time";
			// A label with no offset digits after "GMT". It differs from the generic "GMT" key,
			// which gives "UTC", because this label gives "GMT Standard Time".
			t2w["(GMT) CASABLANCA / MONROVIA / REYKJAVIK"] = @"GMT Standard Time";
			t2w["(GMT+01.00) BRUSSELS / COPENHAGEN / MADRID / PARIS"] = @"Romance Standard Time";
			t2w["(GMT+02.00) ATHENS / BUCHAREST / ISTANBUL"] = @"GTB Standard Time";
			t2w["(GMT+08.00) BEIJING / CHONGQING / HONG KONG / URUMQI"] = @"China Standard Time";
			t2w["(GMT+09.00) OSAKA / SAPPORO / TOKYO"] = @"Tokyo Standard Time";
			t2w["(GMT+03.00) MOSCOW / ST. PETERSBURG / VOLGOGRAD"] = @"Russian Standard Time";
			t2w["(GMT+03.00) KUWAIT / RIYADH"] = @"Arab Standard Time";
			t2w["ASIA/MACAU"] = @"China Standard Time";
			t2w["ASIA/MAGADAN"] = @"Magadan Standard Time";
			t2w["ASIA/MAKASSAR"] = @"North Asia Standard Time";
			t2w["ASIA/MANILA"] = @"North Asia Standard Time";
			t2w["ASIA/MUSCAT"] = @"Arabian Standard Time";
			t2w["ASIA/NICOSIA"] = @"GTB Standard Time";
			t2w["ASIA/NOVOKUZNETSK"] = @"N. Central Asia Standard Time";
			t2w["ASIA/NOVOSIBIRSK"] = @"N. Central Asia Standard Time";
			t2w["ASIA/OMSK"] = @"N. Central Asia Standard Time";
			t2w["ASIA/ORAL"] = @"West Asia Standard Time";
			t2w["ASIA/PHNOM PENH"] = @"SE Asia Standard Time";
			t2w["ASIA/PONTIANAK"] = @"SE Asia Standard Time";
			t2w["ASIA/PYONGYANG"] = @"North Korea Standard Time";
			t2w["ASIA/QATAR"] = @"Arab Standard Time";
			t2w["ASIA/QYZYLORDA"] = @"Central Asia Standard Time";
			t2w["ASIA/RANGOON"] = @"Myanmar Standard Time";
			t2w["ASIA/RIYADH"] = @"Arab Standard Time";
			t2w["ASIA/SAKHALIN"] = @"Vladivostok Standard Time";
			t2w["ASIA/SAMARKAND"] = @"West Asia Standard Time";
			t2w["ASIA/SEOUL"] = @"Korea Standard Time";
			// Single-token legacy aliases with no slash, such as "ROK", "PRC", "ROC" and
			// "SINGAPORE". Each is written right after its region path and carries the same value,
			// so either form yields one Windows ID.
			t2w["ROK"] = @"Korea Standard Time";
			t2w["ASIA/SHANGHAI"] = @"China Standard Time";
			t2w["PRC"] = @"China Standard Time";
			t2w["ASIA/SINGAPORE"] = @"Singapore Standard Time";
			t2w["SINGAPORE"] = @"Singapore Standard Time";
			t2w["ASIA/TAIPEI"] = @"Taipei Standard Time";
			t2w["ROC"] = @"Taipei Standard Time";
			t2w["ASIA/TASHKENT"] = @"West Asia Standard Time";
			t2w["ASIA/TBILISI"] = @"Georgian Standard Time";
			t2w["ASIA/TEHRAN"] = @"Iran Standard Time";
			t2w["ASIA/THIMPHU"] = @"Central Asia Standard Time";
			t2w["ASIA/ULAANBAATAR"] = @"Ulaanbaatar Standard Time";
			t2w["ASIA/URUMQI"] = @"China Standard Time";
			t2w["ASIA/VIENTIANE"] = @"SE Asia Standard Time";
			t2w["ASIA/VLADIVOSTOK"] = @"Vladivostok Standard Time";
			t2w["ASIA/YAKUTSK"] = @"Yakutsk Standard Time";
			t2w["ASIA/YEKATERINBURG"] = @"Ekaterinburg Standard Time";
			t2w["ASIA/YEREVAN"] = @"Caucasus Standard Time";
			// The Atlantic island keys use spaces in multi-word names, as in "ATLANTIC/CAPE
			// VERDE", whose w2t counterpart is "Atlantic/Cape_Verde".
			t2w["ATLANTIC/AZORES"] = @"Azores Standard Time";
			t2w["ATLANTIC/BERMUDA"] = @"Atlantic Standard Time";
			t2w["ATLANTIC/CANARY"] = @"GMT Standard Time";
			t2w["ATLANTIC/CAPE VERDE"] = @"Cape Verde Standard Time";
			t2w["ATLANTIC/FAROE"] = @"GMT Standard Time";
			t2w["ATLANTIC/MADEIRA"] = @"GMT Standard Time";
			t2w["ATLANTIC/REYKJAVIK"] = @"Greenwich Standard Time";
			t2w["ATLANTIC/SOUTH GEORGIA"] = @"Mid-Atlantic Standard Time";
			t2w["ATLANTIC/ST HELENA"] = @"Greenwich Standard Time";
			t2w["ATLANTIC/STANLEY"] = @"Argentina Standard Time";
			// The Australian keys map onto several distinct Windows IDs. For example,
			// "AUSTRALIA/MELBOURNE" gives "AUS Eastern Standard Time" and "AUSTRALIA/ADELAIDE"
			// gives "Cen. Australia Standard Time".
			t2w["AUSTRALIA/ADELAIDE"] = @"Cen. Australia Standard Time";
			t2w["AUSTRALIA/BRISBANE"] = @"E. Australia Standard Time";
			t2w["AUSTRALIA/BROKEN HILL"] = @"AUS Central Standard Time";
			t2w["AUSTRALIA/CURRIE"] = @"Tasmania Standard Time";
			t2w["AUSTRALIA/DARWIN"] = @"AUS Central Standard Time";
			t2w["AUSTRALIA/EUCLA"] = @"W. Australia Standard Time";
			t2w["AUSTRALIA/HOBART"] = @"Tasmania Standard Time";
			t2w["AUSTRALIA/LINDEMAN"] = @"E. Australia Standard Time";
			t2w["AUSTRALIA/LORD HOWE"] = @"E. Australia Standard Time";
			t2w["AUSTRALIA/MELBOURNE"] = @"AUS Eastern Standard Time";
			t2w["AUSTRALIA/PERTH"] = @"W. Australia Standard Time";
			t2w["AUSTRALIA/SYDNEY"] = @"AUS Eastern Standard Time";
			// The Europe block starts here. Country aliases such as "TURKEY", "PORTUGAL" and
			// "POLAND" follow their city keys and carry the same Windows ID.
			t2w["EUROPE/ANDORRA"] = @"W. Europe Standard Time";
			t2w["EUROPE/ATHENS"] = @"GTB Standard Time";
			t2w["EUROPE/BELGRADE"] = @"Central Europe Standard Time";
			t2w["EUROPE/BERLIN"] = @"W. Europe Standard Time";
			t2w["EUROPE/BRATISLAVA"] = @"Central Europe Standard Time";
			t2w["EUROPE/BRUSSELS"] = @"Romance Standard Time";
			t2w["EUROPE/BUCHAREST"] = @"GTB Standard Time";
			t2w["EUROPE/BUDAPEST"] = @"Central Europe Standard Time";
			t2w["EUROPE/CHISINAU"] = @"E. Europe Standard Time";
			t2w["EUROPE/COPENHAGEN"] = @"Romance Standard Time";
			t2w["EUROPE/DUBLIN"] = @"GMT Standard Time";
			t2w["EUROPE/GIBRALTAR"] = @"W. Europe Standard Time";
			t2w["EUROPE/GUERNSEY"] = @"GMT Standard Time";
			t2w["EUROPE/HELSINKI"] = @"FLE Standard Time";
			t2w["EUROPE/ISLE OF MAN"] = @"GMT Standard Time";
			t2w["EUROPE/ISTANBUL"] = @"Turkey Standard Time";
			t2w["TURKEY"] = @"Turkey Standard Time";
			t2w["EUROPE/JERSEY"] = @"GMT Standard Time";
			t2w["EUROPE/KALININGRAD"] = @"Kaliningrad Standard Time";
			t2w["EUROPE/KIEV"] = @"E. Europe Standard Time";
			t2w["EUROPE/LISBON"] = @"GMT Standard Time";
			t2w["PORTUGAL"] = @"GMT Standard Time";
			t2w["EUROPE/LJUBLJANA"] = @"Central Europe Standard Time";
			// Three Greenwich spellings give three different Windows IDs. "GREENWICH MEAN TIME"
			// gives "GMT Standard Time", "GMT" gives "UTC", and "GREENWICH STANDARD TIME" gives
			// "Greenwich Standard Time". Swapping one value for another changes which zone rules
			// apply.
			t2w["GREENWICH MEAN TIME"] = @"GMT Standard Time";
			t2w["EUROPE/LUXEMBOURG"] = @"W. Europe Standard Time";
			t2w["EUROPE/MADRID"] = @"Romance Standard Time";
			t2w["EUROPE/MALTA"] = @"W. Europe Standard Time";
			t2w["EUROPE/MARIEHAMN"] = @"E. Europe Standard Time";
			t2w["EUROPE/MINSK"] = @"Belarus Standard Time";
			t2w["EUROPE/MONACO"] = @"W. Europe Standard Time";
			t2w["EUROPE/MOSCOW"] = @"Russian Standard Time";
			// "W-SU" is another legacy alias. "GMT+03:00" uses a colon and no parentheses, unlike
			// the dotted labels, so it matches only in exactly this form; the label "(GMT+03.00)
			// MOSCOW / ST. PETERSBURG / VOLGOGRAD" is a separate key.
			t2w["W-SU"] = @"Russian Standard Time";
			t2w["GMT+03:00"] = @"Russian Standard Time";
			t2w["EUROPE/OSLO"] = @"W. Europe Standard Time";
			t2w["EUROPE/PARIS"] = @"Romance Standard Time";
			t2w["EUROPE/PODGORICA"] = @"W. Europe Standard Time";
			t2w["EUROPE/PRAGUE"] = @"Central Europe Standard Time";
			t2w["EUROPE/RIGA"] = @"FLE Standard Time";
			t2w["EUROPE/ROME"] = @"W. Europe Standard Time";
			// Samara gives a "Russia Time Zone" ID rather than a name ending in "Standard Time".
			// w2t maps "Russia Time Zone 3" back to "Europe/Samara", so this entry round-trips.
			t2w["EUROPE/SAMARA"] = @"Russia Time Zone 3";
			t2w["EUROPE/SAN MARINO"] = @"W. Europe Standard Time";
			t2w["EUROPE/SARAJEVO"] = @"Central Europe Standard Time";
			t2w["EUROPE/SIMFEROPOL"] = @"E. Europe Standard Time";
			t2w["EUROPE/SKOPJE"] = @"Central Europe Standard Time";
			t2w["EUROPE/SOFIA"] = @"FLE Standard Time";
			t2w["EUROPE/STOCKHOLM"] = @"W. Europe Standard Time";
			t2w["EUROPE/TALLINN"] = @"FLE Standard Time";
			t2w["EUROPE/TIRANE"] = @"W. Europe Standard Time";
			t2w["EUROPE/UZHGOROD"] = @"E. Europe Standard Time";
			t2w["EUROPE/VADUZ"] = @"W. Europe Standard Time";
			t2w["EUROPE/VATICAN"] = @"W. Europe Standard Time";
			t2w["EUROPE/VIENNA"] = @"W. Europe Standard Time";
			t2w["EUROPE/VILNIUS"] = @"FLE Standard Time";
			t2w["EUROPE/VOLGOGRAD"] = @"Russian Standard Time";
			t2w["EUROPE/WARSAW"] = @"Central Europe Standard Time";
			t2w["POLAND"] = @"Central Europe Standard Time";
			t2w["EUROPE/ZAGREB"] = @"Central Europe Standard Time";
			t2w["EUROPE/ZAPOROZHYE"] = @"E. Europe Standard Time";
			t2w["EUROPE/ZURICH"] = @"W. Europe Standard Time";
			// All generic UTC spellings ("UNIVERSAL", "UCT", "UTC", "GMT", "ZULU", "ETC/GMT") map
			// to the Windows zone "UTC", which has no daylight saving time.
			t2w["UNIVERSAL"] = @"UTC";
			t2w["UCT"] = @"UTC";
			t2w["UTC"] = @"UTC";
			t2w["GMT"] = @"UTC";
			t2w["ZULU"] = @"UTC";
			t2w["ETC/GMT"] = @"UTC";
			// The Indian Ocean keys reuse zones named for other regions. "INDIAN/MAHE" gives
			// "Mauritius Standard Time", and w2t returns "Indian/Mahe" for that ID.
			t2w["INDIAN/ANTANANARIVO"] = @"Arab Standard Time";
			t2w["INDIAN/CHAGOS"] = @"Central Asia Standard Time";
			t2w["INDIAN/CHRISTMAS"] = @"SE Asia Standard Time";
			t2w["INDIAN/COCOS"] = @"Myanmar Standard Time";
			t2w["INDIAN/COMORO"] = @"Arab Standard Time";
			t2w["INDIAN/KERGUELEN"] = @"West Asia Standard Time";
			t2w["INDIAN/MAHE"] = @"Mauritius Standard Time";
			t2w["INDIAN/MALDIVES"] = @"West Asia Standard Time";
			t2w["INDIAN/MAURITIUS"] = @"Mauritius Standard Time";
			t2w["INDIAN/MAYOTTE"] = @"Arab Standard Time";
			t2w["INDIAN/REUNION"] = @"Mauritius Standard Time";
			// The Pacific block starts here. Several island keys share "Fiji Standard Time", and
			// w2t returns only "Pacific/Fiji" for all of them.
			t2w["PACIFIC/APIA"] = @"Samoa Standard Time";
			t2w["PACIFIC/AUCKLAND"] = @"New Zealand Standard Time";
			t2w["PACIFIC/CHATHAM"] = @"Tonga Standard Time";
			t2w["PACIFIC/EASTER"] = @"Central America Standard Time";
			t2w["PACIFIC/EFATE"] = @"Central Pacific Standard Time";
			t2w["PACIFIC/ENDERBURY"] = @"Tonga Standard Time";
			t2w["PACIFIC/FAKAOFO"] = @"Hawaiian Standard Time";
			t2w["PACIFIC/FIJI"] = @"Fiji Standard Time";
			t2w["PACIFIC/FUNAFUTI"] = @"Fiji Standard Time";
			t2w["PACIFIC/GALAPAGOS"] = @"Central America Standard Time";
			t2w["PACIFIC/GAMBIER"] = @"Alaskan Standard Time";
			t2w["PACIFIC/GUADALCANAL"] = @"Central Pacific Standard Time";
			t2w["PACIFIC/GUAM"] = @"West Pacific Standard Time";
			// "PACIFIC/HONOLULU" and "US/HAWAII" both give "Hawaiian Standard Time", but w2t maps
			// that ID to "Pacific/Midway". A round trip from Honolulu returns a different region
			// path.
			t2w["PACIFIC/HONOLULU"] = @"Hawaiian Standard Time";
			t2w["US/HAWAII"] = @"Hawaiian Standard Time";
			t2w["PACIFIC/JOHNSTON"] = @"Hawaiian Standard Time";
			t2w["PACIFIC/KIRITIMATI"] = @"Tonga Standard Time";
			t2w["PACIFIC/KOSRAE"] = @"Central Pacific Standard Time";
			t2w["PACIFIC/KWAJALEIN"] = @"Fiji Standard Time";
			t2w["PACIFIC/MAJURO"] = @"Fiji Standard Time";
			t2w["PACIFIC/MARQUESAS"] = @"Hawaiian Standard Time";
			t2w["PACIFIC/MIDWAY"] = @"Hawaiian Standard Time";
			t2w["PACIFIC/NAURU"] = @"Fiji Standard Time";
			t2w["PACIFIC/NIUE"] = @"Samoa Standard Time";
			t2w["PACIFIC/NORFOLK"] = @"Central Pacific Standard Time";
			t2w["PACIFIC/NOUMEA"] = @"Central Pacific Standard Time";
			t2w["PACIFIC/PAGO PAGO"] = @"Samoa Standard Time";
			t2w["US/SAMOA"] = @"Samoa Standard Time";
			t2w["PACIFIC/PALAU"] = @"North Asia East Standard Time";
			t2w["PACIFIC/PITCAIRN"] = @"Pacific Standard Time";
			t2w["PACIFIC/PONAPE"] = @"Central Pacific Standard Time";
			t2w["PACIFIC/PORT MORESBY"] = @"West Pacific Standard Time";
			t2w["PACIFIC/RAROTONGA"] = @"Hawaiian Standard Time";
			t2w["PACIFIC/SAIPAN"] = @"West Pacific Standard Time";
			t2w["PACIFIC/TAHITI"] = @"Hawaiian Standard Time";
			t2w["PACIFIC/TARAWA"] = @"Fiji Standard Time";
			t2w["PACIFIC/TONGATAPU"] = @"Tonga Standard Time";
			t2w["PACIFIC/TRUK"] = @"West Pacific Standard Time";
			t2w["PACIFIC/WAKE"] = @"Fiji Standard Time";
			t2w["PACIFIC/WALLIS"] = @"Fiji Standard Time";
			// Each key from here on is the upper-case form of its own value, apart from
			// "KALININGRAD, MINSK". A Windows ID in any casing, once upper-cased, therefore comes
			// back in its usual casing: "eastern standard time" becomes "EASTERN STANDARD TIME",
			// which gives "Eastern Standard Time". This lets t2w accept a Windows ID as well as a
			// region name.
			t2w["YAKUTSK STANDARD TIME"] = @"Yakutsk Standard Time";
			t2w["WEST PACIFIC STANDARD TIME"] = @"West Pacific Standard Time";
			t2w["WEST ASIA STANDARD TIME"] = @"West Asia Standard Time";
			t2w["W. CENTRAL AFRICA STANDARD TIME"] = @"W. Central Africa Standard Time";
			t2w["W. AUSTRALIA STANDARD TIME"] = @"W. Australia Standard Time";
			t2w["VLADIVOSTOK STANDARD TIME"] = @"Vladivostok Standard Time";
			t2w["VENEZUELA STANDARD TIME"] = @"Venezuela Standard Time";
			// The key matches the value character for character, because "UTC+12" contains no
			// lower-case letters.
			t2w["UTC+12"] = @"UTC+12";
			t2w["US MOUNTAIN STANDARD TIME"] = @"US Mountain Standard Time";
			t2w["US EASTERN STANDARD TIME"] = @"US Eastern Standard Time";
			t2w["ULAANBAATAR STANDARD TIME"] = @"Ulaanbaatar Standard Time";
			t2w["TURKEY STANDARD TIME"] = @"Turkey Standard Time";
			t2w["TONGA STANDARD TIME"] = @"Tonga Standard Time";
			t2w["TASMANIA STANDARD TIME"] = @"Tasmania Standard Time";
			t2w["TAIPEI STANDARD TIME"] = @"Taipei Standard Time";
			t2w["SYRIA STANDARD TIME"] = @"Syria Standard Time";
			t2w["SRI LANKA STANDARD TIME"] = @"Sri Lanka Standard Time";
			t2w["SOUTH AFRICA STANDARD TIME"] = @"South Africa Standard Time";
			t2w["SINGAPORE STANDARD TIME"] = @"Singapore Standard Time";
			t2w["SE ASIA STANDARD TIME"] = @"SE Asia Standard Time";
			t2w["SAMOA STANDARD TIME"] = @"Samoa Standard Time";
			t2w["SA WESTERN STANDARD TIME"] = @"SA Western Standard Time";
			t2w["SA PACIFIC STANDARD TIME"] = @"SA Pacific Standard Time";
			t2w["SA EASTERN STANDARD TIME"] = @"SA Eastern Standard Time";
			t2w["RUSSIAN STANDARD TIME"] = @"Russian Standard Time";
			// Eleven numbered keys, one for each of 1 to 11, each mapping to the same text in its
			// usual casing. The numbers are plain text, so "RUSSIA TIME ZONE 01" would not match
			// "RUSSIA TIME ZONE 1".
			t2w["RUSSIA TIME ZONE 1"] = @"Russia Time Zone 1";
			t2w["RUSSIA TIME ZONE 2"] = @"Russia Time Zone 2";
			t2w["RUSSIA TIME ZONE 3"] = @"Russia Time Zone 3";
			t2w["RUSSIA TIME ZONE 4"] = @"Russia Time Zone 4";
			t2w["RUSSIA TIME ZONE 5"] = @"Russia Time Zone 5";
			t2w["RUSSIA TIME ZONE 6"] = @"Russia Time Zone 6";
			t2w["RUSSIA TIME ZONE 7"] = @"Russia Time Zone 7";
			t2w["RUSSIA TIME ZONE 8"] = @"Russia Time Zone 8";
			t2w["RUSSIA TIME ZONE 9"] = @"Russia Time Zone 9";
			t2w["RUSSIA TIME ZONE 10"] = @"Russia Time Zone 10";
			t2w["RUSSIA TIME ZONE 11"] = @"Russia Time Zone 11";
			t2w["ROMANCE STANDARD TIME"] = @"Romance Standard Time";
			t2w["PARAGUAY STANDARD TIME"] = @"Paraguay Standard Time";
			t2w["PAKISTAN STANDARD TIME"] = @"Pakistan Standard Time";
			t2w["PACIFIC STANDARD TIME"] = @"Pacific Standard Time";
			t2w["PACIFIC STANDARD TIME (MEXICO)"] = @"Pacific Standard Time (Mexico)";
			t2w["PACIFIC SA STANDARD TIME"] = @"Pacific SA Standard Time";
			t2w["NORTH ASIA STANDARD TIME"] = @"North Asia Standard Time";
			t2w["NORTH ASIA EAST STANDARD TIME"] = @"North Asia East Standard Time";
			t2w["NEWFOUNDLAND STANDARD TIME"] = @"Newfoundland Standard Time";
			t2w["NEW ZEALAND STANDARD TIME"] = @"New Zealand Standard Time";
			t2w["NEPAL STANDARD TIME"] = @"Nepal Standard Time";
			t2w["NAMIBIA STANDARD TIME"] = @"Namibia Standard Time";
			t2w["N. CENTRAL ASIA STANDARD TIME"] = @"N. Central Asia Standard Time";
			t2w["MYANMAR STANDARD TIME"] = @"Myanmar Standard Time";
			t2w["MOUNTAIN STANDARD TIME"] = @"Mountain Standard Time";
			t2w["MOUNTAIN STANDARD TIME (MEXICO)"] = @"Mountain Standard Time (Mexico)";
			t2w["MOROCCO STANDARD TIME"] = @"Morocco Standard Time";
			t2w["MONTEVIDEO STANDARD TIME"] = @"Montevideo Standard Time";
			t2w["MIDDLE EAST STANDARD TIME"] = @"Middle East Standard Time";
			t2w["MID-ATLANTIC STANDARD TIME"] = @"Mid-Atlantic Standard Time";
			t2w["MAURITIUS STANDARD TIME"] = @"Mauritius Standard Time";
			t2w["MAGADAN STANDARD TIME"] = @"Magadan Standard Time";
			t2w["KOREA STANDARD TIME"] = @"Korea Standard Time";
			t2w["NORTH KOREA STANDARD TIME"] = @"North Korea Standard Time";
			t2w["KALININGRAD STANDARD TIME"] = @"Kaliningrad Standard Time";
			// A key containing a comma and naming two cities. It is one key matched as a whole and
			// gives "Kaliningrad Standard Time".
			t2w["KALININGRAD, MINSK"] = @"Kaliningrad Standard Time";
			t2w["JORDAN STANDARD TIME"] = @"Jordan Standard Time";
			t2w["ISRAEL STANDARD TIME"] = @"Israel Standard Time";
			t2w["IRAN STANDARD TIME"] = @"Iran Standard Time";
			t2w["INDIA STANDARD TIME"] = @"India Standard Time";
			t2w["HAWAIIAN STANDARD TIME"] = @"Hawaiian Standard Time";
			t2w["GTB STANDARD TIME"] = @"GTB Standard Time";
			t2w["GREENWICH STANDARD TIME"] = @"Greenwich Standard Time";
			t2w["GREENLAND STANDARD TIME"] = @"Greenland Standard Time";
			t2w["GEORGIAN STANDARD TIME"] = @"Georgian Standard Time";
			t2w["FLE STANDARD TIME"] = @"FLE Standard Time";
			t2w["FIJI STANDARD TIME"] = @"Fiji Standard Time";
			t2w["EKATERINBURG STANDARD TIME"] = @"Ekaterinburg Standard Time";
			t2w["EGYPT STANDARD TIME"] = @"Egypt Standard Time";
			t2w["EASTERN STANDARD TIME"] = @"Eastern Standard Time";
			t2w["E. SOUTH AMERICA STANDARD TIME"] = @"E. South America Standard Time";
			t2w["E. EUROPE STANDARD TIME"] = @"E. Europe Standard Time";
			t2w["E. AUSTRALIA STANDARD TIME"] = @"E. Australia Standard Time";
			t2w["E. AFRICA STANDARD TIME"] = @"E. Africa Standard Time";
			t2w["CHINA STANDARD TIME"] = @"China Standard Time";
			t2w["CENTRAL STANDARD TIME"] = @"Central Standard Time";
			t2w["CENTRAL STANDARD TIME (MEXICO)"] = @"Central Standard Time (Mexico)";
			t2w["CENTRAL PACIFIC STANDARD TIME"] = @"Central Pacific Standard Time";
			t2w["CENTRAL EUROPE STANDARD TIME"] = @"Central Europe Standard Time";
			t2w["CENTRAL BRAZILIAN STANDARD TIME"] = @"Central Brazilian Standard Time";
			t2w["CENTRAL ASIA STANDARD TIME"] = @"Central Asia Standard Time";
			t2w["CENTRAL AMERICA STANDARD TIME"] = @"Central America Standard Time";
			t2w["CEN. AUSTRALIA STANDARD TIME"] = @"Cen. Australia Standard Time";
			t2w["CAUCASUS STANDARD TIME"] = @"Caucasus Standard Time";
			t2w["CAPE VERDE STANDARD TIME"] = @"Cape Verde Standard Time";
			t2w["BANGLADESH STANDARD TIME"] = @"Bangladesh Standard Time";
			t2w["AZORES STANDARD TIME"] = @"Azores Standard Time";
			t2w["AUS EASTERN STANDARD TIME"] = @"AUS Eastern Standard Time";
			t2w["AUS CENTRAL STANDARD TIME"] = @"AUS Central Standard Time";
			t2w["ATLANTIC STANDARD TIME"] = @"Atlantic Standard Time";
			t2w["ARGENTINA STANDARD TIME"] = @"Argentina Standard Time";
			t2w["ARABIC STANDARD TIME"] = @"Arabic Standard Time";
			t2w["ARABIAN STANDARD TIME"] = @"Arabian Standard Time";
			t2w["ARAB STANDARD TIME"] = @"Arab Standard Time";
			t2w["ALASKAN STANDARD TIME"] = @"Alaskan Standard Time";
			t2w["AFGHANISTAN STANDARD TIME"] = @"Afghanistan Standard Time";
			t2w["TOKYO STANDARD TIME"] = @"Tokyo Standard Time";
			t2w["W. EUROPE STANDARD TIME"] = @"W. Europe Standard Time";
			t2w["BELARUS STANDARD TIME"] = @"Belarus Standard Time";
			t2w["GMT STANDARD TIME"] = @"GMT Standard Time";
			// These four keys are written last but are ordinary entries. A lookup for
			// "ASIA/TOKYO", "JST", "EUROPE/AMSTERDAM" or "EUROPE/LONDON" behaves the same as if
			// they appeared in their alphabetical places.
			t2w["ASIA/TOKYO"] = @"Tokyo Standard Time";
			t2w["JST"] = @"Tokyo Standard Time";
			t2w["EUROPE/AMSTERDAM"] = @"W. Europe Standard Time";
			t2w["EUROPE/LONDON"] = @"GMT Standard Time";
			// The second table starts here. Its keys use the mixed casing of the values t2w
			// writes, so a t2w result can be looked up directly without changing its case. Its
			// values use mixed case and underscores, so feeding one back into t2w needs
			// upper-casing and underscores turned into spaces: "America/New_York" becomes
			// "AMERICA/NEW YORK".
			w2t["West Pacific Standard Time"] = @"Pacific/Guam";
			w2t["West Asia Standard Time"] = @"Asia/Aqtau";
			w2t["W. Europe Standard Time"] = @"Europe/Amsterdam";
			w2t["W. Central Africa Standard Time"] = @"Africa/Algiers";
			// For each Windows ID, w2t holds a single region path even where many t2w keys share
			// that ID. "Antarctica/Casey" is the one returned for all the W. Australia keys, Perth
			// and Eucla among them.
			w2t["W. Australia Standard Time"] = @"Antarctica/Casey";
			w2t["Vladivostok Standard Time"] = @"Asia/Sakhalin";
			w2t["Venezuela Standard Time"] = @"America/Caracas";
			w2t["Ulaanbaatar Standard Time"] = @"Asia/Ulaanbaatar";
			// "UTC" maps to itself; the generic UTC spellings of t2w yield it.
			w2t["UTC"] = @"UTC";
			// The "UTC+2" to "UTC+11" keys yield "Russia Time Zone" names, not region paths. A
			// caller that expects a slash-separated name from w2t gets a Windows-style name for
			// these keys. The number in the value is n minus 1.
			w2t["UTC+2"] = @"Russia Time Zone 1";
			// None of the keys "UTC+3" to "UTC+11" written here appear among the values t2w
			// produces; "UTC+12" is the only value of that form.
			w2t["UTC+3"] = @"Russia Time Zone 2";
			w2t["UTC+4"] = @"Russia Time Zone 3";
			w2t["UTC+5"] = @"Russia Time Zone 4";
			w2t["UTC+6"] = @"Russia Time Zone 5";
			w2t["UTC+7"] = @"Russia Time Zone 6";
			w2t["UTC+8"] = @"Russia Time Zone 7";
			w2t["UTC+9"] = @"Russia Time Zone 8";
			w2t["UTC+10"] = @"Russia Time Zone 9";
			w2t["UTC+11"] = @"Russia Time Zone 10";
			// The key "UTC+12" here is the same string that t2w produces for "ANTARCTICA/MCMURDO".
			w2t["UTC+12"] = @"Etc/GMT-12";
			// The Russian zones t2w produces, Samara among them.
			w2t["Russia Time Zone 3"] = @"Europe/Samara";
			// The value "Asia/Srednekolymsk" has no matching key in t2w, so sending it back
			// through t2w after upper-casing finds nothing.
			w2t["Russia Time Zone 10"] = @"Asia/Srednekolymsk";
			w2t["Russia Time Zone 11"] = @"Asia/Kamchatka";
			w2t["US Mountain Standard Time"] = @"America/Ojinaga";
			w2t["US Eastern Standard Time"] = @"America/Indiana/Indianapolis";
			w2t["Turkey Standard Time"] = @"Europe/Istanbul";
			w2t["Tonga Standard Time"] = @"Pacific/Chatham";
			w2t["Tokyo Standard Time"] = @"Asia/Tokyo";
			w2t["Tasmania Standard Time"] = @"Australia/Currie";
			w2t["Taipei Standard Time"] = @"Asia/Taipei";
			w2t["Syria Standard Time"] = @"Asia/Damascus";
			w2t["Sri Lanka Standard Time"] = @"Asia/Colombo";
			w2t["South Africa Standard Time"] = @"Africa/Blantyre";
			w2t["Singapore Standard Time"] = @"Asia/Kuala_Lumpur";
			w2t["Samoa Standard Time"] = @"Pacific/Apia";
			w2t["SE Asia Standard Time"] = @"Antarctica/Davis";
			w2t["SA Western Standard Time"] = @"America/La_Paz";
			w2t["SA Pacific Standard Time"] = @"America/Bogota";
			w2t["SA Eastern Standard Time"] = @"America/Cayenne";
			w2t["Russian Standard Time"] = @"Europe/Moscow";
			w2t["Romance Standard Time"] = @"Europe/Brussels";
			w2t["Paraguay Standard Time"] = @"America/Asuncion";
			w2t["Pakistan Standard Time"] = @"Asia/Karachi";
			// "Pacific Standard Time" returns "America/Dawson", not the Los Angeles path, which is
			// the case traced in the round trip example above.
			w2t["Pacific Standard Time"] = @"America/Dawson";
			w2t["Pacific Standard Time (Mexico)"] = @"America/Santa_Isabel";
			w2t["Pacific SA Standard Time"] = @"America/Santiago";
			w2t["North Asia Standard Time"] = @"Asia/Brunei";
			w2t["North Asia East Standard Time"] = @"Asia/Dili";
			w2t["Newfoundland Standard Time"] = @"America/St_Johns";
			w2t["New Zealand Standard Time"] = @"Pacific/Auckland";
			w2t["Nepal Standard Time"] = @"Asia/Kathmandu";
			w2t["Namibia Standard Time"] = @"Africa/Windhoek";
			w2t["N. Central Asia Standard Time"] = @"Asia/Hovd";
			w2t["Myanmar Standard Time"] = @"Asia/Rangoon";
			// "Mountain Standard Time" returns "America/Boise", although t2w also maps Denver,
			// Edmonton and the dotted Mountain label to this ID.
			w2t["Mountain Standard Time"] = @"America/Boise";
			w2t["Mountain Standard Time (Mexico)"] = @"America/Chihuahua";
			w2t["Morocco Standard Time"] = @"Africa/Casablanca";
			w2t["Montevideo Standard Time"] = @"America/Montevideo";
			w2t["Middle East Standard Time"] = @"Asia/Beirut";
			w2t["Mid-Atlantic Standard Time"] = @"America/Noronha";
			w2t["Mauritius Standard Time"] = @"Indian/Mahe";
			w2t["Magadan Standard Time"] = @"Asia/Anadyr";
			w2t["Korea Standard Time"] = @"Asia/Seoul";
			w2t["North Korea Standard Time"] = @"Asia/Pyongyang";
			w2t["Kaliningrad Standard Time"] = @"Europe/Kaliningrad";
			w2t["Jordan Standard Time"] = @"Asia/Amman";
			w2t["Israel Standard Time"] = @"Asia/Jerusalem";
			w2t["Iran Standard Time"] = @"Asia/Tehran";
			// "Asia/Calcutta" is returned here, so a caller that needs "Asia/Kolkata" gets the
			// older spelling from this table.
			w2t["India Standard Time"] = @"Asia/Calcutta";
			w2t["Hawaiian Standard Time"] = @"Pacific/Midway";
			w2t["Greenwich Standard Time"] = @"Atlantic/Reykjavik";
			w2t["Greenland Standard Time"] = @"America/Godthab";
			w2t["Georgian Standard Time"] = @"Asia/Tbilisi";
			w2t["GTB Standard Time"] = @"Asia/Nicosia";
			// Every t2w key giving "GMT Standard Time", from "AFRICA/ABIDJAN" to "GREENWICH MEAN
			// TIME", leads here to "Europe/London".
			w2t["GMT Standard Time"] = @"Europe/London";
			w2t["Fiji Standard Time"] = @"Pacific/Fiji";
			w2t["FLE Standard Time"] = @"Europe/Helsinki";
			w2t["Ekaterinburg Standard Time"] = @"Asia/Yekaterinburg";
			w2t["Egypt Standard Time"] = @"Africa/Cairo";
			w2t["Eastern Standard Time"] = @"America/New_York";
			w2t["E. South America Standard Time"] = @"America/Araguaina";
			w2t["E. Europe Standard Time"] = @"Europe/Chisinau";
			// The value's inner capitals differ from the t2w key "ANTARCTICA/DUMONTDURVILLE".
			// Upper-casing "Antarctica/DumontDUrville" yields that key exactly, because it has no
			// underscore to replace.
			w2t["E. Australia Standard Time"] = @"Antarctica/DumontDUrville";
			w2t["E. Africa Standard Time"] = @"Africa/Addis_Ababa";
			w2t["China Standard Time"] = @"Asia/Shanghai";
			w2t["Central Standard Time"] = @"America/Chicago";
			w2t["Central Standard Time (Mexico)"] = @"America/Mexico_City";
			w2t["Central Pacific Standard Time"] = @"Pacific/Efate";
			// Two spellings, "Central European" and "Central Europe", both give "Europe/Prague".
			// The values t2w writes use only the "Central Europe Standard Time" spelling.
			w2t["Central European Standard Time"] = @"Europe/Prague";
			w2t["Central Europe Standard Time"] = @"Europe/Prague";
			w2t["Central Brazilian Standard Time"] = @"America/Cuiaba";
			w2t["Central Asia Standard Time"] = @"Asia/Almaty";
			w2t["Central America Standard Time"] = @"America/Belize";
			w2t["Cen. Australia Standard Time"] = @"Australia/Adelaide";
			w2t["Caucasus Standard Time"] = @"Asia/Baku";
			w2t["Cape Verde Standard Time"] = @"Atlantic/Cape_Verde";
			w2t["Bangladesh Standard Time"] = @"Asia/Dhaka";
			w2t["Azores Standard Time"] = @"America/Scoresbysund";
			w2t["Atlantic Standard Time"] = @"America/Antigua";
			// This value has three path segments and an underscore. Upper-cased, with the
			// underscore turned into a space, it matches the t2w key "AMERICA/ARGENTINA/BUENOS
			// AIRES".
			w2t["Argentina Standard Time"] = @"America/Argentina/Buenos_Aires";
			w2t["Arabic Standard Time"] = @"Asia/Baghdad";
			w2t["Arabian Standard Time"] = @"Asia/Dubai";
			w2t["Arab Standard Time"] = @"Asia/Kuwait";
			w2t["Alaskan Standard Time"] = @"America/Anchorage";
			w2t["Afghanistan Standard Time"] = @"Asia/Kabul";
			w2t["AUS Eastern Standard Time"] = @"Australia/Melbourne";
			w2t["AUS Central Standard Time"] = @"Australia/Broken_Hill";
			// The last write. Its key is placed after the alphabetical run, but placement does not
			// affect lookups; "Europe/Minsk" is returned for "Belarus Standard Time", which t2w
			// gives for "EUROPE/MINSK".
			w2t["Belarus Standard Time"] = @"Europe/Minsk";
		}
	}
}
