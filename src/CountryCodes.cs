/*
 * Maps international dialing prefixes to short country or region names, using one fixed table of
 * prefix, short name and description triples. getInstance creates one shared instance on demand,
 * and its private constructor copies each prefix and short name into a Hashtable. getCountryCode
 * uses that Hashtable to find the calling code at the start of a number dialed with a leading
 * "00", trying the shortest prefix first. getCountryCodes and getCountryNames scan the table
 * itself in order, so their results keep the table's ordering and its repeats. The table must hold
 * whole triples, because every loop steps by three and reads the second slot of each group.
 */
using System;
using System.Collections;

namespace SelraTra
{
    /// <summary>
    /// Holds bi-directional map of country dialing codes.
    /// </summary>
    public class CountryCodes
    {
        /// <summary>
        /// Holds the one instance that getInstance builds on its first call, and stays null until
        /// then. The constructor is private, so every caller that goes through getInstance shares
        /// this object and the single Hashtable built from the table. Because the field is static,
        /// the map is built at most once per process through this path, and later changes to the
        /// public map stay visible to every caller.
        /// </summary>
        private static CountryCodes mInstance = null;
        /// <summary>
        /// Flat array read in groups of three. Index i is the dialing prefix with no leading zeros
        /// or plus sign, i+1 is the short name that getCountryCodes matches and getCountryNames
        /// lists, and i+2 is a longer description. Prefixes starting with 1 include the area code,
        /// such as "1212", while most others are a bare country code such as "47". The length must
        /// stay a multiple of three, or the i+1 reads near the end run past the array. Rows need
        /// not be sorted ("967" sits among the 38x rows), and a prefix may appear more than once.
        /// </summary>
        private String[] codes = new String[]
            {
	"1201",     		  		"USA",     	"USA+N New Jersey: Jersey City, Hackensack (see split 973, overlay 551)",
	"1202",     		  		"USA",     	"USA+Washington, D.C.",
	"1203",     		  		"USA",     	"USA+Connecticut: Fairfield County and New Haven County; Bridgeport, New Haven (see 860)",
	"1204",     		  		"Canada",  	"Canada+Manitoba",
	"1205",     		  		"USA",     	"USA+Central Alabama (including Birmingham; excludes the southeastern corner of Alabama and the deep south; see splits 256 and 334)",
	"1206",     		  		"USA",     	"USA+W Washington state: Seattle and Bainbridge Island (see splits 253, 360, 425; overlay 564)",
	"1207",     		  		"USA",     	"USA+Maine",
	"1208",     		  		"USA",     	"USA+Idaho",
	"1209",     		  		"USA",     	"USA+Cent. California: Stockton (see split 559)",
	"1210",     		  		"USA",     	"USA+S Texas: San Antonio (see also splits 830, 956)",
	"1211",     		  		"USA",     	"USA+Local community info / referral services",
	"1212",     		  		"USA",     	"USA+New York City, New York (Manhattan; see 646, 718)",
	"1213",     		  		"USA",     	"USA+S California: Los Angeles (see 310, 323, 626, 818)",
	"1214",     		  		"USA",     	"USA+Texas: Dallas Metro (overlays 469/972)",
	"1215",     		  		"USA",     	"USA+SE Pennsylvania: Philadelphia (see overlays 267, 445)",
	"1216",     		  		"USA",     	"USA+Cleveland (see splits 330, 440)",
	"1217",     		  		"USA",     	"USA+Cent. Illinois: Springfield",
	"1218",     		  		"USA",     	"USA+N Minnesota: Duluth",
	"1219",     		  		"USA",     	"USA+NW Indiana: Gary (see 260, split 574, 260)",
	"1224",     		  		"USA",     	"USA+Northern NE Illinois: Evanston, Waukegan, Northbrook (overlay on 847, eff 1/5/2002)",
	"1225",     		  		"USA",     	"USA+Louisiana: Baton Rouge, New Roads, Donaldsonville, Albany, Gonzales, Greensburg, Plaquemine, Vacherie (split from 504)",
	"1228",     		  		"USA",     	"USA+S Mississippi (coastal areas, Biloxi, Gulfport; split from 601)",
	"1229",     		  		"USA",     	"USA+SW Georgia: Albany (split from 912; see also 478; perm 8/1/00)",
	"1231",     		  		"USA",     	"USA+W Michigan: Northwestern portion of lower Peninsula; Traverse City, Muskegon, Cheboygan, Alanson",
	"1234",     		  		"USA",     	"USA+NE Ohio: Canton, Akron (overlaid on 330; perm 10/30/00)",
	"1236",     		  		"USA",     	"USA+Virginia (region unknown) / Unassigned?",
	"1239",     		  		"USA",     	"USA+Florida (Lee, Collier, and Monroe Counties, excl the Keys; see 305; eff 3/11/02; mand 3/11/03)",
	"1240",     		  		"USA",     	"USA+W Maryland: Silver Spring, Frederick, Gaithersburg (overlay, see 301)",
	"1242",     		  		"Bahamas", 	"USA+Bahamas",
	"1246",     		  		"Barbados",	"USA+Barbados",
	"1248",     		  		"USA",     	"USA+Michigan: Oakland County (split from 810; see overlay 947)",
	"1249",     		  		"USA",     	"USA+Maryland: Gaithersburg area (?)",
	"1250",     		  		"Canada",     	"Canada+British Columbia (see 604)",
	"1251",     		  		"USA",     	"USA+S Alabama: Mobile and coastal areas, Jackson, Evergreen, Monroeville (split from 334, eff 6/18/01; see also 205, 256)",
	"1252",     		  		"USA",     	"USA+E North Carolina (Rocky Mount; split from 919)",
	"1253",     		  		"USA",     	"USA+Washington: South Tier - Tacoma, Federal Way (split from 206, see also 425; overlay 564)",
	"1254",     		  		"USA",     	"USA+Central Texas (Waco, Stephenville; split, see 817, 940)",
	"1256",     		  		"USA",     	"USA+E and N Alabama (Huntsville, Florence, Gadsden; split from 205; see also 334)",
	"1260",     		  		"USA",     	"USA+NE Indiana: Fort Wayne (see 219)",
	"1262",     		  		"USA",     	"USA+SE Wisconsin: counties of Kenosha, Ozaukee, Racine, Walworth, Washington, Waukesha (split from 414)",
	"1264",     		  		"Anguilla (Leeward-øyene)",      	"USA+Anguilla (split from 809)",
	"1267",     		  		"USA",     	"USA+SE Pennsylvania: Philadelphia (see 215)",
	"1268",     		  		"Antigua & Barbuda (Leeward-øyene)",      	"USA+Antigua and Barbuda (split from 809)",
	"1269",     		  		"USA",     	"USA+SW Michigan: Kalamazoo, Saugatuck, Hastings, Battle Creek, Sturgis to Lake Michigan (split from 616)",
	"1270",     		  		"USA",     	"USA+W Kentucky: Bowling Green, Paducah (split from 502)",
	"1276",     		  		"USA",     	"USA+S and SW Virginia: Bristol, Stuart, Martinsville (split from 540; perm 9/1/01, mand 3/16/02)",
	"1278",     		  		"USA",     	"USA+Michigan (overlaid on 734, SUSPENDED)",
	"1280",     		  		"USA",     	"USA+Maryland (region unknown)",
	"1281",     		  		"USA",     	"USA+Texas: Houston Metro (split 713; overlay 832)",
	"1282",     		  		"USA",     	"USA+Illinois (region unknown)",
	"1283",     		  		"USA",     	"USA+SW Ohio: Cincinnati (cancelled: overlaid on 513)",
	"1284",     		  		"Jomfruøyene - Brit." ,    	"USA+British Virgin Islands (split from 809)",
	"1289",     		  		"Canada",  	"Canada+S Cent. Ontario: Greater Toronto Area -- Durham, Halton, Hamilton-Wentworth, Niagara, Peel, York, and southern Simcoe County (excluding Toronto -- overlaid on 905, eff 6/9/01)",
	"1301",     		  		"USA",     	"USA+W Maryland: Silver Spring, Frederick, Camp Springs, Prince George's County (see 240)",
	"1302",     		  		"USA",     	"USA+Delaware",
	"1303",     		  		"USA",     	"USA+Central Colorado: Denver (see 970, also 720 overlay)",
	"1304",     		  		"USA",     	"USA+West Virginia",
	"1305",     		  		"USA",     	"USA+SE Florida: Miami, the Keys (see 786, 954; 239)",
	"1306",     		  		"Canada",  	"Canada+Saskatchewan",
	"1307",     		  		"USA",     	"USA+Wyoming",
	"1308",     		  		"USA",     	"USA+W Nebraska: North Platte",
	"1309",     		  		"USA",     	"USA+W Cent. Illinois: Peoria",
	"1310",     		  		"USA",     	"USA+S California: Beverly Hills, West Hollywood, West Los Angeles (see split 562; overlay 424 -- approval denied)",
	"1311",     		  		"USA",     	"USA+Reserved for special applications",
	"1312",     		  		"USA",     	"USA+Illinois: Chicago (downtown only -- in the loop; see 773; overlay 872)",
	"1313",     		  		"USA",     	"USA+Michigan: Detroit and suburbs (see 734, overlay 679)",
	"1314",     		  		"USA",     	"USA+SE Missouri: St Louis city and parts of the metro area only (see 573, 636, overlay 557)",
	"1315",     		  		"USA",     	"USA+N Cent. New York: Syracuse",
	"1316",     		  		"USA",     	"USA+S Kansas: Wichita (see split 620)",
	"1317",     		  		"USA",     	"USA+Cent. Indiana: Indianapolis (see 765)",
	"1318",     		  		"USA",     	"USA+N Louisiana: Shreveport, Ruston, Monroe, Alexandria (see split 337)",
	"1319",     		  		"USA",     	"USA+E Iowa: Cedar Rapids (see split 563)",
	"1320",     		  		"USA",     	"USA+Cent. Minnesota: Saint Cloud (rural Minn, excl St. Paul/Minneapolis)",
	"1321",     		  		"USA",     	"USA+Florida: Brevard County, Cape Canaveral area; Metro Orlando (split from 407)",
	"1323",     		  		"USA",     	"USA+S California: Los Angeles (outside downtown: Hollywood; split from 213)",
	"1325",     		  		"USA",     	"USA+Central Texas: Abilene, Sweetwater, Snyder, San Angelo (split from 915)",
	"1327",     		  		"USA",     	"USA+Kentucky: Maceo",
	"1330",     		  		"USA",     	"USA+NE Ohio: Akron, Canton, Youngstown; Mahoning County, parts of Trumbull/Warren counties (see splits 216, 440, overlay 234)",
	"1331",     		  		"USA",     	"USA+W NE Illinois, western suburbs of Chicago (part of what used to be 708; overlaid on 630; perm NONE, mand t.b.a.)",
	"1334",     		  		"USA",     	"USA+S Alabama: Auburn/Opelika, Montgomery and coastal areas (part of what used to be 205; see also 256, split 251)",
	"1336",     		  		"USA",     	"USA+Cent. North Carolina: Greensboro (split from 910)",
	"1337",     		  		"USA",     	"USA+SW Louisiana: Lake Charles, Lafayette (see split 318)",
	"1339",     		  		"USA",     	"USA+Massachusetts: Boston surburbs, to the south and west (see splits 617, 508; overlaid on 781, eff 5/2/2001)",
	"1340",     		  		"USA",     	"USA+US Virgin Islands (see also 809)",
	"1340",     		  		"Jomfruøyene - US" ,    	"Virgin Islands",
	"1345",     		  		"Cayman-øyene",    	"USA+Cayman Islands",
	"1347",     		  		"USA",     	"USA+New York (overlay for 718: NYC area, except Manhattan)",
	"1351",     		  		"USA",     	"USA+Massachusetts: north of Boston to NH, 508, and 781 (overlaid on 978, eff 4/2/2001)",
	"1352",     		  		"USA",     	"USA+Florida: Gainesville area, Ocala, Crystal River (split from 904)",
	"1353",     		  		"USA",     	"USA+Wisconsin (region unknown)",
	"1354",     		  		"Canada",  	"Canada+(region unknown)",
	"1358",     		  		"USA",     	"USA+Pennsylvannia (region unknown)",
	"1360",     		  		"USA",     	"USA+W Washington State: Olympia, Bellingham (except Seattle area; part of what used to be 206; see overlay 564)",
	"1361",     		  		"USA",     	"USA+S Texas: Corpus Christi (split from 512; eff 2/13/99)",
	"1369",     		  		"USA",     	"USA+Solano County (perm 12/02/00, mand 06/02/01)",
	"1380",     		  		"USA",     	"USA+Ohio (region unknown)",
	"1381",     		  		"USA",     	"USA+Virginia (region unknown)",
	"1383",     		  		"USA",     	"USA+Maine (region unknown)",
	"1385",     		  		"USA",     	"USA+Utah: Salt Lake City Metro (split from 801, eff 3/30/02 POSTPONED; see also 435)",
	"1386",     		  		"USA",     	"USA+N central Florida: Lake City (split from 904, perm 2/15/01, mand 11-05-01)",
	"1401",     		  		"USA",     	"USA+Rhode Island",
	"1402",     		  		"USA",     	"USA+E Nebraska: Omaha, Lincoln",
	"1403",     		  		"Canada",  	"Canada+Southern Alberta (see 780, 867)",
	"1404",     		  		"USA",     	"USA+N Georgia: Atlanta and suburbs (see overlay 678, split 770)",
	"1405",     		  		"USA",     	"USA+W Oklahoma: Oklahoma City (see 580)",
	"1406",     		  		"USA",     	"USA+Montana",
	"1407",     		  		"USA",     	"USA+Central Florida: Metro Orlando (see overlay 689, eff 7/02; split 321)",
	"1408",     		  		"USA",     	"USA+Cent. Coastal California: San Jose (see overlay 669)",
	"1409",     		  		"USA",     	"USA+SE Texas: Galveston, Port Arthur (splits 936, 979)",
	"1410",     		  		"USA",     	"USA+E Maryland: Baltimore, Annapolis, Chesapeake Bay area, Ocean City (see 443)",
	"1411",     		  		"USA",     	"USA+Reserved for special applications",
	"1412",     		  		"USA",     	"USA+W Pennsylvania: Pittsburgh (see split 724, overlay 878)",
	"1413",     		  		"USA",     	"USA+W Massachusetts: Springfield",
	"1414",     		  		"USA",     	"USA+SE Wisconsin: Milwaukee County (see splits 920, 262)",
	"1415",     		  		"USA",     	"USA+California: San Francisco County and Marin County on the north side of the Golden Gate Bridge, extending north to Sonoma County (see 650)",
	"1416",     		  		"Canada",  	"Canada+S Cent. Ontario: Toronto (see overlay 647, eff 3/5/01)",
	"1417",     		  		"USA",     	"USA+SW Missouri: Springfield",
	"1418",     		  		"Canada",  	"Canada+NE Quebec: Quebec",
	"1419",     		  		"USA",     	"USA+NW Ohio: Toledo (see overlay 567, perm 1/1/02)",
	"1420",     		  		"USA",     	"USA+Wisconsin (region unknown)",
	"1423",     		  		"USA",     	"USA+E Tennessee, except Knoxville metro area: Chattanooga, Bristol, Johnson City, Kingsport, Greeneville (see split 865; part of what used to be 615)",
	"1424",     		  		"USA",     	"USA+S California: Los Angeles (see split 562; overlaid on 310 PENDING)",
	"1425",     		  		"USA",     	"USA+Washington: North Tier - Everett, Bellevue (split from 206, see also 253; overly 564)",
	"1430",     		  		"USA",     	"USA+NE Texas: Tyler (overlaid on 903, eff 7/20/02)",
	"1432",     		  		"USA",     	"USA+W Texas: Big Spring, Midland, Odessa (split from 915, eff 4/5/2003)",
	"1434",     		  		"USA",     	"USA+E Virginia: Charlottesville, Lynchburg, Danville, South Boston, and Emporia (split from 804, eff 6/1/01; see also 757)",
	"1435",     		  		"USA",     	"USA+Rural Utah outside Salt Lake City metro (see split 801)",
	"1438",     		  		"Canada",  	"Canada+SW Quebec: Montreal city (overlaid on 514, [delayed until 2005] eff 10/10/03, mand 2/7/04)",
	"1440",     		  		"USA",     	"USA+Ohio: Cleveland metro area, excluding Cleveland (split from 216, see also 330)",
	"1441",     		  		"Bermuda", 	"USA+Bermuda (part of what used to be 809)",
	"1442",     		  		"USA",     	"USA+Far north suburbs of San Diego (Oceanside, Escondido, SUSPENDED -- originally perm 10/21/00, mand 04/14/01)",
	"1443",     		  		"USA",     	"USA+E Maryland: Baltimore, Annapolis, Chesapeake Bay area, Ocean City (overlaid on 410)",
	"1445",     		  		"USA",     	"USA+SE Pennsylvania: Philadelphia (overlaid on 215, eff 5/1/01; see also 267)",
	"1450",     		  		"Canada",  	"Canada+Southeastern Quebec; suburbs outside metro Montreal",
	"1456",     		  		"USA",     	"USA+Inbound International",
	"1464",     		  		"USA",     	"USA+Illinois: south suburbs of Chicago (see 630; overlaid on 708)",
	"1469",     		  		"USA",     	"USA+Texas: Dallas Metro (overlays 214/972)",
	"1470",     		  		"USA",     	"USA+Georgia: Greater Atlanta Metropolitan Area (overlaid on 404/770/678; mand 9/2/01)",
	"1473",     		  		"Grenada (Winward-øyene)", 	"Grenada/Carricou",
	"1475",     		  		"USA",     	"USA+Connecticut: New Haven, Greenwich, southwestern (postponed; was perm 01/06/01; mand 03/01/01???)",
	"1478",     		  		"USA",     	"USA+Central Georgia: Macon (split from 912; see also 229; perm 08/01/00; mand 08/01/01)",
	"1479",     		  		"USA",     	"USA+NW Arkansas: Fayetteville, Springdale, Bentonville (split from 501, perm 01/19/02, mand 07/20/02)",
	"1480",     		  		"USA",     	"USA+Arizona: East Phoenix (see 520; also Phoenix split 602, 623)",
	"1484",     		  		"USA",     	"USA+SE Pennsylvania: Allentown, Bethlehem, Reading, West Chester, Norristown (see 610)",
	"1500",     		  		"USA",     	"USA+Personal Communication Service",
	"1501",     		  		"USA",     	"USA+Central Arkansas: Little Rock, Hot Springs, Conway (see split 479)",
	"1502",     		  		"USA",     	"USA+N Central Kentucky: Louisville (see 270)",
	"1503",     		  		"USA",     	"USA+Oregon (see 541, 971)",
	"1504",     		  		"USA",     	"USA+E Louisiana: New Orleans metro area (see splits 225, 985)",
	"1505",     		  		"USA",     	"USA+New Mexico",
	"1506",     		  		"Canada",  	"Canada+New Brunswick",
	"1507",     		  		"USA",     	"USA+S Minnesota: Rochester, Mankato, Worthington",
	"1508",     		  		"USA",     	"USA+Cent. Massachusetts: Framingham; Cape Cod (see split 978, overlay 774)",
	"1509",     		  		"USA",     	"USA+E Washington state: Spokane",
	"1510",     		  		"USA",     	"USA+California: Oakland, East Bay (see 925)",
	"1511",     		  		"USA",     	"USA+Nationwide travel information",
	"1512",     		  		"USA",     	"USA+S Texas: Austin (see split 361; overlay 737, perm 11/10/01)",
	"1513",     		  		"USA",     	"USA+SW Ohio: Cincinnati (see split 937; overlay 283 cancelled)",
	"1514",     		  		"Canada",  	"Canada+SW Quebec: Montreal city (see overlay 438, eff 10/10/03, mand 2/7/04)",
	"1515",     		  		"USA",     	"USA+Cent. Iowa: Des Moines (see split 641)",
	"1516",     		  		"USA",     	"USA+New York: Nassau County, Long Island; Hempstead (see split 631)",
	"1517",     		  		"USA",     	"USA+Cent. Michigan: Lansing (see split 989)",
	"1518",     		  		"USA",     	"USA+NE New York: Albany",
	"1519",     		  		"Canada",  	"Canada+SW Ontario: Windsor",
	"1520",     		  		"USA",     	"USA+SE Arizona: Tucson area (split from 602; see split 928)",
	"1530",     		  		"USA",     	"USA+NE California: Eldorado County, excluding Eldorado Hills: Auburn, Chico, Redding, So. Lake Tahoe, Marysville, Nevada City/Grass Valley (split from 916)",
	"1540",     		  		"USA",     	"USA+Northern Virginia: Shenandoah and Roanoke valleys: Fredericksburg, Harrisonburg, Roanoke, Salem, Lexington and nearby areas (see split 276; split from 703)",
	"1541",     		  		"USA",     	"USA+Oregon: Eugene, Medford (split from 503; 503 retains NW part [Portland/Salem], all else moves to 541; eastern oregon is UTC-7)",
	"1546",     		  		"USA",     	"USA+E Michigan: Flint, Pontiac (overlaid on 810, perm 9/22/01; see also 248)",
	"1551",     		  		"USA",     	"USA+N New Jersey: Jersey City, Hackensack (overlaid on 201)",
	"1555",     		  		"USA",     	"USA+eserved for directory assistance applications",
	"1557",     		  		"USA",     	"USA+SE Missouri: St Louis metro area only (cancelled: overlaid on 314)",
	"1559",     		  		"USA",     	"USA+Central California: Fresno (split from 209)",
	"1561",     		  		"USA",     	"USA+S. Central Florida: Palm Beach County (West Palm Beach, Boca Raton, Vero Beach; see split 772, eff 2/11/02; mand 11/11/02)",
	"1562",     		  		"USA",     	"USA+California: Long Beach (split from 310 Los Angeles)",
	"1563",     		  		"USA",     	"USA+E Iowa: Davenport, Dubuque (split from 319, eff 3/25/01)",
	"1564",     		  		"USA",     	"USA+W Washington State: Olympia, Bellingham (overlaid on 360; perm 02/03/01; mand postponed? see also 206, 253, 425)",
	"1567",     		  		"USA",     	"USA+NW Ohio: Toledo (overlaid on 419, perm 1/1/02)",
	"1570",     		  		"USA",     	"USA+NE and N Central Pennsylvania: Wilkes-Barre, Scranton (see 717)",
	"1571",     		  		"USA",     	"USA+Northern Virginia: Arlington, McLean, Tysons Corner (to be overlaid on 703 3/1/2000; see earlier split 540)",
	"1573",     		  		"USA",     	"USA+SE Missouri: excluding St Louis metro area, includes Central/East Missouri, area between St. Louis and Kansas City",
	"1574",     		  		"USA",     	"USA+N Indiana: Elkhart, South Bend (split from 219)",
	"1580",     		  		"USA",     	"USA+W Oklahoma (rural areas outside Oklahoma City; split from 405)",
	"1585",     		  		"USA",     	"USA+NW New York: Rochester (split from 716)",
	"1586",     		  		"USA",     	"USA+Michigan: Macomb County (split from 810; perm 9/22/01, mand 3/23/02)",
	"1590",     		  		"USA",     	"USA+French West Indies Carribean Islands: St. Barthelemy (French), St. Martin (French) (see split 599)",
	"1599",     		  		"USA",     	"USA+Dutch West Indies Carribean Islands: St. Maarten (split from 590)",
	"1600",     		  		"Canada",  	"Canada+Canadian Services",
	"1601",     		  		"USA",     	"USA+Mississippi: Meridian, Jackson area (see splits 228, 662)",
	"1602",     		  		"USA",     	"USA+Arizona: Phoenix (see 520; also Phoenix split 480, 623)",
	"1603",     		  		"USA",     	"USA+New Hampshire",
	"1604",     		  		"Canada",  	"Canada+British Columbia: Greater Vancouver (overlay 778, perm 11/3/01; see 250)",
	"1605",     		  		"USA",     	"USA+South Dakota",
	"1606",     		  		"USA",     	"USA+E Kentucky: area east of Frankfort: Ashland (see 859)",
	"1607",     		  		"USA",     	"USA+S Cent. New York: Ithaca, Binghamton; Catskills",
	"1608",     		  		"USA",     	"USA+SW Wisconsin: Madison",
	"1609",     		  		"USA",     	"USA+S New Jersey: Trenton (see 856)",
	"1610",     		  		"USA",     	"USA+SE Pennsylvania: Allentown, Bethlehem, Reading, West Chester, Norristown (see overlays 484, 835)",
	"1611",     		  		"USA",     	"USA+Reserved for special applications",
	"1612",     		  		"USA",     	"USA+Cent. Minnesota: Minneapolis (split from St. Paul, see 651; see splits 763, 952)",
	"1613",     		  		"Canada",  	"Canada+SE Ontario: Ottawa",
	"1614",     		  		"USA",     	"USA+SE Ohio: Columbus",
	"1615",     		  		"USA",     	"USA+Northern Middle Tennessee: Nashville metro area (see 423, 931)",
	"1616",     		  		"USA",     	"USA+W Michigan: Holland, Grand Haven, Greenville, Grand Rapids, Ionia (see split 269)",
	"1617",     		  		"USA",     	"USA+Massachusetts: greater Boston (see overlay 857)",
	"1618",     		  		"USA",     	"USA+S Illinois: Centralia",
	"1619",     		  		"USA",     	"USA+S California: San Diego (see split 760; overlay 858, 935)",
	"1620",     		  		"USA",     	"USA+S Kansas: Wichita (split from 316; perm 2/3/01)",
	"1623",     		  		"USA",     	"USA+Arizona: West Phoenix (see 520; also Phoenix split 480, 602)",
	"1626",     		  		"USA",     	"USA+E S California: Pasadena (split from 818 Los Angeles)",
	"1627",     		  		"USA",     	"USA+Napa, Sonoma counties (perm 10/13/01, mand 04/13/02)",
	"1628",     		  		"USA",     	"USA+(Region unknown; perm 10/21/00)",
	"1630",     		  		"USA",     	"USA+W NE Illinois, western suburbs of Chicago (part of what used to be 708; overlay 331)",
	"1631",     		  		"USA",     	"USA+New York: Suffolk County, Long Island; Huntington, Riverhead (split 516)",
	"1636",     		  		"USA",     	"USA+Missouri: W St. Louis metro area of St. Louis county, St. Charles County, Jefferson County area south (between 314 and 573)",
	"1641",     		  		"USA",     	"USA+Iowa: Mason City, Marshalltown, Creston, Ottumwa (split from 515; perm 07/09/00)",
	"1646",     		  		"USA",     	"USA+New York (overlay 212/917) NYC: Manhattan only",
	"1647",     		  		"Canada",  	"Canada+S Cent. Ontario: Toronto (overlaid on 416; eff 3/5/01)",
	"1649",     		  		"Turks- & Caicosøyene",   	"USA+Turks & Caicos Islands",
	"1650",     		  		"USA",     	"USA+California: Peninsula south of San Francisco -- San Mateo County, parts of Santa Clara County (split from 415)",
	"1651",     		  		"USA",     	"USA+Cent. Minnesota: St. Paul (split from Minneapolis, see 612)",
	"1657",     		  		"USA",     	"USA+California: North and Central Orange County (overlaid on 714; perm 10/7/00)",
	"1660",     		  		"USA",     	"USA+N Missouri (split from 816)",
	"1661",     		  		"USA",     	"USA+California: N Los Angeles, Mckittrick, Mojave, Newhall, Oildale, Palmdal, Taft, Tehachapi, Bakersfield, Earlimart, Lancaster (split from 805)",
	"1662",     		  		"USA",     	"USA+N Mississippi: Tupelo, Grenada (split from 601)",
	"1664",     		  		"Montserrat (Leeward-øyene)",      	"USA+Montserrat (split from 809)",
	"1669",     		  		"USA",     	"USA+Cent. Coastal California: San Jose (rejected was: overlaid on 408)",
	"1670",     		  		"Saipan",  	"North Mariana Islands (Saipan)",
	"1671",     		  		"USA",     	"USA+Guam",
	"1678",     		  		"USA",     	"USA+N Georgia: metropolitan Atlanta (overlay; see 404, 770)",
	"1679",     		  		"USA",     	"USA+Michigan: Dearborn area (overlaid on 313; perm 2/3/01)",
	"1682",     		  		"USA",     	"USA+Texas: Fort Worth areas (perm 10/7/00, mand 12/9/00)",
	"1684",     		  		"USA",     	"USA+American Samoa",
	"1689",     		  		"USA",     	"USA+Central Florida: Metro Orlando (see overlay 321; overlaid on 407, eff 7/02)",
	"1700",     		  		"USA",     	"USA+Interexchange Carrier Services",
	"1701",     		  		"USA",     	"USA+North Dakota",
	"1702",     		  		"USA",     	"USA+Nevada: Clark County, incl Las Vegas (see 775)",
	"1703",     		  		"USA",     	"USA+Northern Virginia: Arlington, McLean, Tysons Corner (see split 540; overlay 571)",
	"1704",     		  		"USA",     	"USA+W North Carolina: Charlotte (see split 828, overlay 980)",
	"1705",     		  		"Canada",  	"Canada+NW Ontario: Sault Ste. Marie/N Ontario: N Bay, Sudbury",
	"1706",     		  		"USA",     	"USA+N Georgia: Columbus, Augusta",
	"1707",     		  		"USA",     	"USA+NW California: Santa Rosa, Napa, Vallejo, American Canyon, Fairfield",
	"1708",     		  		"USA",     	"USA+Illinois: southern and western suburbs of Chicago (see 630; overlay 464)",
	"1709",     		  		"Canada",  	"Canada+Newfoundland",
	"1710",     		  		"USA",     	"USA+S Government",
	"1711",     		  		"USA",     	"USA+Telecommunications Relay Services",
	"1712",     		  		"USA",     	"USA+W Iowa: Council Bluffs",
	"1713",     		  		"USA",     	"USA+Mid SE Texas: central Houston (split, 281; overlay 832)",
	"1714",     		  		"USA",     	"USA+North and Central Orange County (see split 949; overlay 657)",
	"1715",     		  		"USA",     	"USA+N Wisconsin: Eau Claire, Wausau, Superior",
	"1716",     		  		"USA",     	"USA+NW New York: Buffalo (see split 585)",
	"1717",     		  		"USA",     	"USA+E Pennsylvania: Harrisburg (see split 570)",
	"1718",     		  		"USA",     	"USA+New York City Metro Area, New York (Queens, Staten Island, The Bronx, and Brooklyn; see 212, 347)",
	"1719",     		  		"USA",     	"USA+SE Colorado: Pueblo, Colorado Springs",
	"1720",     		  		"USA",     	"USA+Central Colorado: Denver (overlaid on 303)",
	"1724",     		  		"USA",     	"USA+SW Pennsylvania (areas outside metro Pittsburgh; split from 412)",
	"1727",     		  		"USA",     	"USA+Florida Tampa Metro: Saint Petersburg, Clearwater (Pinellas and parts of Pasco County; split from 813)",
	"1731",     		  		"USA",     	"USA+W Tennessee: outside Memphis metro area (split from 901, perm 2/12/01, mand 9/17/01)",
	"1732",     		  		"USA",     	"USA+Cent. New Jersey: Toms River, New Brunswick, Bound Brook (see overlay 848)",
	"1734",     		  		"USA",     	"USA+SE Michigan: west and south of Detroit -- Ann Arbor, Monroe (split from 313)",
	"1737",     		  		"USA",     	"USA+S Texas: Austin (overlaid on 512, suspended; see also 361)",
	"1740",     		  		"USA",     	"USA+SE Ohio (rural areas outside Columbus; split from 614)",
	"1747",     		  		"USA",     	"USA+S California: Los Angeles, Agoura Hills, Calabasas, Hidden Hills, and Westlake Village (see 818; implementation suspended)",
	"1752",     		  		"USA",     	"USA+California: W San Bernardino County and E Los Angeles County: Ontario, Pomona, Chino, San Bernardino (overlaid on northern 909; perm 2/10/01)",
	"1754",     		  		"USA",     	"USA+Florida: Broward County area, incl Ft. Lauderdale (overlaid on 954; perm 8/1/01, mand 9/1/01)",
	"1757",     		  		"USA",     	"USA+E Virginia: Tidewater / Hampton Roads area -- Norfolk, Virginia Beach, Chesapeake, Portsmouth, Hampton, Newport News, Suffolk (part of what used to be 804)",
	"1758",     		  		"St. Lucia",      	"USA+St. Lucia (split from 809)",
	"1760",     		  		"USA",     	"USA+California: San Diego North County to Sierra Nevada (split from 619)",
	"1763",     		  		"USA",     	"USA+Minnesota: Minneapolis metro area (split from 612; see also 952)",
	"1765",     		  		"USA",     	"USA+Indiana: outside Indianapolis (split from 317)",
	"1767",     		  		"Dominica",	"USA+Dominica (split from 809)",
	"1770",     		  		"USA",     	"USA+Georgia: Atlanta suburbs: outside of I-285 ring road (part of what used to be 404; see also overlay 678)",
	"1772",     		  		"USA",     	"USA+S. Central Florida: St. Lucie, Martin, and Indian River counties (split from 561; eff 2/11/02; mand 11/11/02)",
	"1773",     		  		"USA",     	"USA+Illinois: city of Chicago, outside the loop (see 312; overlay 872)",
	"1774",     		  		"USA",     	"USA+Cent. Massachusetts: Framingham; Cape Cod (see split 978, overlaid on 508, eff 4/2/2001)",
	"1775",     		  		"USA",     	"USA+Nevada: Reno (all of NV except Clark County area; see 702)",
	"1778",     		  		"Canada",  	"Canada+British Columbia: Greater Vancouver (overlaid on 604, per 11/3/01; see also 250)",
	"1780",     		  		"Canada",  	"Canada+Northern Alberta, north of Lacombe (see 403)",
	"1781",     		  		"USA",     	"USA+Massachusetts: Boston surburbs, to the north and west (see splits 617, 508; overlay 339)",
	"1784",     		  		"St. Vincent og Grenadinene",      	"USA+St. Vincent & Grenadines (split from 809)",
	"1785",     		  		"USA",     	"USA+N & W Kansas: Topeka (split from 913)",
	"1786",     		  		"USA",     	"USA+SE Florida, Monroe County (Miami; overlaid on 305)",
	"1787",     		  		"Puerto Rico",    	"Puerto Rico",
	"1800",     		  		"USA",     	"USA+US/Canada toll free (see 888, 877, 866, 855, 844, 833, 822)",
	"1801",     		  		"USA",     	"USA+Utah: Salt Lake City Metro (see split 385, eff 3/30/02; see also split 435)",
	"1802",     		  		"USA",     	"USA+Vermont",
	"1803",     		  		"USA",     	"USA+South Carolina: Columbia, Aiken, Sumter (see 843, 864)",
	"1804",     		  		"USA",     	"USA+E Virginia: Richmond (see splits 757, 434)",
	"1805",     		  		"USA",     	"USA+S Cent. and Cent. Coastal California: Ventura County, Santa Barbara County: San Luis Obispo, Thousand Oaks, Carpinteria, Santa Barbara, Santa Maria, Lompoc, Santa Ynez Valley / Solvang (see 661 split)",
	"1806",     		  		"USA",     	"USA+Panhandle Texas: Amarillo, Lubbock",
	"1807",     		  		"Canada",  	"Canada+W Ontario: Thunder Bay",
	"1808",     		  		"USA",     	"USA+Hawaii",
	"1809",     		  		"Den dominikanske republikken",	"USA+Dominican Republic (see splits 264, 268, 284, 340, 441, 473, 664, 758, 767, 784, 868, 876)",
	"1810",     		  		"USA",     	"USA+E Michigan: Flint, Pontiac (see 248; overlay 546, split 586)",
	"1811",     		  		"USA",     	"USA+Reserved for special applications",
	"1812",     		  		"USA",     	"USA+S Indiana: Evansville",
	"1813",     		  		"USA",     	"USA+SW Florida: Tampa Metro (splits 727 St. Petersburg, Clearwater, and 941 Sarasota)",
	"1814",     		  		"USA",     	"USA+Cent. Pennsylvania: Erie",
	"1815",     		  		"USA",     	"USA+NW Illinois: Rockford, Kankakee",
	"1816",     		  		"USA",     	"USA+N Missouri: Kansas City (see split 660, overlay 975)",
	"1817",     		  		"USA",     	"USA+N Cent. Texas: Fort Worth area (see 254, 940)",
	"1818",     		  		"USA",     	"USA+S California: Los Angeles: San Fernando Valley (see 213, 310, 562, 626, 747)",
	"1819",     		  		"Canada",     	"USA+NW Quebec: Trois Rivieres (see 867)",
	"1822",     		  		"USA",     	"USA+US/Canada toll free (proposed, may not be in use yet)",
	"1828",     		  		"USA",     	"USA+W North Carolina: Asheville (split from 704)",
	"1830",     		  		"USA",     	"USA+Texas: region surrounding San Antonio (split from 210)",
	"1831",     		  		"USA",     	"USA+California: central coast area from Santa Cruz through Monterey County",
	"1832",     		  		"USA",     	"USA+Texas: Houston (overlay 713/281)",
	"1833",     		  		"USA",     	"USA+US/Canada toll free (proposed, may not be in use yet)",
	"1835",     		  		"USA",     	"USA+SE Pennsylvania: Allentown, Bethlehem, Reading, West Chester, Norristown (overlaid on 610, eff 5/1/01; see also 484)",
	"1836",     		  		"USA",     	"USA+Florida (region unknown)",
	"1843",     		  		"USA",     	"USA+South Carolina, coastal area: Charleston, Beaufort, Myrtle Beach (split from 803)",
	"1844",     		  		"USA",     	"USA+US/Canada toll free (proposed, may not be in use yet)",
	"1845",     		  		"USA",     	"USA+New York: Poughkeepsie; Nyack, Nanuet, Valley Cottage, New City, Putnam, Dutchess, Rockland, Orange, Ulster and parts of Sullivan counties in New York's lower Hudson Valley and Delaware County in the Catskills (see 914; perm 6/5/2000)",
	"1847",     		  		"USA",     	"USA+Northern NE Illinois: northwestern suburbs of chicago (Evanston, Waukegan, Northbrook; see overlay 224)",
	"1848",     		  		"USA",     	"USA+Cent. New Jersey: Toms River, New Brunswick, Bound Brook (see overlay 732)",
	"1850",     		  		"USA",     	"USA+Florida panhandle, from east of Tallahassee to Pensacola (split from 904); western panhandle (Pensacola, Panama City) are UTC-6",
	"1855",     		  		"USA",     	"USA+US/Canada toll free (proposed, may not be in use yet)",
	"1856",     		  		"USA",     	"USA+SW New Jersey: greater Camden area, Mt Laurel (split from 609)",
	"1857",     		  		"USA",     	"USA+Massachusetts: greater Boston (overlaid on 617, eff 4/2/2001)",
	"1858",     		  		"USA",     	"USA+S California: San Diego (see split 760; overlay 619, 935)",
	"1859",     		  		"USA",     	"USA+N and Central Kentucky: Lexington; suburban KY counties of Cincinnati OH metro area; Covington, Newport, Ft. Thomas, Ft. Wright, Florence (split from 606)",
	"1860",     		  		"USA",     	"USA+Connecticut: areas outside of Fairfield and New Haven Counties (split from 203, overlay 959)",
	"1861",     		  		"USA",     	"USA+SW Florida: Sarasota (?) (see 863, 941)",
	"1862",     		  		"USA",     	"USA+N New Jersey: Newark Paterson Morristown (overlaid on 973)",
	"1863",     		  		"USA",     	"USA+Florida: Polk County (split from 941)",
	"1864",     		  		"USA",     	"USA+South Carolina, upstate area: Greenville, Spartanburg (split from 803)",
	"1865",     		  		"USA",     	"USA+E Tennessee: Knoxville, Knox and adjacent counties (split from 423; part of what used to be 615)",
	"1866",     		  		"USA",     	"USA+US/Canada toll free",
	"1867",     		  		"Canada",  	"Canada+Yukon, Northwest Territories, Nunavut (split from 403/819)",
	"1868",     		  		"Trinidad & Tobago",    	"Trinidad and Tobago",
	"1869",     		  		"St. Christopher og Nevis",      	"USA+St. Kitts & Nevis",
	"1870",     		  		"USA",     	"USA+Arkansas: areas outside of west/central AR: Jonesboro, etc",
	"1871",     		  		"USA",     	"USA+California: La Habra, Fullerton",
	"1872",     		  		"USA",     	"USA+Illinois: Chicago (downtown only -- in the loop; see 773; overlaid on 312 and 773)",
	"1876",     		  		"Jamaica", 	"USA+Jamaica (split from 809)",
	"1877",     		  		"USA",     	"USA+US/Canada toll free",
	"1878",     		  		"USA",     	"USA+Pittsburgh, New Castle (overlaid on 412, perm 8/17/01, mand t.b.a.)",
	"1880",     		  		"USA",     	"USA+Paid Toll-Free Service",
	"1881",     		  		"USA",     	"USA+Paid Toll-Free Service",
	"1882",     		  		"USA",     	"USA+Paid Toll-Free Service",
	"1888",     		  		"USA",     	"USA+US/Canada toll free",
	"1898",     		  		"USA",     	"USA+VoIP service",
	"1900",     		  		"USA",     	"USA+S toll calls -- prices vary with the number called",
	"1901",     		  		"USA",     	"USA+W Tennessee: Memphis metro area (see 615, 931, split 731)",
	"1902",     		  		"Canada",  	"Canada+Nova Scotia, Prince Edward Island",
	"1903",     		  		"USA",     	"USA+NE Texas: Tyler (see overlay 430, eff 7/20/02)",
	"1904",     		  		"USA",     	"USA+N Florida: Jacksonville (see splits 352, 386, 850)",
	"1905",     		  		"Canada",  	"Canada+S Cent. Ontario: Greater Toronto Area -- Durham, Halton, Hamilton-Wentworth, Niagara, Peel, York, and southern Simcoe County (excluding Toronto -- see overlay 289 [eff 6/9/01], splits 416, 647)",
	"1906",     		  		"USA",     	"USA+Upper Peninsula Michigan: Sault Ste. Marie, Escanaba, Marquette",
	"1907",     		  		"USA",     	"USA+Alaska",
	"1908",     		  		"USA",     	"USA+Cent. New Jersey: Elizabeth, Basking Ridge, Somerville, Bridgewater",
	"1909",     		  		"USA",     	"USA+California: Inland empire: San Bernardino (see overlay 752, split 951), Riverside",
	"1910",     		  		"USA",     	"USA+S Cent. North Carolina: Fayetteville, Wilmington (see 336)",
	"1911",     		  		"USA",     	"USA+Emergency",
	"1912",     		  		"USA",     	"USA+SE Georgia: Savannah (see splits 229, 478)",
	"1913",     		  		"USA",     	"USA+Kansas: Kansas City area (see 785)",
	"1914",     		  		"USA",     	"USA+S New York: Westchester County (see 845)",
	"1915",     		  		"USA",     	"USA+W Texas: El Paso (see splits 325 eff 4/5/03; 432, eff 4/5/2003)",
	"1916",     		  		"USA",     	"USA+NE California: Sacramento, Walnut Grove, Lincoln, Newcastle and El Dorado Hills (split to 530)",
	"1917",     		  		"USA",     	"USA+New York: New York City (cellular, see 646)",
	"1918",     		  		"USA",     	"USA+E Oklahoma: Tulsa",
	"1919",     		  		"USA",     	"USA+E North Carolina: Raleigh (see split 252, overlay 984)",
	"1920",     		  		"USA",     	"USA+NE Wisconsin: Appleton, Green Bay, Sheboygan, Fond du Lac (from Beaver Dam NE to Oshkosh, Appleton, and Door County; part of what used to be 414)",
	"1925",     		  		"USA",     	"USA+California: Contra Costa area: Antioch, Concord, Pleasanton, Walnut Creek (split from 510)",
	"1928",     		  		"USA",     	"USA+Central and Northern Arizona: Prescott, Flagstaff, Yuma (split from 520)",
	"1931",     		  		"USA",     	"USA+Middle Tennessee: semi-circular ring around Nashville (split from 615)",
	"1935",     		  		"USA",     	"USA+S California: San Diego (see split 760; overlay 858, 619; on hold)",
	"1936",     		  		"USA",     	"USA+SE Texas: Conroe, Lufkin, Nacogdoches, Crockett (split from 409, see also 979)",
	"1937",     		  		"USA",     	"USA+SW Ohio: Dayton (part of what used to be 513)",
	"1939",     		  		"USA",     	"USA+Puerto Rico (overlaid on 787, perm 8/1/01)",
	"1940",     		  		"USA",     	"USA+N Cent. Texas: Denton, Wichita Falls (split from 254, 817)",
	"1941",     		  		"USA",     	"USA+SW Florida: Sarasota and Manatee counties (part of what used to be 813; see split 863)",
	"1947",     		  		"USA",     	"USA+Michigan: Oakland County (overlays 248, perm 5/5/01)",
	"1949",     		  		"USA",     	"USA+California: S Coastal Orange County (split from 714)",
	"1951",     		  		"USA",     	"USA+California: W Riverside County (split from 909; eff 7/17/04)",
	"1952",     		  		"USA",     	"USA+Minnesota: Minneapolis metro area, Bloomington (split from 612; see also 763)",
	"1954",     		  		"USA",     	"USA+Florida: Broward County area, incl Ft. Lauderdale (part of what used to be 305, see overlay 754)",
	"1956",     		  		"USA",     	"USA+Texas: Valley of Texas area; Harlingen, Laredo (split from 210)",
	"1957",     		  		"USA",     	"USA+New Mexico (pending; region unknown)",
	"1959",     		  		"USA",     	"USA+Connecticut: Hartford, New London (postponed; was overlaid on 860 perm 1/6/01; mand 3/1/01???)",
	"1969",     		  		"USA",     	"USA+Maryland: Severn area (eff ???)",
	"1970",     		  		"USA",     	"USA+N and W Colorado (part of what used to be 303)",
	"1971",     		  		"USA",     	"USA+Oregon: Metropolitan Portland, Salem/Keizer area, incl Cricket Wireless (see 503; perm 10/1/00)",
	"1972",     		  		"USA",     	"USA+Texas: Dallas Metro (overlays 214/469)",
	"1973",     		  		"USA",     	"USA+N New Jersey: Newark Paterson Morristown (see overlay 862; split from 201)",
	"1975",     		  		"USA",     	"USA+N Missouri: Kansas City (overlaid on 816)",
	"1976",     		  		"USA",     	"USA+Pay services",
	"1978",     		  		"USA",     	"USA+Massachusetts: north of Boston to NH (see split 978 -- this is the northern half of old 508; see overlay 351)",
	"1979",     		  		"USA",     	"USA+SE Texas: Galveston, Port Arthur, Bryan, College Station (split from 409, see also 936)",
	"1980",     		  		"USA",     	"USA+North Carolina: (overlay on 704; perm 5/1/00, mand 3-15-01)",
	"1984",     		  		"USA",     	"USA+E North Carolina: Raleigh (overlaid on 919, perm 8/1/01, mand 2/5/02 POSTPONED)",
	"1985",     		  		"USA",     	"USA+E Louisiana: SE/N shore of Lake Pontchartrain: Hammond, Slidell, Covington, Amite, Kentwood, area SW of New Orleans, Houma, Thibodaux, Morgan City (split from 504; perm 02/12/2001; mand 10/22/01)",
	"1989",     		  		"USA",     	"USA+Upper central Michigan: Mt Pleasant, Saginaw (split from 517; perm 4/7/01)",
	"20",           			"Egypt",  	"Egypt",
	"212",          			"Marokko",	"Morocco",
	"213",          			"Algerie",	"Algeria",
	"216",          			"Tunisia",	"Tunisia",
	"218",          			"Libya",  	"Libya",
	"220",          			"Gambia", 	"Gambia",
	"221",          			"Senegal",	"Senegal",
	"222",          			"Mauritania",    	"Mauritania",
	"223",          			"Mali",   	"Mali",
	"224",          			"Guinea", 	"Guinea",
	"225",          			"Elfenbenskysten", "Ivory Coast (La Cote d'Ivoire)",
	"226",          			"Burkina Faso", 	"Burkina Faso",
	"227",          			"Niger",  	"Niger",
	"228",          			"Togo",   	"Togo (Togolese Republic)",
	"229",          			"Benin",  	"Benin",
	"230",          			"Mauritius",      	"Mauritius",
	"231",          			"Liberia",	"Liberia",
	"232",          			"Sierra Leone", 	"Sierra Leone",
	"233",          			"Ghana",  	"Ghana",
	"234",          			"Nigeria",	"Nigeria",
	"235",          			"Tsjad","Chad",
	"236",          			"Den sentralafrikanske republikk",	"Central African Republic",
	"237",          			"Kamerun",	"Cameroon",
	"238",          			"Kapp Verde-øyene",	"Capr Verde Islands",
	"239",          			"São Tomé & Príncipe", 	"Sao Tome and Principe",
	"240",          			"Ekvatorial-Guinea",	"Equatorial Guinea",
	"241",          			"Gabon",  	"Gabon (Gabonese Republic)",
	"242",          			"Kongo, Brazzaville",     	"Congo",
	"243",          			"Kongo, Den Demokratiske rep. (Zaire)",	"Zaire",
	"244",          			"Angola", 	"Angola",
	"245",          			"Guinea Bissau",	"Guinea-Bissau",
	"246",          			"Diego Garcia",   	"Diego Garcia",
	"247",          			"Ascension",      	"Ascension Island",
	"248",          			"Seychellene",    	"Seychelles",
	"249",          			"Sudan",  	"Sudan",
	"250",          			"Rwanda", 	"Rwanda (Rwandese Republic)",
	"251",          			"Etiopia",	"Ethiopia",
	"252",          			"Somalia",	"Somalia",
	"253",          			"Djibouti",	"Djibouti",
	"254",          			"Kenya",  	"Kenya",
	"255",          			"Tanzania",	"Tanzania (includes Zanzibar)",
	"256",          			"Uganda", 	"Uganda",
	"257",          			"Burundi",	"Burundi",
	"258",          			"Mosambik","Mozambique",
	"260",          			"Zambia", 	"Zambia",
	"261",          			"Madagaskar",     	"Madagascar",
	"262",          			"Reunion",	"Reunion (France)",
	"263",          			"Zimbabwe",	"Zimbabwe",
	"264",          			"Namibia",	"Namibia (former South-West Africa)",
	"265",          			"Malawi", 	"Malawi",
	"266",          			"Lesotho",	"Lesotho",
	"267",          			"Botswana",	"Botswana",
	"268",          			"Swaziland",	"Swaziland",
	"269",          			"Komorene",	"Comoros and Mayotte",
	"27",           			"Sør-Afrika", 	"South Africa",
	"290",          			"St Helena",      	"St. Helena",
	"291",          			"Eritrea",	"Eritrea",
	"297",          			"Aruba",  	"Aruba",
	"298",          			"Færøyene", 	"Faroe (Faeroe) Islands (Denmark)",
	"299",          			"Grønland",	"Greenland",
	"30",           			"Hellas", 	"Greece",
	"31",           			"Nederland",      	"Netherlands",
	"32",           			"Belgia", 	"Belgium",
	"33",           			"Frankrike",      	"France",
	"34",           			"Spania", 	"Spain",
	"350",          			"Gibraltar",      	"Gibraltar",
	"351",          			"Portugal",       	"Portugal (includes Azores)",
	"352",          			"Luxembourg",     	"Luxembourg",
	"353",          			"Irland", 	"Ireland (Irish Republic; Eire)",
	"354",          			"Island", 	"Iceland",
	"355",          			"Albania",	"Albania",
	"356",          			"Malta",  	"Malta",
	"357",          			"Kypros", 	"Cyprus",
	"358",          			"Finland",	"Finland",
	"359",          			"Bulgaria",	"Bulgaria",
	"36",           			"Ungarn", 	"Hungary",
	"370",          			"Litauen",	"Lithuania",
	"371",          			"Latvia", 	"Latvia",
	"372",          			"Estland",	"Estonia",
	"373",          			"Moldova",	"Moldova",
	"374",          			"Armenia",	"Armenia",
	"375",          			"Hviterussland", 	"Belarus",
	"376",          			"Andorra",	"Andorra",
	"377",          			"Monaco", 	"Monaco",
	"378",          			"San Marino",     	"San Marino",
	"380",          			"Ukraina",	"Ukraine",
	"381",          			"Serbia og Montenegro",	"Serbia and Montenegro",
	"967",          			"Yemen",  	"Yemen (People's Democratic Republic of)",
	"385",          			"Kroatia",	"Croatia",
	"386",          			"Slovenia",	"Slovenia",
	"387",          			"Bosnia-Hercegovina", 	"Bosnia and Hercegovina",
	"389",          			"Makedonia",	"Macedonia",
	"39",           			"Italia", 	"Italy",
	"40",           			"Romania",	"Romania",
	"41",           			"Sveits", 	"Switzerland",
	"420",          			"Tsjekkia",	"Czech Republic",
	"421",          			"Slovakia",	"Slovakia",
	"423",          			"Liechtenstein",  	"Liechtenstein",
	"43",           			"Østerrike",	"Austria",
	"44",           			"Storbritannia",	"United Kingdom",
	"45",           			"Danmark",	"Denmark",
	"46",           			"Sverige",	"Sweden",
	"47",           			"Norge",  	"Norway",
	"48",           			"Polen",  	"Poland",
	"49",           			"Tyskland",	"Germany",
	"500",          			"Falklandsøyene",	"Falkland Islands",
	"501",          			"Belize", 	"Belize",
	"502",          			"Guatemala",	"Guatemala",
	"503",          			"El Salvador",    	"El Salvador",
	"504",          			"Honduras",	"Honduras",
	"505",          			"Nicaragua",	"Nicaragua",
	"506",          			"Costa Rica",     	"Costa Rica",
	"507",          			"Panama", 	"Panama",
	"508",          			"St. Pierre & Miquelon",  	"St. Pierre et Miquelon (France)",
	"509",          			"Haiti",  	"Haiti",
	"51",           			"Peru",   	"Peru",
	"52",           			"Mexico", 	"Mexico",
	"53",           			"Cuba",   	"Cuba",
	"54",           			"Argentina",      	"Argentina",
	"55",           			"Brasil", 	"Brazil",
	"56",           			"Chile",  	"Chile",
	"57",           			"Colombia",       	"Colombia",
	"58",           			"Venezuela",      	"Venezuela",
	"590",          			"Guadelope",      	"Guadelope",
	"591",          			"Bolivia",	"Bolivia",
	"592",          			"Guyana", 	"Guyana",
	"593",          			"Ecuador",	"Ecuador",
	"594",          			"Fransk Guyana",  	"French Guiana",
	"595",          			"Paraguay",	"Paraguay",
	"596",          			"Martinique",     	"Martinique (French Antilles)",
	"597",          			"Surinam",	"Suriname",
	"598",          			"Uruguay",	"Uruguay",
	"599",          			"De nederlandske antiller", 	"Netherlands Antilles",
	"60",           			"Malaysia",	"Malaysia",
	"61",           			"Australia",      	"Australia",
	"62",           			"Indonesia",      	"Indonesia",
	"63",           			"Filippinene",	"Philippines",
	"64",           			"New Zealand",    	"New Zealand",
	"65",           			"Singapore",      	"Singapore",
	"66",           			"Thailand",       	"Thailand",
	"670",          			"Øst-Timor","Saipan",
	"671",          			"Guam",   	"Guam",
	"672",          			"Norfolk-øyene",  	"Australian External Territories",
	"673",          			"Brunei", 	"Brunei Darussalm",
	"674",          			"Nauru",  	"Nauru",
	"675",          			"Papua - Ny Guinea",	"Papua New Guinea",
	"676",          			"Tonga",  	"Tonga",
	"677",          			"Salomon-øyene",  	"Solomon Islands",
	"678",          			"Vanuatu",	"Vanuatu (New Hebrides)",
	"679",          			"Fiji",   	"Fiji",
	"680",          			"Palau",  	"Palau",
	"681",          			"Wallis- og Futunaøyene", 	"Wallis and Futuna",
	"682",          			"Cook-øyene",     	"Cook Islands",
	"683",          			"Niue",   	"Niue",
	"684",          			"Samoa US",	"American Samoa",
	"685",          			"Samoa Vest",	"Western Samoa",
	"686",          			"Kiribati",	"Kiribati Republic (Gilbert Islands)",
	"687",          			"Ny Caledonia",   	"New Caledonia",
	"688",          			"Tuvalu", 	"Tuvalu (Ellice Islands)",
	"689",          			"Fransk Polynesia",	"Tahiti (French Polynesia)",
	"690",          			"Tokelau",	"Tokelau",
	"691",          			"Mikronesiaføderasjonen",	"Micronesia (F.S. of Polynesia)",
	"692",          			"Marshalløyene",	"Marshall Islands",
	"7",            			"Russland", 	"Russia (Includes Kazakstan)",
	"81",           			"Japan",  	"Japan",
	"82",           			"Sør-Korea",	"Korea, Republic of (South Korea)",
	"84",           			"Vietnam",	"Viet Nam",
	"850",          			"Nord-Korea",	"North Korea",
	"852",          			"Hong Kong",	"Hong Kong",
	"853",          			"Macau",  	"Macao",
	"855",          			"Kambodsja",	"Cambodia",
	"856",          			"Laos",   	"Laos",
	"86",           			"Kina",   	"China (People's Republic)",
	"880",          			"Bangladesh",	"Bangladesh",
	"886",          			"Taiwan", 	"Taiwan",
	"90",           			"Tyrkia", 	"Turkey",
	"91",           			"India",  	"India",
	"92",           			"Pakistan",	"Pakistan",
	"93",           			"Afghanistan",    	"Afghanistan",
	"94",           			"Sri Lanka",      	"Sri Lanka",
	"95",           			"Myanmar (tidl. Burma)",  	"Myanmar (former Burma)",
	"960",          			"Maldivene",      	"Maldives",
	"961",          			"Libanon","Lebanon",
	"962",          			"Jordan", 	"Jordan",
	"963",          			"Syria",  	"Syrian Arab Republic (Syria)",
	"964",          			"Irak",   	"Iraq",
	"965",          			"Kuwait", 	"Kuwait",
	"966",          			"Saudi Arabia",   	"Saudi Arabia",
	"968",          			"Oman",   	"Oman",
	"970",          			"Palestinsk område",        	"Palestina",
	"971",          			"De forente arabiske emirater", 	"United Arab Emirates",
	"972",          			"Israel", 	"Israel",
	"973",          			"Bahrain",	"Bahrain",
	"974",          			"Quatar",	"Qatar",
	"975",          			"Bhutan", 	"Bhutan",
	"976",          			"Mongolia",       	"Mongolia",
	"977",          			"Nepal",  	"Nepal",
	"98",           			"Iran",   	"Iran",
	"992",          			"Tadsjikistan",	"Tajikistan",
	"993",          			"Turkmenistan",	"Turkmenistan",
	"994",          			"Aserbajdsjan",   	"Azerbaijan",
	"995",          			"Georgia",	"Georgia",
	"996",          			"Kirgistan","Kyrgyz Republic",
	"998",          			"Usbekistan","Uzbekistan"};
        /// <summary>
        /// Number -> Name Map
        /// </summary> 
        public System.Collections.Hashtable mCountryCodesToNames = new System.Collections.Hashtable();

