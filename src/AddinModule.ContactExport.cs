/*
 * Builds vCard 3.0 text for one Outlook contact, choosing property spellings per account through
 * service checks on the account's URLs. When loadExisting is true, stored extension values for the
 * contact's EntryID are loaded first. They supply PRODID, UID, REV, IM protocol hints and raw
 * leftover lines that are replayed into the card. Item-group numbers (klen) are shared between
 * those leftovers and the labelled groups made here. The side dictionary is saved back for new
 * cards or new revisions, and a local copy of the card is written to the account's vCard folder.
 * On item.change calls the new card is compared with that copy, and an empty string is returned
 * when they match.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
//
using System.Windows.Forms;
using System.Globalization;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Text.RegularExpressions;
//
using Outlook = Microsoft.Office.Interop.Outlook;
using AddinExpress.MSO;
using CardDav;

namespace ZalraZo 
{
   public partial class AddinModule : AddinExpress.MSO.ADXAddinModule
   {
   /// <summary>
   /// Returns the card text, or an empty string when contact is null, when an item.change call
   /// finds no change, or when any exception is raised (the outer catch swallows it). id indexes
   /// the per-account arrays prefAdrURL, prefDisableBirthday and localVcardFolder.
   /// </summary>
   public string UTL_make_vcard3_from_outlook_contact(int id, ref Outlook._ContactItem contact, bool newRev, bool loadExisting, string callerid)
   {
   try
   {

     // Next free item-group number for "itemN." lines. It starts at 1 and is raised past the
     // highest group number, up to 50, found among the replayed leftover lines, so the groups made
     // here follow those.
     int klen = 1;

     // Side dictionary of extension values for this contact. It is filled from the local store
     // when loadExisting is true; otherwise it starts empty and receives PRODID, UID, DAVNAME,
     // status and REV entries below.
     Dictionary<string, string> ics_kv = new Dictionary<string, string>();
     if (contact != null)
     {
        if (loadExisting == true)
        {
          // Loads the stored values for this contact, keyed by its EntryID, into ics_kv.
          SUPP_load_vobjextension_from_localfile(id, 0, contact.EntryID, ref ics_kv, true);
        }

        if (ics_kv.ContainsKey("X-REMAIN-ITEMS"))
        {
         string checkitem = ics_kv["X-REMAIN-ITEMS"].ToLower();
         // Scans group numbers downward from 50 and stops at the first "itemN." present, so klen
         // ends at the highest N plus 1. For example, leftovers holding item1. and item3. give
         // klen 4. If none matches, the loop runs out at m = 0 and leaves klen at 1.
         for (int m = 50; m >= 0; m--)
         {
           klen = m + 1;
           if (checkitem.Contains("item" + m + "."))
           {
             break;
           }
         }
        }
   
     StringBuilder vcard = new StringBuilder();
     vcard.Append ("BEGIN:VCARD\r\nVERSION:3.0\r\n");
     // A stored PRODID is kept; otherwise the add-in's own identifier is written.
     if (ics_kv.ContainsKey("PRODID"))
     {
      vcard.AppendFormat("PRODID:{0}\r\n", ics_kv["PRODID"]);
     }
     else
     {
      vcard.Append ("PRODID:-//Quavolin//OL//EN\r\n");
     }
     // ics_kv is still empty here when loadExisting is false, so this Add cannot meet a duplicate
     // key.
     if (loadExisting == false)
     {
      ics_kv.Add("PRODID", "-//Quavolin//OL//EN");
     }
     // N components in vCard order family;given;additional;prefix;suffix, written without
     // escaping. Null fields give empty components, e.g. "N:Lee;Ann;;;".
     vcard.AppendFormat ("N:{0};{1};{2};{3};{4}\r\n",
       contact.LastName,
       contact.FirstName,
       contact.MiddleName,
       contact.Title,
       contact.Suffix);

     // An ADR line is written when any of street, city, state, postal code or country is non-null;
     // a PO box alone does not produce one. The PO box goes first, unescaped, and the
     // extended-address slot stays empty.
     if (contact.BusinessAddressStreet != null ||
         contact.BusinessAddressCity != null ||
         contact.BusinessAddressState != null ||
         contact.BusinessAddressPostalCode != null ||
         contact.BusinessAddressCountry != null)
     {
         // For isYahooAPI accounts the type is lowercase with postal,parcel added; other servers
         // get one uppercase type.
         if (isYahooAPI(prefAdrURL[id]))
         {
           vcard.AppendFormat ("ADR;TYPE=work,postal,parcel:{0};;{1};{2};{3};{4};{5}\r\n",
            contact.BusinessAddressPostOfficeBox,
            SUPP_vcal_escape(contact.BusinessAddressStreet),
            SUPP_vcal_escape(contact.BusinessAddressCity),
            SUPP_vcal_escape(contact.BusinessAddressState),
            SUPP_vcal_escape(contact.BusinessAddressPostalCode),
            SUPP_vcal_escape(contact.BusinessAddressCountry));
         }
         else
         {
           vcard.AppendFormat ("ADR;type=WORK:{0};;{1};{2};{3};{4};{5}\r\n",
            contact.BusinessAddressPostOfficeBox,
            SUPP_vcal_escape(contact.BusinessAddressStreet),
            SUPP_vcal_escape(contact.BusinessAddressCity),
            SUPP_vcal_escape(contact.BusinessAddressState),
            SUPP_vcal_escape(contact.BusinessAddressPostalCode),
            SUPP_vcal_escape(contact.BusinessAddressCountry));
         }
     }
     // Same trigger and layouts as the business address, using the home fields.
     if (contact.HomeAddressStreet != null ||
         contact.HomeAddressCity != null ||
         contact.HomeAddressState != null ||
         contact.HomeAddressPostalCode != null ||
         contact.HomeAddressCountry != null)
     {
         if (isYahooAPI(prefAdrURL[id]))
         {
           vcard.AppendFormat ("ADR;TYPE=home,postal,parcel:{0};;{1};{2};{3};{4};{5}\r\n",
            contact.HomeAddressPostOfficeBox,
            SUPP_vcal_escape(contact.HomeAddressStreet),
            SUPP_vcal_escape(contact.HomeAddressCity),
            SUPP_vcal_escape(contact.HomeAddressState),
            SUPP_vcal_escape(contact.HomeAddressPostalCode),
            SUPP_vcal_escape(contact.HomeAddressCountry));
         }
         else
         {
           vcard.AppendFormat ("ADR;type=HOME:{0};;{1};{2};{3};{4};{5}\r\n",
            contact.HomeAddressPostOfficeBox,
            SUPP_vcal_escape(contact.HomeAddressStreet),
            SUPP_vcal_escape(contact.HomeAddressCity),
            SUPP_vcal_escape(contact.HomeAddressState),
            SUPP_vcal_escape(contact.HomeAddressPostalCode),
            SUPP_vcal_escape(contact.HomeAddressCountry));
         }
     }
     // Same trigger and layouts again, for the other-address fields.
     if (contact.OtherAddressStreet != null ||
         contact.OtherAddressCity != null ||
         contact.OtherAddressState != null ||
         contact.OtherAddressPostalCode != null ||
         contact.OtherAddressCountry != null)
     {
         if (isYahooAPI(prefAdrURL[id]))
         {
           vcard.AppendFormat ("ADR;TYPE=other,postal,parcel:{0};;{1};{2};{3};{4};{5}\r\n",
            contact.OtherAddressPostOfficeBox,
            SUPP_vcal_escape(contact.OtherAddressStreet),
            SUPP_vcal_escape(contact.OtherAddressCity),
            SUPP_vcal_escape(contact.OtherAddressState),
            SUPP_vcal_escape(contact.OtherAddressPostalCode),
            SUPP_vcal_escape(contact.OtherAddressCountry));
         }
         else
         {
           vcard.AppendFormat ("ADR;type=OTHER:{0};;{1};{2};{3};{4};{5}\r\n",
            contact.OtherAddressPostOfficeBox,
            SUPP_vcal_escape(contact.OtherAddressStreet),
            SUPP_vcal_escape(contact.OtherAddressCity),
            SUPP_vcal_escape(contact.OtherAddressState),
            SUPP_vcal_escape(contact.OtherAddressPostalCode),
            SUPP_vcal_escape(contact.OtherAddressCountry));
         }
     }

     // FN joins title, first, middle, last and suffix with single spaces, skipping empty parts.
     // The final Trim removes the leading space left when Title is empty, so First "Ann" and Last
     // "Lee" give "Ann Lee"; all-empty parts give a bare "FN:".
     string fn = "";
     if (contact.Title != null && contact.Title.Length > 0)
     {
        fn = contact.Title;
     }
     if (contact.FirstName != null && contact.FirstName.Length > 0)
     {
        fn = fn + " " + contact.FirstName;
     }
     if (contact.MiddleName != null && contact.MiddleName.Length > 0)
     {
        fn = fn + " " + contact.MiddleName;
     }
     if (contact.LastName != null && contact.LastName.Length > 0)
     {
        fn = fn + " " + contact.LastName;
     }
     if (contact.Suffix != null && contact.Suffix.Length > 0)
     {
        fn = fn + " " + contact.Suffix;
     }
     fn = fn.Trim();
     vcard.AppendFormat ("FN:{0}\r\n", fn);

     // With both stored types, service and protocol come straight from ics_kv. With a stored
     // protocol only, protocol names are matched in lowercase against a fixed set of service
     // labels, and unknown ones become the service type with no URI prefix. With no stored
     // protocol, the bare address is written.
     if (contact.IMAddress != null)
     {
       if (ics_kv.ContainsKey("X-IMPP-PROTOCOL-TYPE"))
       {
        if (ics_kv.ContainsKey("X-IMPP-SERVICE-TYPE"))
        {
         vcard.AppendFormat("IMPP;X-SERVICE-TYPE={0}:{1}:{2}\r\n", ics_kv["X-IMPP-SERVICE-TYPE"], ics_kv["X-IMPP-PROTOCOL-TYPE"], contact.IMAddress); 
        }
        else
        {
         // Example: a stored protocol "SKYPE" becomes "skype", giving
         // "IMPP;X-SERVICE-TYPE=Skype:skype:<address>".
         string protocoltype = ics_kv["X-IMPP-PROTOCOL-TYPE"].ToLower();
         if (protocoltype == "skype")
         {
           vcard.AppendFormat("IMPP;X-SERVICE-TYPE=Skype:{0}:{1}\r\n", protocoltype, contact.IMAddress); 
         }
         else if (protocoltype == "ymsgr")
         {
           vcard.AppendFormat("IMPP;X-SERVICE-TYPE=Yahoo:{0}:{1}\r\n", protocoltype, contact.IMAddress); 
         }
         else if (protocoltype == "xmpp")
         {
           vcard.AppendFormat("IMPP;X-SERVICE-TYPE=GoogleTalk:{0}:{1}\r\n", protocoltype, contact.IMAddress); 
         }
         else if (protocoltype == "aim")
         {
           vcard.AppendFormat("IMPP;X-SERVICE-TYPE=AIM:{0}:{1}\r\n", protocoltype, contact.IMAddress); 
         }
         else if (protocoltype == "x-apple")
         {
           vcard.AppendFormat("IMPP;X-SERVICE-TYPE=QQ:{0}:{1}\r\n", protocoltype, contact.IMAddress); 
         }
         else if (protocoltype == "msnim")
         {
           vcard.AppendFormat("IMPP;X-SERVICE-TYPE=MSN:{0}:{1}\r\n", protocoltype, contact.IMAddress); 
         }
         else
         {
          vcard.AppendFormat("IMPP;X-SERVICE-TYPE={0}:{1}\r\n", ics_kv["X-IMPP-PROTOCOL-TYPE"], contact.IMAddress); 
         }
        }
       }
       else
       {
        vcard.AppendFormat("IMPP:{0}\r\n", contact.IMAddress); 
       }
     }

     if (contact.Body != null)
     {
       // The body is escaped first and then folded by SUPP_line_folding.
       vcard.AppendFormat("NOTE:{0}\r\n", SUPP_line_folding(SUPP_vcal_escape(contact.Body)));
     }
     if (contact.AssistantName != null)
     {
       vcard.AppendFormat("AGENT:{0}\r\n", SUPP_vcal_escape(contact.AssistantName));
     }
     // Only the male and female values are written; any other OlGender value leaves GENDER out.
     if (contact.Gender == Outlook.OlGender.olMale)
     {
        vcard.AppendFormat ("GENDER:{0}\r\n", "MALE");
     }
     else if (contact.Gender == Outlook.OlGender.olFemale)
     {
        vcard.AppendFormat ("GENDER:{0}\r\n", "FEMALE");
     }
     if (contact.Hobby != null)
     {
       vcard.AppendFormat("HOBBY:{0}\r\n", SUPP_vcal_escape(contact.Hobby));
     }
     if (contact.Language != null)
     {
       vcard.AppendFormat("LANG:{0}\r\n", contact.Language);
     }
     if (contact.NickName != null)
     {
       vcard.AppendFormat("NICKNAME:{0}\r\n", SUPP_vcal_escape(contact.NickName));
     }
     if (contact.Profession != null)
     {
        vcard.AppendFormat ("EXPERTISE:{0}\r\n", SUPP_vcal_escape(contact.Profession));
     }
     if (contact.JobTitle != null)
     {
      vcard.AppendFormat ("TITLE:{0}\r\n", SUPP_vcal_escape(contact.JobTitle));
     }
     if (contact.CompanyName != null)
     {
        // ORG is CompanyName;Department. A company alone leaves a trailing separator
        // ("ORG:<company>;"), a department alone gives "ORG:;<department>", and neither writes no
        // ORG line.
        vcard.AppendFormat ("ORG:{0};", contact.CompanyName);
        if (contact.Department != null)
        {
         vcard.AppendFormat ("{0}\r\n", contact.Department);
        }
        else
        {
         vcard.AppendFormat ("\r\n", contact.Department);
        }
     }
     else
     {
        if (contact.Department != null)
        {
         vcard.AppendFormat ("ORG:;{0}\r\n", contact.Department);
        }
     }
     // isYahooAPI accounts get one uppercase TYPE per phone; others get type=...;type=VOICE. The
     // other, radio, company-main and pager numbers below use a single spelling for every server.
     if (contact.BusinessTelephoneNumber != null)
     {
       if (isYahooAPI(prefAdrURL[id]))
       {
        vcard.AppendFormat ("TEL;TYPE=WORK:{0}\r\n", contact.BusinessTelephoneNumber);
       }
       else
       {
        vcard.AppendFormat ("TEL;type=WORK;type=VOICE:{0}\r\n", contact.BusinessTelephoneNumber);
       }
     }
     if (contact.Business2TelephoneNumber != null)
     {
       if (isYahooAPI(prefAdrURL[id]))
       {
        vcard.AppendFormat ("TEL;TYPE=WORK:{0}\r\n", contact.Business2TelephoneNumber);
       }
       else
       {
        vcard.AppendFormat ("TEL;type=WORK;type=VOICE:{0}\r\n", contact.Business2TelephoneNumber);
       }
     }
     if (contact.HomeTelephoneNumber != null)
     {
       if (isYahooAPI(prefAdrURL[id]))
       {
        vcard.AppendFormat ("TEL;TYPE=HOME:{0}\r\n", contact.HomeTelephoneNumber);
       }
       else
       {
        vcard.AppendFormat ("TEL;type=HOME;type=VOICE:{0}\r\n", contact.HomeTelephoneNumber);
       }
     }
     if (contact.Home2TelephoneNumber != null)
     {
       if (isYahooAPI(prefAdrURL[id]))
       {
        vcard.AppendFormat ("TEL;TYPE=HOME:{0}\r\n", contact.Home2TelephoneNumber);
       }
       else
       {
        vcard.AppendFormat ("TEL;type=HOME;type=VOICE:{0}\r\n", contact.Home2TelephoneNumber);
       }
     }
     if (contact.MobileTelephoneNumber != null)
     {
       if (isYahooAPI(prefAdrURL[id]))
       {
        vcard.AppendFormat ("TEL;TYPE=CELL:{0}\r\n", contact.MobileTelephoneNumber);
       }
       else
       {
        vcard.AppendFormat ("TEL;type=CELL;type=VOICE:{0}\r\n", contact.MobileTelephoneNumber);
       }
     }
     if (contact.OtherTelephoneNumber != null)
     {
        vcard.AppendFormat ("TEL;type=OTHER;type=VOICE:{0}\r\n", contact.OtherTelephoneNumber);
     }
     if (contact.RadioTelephoneNumber != null)
     {
        vcard.AppendFormat ("TEL;type=RADIO;type=VOICE:{0}\r\n", contact.RadioTelephoneNumber);
     }
     // On isYahooAPI accounts, work, home and other faxes all become TYPE=FAX.
     if (contact.BusinessFaxNumber != null)
     {
       if (isYahooAPI(prefAdrURL[id]))
       {
        vcard.AppendFormat ("TEL;TYPE=FAX:{0}\r\n", contact.BusinessFaxNumber);
       }
       else
       {
        vcard.AppendFormat ("TEL;type=WORK;type=FAX:{0}\r\n", contact.BusinessFaxNumber);
       }
     }
     if (contact.HomeFaxNumber != null)
     {
       if (isYahooAPI(prefAdrURL[id]))
       {
        vcard.AppendFormat ("TEL;TYPE=FAX:{0}\r\n", contact.HomeFaxNumber);
       }
       else
       {
        vcard.AppendFormat ("TEL;type=HOME;type=FAX:{0}\r\n", contact.HomeFaxNumber);
       }
     }
     if (contact.OtherFaxNumber != null)
     {
       if (isYahooAPI(prefAdrURL[id]))
       {
        vcard.AppendFormat ("TEL;TYPE=FAX:{0}\r\n", contact.OtherFaxNumber);
       }
       else
       {
        vcard.AppendFormat ("TEL;type=OTHER;type=FAX:{0}\r\n", contact.OtherFaxNumber);
       }
     }
     // The primary number becomes a bare TEL for isYahooAPI accounts and type=PREF elsewhere.
     if (contact.PrimaryTelephoneNumber != null)
     {
       if (isYahooAPI(prefAdrURL[id]))
       {
        vcard.AppendFormat ("TEL:{0}\r\n", contact.PrimaryTelephoneNumber);
       }
       else
       {
        vcard.AppendFormat ("TEL;type=PREF:{0}\r\n", contact.PrimaryTelephoneNumber);
       }
     }
     if (contact.CompanyMainTelephoneNumber != null)
     {
        vcard.AppendFormat ("TEL:{0}\r\n", contact.CompanyMainTelephoneNumber);
     }
     if (contact.PagerNumber != null)
     {
        vcard.AppendFormat ("TEL;type=PAGER:{0}\r\n", contact.PagerNumber);
     }
     // When isiCloud accepts the address-book URL, Email1 to Email3 are tagged INTERNET plus pref,
     // WORK and HOME. Elsewhere Email1 is INTERNET, Email2 WORK and Email3 HOME.
     if (contact.Email1Address != null)
     {
      if (isiCloud(prefAdrURL[id]))
      {
        vcard.AppendFormat ("EMAIL;type=INTERNET;type=pref:{0}\r\n", contact.Email1Address);
      }
      else
      {
        vcard.AppendFormat ("EMAIL;TYPE=INTERNET:{0}\r\n", contact.Email1Address);
      }
     }
     if (contact.Email2Address != null)
     {
      if (isiCloud(prefAdrURL[id]))
      {
        vcard.AppendFormat ("EMAIL;type=INTERNET;type=WORK:{0}\r\n", contact.Email2Address);
      }
      else
      {
        vcard.AppendFormat ("EMAIL;TYPE=WORK:{0}\r\n", contact.Email2Address);
      }
     }
     if (contact.Email3Address != null)
     {
      if (isiCloud(prefAdrURL[id]))
      {
        vcard.AppendFormat ("EMAIL;type=INTERNET;type=HOME:{0}\r\n", contact.Email3Address);
      }
      else
      {
        vcard.AppendFormat ("EMAIL;TYPE=HOME:{0}\r\n", contact.Email3Address);
      }
     }
     // Phonetic names go through SUPP_url_escape rather than SUPP_vcal_escape. The phonetic
     // company property name depends on isiCloud.
     if (contact.YomiFirstName != null)
     {
      vcard.AppendFormat ("X-PHONETIC-FIRST-NAME:{0}\r\n", SUPP_url_escape(contact.YomiFirstName));
     }
     if (contact.YomiLastName != null)
     {
      vcard.AppendFormat ("X-PHONETIC-LAST-NAME:{0}\r\n", SUPP_url_escape(contact.YomiLastName));
     }
     if (contact.YomiCompanyName != null)
     {
      if (isiCloud(prefAdrURL[id]))
      {
       vcard.AppendFormat ("X-PHONETIC-ORG:{0}\r\n", SUPP_url_escape(contact.YomiCompanyName));
      }
      else
      {
       vcard.AppendFormat ("X-PHONETIC-COMPANY-NAME:{0}\r\n", SUPP_url_escape(contact.YomiCompanyName));
      }
     }
     if (contact.Categories != null)
     {
      // The semicolon list becomes a comma list with no space after commas: "Work; Family" becomes
      // "Work, Family" and then "Work,Family".
      string s = contact.Categories.Replace(";", ",");
      s = s.Replace(", ", ",");
      vcard.AppendFormat("CATEGORIES:{0}\r\n", SUPP_line_folding(s));
     }

     // A fresh GUID is made on every call but used only when loadExisting is false; existing cards
     // keep their stored UID.
     string uuid = Guid.NewGuid().ToString().ToUpper();
     string myuid = "";
     if (loadExisting == false)
     {
        myuid = uuid;
      // For isHiMailAPI accounts the UID itself carries the ".vcf" suffix; DAVNAME carries it in
      // both cases.
      if (isHiMailAPI(prefAdrURL[id]))
      {
        ics_kv.Add("UID", uuid + ".vcf");
      }
      else
      {
        ics_kv.Add("UID", uuid);
      }
      ics_kv.Add("DAVNAME", uuid + ".vcf");
     }
     // Stored UIDs hold ":" and "/" as %3A and %2F. They are decoded for the UID line and
     // re-encoded for the local file name below. With loadExisting true and no stored UID, myuid
     // stays empty and no UID line is written.
     if (ics_kv.ContainsKey("UID"))
     {
            myuid = ics_kv["UID"];
            myuid = myuid.Replace("%3A", ":");
            myuid = myuid.Replace("%2F", "/");
            vcard.AppendFormat("UID:{0}\r\n", SUPP_line_folding(myuid));
     }
     if (contact.OfficeLocation != null)
     {
      vcard.AppendFormat("X-OFFICELOCATION:{0}\r\n", SUPP_vcal_escape(contact.OfficeLocation));
     }

     // The photo comes from Outlook's own vCard export. The contact is saved to a temporary .vcf,
     // and the first line starting with "PHOTO;" is joined with its tab- or space-indented
     // continuation lines, with ENCODING=BASE64 rewritten as ENCODING=b.
     if (contact.HasPicture)
     {
         // photoState 0 searches for PHOTO;, 1 collects continuation lines, and 2 refolds the text
         // and stops.
         int photoState = 0;
         string photoLine = "";
         char[] blanks = { '\r', '\n', ' ', '\t' };
         StringBuilder photoText = new StringBuilder();
         StringBuilder foldedPhoto = new StringBuilder();

         string contact_vcard_file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".vcf");
         contact.SaveAs(contact_vcard_file, Outlook.OlSaveAsType.olVCard); 

         // The export is read with Encoding.Default, the system's default code page.
         TextReader exportReader = new StreamReader(contact_vcard_file, System.Text.Encoding.Default);
         while (photoLine != null)
         {
           photoLine = exportReader.ReadLine();
           if (photoState == 0)
           {
             if (photoLine.Length > 6 && photoLine.Substring(0, 6) == "PHOTO;")
             {
               photoState = 1;
               photoText.Append(photoLine.Replace("ENCODING=BASE64", "ENCODING=b").Trim(blanks));
             }
           }
           else if (photoState == 1)
           {
             if (photoLine.StartsWith("\t") || photoLine.StartsWith(" "))
             {
               photoText.Append(photoLine.Trim(blanks));
             }
             else
             {
               photoState = 2;
             }
           }
           // Refolds the joined photo text. The first line holds 75 characters, each later line a
           // leading space plus 74, and the last whatever remains. For example, 200 characters
           // give 75, then 74 (reaching 149), then 51, because 149 + 74 exceeds 200.
           if (photoState == 2)
           {
             int foldedLines = 0;
             int iidx = 0;
             int jidx = photoText.ToString().Length;
             while (iidx < jidx)
             {
               if (foldedLines > 0)
               {
                 foldedPhoto.Append(" ");
               }
               if (iidx + 74 > jidx)
               {
                 foldedPhoto.Append(photoText.ToString().Substring(iidx, jidx - iidx));
                 iidx = jidx;
               }
               else if (foldedLines == 0)
               {
                 foldedPhoto.Append(photoText.ToString().Substring(iidx, 75));
                 iidx += 75;
               }
               else
               {
                 foldedPhoto.Append(photoText.ToString().Substring(iidx, 74));
                 iidx += 74;
               }
               foldedPhoto.Append("\r\n");
               foldedLines++;
             }
             // Only the first PHOTO property is used; reading ends once it is refolded.
             break;
           }
         }
         exportReader.Close();

         if (foldedPhoto.ToString().Length > 0)
         {
           vcard.Append(foldedPhoto.ToString());
         }
         // The temporary export file is deleted after reading.
         FileInfo lfi = new FileInfo(contact_vcard_file);
         if (lfi.Exists)
         {
           lfi.Delete();
         }
     }

     string sdoc = "";
     // The REV value is the last modification time converted to UTC. It is formatted with en-US
     // culture, and T and Z are literal characters in this pattern.
     DateTime olastmoddate = contact.LastModificationTime;

     olastmoddate = olastmoddate.ToUniversalTime();
     sdoc = olastmoddate.ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.CreateSpecificCulture("en-US"));

     // New cards with newRev get status O2C-ADD-NONE. Existing cards with newRev get O2C-CHG-NONE,
     // after any older value is removed, because Dictionary.Add throws on an existing key.
     // Existing cards without newRev keep their stored status, and new cards without newRev get
     // none.
     if (loadExisting == false && newRev == true)
     {
      ics_kv.Add("X-ECO-ITEM-STATUS", "O2C-ADD-NONE");
     }
     else if (loadExisting == true)
     {
      if (newRev == true)
      {
        if (ics_kv.ContainsKey("X-ECO-ITEM-STATUS"))
        {
         ics_kv.Remove("X-ECO-ITEM-STATUS");
        }
        ics_kv.Add("X-ECO-ITEM-STATUS", "O2C-CHG-NONE");
      }
     }

     // skiprev records that a REV line is already in the card, so REV lines among the replayed
     // leftovers are dropped below.
     bool skiprev = false;
     if (loadExisting == false || newRev == true)
     {
      // For a new card or a new revision, the fresh timestamp is stored through
      // SUPP_addto_dictionary. It is written unless the stored PRODID equals the one identifier
      // tested here; otherwise any stored REV is reused.
      SUPP_addto_dictionary(ref ics_kv, "REV", sdoc, 0); 
      if ((ics_kv.ContainsKey("PRODID") && ics_kv["PRODID"] != "-//Research In Motion//RIM App//EN") || ics_kv.ContainsKey("PRODID") == false)
      {
        skiprev = true;
        vcard.AppendFormat("REV:{0}\r\n", sdoc);
      }
     }
     else
     {
      if (ics_kv.ContainsKey("REV"))
      {
       skiprev = true;
       vcard.AppendFormat("REV:{0}\r\n", ics_kv["REV"]);
      }
     }

     // Non-picture attachments are embedded as base64 X-ATTACH lines carrying their file names,
     // each passing through a temporary file that is deleted afterward. ilimit is 20,971,520
     // bytes, which is 20 × 1024 × 1024.
     if (contact.Attachments != null)
     {
         int itotal = 0;
         int ilimit = 20971520;
         try
         {
           foreach (Outlook.Attachment oatt in contact.Attachments)
           {
             // The contact picture attachment is skipped; the picture is handled through the PHOTO
             // path above.
             if (oatt.FileName == "ContactPicture.jpg")
             {
               continue;
             }
             // A single attachment over the limit ends the loop and drops all later ones.
             // Otherwise sizes are summed, and an attachment is written only while the running
             // total stays below the limit. For example, 15 MiB then 8 MiB writes the first and
             // skips the second (23 MiB), and the loop goes on.
             if (oatt.Size > ilimit)
             {
               break;
             }
             itotal = itotal + oatt.Size; 
             if (itotal < ilimit)
             {
               string tempPath = Path.ChangeExtension(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()), oatt.FileName); 
               oatt.SaveAsFile(tempPath);
               byte[] bindata = File.ReadAllBytes(tempPath);
               string lcscard = "X-ATTACH;ENCODING=BASE64;VALUE=BINARY;X-APPLE-FILENAME=" + oatt.FileName + ":" + System.Convert.ToBase64String(bindata, System.Base64FormattingOptions.None); 
               vcard.AppendFormat("{0}\r\n", SUPP_line_folding(lcscard));
               FileInfo lfi = new FileInfo(tempPath);
               if (lfi.Exists)
               {
                 lfi.Delete();
               }
             }
           }
         }
         catch (Exception)
         {
         }
     }

     // Leftover lines from an earlier import are unescaped, split on newlines, trimmed and
     // appended as they are, each with CRLF. Blank pieces become empty lines.
     if (ics_kv.ContainsKey("X-REMAIN-ITEMS"))
     {
       string remainStr = SUPP_vcal_unescape(ics_kv["X-REMAIN-ITEMS"], false);
       string[] remainlns = System.Text.RegularExpressions.Regex.Split(remainStr, "\n");
       foreach (string lln in remainlns)
       {
         string lline = lln.Trim();
         if (skiprev && lline.StartsWith("REV"))
         {
           continue;
         }
         vcard.Append(lline + "\r\n");
       }
     }

     // birthday
     {
      // Birthday and anniversary are written only when the account's prefDisableBirthday is
      // exactly the string "FALSE".
      if (prefDisableBirthday[id] == "FALSE")
      {
        // Only years below 4500 are written. isYahooAPI accounts get a compact YYYYMMDD date;
        // others get the dashed form.
        if (contact.Birthday.Year < 4500)
        {
         if (isYahooAPI(prefAdrURL[id]))
         {
          vcard.AppendFormat ("BDAY;VALUE=date:{0}{1:D2}{2:D2}\r\n", contact.Birthday.Year, contact.Birthday.Month, contact.Birthday.Day);
         }
         else
         {
          vcard.AppendFormat ("BDAY;value=date:{0}-{1:D2}-{2:D2}\r\n", contact.Birthday.Year, contact.Birthday.Month, contact.Birthday.Day);
         }
        }
        if (contact.Anniversary.Year < 4500)
        {
         // isICLOUD is checked against UTL_getdav_server_url(id), unlike the isiCloud checks
         // above, which use prefAdrURL. On a match, the anniversary becomes a labelled item group
         // numbered by klen, which then advances.
         if (isICLOUD(UTL_getdav_server_url(id)))
         {
          vcard.AppendFormat ("item{0}.X-ABDATE;type=pref::{1}-{2:D2}-{3:D2}\r\n", klen, contact.Anniversary.Year, contact.Anniversary.Month, contact.Anniversary.Day);
          vcard.AppendFormat ("item{0}.X-ABLABEL:_$!<Anniversary>!$_\r\n", klen);
          klen++;
         }
         else if (isYahooAPI(prefAdrURL[id]))
         {
          vcard.AppendFormat ("X-ANNIVERSARY:{0}/{1:D2}/{2:D2}\r\n", contact.Anniversary.Year, contact.Anniversary.Month, contact.Anniversary.Day);
         }
         else
         {
          vcard.AppendFormat ("ANNIVERSARY;value=date:{0}-{1:D2}-{2:D2}\r\n", contact.Anniversary.Year, contact.Anniversary.Month, contact.Anniversary.Day);
          vcard.AppendFormat ("X-ANNIVERSARY;value=date:{0}-{1:D2}-{2:D2}\r\n", contact.Anniversary.Year, contact.Anniversary.Month, contact.Anniversary.Day);
         }
        }
      }
     }

     // The generic WebPage is used only when neither the business nor the personal home page is
     // set. Otherwise each specific page is written, as labelled klen groups on isGoogleAPI
     // accounts.
     if (contact.WebPage != null && contact.BusinessHomePage == null && contact.PersonalHomePage == null)
     {
       if (isGoogleAPI(UTL_getdav_server_url(id)))
       {
        vcard.AppendFormat ("item{0}.URL:{1}\r\n", klen, SUPP_url_escape(contact.WebPage));
        vcard.AppendFormat ("item{0}.X-ABLABEL:Homepage\r\n", klen);
        klen++;
       }
       else if (isICLOUD(UTL_getdav_server_url(id)))
       {
        vcard.AppendFormat ("item{0}.URL;TYPE=pref:{1}\r\n", klen, contact.WebPage);
        vcard.AppendFormat ("item{0}.X-ABLABEL:_$!<HomePage>!$_\r\n", klen);
        klen++;
       }
       else
       {
        vcard.AppendFormat ("URL:{0}\r\n", SUPP_url_escape(contact.WebPage));
       }
     }
     else
     {
      if (contact.BusinessHomePage != null)
      {
       if (isGoogleAPI(UTL_getdav_server_url(id)))
       {
        vcard.AppendFormat ("item{0}.URL:{1}\r\n", klen, SUPP_url_escape(contact.BusinessHomePage));
        vcard.AppendFormat ("item{0}.X-ABLABEL:Work\r\n", klen);
        klen++;
       }
       else if (isICLOUD(UTL_getdav_server_url(id)))
       {
        vcard.AppendFormat ("URL;TYPE=WORK:{0}\r\n", contact.BusinessHomePage);
       }
       else
       {
        vcard.AppendFormat ("URL:{0}\r\n", SUPP_url_escape(contact.BusinessHomePage));
       }
      }

      if (contact.PersonalHomePage != null)
      {
       if (isGoogleAPI(UTL_getdav_server_url(id)))
       {
        vcard.AppendFormat ("item{0}.URL:{1}\r\n", klen, SUPP_url_escape(contact.PersonalHomePage));
        vcard.AppendFormat ("item{0}.X-ABLABEL:Profile\r\n", klen);
        klen++;
       }
       else if (isICLOUD(UTL_getdav_server_url(id)))
       {
        vcard.AppendFormat ("URL;TYPE=HOME:{0}\r\n", contact.PersonalHomePage);
       }
       else
       {
        vcard.AppendFormat ("URL:{0}\r\n", SUPP_url_escape(contact.PersonalHomePage));
       }
      }
     }

      // Spouse and children become labelled X-ABRELATEDNAMES groups for isGoogleAPI and isICLOUD
      // servers, and plain X- properties elsewhere.
      if (contact.Spouse != null)
      {
       if (isGoogleAPI(UTL_getdav_server_url(id)))
       {
        vcard.AppendFormat ("item{0}.X-ABRELATEDNAMES:{1}\r\n", klen, SUPP_url_escape(contact.Spouse));
        vcard.AppendFormat ("item{0}.X-ABLABEL:Spouse\r\n", klen);
        klen++;
       }
       else if (isICLOUD(UTL_getdav_server_url(id)))
       {
        vcard.AppendFormat ("item{0}.X-ABRELATEDNAMES:{1}\r\n", klen, SUPP_url_escape(contact.Spouse));
        vcard.AppendFormat ("item{0}.X-ABLABEL:_$!<Spouse>!$_\r\n", klen);
        klen++;
       }
       else
       {
        vcard.AppendFormat ("X-SPOUSE:{0}\r\n", SUPP_url_escape(contact.Spouse));
       }
      }
      if (contact.Children != null)
      {
       if (isGoogleAPI(UTL_getdav_server_url(id)))
       {
        // Children are split on commas, and each trimmed name gets its own group. For example,
        // "Tom, Sue" at klen 2 yields item2 and item3 and leaves klen at 4.
        string[] items = System.Text.RegularExpressions.Regex.Split(contact.Children, ",");
        foreach (string lchild in items)
        {
         vcard.AppendFormat ("item{0}.X-ABRELATEDNAMES:{1}\r\n", klen, SUPP_url_escape(lchild.Trim()));
         vcard.AppendFormat ("item{0}.X-ABLABEL:Child\r\n", klen);
         klen++;
        }
       }
       else if (isICLOUD(UTL_getdav_server_url(id)))
       {
        string[] items = System.Text.RegularExpressions.Regex.Split(contact.Children, ",");
        foreach (string lchild in items)
        {
         vcard.AppendFormat ("item{0}.X-ABRELATEDNAMES:{1}\r\n", klen, SUPP_url_escape(lchild.Trim()));
         vcard.AppendFormat ("item{0}.X-ABLABEL:_$!<Child>!$_\r\n", klen);
         klen++;
        }
       }
       else
       {
        vcard.AppendFormat ("X-CHILD:{0}\r\n", SUPP_url_escape(contact.Children));
       }
      }
      if (contact.ManagerName != null)
      {
       if (isICLOUD(UTL_getdav_server_url(id)))
       {
        vcard.AppendFormat ("item{0}.X-ABRELATEDNAMES:{1}\r\n", klen, SUPP_url_escape(contact.ManagerName));
        vcard.AppendFormat ("item{0}.X-ABLABEL:_$!<Manager>!$_\r\n", klen);
        klen++;
       }
       else
       {
        // Manager text uses SUPP_vcal_escape here, whereas spouse and children use
        // SUPP_url_escape.
        vcard.AppendFormat("X-MANAGER:{0}\r\n", SUPP_vcal_escape(contact.ManagerName));
       }
      }

     vcard.Append("END:VCARD\r\n");
     // The side dictionary is saved only for new cards or new revisions, after all the additions
     // above.
     if (loadExisting == false || newRev == true)
     {
       SUPP_dump_vobjextension_to_localfile(id, 0, contact.EntryID, ref ics_kv);
     }
     // The local file name is the UID with ":" and "/" re-encoded and double quotes replaced by
     // "_". For example, "a:b/c" becomes "a%3Ab%2Fc".
     string localfilename = myuid;
     localfilename = localfilename.Replace(":", "%3A");
     localfilename = localfilename.Replace("/", "%2F");
     localfilename = localfilename.Replace("\"", "_");

     if (callerid == "item.change")
     { 
       bool newcards = true;
       // On item.change the new card is written to "<name>.vcf.outlook.last" and compared with the
       // previous "<name>.vcf.outlook".
       string lastfile = localVcardFolder[id] + "\\" + localfilename + ".vcf.outlook";   
       string newfile = localVcardFolder[id] + "\\" + localfilename + ".vcf.outlook.last"; 
       UTL_write_string_to_textfile(vcard.ToString(), newfile);

      if (File.Exists(lastfile))
      {
       // Both cards are parsed with CardDav.Card.vCard and compared by SUPP_hash_vcard_dictionary
       // over each parsed ContactItem, not by raw text.
       CardDav.Card.vCard lastCard = new CardDav.Card.vCard();
       CardDav.Card.vCard newCard = new CardDav.Card.vCard();
       System.IO.FileStream lastStream = System.IO.File.OpenRead(lastfile);
       string lastText = new StreamReader(lastStream).ReadToEnd();       
       lastStream.Close();
       lastCard.ParseFromString(lastText);
       newCard.ParseFromString(vcard.ToString());
       string lastHash = SUPP_hash_vcard_dictionary(ref lastCard.ContactItem);
       string newHash = SUPP_hash_vcard_dictionary(ref newCard.ContactItem);
       if (lastHash == newHash)
       {
        newcards = false;
       }
       else
       {
        newcards = true;
       }
      }
      // The card counts as unchanged if the hashes match, if SUPP_is_two_ics_the_same reports the
      // files equal, or if ics_kv marks it PROTECT-CLOUD-VCARD. Then the new copy is discarded, a
      // pending O2C-CHG-NONE status is cleared and saved, and "" is returned.
      if (newcards == false || SUPP_is_two_ics_the_same(lastfile, newfile) || (ics_kv.ContainsKey("X-EVO-VCARD-STATUS") && ics_kv["X-EVO-VCARD-STATUS"] == "PROTECT-CLOUD-VCARD") ) 
      {
         if (File.Exists(newfile))
         {
          File.Delete(newfile);
         }
         if (ics_kv.ContainsKey("X-ECO-ITEM-STATUS") && ics_kv["X-ECO-ITEM-STATUS"] == "O2C-CHG-NONE")
         {
          ics_kv.Remove("X-ECO-ITEM-STATUS");
          SUPP_dump_vobjextension_to_localfile(id, 0, contact.EntryID, ref ics_kv);
         }
         return "";
        }
        else
        {
         // Otherwise the new copy replaces the previous one, so the next item.change compares
         // against this card.
         if (File.Exists(lastfile))
         {
          File.Delete(lastfile);
         }
         File.Move(newfile, lastfile); 
        }
     }
     else if (localfilename != "" && callerid != "browser")
     {
       // Callers other than item.change and browser overwrite the local copy when the UID-derived
       // name is non-empty.
       string olocalfile = localVcardFolder[id] + "\\" + localfilename + ".vcf.outlook";   
       UTL_write_string_to_textfile(vcard.ToString(), olocalfile);
     }
     return vcard.ToString();

   }
   }
   catch (Exception)
   {
   }
   // Reached when contact is null or after any exception in the try block.
   return "";
   }
   }
}