        /// <summary>
        /// Runs only from getInstance, because it is private. Instance field initializers run
        /// before this body, so codes already holds the table and mCountryCodesToNames is an empty
        /// Hashtable when the loop starts. The map therefore holds exactly the prefixes present in
        /// the array at construction time. Only the prefix and short name go into it, so the
        /// description column can only be reached by scanning the array directly.
        /// </summary>
        private CountryCodes()
        {
            // Makes one pass per triple, codes.Length / 3 iterations in all, reading index i as
            // the key and index i+1 as the value. Keys are the prefix strings exactly as written,
            // with no "00", so getCountryCode must strip its own "00" before it looks anything up.
            // Each key is at most four characters long, which matches the one to four character
            // lengths that getCountryCode tries.
            for (int i=0; i<codes.Length;i+=3)
            {
                // Uses the indexer rather than Add, so a prefix listed twice does not throw. The
                // later group overwrites the earlier one. For example, the second "1340" is the
                // name the map keeps. getCountryCodes and getCountryNames
                // read the table directly, so they still see both entries.
                mCountryCodesToNames[codes[i]] = codes[i+1];
            }
        }

        /// <summary>
        /// Singleton approach
        /// </summary>
        /// <returns></returns>
        static public CountryCodes getInstance()
        {
            // Lazy creation: the first call pays for walking the whole table and filling the
            // Hashtable, and later calls skip straight to the return. Nothing else in this class
            // assigns mInstance, so once it is set the same object is handed out for the rest of
            // the process.
            if (mInstance == null)
            {
                // Building the instance also builds the prefix map in the constructor, so
                // getCountryCode can be used as soon as this returns.
                mInstance = new CountryCodes();
            }
            // Every caller gets the same reference. Changes made through the public
            // mCountryCodesToNames field are therefore seen by all later lookups on that instance.
            return mInstance;
        }

        /// <summary>
        /// Get's all the Calling codes for a particular country
        /// </summary>
        /// <param name="country"></param>
        /// <returns></returns>
        public ArrayList getCountryCodes(String country)
        {
            // A new list is built on each call, so a caller can add to it or clear it without
            // touching the table or any other caller's result. The elements are the same immutable
            // prefix strings that the table holds.
            ArrayList ret = new ArrayList();
            // Scans every triple with no early exit, so every prefix whose short name matches is
            // collected, in table order. The scan reads the array rather than the Hashtable.
            // Because of that, a prefix listed twice under different names, such as "1340", can be
            // returned for each of its names, even though the map keeps only one of them.
            for (int i=0; i<codes.Length;i+=3)
            {
                // Compares only against the short name column, using String.Equals, which is
                // ordinal and case sensitive. "Norge" returns ["47"], but "Norway" (found only in
                // the description column) and "norge" both return an empty list. A null country
                // compares unequal to every entry, so it also yields an empty list rather than an
                // exception.
                if (codes[i+1].Equals(country))
                {
                    // Adds the prefix as stored, without a "00" in front. For "USA" this gives
                    // "1201", "1202" and so on, one entry for each US row in table order.
                    ret.Add(codes[i]);
                }
            }
            // Never null: when nothing matches, the caller gets a list with Count 0.
            return ret;
        }

        /// <summary>
        /// Gests a list of all the countries.
        /// </summary>
        /// <returns></returns>
        public ArrayList getCountryNames()
        {
            // A new list on each call, so callers may sort it or remove duplicates in place
            // without affecting the table.
            ArrayList ret = new ArrayList();
            // Steps by three so that only short names are read, one per triple, giving exactly
            // codes.Length / 3 iterations.
            for (int i=0; i<codes.Length;i+=3)
            {
                // Nothing is removed as it is added. "USA" appears once for every US row, and
                // "Canada" once for each Canadian row. The order follows the table rather than the
                // alphabet, so a caller that needs distinct or sorted names must filter or sort
                // the result itself.
                ret.Add(codes[i+1]);
            }
            // Position k in this list corresponds to triple k in the table. Entry k is the short
            // name, and the matching prefix is the one getCountryCodes would return for that row.
            // The Count always equals codes.Length / 3.
            return ret;
        }

        /// <summary>
        /// Takes a number dialed with a leading "00" and returns that prefix
        /// followed by its calling code, or an empty string if none matches
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public String getCountryCode(String number)
        {
            // The number must not be null, because Length is read first. It must be at least three
            // characters long and start with "00". Input such as "+4712345678", "04712345678" or
            // just "00" skips the search and falls through to the empty string. The check looks
            // only at the leading characters, so spaces or dashes before the "00" also cause a
            // miss.
            if ( number.Length > 2 && number.IndexOf("00")==0 )
            {
                // Tries prefix lengths 1 through 4, shortest first, and stops at the first hit.
                // The second condition keeps Substring inside the string: for "0047" (length 4)
                // only lengths 1 and 2 are tried. Shortest-first means "0079..." matches "7" at
                // once. Numbers in the 1 range are found only at four digits, because no shorter
                // key starts with 1. For "0012125551234" the loop tries "1", "12" and "121", all
                // missing, and then finds "1212".
                for (int code_length=1; code_length < 5 && code_length + 2 <= number.Length; code_length++)
                {

                    // Substring(2, code_length) skips the "00", so for "004712345678" the keys
                    // tried are "4" and then "47". A Hashtable indexer returns null for a missing
                    // key instead of throwing, which lets the null test below drive the loop. The
                    // lookup goes to the map rather than the array, so any entries later added
                    // through the public field are matched too.
                    object obj = mCountryCodesToNames[number.Substring(2,code_length)];
                    // Only the presence of a key matters here. The short name stored for it is not
                    // used, so which of two duplicate rows won in the constructor makes no
                    // difference to the result.
                    if (obj != null)
                    {
                        // Returns the "00" together with the matched prefix, not the bare code or
                        // the country name. For "004712345678" it returns "0047", so the rest of
                        // the number begins at the returned string's Length. For "0012125551234"
                        // it returns "001212".
                        return number.Substring(0,code_length+2);
                    }
                }
            }
            // The same empty string comes back whether the input failed the "00" check or no
            // prefix of one to four digits matched, so callers cannot tell these cases apart. For
            // example, "00211..." tries "2", "21", "211" and "2110" and finds none of them, and
            // "001" stops after trying only "1".
            return "";
        }
    }
}
