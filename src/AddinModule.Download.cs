/*
 * Downloads one sync profile's contacts (opmode 0), calendar events (1) or tasks (2) from the
 * profile's server through CardDav.Client into the matching Outlook folder. A run first lists the
 * remote items, either incrementally from a stored sync token or in full. It then scans the local
 * folder, building lookup maps from each item's extension data and queuing local items still
 * waiting for upload. Next it fetches the remote items, one by one or in two batched passes, and
 * adds, overwrites or skips them by mode. In mode 2 it also deletes local items that are gone
 * remotely and stores a fresh token. bPauseSync stays raised for the whole run, and the
 * per-profile ETag caches, ItemETAGhistory and the token slots persist between runs.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using Microsoft.Office.Interop.Outlook;
using Exception = System.Exception;

namespace ZalraZo
{
	public partial class AddinModule
    {
        /// <summary>
        /// Runs one download for profile id. For every item that already exists locally, mode 0
        /// skips it, mode 1 overwrites it and mode 2 keeps whichever side is newer and then deletes
        /// local items that are gone remotely. Mode 3 stops contacts right after the local scan.
        /// The ref counters only grow, and a caller can sum them over several calls. The method
        /// returns -1 when the profile is disabled, the network is down, listing fails, the listing
        /// is empty or the folder cannot be found, and 1 otherwise. Exceptions outside the per-item
        /// catches escape after the finally block runs.
        /// </summary>
        public Int32 UTL_download_vobject(Int32 opmode, int mode, ref Int32 added, ref Int32 overwrited, ref Int32 skipped, Int32 id)
        {
            // Becomes true only when an incremental listing produced a new token. From then on the
            // mode-2 sweep uses the server's deleted-item reports instead of an absence test, and
            // any failed fetch clears the stored token again.
            bool tokenChanged = false;
            _Application o = CurrentInstance.OutlookApp;
            MAPIFolder mydefaultdir = null;
            Items alldir = null;

            // This check runs before bPauseSync is raised, so this early return has nothing to
            // reset.
            if (prefEnabled[id] == "FALSE" || bNetworkUp == false) { return -1; }

            // Every return after this point lowers bPauseSync again, either directly or through
            // the finally block. tmpSyncToken is cleared because an empty value at the end means
            // no incremental token was taken this run, which lets the full-listing token be
            // stored.
            bPauseSync = true;
            bIgnoreEvent = false;
            tmpSyncToken = "";

            // The URL is chosen by opmode. Any other opmode value leaves davurl empty.
            string davurl = "";
            if (opmode == 0) { davurl = UTL_getdav_server_url(id); }
            else if (opmode == 1) { davurl = UTL_getcaldav_server_url(id); }
            else if (opmode == 2) { davurl = UTL_getcaldav_task_server_url(id); }

            // A new client is built on every call from the profile's account and password, so no
            // connection state carries over between runs.
            CardDav.Client davcom = new CardDav.Client(davurl, prefAccount[id], prefPassword[id]);
            davcom.profileid = id;
            // For calendar and task runs, every known Outlook address in myEmailAddresses is
            // copied into the client, and davmode selects events (1) or tasks (2). Contacts keep
            // the client's defaults.
            if (opmode == 1 || opmode == 2)
            {
                foreach (KeyValuePair<string, string> u2 in myEmailAddresses) 
                { 
                    SUPP_addto_dictionary(ref davcom.emailAccountsInOutlook, u2.Key, u2.Value, 0); 
                }
                
                davcom.clientMode = 1;
                if (opmode == 1) { davcom.davmode = 1; }
                else if (opmode == 2) { davcom.davmode = 2; }
            }

            CardDav.Response.CardDavResponse wkresult = null;
            bool isToken = false;

            try
            {
                if (is365api(davurl) && opmode == 1)
                {
                    // The module's sync range values reach the client only for is365api calendar
                    // runs and only when they differ from 20 and 180. Otherwise the client keeps
                    // its own values.
                    if (adjustedCalBackwardSyncRange != 20) { davcom.adjustedCalBackwardSyncRange = adjustedCalBackwardSyncRange; }
                    if (adjustedCalForwardSyncRange != 180) { davcom.adjustedCalForwardSyncRange = adjustedCalForwardSyncRange; }
                }

                // The o365initsync flags are one-shot. The first contacts or tasks run against an
                // is365api URL asks for a full fetch and clears its flag, so later runs go back to
                // the default.
                davcom.fullFetch = false;

                if (o365initsynccard && opmode == 0 && is365api(davurl)) { davcom.fullFetch = true; o365initsynccard = false; }
                if (o365initsynctask && opmode == 2 && is365api(davurl)) { davcom.fullFetch = true; o365initsynctask = false; }

                // The incremental listing needs token support and a non-empty stored token. A
                // "google_error" answer leaves isToken false, which triggers the full listing
                // below. So does an answer with an empty detectedSyncToken. In that case the full
                // listing replaces wkresult.
                if (opmode == 0 && isSyncTokenSupported(davurl) && prefSyncTokenAdr[id] != "")
                {
                    wkresult = davcom.Get(prefSyncTokenAdr[id]);
                    if (wkresult.error_msg == "google_error")
                    {
                        isToken = false;
                    }
                    else
                    {
                        // The stored token is replaced before any item is processed. An item that
                        // later fails to be fetched clears it, so the next run makes a full listing.
                        if (davcom.detectedSyncToken != "")
                        {
                            tokenChanged = true;
                            isToken = true;
                            tmpSyncToken = davcom.detectedSyncToken;
                            prefSyncTokenAdr[id] = davcom.detectedSyncToken;
                        }
                    }
                }
                else if (opmode == 1 && isSyncTokenSupported(davurl) && prefSyncTokenCal[id] != "")
                {
                    // This is the same token handling as for contacts, using the calendar slot
                    // prefSyncTokenCal. The new token is stored before any event is processed.
                    wkresult = davcom.Get(prefSyncTokenCal[id]);
                    if (wkresult.error_msg == "google_error")
                    {
                        isToken = false;
                    }
                    else
                    {
                        if (davcom.detectedSyncToken != "")
                        {
                            tokenChanged = true;
                            isToken = true;
                            tmpSyncToken = davcom.detectedSyncToken;
                            prefSyncTokenCal[id] = davcom.detectedSyncToken;
                        }
                    }
                }
                else if (opmode == 2 && isSyncTokenSupported(davurl) && prefSyncTokenTask[id] != "")
                {
                    // This is the same token handling again, using the task slot
                    // prefSyncTokenTask.
                    wkresult = davcom.Get(prefSyncTokenTask[id]);
                    if (wkresult.error_msg == "google_error")
                    {
                        isToken = false;
                    }
                    else
                    {
                        if (davcom.detectedSyncToken != "")
                        {
                            tokenChanged = true;
                            isToken = true;
                            tmpSyncToken = davcom.detectedSyncToken;
                            prefSyncTokenTask[id] = davcom.detectedSyncToken;
                        }
                    }
                }

                // An empty argument asks for the complete listing. This runs when there was no
                // token, the token request failed, or no new token was detected.
                if (isToken == false) { wkresult = davcom.Get(""); }
            }
            catch (Exception)
            {
                // Any listing failure ends the run with -1. The flag is reset here because this
                // return lies outside the try/finally further down.
                bPauseSync = false;
                return -1;
            }

            // An empty listing returns -1 before the local folder is touched. This includes an
            // incremental listing that reports no changes, even though its new token has already
            // been stored.
            if (wkresult.Cards.Count == 0) { bPauseSync = false; return -1; }
            // datalist_group collects the remote DAVNAMEs of contact groups, which are handled
            // after the main pass. datalist_uid maps a remote UID to its lower-cased first email
            // address, and later goes to UTL_create_contact_group.
            Dictionary<string, string> datalist_group = new Dictionary<string, string>();
            Dictionary<string, string> datalist_uid = new Dictionary<string, string>();
            // datalist_entryid maps a local UID to its Outlook EntryID. datalist_davname maps a
            // stored DAVNAME to the EntryID. Together they let a remote item find its local twin
            // and let the sweep find the item to delete.
            Dictionary<string, string> datalist_entryid = new Dictionary<string, string>();
            Dictionary<string, string> datalist_davname = new Dictionary<string, string>();
            // These maps are filled from the remote side. datalist_remote_davname maps a UID or
            // card Id to a DavName for every item seen or kept as present, datalist_deleted maps a
            // card Id to a DavName for server-reported deletions, and datalist_remote_rev holds
            // the chosen remote revision string.
            Dictionary<string, string> datalist_remote_davname = new Dictionary<string, string>();
            Dictionary<string, string> datalist_deleted = new Dictionary<string, string>();
            Dictionary<string, string> datalist_remote_rev = new Dictionary<string, string>();
            // datalist_DavName_hash is the set of local DAVNAMEs that the sweep walks.
            // datalist_rev and datalist_task_rev hold local revision strings per UID for contacts
            // and events, and for tasks. datalist_DavName_etag holds the ETag stored in each
            // item's extension file.
            Dictionary<string, string> datalist_DavName_hash = new Dictionary<string, string>();
            Dictionary<string, string> datalist_rev = new Dictionary<string, string>();
            Dictionary<string, string> datalist_DavName_etag = new Dictionary<string, string>();
            Dictionary<string, string> datalist_task_rev = new Dictionary<string, string>();
            
            if (opmode == 0)
            {
                bool fExceptionFromOutlook = false;
                // The folder is recovered when the lookup throws, or when the folder's path no
                // longer matches the one cached in folderid_to_fullfolderpath.
                // CreateDefaultFolders runs, contactFolderID is read again, and an empty ID or a
                // second failure ends the run with -1. When the ID has no cached path and the
                // lookup succeeded, the folder is used as is.
                try { mydefaultdir = o.Session.GetFolderFromID(contactFolderID[id], Missing.Value); }
                catch (Exception) { fExceptionFromOutlook = true; }
                string wkFolderID = contactFolderID[id];
                if (fExceptionFromOutlook == true || folderid_to_fullfolderpath.ContainsKey(wkFolderID))
                {
                    if (fExceptionFromOutlook == true || mydefaultdir.FolderPath != folderid_to_fullfolderpath[wkFolderID])
                    {
                        CreateDefaultFolders(id, true, false);
                        if (mydefaultdir != null) { Marshal.ReleaseComObject(mydefaultdir); mydefaultdir = null; }
                        if (contactFolderID[id] == "") { bPauseSync = false; return -1; }
                        try { mydefaultdir = o.Session.GetFolderFromID(contactFolderID[id], Missing.Value); }
                        catch (Exception) { bPauseSync = false; return -1; }
                    }
                }
                // The Items collection is released right after the loop, and again in the finally
                // block if it is still set.
                alldir = mydefaultdir.Items;

                // Only contacts and distribution lists are read. Each item's errors are swallowed
                // so that one unreadable item does not stop the scan.
                foreach (object okaka in alldir)
                {
                    try
                    {
                        if (okaka is ContactItem || okaka is DistListItem)
                        {
                            string entryid = "";
                            DateTime modtime = new DateTime();
                            DateTime cretime = new DateTime();
                            
                            if (okaka is ContactItem) 	
                            {
                                ContactItem wkContact = (ContactItem)okaka;
                                entryid = wkContact.EntryID;
                                modtime = wkContact.LastModificationTime;
                                cretime = wkContact.CreationTime;
                            }
                            else
                            {
                                DistListItem wkDistList = (DistListItem)okaka;
                                entryid = wkDistList.EntryID;
                                modtime = wkDistList.LastModificationTime;
                                cretime = wkDistList.CreationTime;
                            }

                            Dictionary<string, string> wkDictionary = new Dictionary<string, string>();
                            // Extension data is loaded by EntryID. Items without a stored UID are
                            // skipped entirely, so they are never matched, updated or deleted by
                            // this run.
                            SUPP_load_vobjextension_from_localfile(id, 0, entryid, ref wkDictionary, false);
                            if (wkDictionary.ContainsKey("UID") == false) { continue; }

                            string localid = wkDictionary["UID"];
                            if (wkDictionary.ContainsKey("DAVNAME"))
                            {
                                // Only items that carry a DAVNAME take part in the deletion sweep
                                // and the DAVNAME-to-EntryID lookups.
                                SUPP_addto_dictionary(ref datalist_DavName_hash, wkDictionary["DAVNAME"], "", 0);
                                SUPP_addto_dictionary(ref datalist_davname, wkDictionary["DAVNAME"], entryid, 0);
                            }
                            SUPP_addto_dictionary(ref datalist_entryid, localid, entryid, 0);

                            // The first entry per UID wins. A REV stored in the extension file is
                            // preferred. Otherwise LastModificationTime is converted to UTC as
                            // yyyy-MM-ddTHH:mm:ssZ, and the en-US culture keeps the digits and
                            // separators fixed so that UTL_convert_rev_to_datetime can parse the
                            // value later.
                            if (!datalist_rev.ContainsKey(localid))
                            {
                                string wkmod = "";
                                if (wkDictionary.ContainsKey("REV"))
                                {
                                    datalist_rev.Add(localid, wkDictionary["REV"]);
                                }
                                else
                                {
                                    DateTime dt = modtime.ToUniversalTime();
                                    wkmod = dt.ToString("yyyy-MM-ddTHH:mm:ssZ", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                                    datalist_rev.Add(localid, wkmod);
                                }
                            }

                            // The stored ETag is recorded twice: by DAVNAME for the unchanged
                            // test, and by UID in the shared ItemETAGhistory. The mode-2
                            // comparison later reads that history as the previous ETag.
                            if (wkDictionary.ContainsKey("ETAG") && wkDictionary.ContainsKey("DAVNAME"))
                            {
                                string wketag = "";
                                string wkdavname = wkDictionary["DAVNAME"];
                                wketag = wkDictionary["ETAG"];
                                SUPP_addto_dictionary(ref datalist_DavName_etag, wkdavname, wketag, 0);
                                SUPP_addto_dictionary(ref ItemETAGhistory, localid, wketag, 0);
                            }

                            // Only ContactItems are checked, not distribution lists. A status of
                            // O2C-ADD-FAIL or O2C-ADD-NONE means the local add never reached the
                            // server, so a vCard 3 is built and queued in carddavToBeAdded under
                            // addCounter, which grows by one per queued item.
                            if (wkDictionary.ContainsKey("X-ECO-ITEM-STATUS") && okaka is ContactItem)
                            {
                                string wkeco_itemstatus = wkDictionary["X-ECO-ITEM-STATUS"];
                                try
                                {
                                    string carddavstring = "";
                                    _ContactItem wkContactItem = (_ContactItem)okaka;
                                    if (wkeco_itemstatus == "O2C-ADD-FAIL" || wkeco_itemstatus == "O2C-ADD-NONE")
                                    {
                                        carddavstring = UTL_make_vcard3_from_outlook_contact(id, ref wkContactItem, false, true, "item.add");
                                        if(carddavstring != "")
                                        {
                                            carddavToBeAdded[id].Add(addCounter, carddavstring);
                                            addCounter++;
                                        }
                                    }

                                    // The UID-to-EntryID link in cardUIDtoENTRYID is recorded only
                                    // when a vCard was actually queued.
                                    if (wkDictionary["UID"] != "" && entryid != "" && carddavstring != "")
                                    {
                                        SUPP_addto_dictionary(ref cardUIDtoENTRYID[id], wkDictionary["UID"], entryid, 0);
                                    }
                                }
                                catch (Exception) { }
                            }
                        }
                    }
                    catch (System.Runtime.InteropServices.COMException)
                    {
                    }
                    catch (Exception)
                    {
                    }
                }
                if (alldir != null) { Marshal.ReleaseComObject(alldir); alldir = null; }

                // Mode 3 ends a contacts run here with 1. The upload queues and maps are filled,
                // but nothing is downloaded or deleted.
                if (mode == 3) { bPauseSync = false; return 1; }
            }
            else if (opmode == 1)
            {
                bool fExceptionFromOutlook = false;
                // Calendar runs use the same folder recovery as contacts, based on
                // calendarFolder1ID.
                try { mydefaultdir = o.Session.GetFolderFromID(calendarFolder1ID[id], Missing.Value); }
                catch (Exception) { fExceptionFromOutlook = true; }
                string wkFolderID = calendarFolder1ID[id];
                if (fExceptionFromOutlook == true || folderid_to_fullfolderpath.ContainsKey(wkFolderID))
                {
                    if (fExceptionFromOutlook == true || mydefaultdir.FolderPath != folderid_to_fullfolderpath[wkFolderID])
                    {
                        CreateDefaultFolders(id, true, false);
                        if (mydefaultdir != null) { Marshal.ReleaseComObject(mydefaultdir); mydefaultdir = null; }
                        if (calendarFolder1ID[id] == "") { bPauseSync = false; return -1; }
                        try { mydefaultdir = o.Session.GetFolderFromID(calendarFolder1ID[id], Missing.Value); }
                        catch (Exception) { bPauseSync = false; return -1; }
                    }
                }
                alldir = mydefaultdir.Items;

                foreach (object okaka in alldir)
                {
                    try
                    {
                        if (okaka is AppointmentItem)
                        {
                            AppointmentItem wkappoint = (AppointmentItem)okaka;
                            Dictionary<string, string> wkDictionary = new Dictionary<string, string>();
                            // Events share the maps used for contacts. The local revision always
                            // comes from LastModificationTime in compact yyyyMMddTHHmmssZ form,
                            // even when the extension file holds a REV.
                            SUPP_load_vobjextension_from_localfile(id, 1, wkappoint.EntryID, ref wkDictionary, false);
                            
                            if (wkDictionary.ContainsKey("UID") == false) { continue; }
                            string localid = wkDictionary["UID"];
                            SUPP_addto_dictionary(ref datalist_entryid, localid, wkappoint.EntryID, 0);
                            
                            if (!datalist_rev.ContainsKey(localid))
                            {
                                string wkmod = "";
                                DateTime wkDt2 = wkappoint.LastModificationTime;
                                DateTime dt = wkappoint.LastModificationTime;
                                dt = dt.ToUniversalTime();
                                wkmod = dt.ToString("yyyyMMddTHHmmssZ", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                                datalist_rev.Add(localid, wkmod);
                            }

                            string wkentryid = wkappoint.EntryID;
                            if (wkDictionary.ContainsKey("DAVNAME"))
                            {
                                string wkdavname = wkDictionary["DAVNAME"];
                                SUPP_addto_dictionary(ref datalist_DavName_hash, wkdavname, "", 0);
                                SUPP_addto_dictionary(ref datalist_davname, wkdavname, wkentryid, 0);
                            }

                            if (wkDictionary.ContainsKey("ETAG") && wkDictionary.ContainsKey("DAVNAME"))
                            {
                                string wkdavname = wkDictionary["DAVNAME"];
                                string wketag = wkDictionary["ETAG"];
                                SUPP_addto_dictionary(ref datalist_DavName_etag, wkdavname, wketag, 0);
                                SUPP_addto_dictionary(ref ItemETAGhistory, localid, wketag, 0);

								// A GlobalAppointmentID is linked to its UID only for items that
								// have a stored ETag, a DAVNAME and an organizer. The first link
								// is kept, and empty UIDs are never added.
								if (wkappoint.Organizer != null && wkappoint.GlobalAppointmentID != null)
								{
									if (AptGAIDtoUID.ContainsKey(wkappoint.GlobalAppointmentID) == false && localid != "")
									{
										AptGAIDtoUID.Add(wkappoint.GlobalAppointmentID, localid);
									}
								}                                   
                            }

                            // Pending adds are queued in caldavToBeAdded under addCounter. Pending
                            // changes (O2C-CHG-FAIL or O2C-CHG-NONE) are parsed into a vCard and
                            // placed in caldavToBeChanged under their DAVNAME, so a change without
                            // a DAVNAME is not queued.
                            if (wkDictionary.ContainsKey("X-ECO-ITEM-STATUS"))
                            {
                                try
                                {
                                    string zz = "";
                                    _AppointmentItem wkappointItem = (_AppointmentItem)okaka;
                                    if (wkDictionary["X-ECO-ITEM-STATUS"] == "O2C-ADD-FAIL" || wkDictionary["X-ECO-ITEM-STATUS"] == "O2C-ADD-NONE")
                                    {
                                        zz = UTL_make_vcalendar2_from_outlook_appointment(ref wkappointItem, false, false, id, true, "item.add", false);
                                        if (zz != "")
                                        {
                                            caldavToBeAdded[id].Add(addCounter, zz);
                                            addCounter++;
                                        }
                                    }
                                    else if (wkDictionary["X-ECO-ITEM-STATUS"] == "O2C-CHG-FAIL" || wkDictionary["X-ECO-ITEM-STATUS"] == "O2C-CHG-NONE")
                                    {
                                        zz = UTL_make_vcalendar2_from_outlook_appointment(ref wkappointItem, false, false, id, true, "item.add", false);
                                        CardDav.Card.vCard wkCard = new CardDav.Card.vCard();
                                        if (zz != "" && wkDictionary.ContainsKey("DAVNAME"))
                                        {
                                            wkCard.ParseIcsFromString(zz);
                                            caldavToBeChanged[id].Add(wkDictionary["DAVNAME"], wkCard);
                                        }
                                    }

                                    // The UID link is recorded only when a calendar string was
                                    // built, whether for an add or a change.
                                    if (wkDictionary["UID"] != "" && wkentryid != "" && zz != "")
                                    {
                                        SUPP_addto_dictionary(ref caleUIDtoENTRYID[id], wkDictionary["UID"], wkentryid, 0);
                                    }
                                }
                                catch (Exception) { }
                            }
                        }
                    }
                    catch (System.Runtime.InteropServices.COMException)
                    {
                    }
                    catch (Exception)
                    {
                    }
                }
                if (alldir != null) { Marshal.ReleaseComObject(alldir); alldir = null; }
            }
            else if (opmode == 2)
            {
                bool fExceptionFromOutlook = false;
                // Task runs use the same folder recovery, based on taskFolder1ID.
                try { mydefaultdir = o.Session.GetFolderFromID(taskFolder1ID[id], Missing.Value); }
                catch (Exception) { fExceptionFromOutlook = true; }
                string wkFolderID = taskFolder1ID[id];
                if (fExceptionFromOutlook == true || folderid_to_fullfolderpath.ContainsKey(wkFolderID))
                {
                    if (fExceptionFromOutlook == true || mydefaultdir.FolderPath != folderid_to_fullfolderpath[wkFolderID])
                    {
                        CreateDefaultFolders(id, true, false);
                        if (mydefaultdir != null) { Marshal.ReleaseComObject(mydefaultdir); mydefaultdir = null; }
                        if (taskFolder1ID[id] == "") { bPauseSync = false; return -1; }
                        try { mydefaultdir = o.Session.GetFolderFromID(taskFolder1ID[id], Missing.Value); }
                        catch (Exception) { bPauseSync = false; return -1; }
                    }
                }
                alldir = mydefaultdir.Items;

                foreach (object okaka in alldir)
                {
                    try
                    {
                        if (okaka is TaskItem)
                        {
                            TaskItem wktask = (TaskItem)okaka;
                            Dictionary<string, string> wkDictionary = new Dictionary<string, string>();
                            SUPP_load_vobjextension_from_localfile(id, 2, wktask.EntryID, ref wkDictionary, false);
                            
                            if (wkDictionary.ContainsKey("UID") == false) { continue; }
                            string localid = wkDictionary["UID"];
                            // Tasks keep their revision in datalist_task_rev, and the VTODO
                            // existence check later reads that map. The ContainsKey guards keep
                            // the first EntryID and revision per UID.
                            if (!datalist_entryid.ContainsKey(localid)) { datalist_entryid.Add(localid, wktask.EntryID); }
                            if (!datalist_task_rev.ContainsKey(localid))
                            {
                                string wkmod = "";
                                DateTime wkDt2 = wktask.LastModificationTime;
                                DateTime dt = wktask.LastModificationTime;
                                dt = dt.ToUniversalTime();
                                wkmod = dt.ToString("yyyyMMddTHHmmssZ", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                                datalist_task_rev.Add(localid, wkmod);
                            }

                            string wkentryid = wktask.EntryID;
                            if (wkDictionary.ContainsKey("ETAG") && wkDictionary.ContainsKey("DAVNAME"))
                            {
                                string wkdavname = wkDictionary["DAVNAME"];
                                string wketag = wkDictionary["ETAG"];
                                SUPP_addto_dictionary(ref datalist_DavName_etag, wkdavname, wketag, 0);
                                SUPP_addto_dictionary(ref ItemETAGhistory, localid, wketag, 0);
                            }

                            // The DAVNAME set and the DAVNAME-to-EntryID map are filled as for the
                            // other types, keeping the first EntryID per DAVNAME.
                            if (wkDictionary.ContainsKey("DAVNAME")) 
                            { 
                                string wkdavhref = wkDictionary["DAVNAME"]; 
                                if (datalist_DavName_hash.ContainsKey(wkdavhref) == false) { datalist_DavName_hash[wkdavhref] = ""; }
                                if (!datalist_davname.ContainsKey(wkdavhref)) { datalist_davname.Add(wkdavhref, wkentryid); }
                            }
                            
                            // Pending task adds go to taskToBeAdded under addCounter, and pending
                            // changes go to taskToBeChanged under the DAVNAME, mirroring the event
                            // handling.
                            if (wkDictionary.ContainsKey("X-ECO-ITEM-STATUS"))
                            {
                                try
                                {
                                    string zz = "";
                                    _TaskItem wktaskItem = (_TaskItem)okaka;
                                    if (wkDictionary["X-ECO-ITEM-STATUS"] == "O2C-ADD-FAIL" || wkDictionary["X-ECO-ITEM-STATUS"] == "O2C-ADD-NONE")
                                    {
                                        zz = UTL_make_vcalendar2_from_outlook_task(ref wktaskItem, false, false, id, true, false);
                                        if (zz != "")
                                        {
                                            taskToBeAdded[id].Add(addCounter, zz);
                                            addCounter++;
                                        }
                                    }
                                    else if (wkDictionary["X-ECO-ITEM-STATUS"] == "O2C-CHG-FAIL" || wkDictionary["X-ECO-ITEM-STATUS"] == "O2C-CHG-NONE")
                                    {
                                        zz = UTL_make_vcalendar2_from_outlook_task(ref wktaskItem, false, false, id, true, false);
                                        CardDav.Card.vCard wkCard = new CardDav.Card.vCard();
                                        if (zz != "" && wkDictionary.ContainsKey("DAVNAME"))
                                        {
                                            wkCard.ParseIcsFromString(zz);
                                            taskToBeChanged[id].Add(wkDictionary["DAVNAME"], wkCard);
                                        }
                                    }

                                    if (wkDictionary["UID"] != "" && wkentryid != "" && zz != "")
                                    {
                                        SUPP_addto_dictionary(ref taskUIDtoENTRYID[id], wkDictionary["UID"], wkentryid, 0);
                                    }
                                }
                                catch (Exception) { }
                            }
                        }
                    }
                    catch (System.Runtime.InteropServices.COMException)
                    {
                    }
                    catch (Exception)
                    {
                    }
                }
                if (alldir != null) { Marshal.ReleaseComObject(alldir); alldir = null; }
            }

            // The folder is no longer needed once the scan is done. The finally block checks the
            // reference again, so a double release cannot happen.
            if (mydefaultdir != null) { Marshal.ReleaseComObject(mydefaultdir); mydefaultdir = null; }
            try
            {
                // Batch fetching is used when the client has not flagged
                // tooManyGoogleAppointments, the run is not a contacts run on a Kerio server, and
                // isMultiGetAllowed accepts the URL. TwoStepGetMode 1 makes the per-item Get calls
                // on page 1 only register items.
                int pagenum = 1;
                bool multiFetchSupported = false;
                if (davcom.tooManyGoogleAppointments == false)
                {
                    if (!(davcom.isKerio(davurl) && opmode == 0)) 
                    { 
                        if (davcom.isMultiGetAllowed(davurl)) { davcom.TwoStepGetMode = 1; multiFetchSupported = true; }
                    }
                }

                // The loop makes one pass without batching and exactly two with it: pass 1
                // registers the items and issues GetVCardMulti, and pass 2 processes the results.
                while (true)
                {
                    Int32 recno = 0;
                    foreach (CardDav.Response.CardElement wkCard in wkresult.Cards)
                    {
                        // Cards without an Id or DavName cannot be matched or fetched, so they are
                        // ignored without being counted.
                        if ((wkCard.DavName == null) || (wkCard.Id == null)) { continue; }
                        if ((wkCard.Id == null || wkCard.Id == "") || wkCard.DavName == null || wkCard.DavName == "") { continue; }
                        
                        // recno grows only after an unbatched fetch, so the pause never happens in
                        // batch mode. For example, after ten fetches recno is 10, the loop sleeps
                        // 100 ms and recno becomes 11. The next pause comes at 20.
                        if (recno > 0 && recno % 10 == 0) { recno++; Thread.Sleep(100); }

                        string wkUid = "";
                        string wkrev = "";
                        string wketag = "";
                        string wketag_from_history = "";
                        bool isExisting = false;
                        bool contentNotChanged = false;
                        CardDav.Card.vCard wkdata = null;

                        // Unchanged detection runs only for writable profiles, not when mode 1
                        // overwrites every item, and only on the first pass, so page 2 relies on
                        // the contentNotChanged flag stored on the card.
                        if (prefReadonly[id] == "FALSE" && mode != 1)
                        {
                            // Detection runs only on page 1 of a batched run, so on page 2 it is
                            // the flag set on the card that carries the result.
                            if (!multiFetchSupported || (multiFetchSupported && pagenum == 1))
                            {
                                if (opmode == 0)
                                {
                                    if (wkCard.eTag != null && wkCard.eTag != "")
                                    {
                                        // The per-profile ETag cache is always overwritten with
                                        // the new ETag, so an item counts as unchanged only if it
                                        // keeps the same ETag between two runs. An item that then
                                        // fails to be fetched has its entry removed again.
                                        if (itemContactETAG[id].ContainsKey(wkCard.DavName) && wkCard.eTag == itemContactETAG[id][wkCard.DavName]) { contentNotChanged = true; }
                                        SUPP_addto_dictionary(ref itemContactETAG[id], wkCard.DavName, wkCard.eTag, 0);
                                    }
                                }
                                else if (opmode == 1)
                                {
                                    if (wkCard.eTag != null && wkCard.eTag != "")
                                    {
                                        if (itemCalendarETAG[id].ContainsKey(wkCard.DavName) && wkCard.eTag == itemCalendarETAG[id][wkCard.DavName]) { contentNotChanged = true; }
                                        SUPP_addto_dictionary(ref itemCalendarETAG[id], wkCard.DavName, wkCard.eTag, 0);
                                    }
                                }
                                else if (opmode == 2)
                                {
                                    // For tasks the cached entry is always removed and then
                                    // re-added only when the new ETag is non-empty. A task served
                                    // without an ETag therefore loses its cache entry and never
                                    // counts as unchanged.
                                    if (itemTaskETAG[id].ContainsKey(wkCard.DavName))
                                    {
                                        if (wkCard.eTag != "" && wkCard.eTag == itemTaskETAG[id][wkCard.DavName]) { contentNotChanged = true; }
                                        itemTaskETAG[id].Remove(wkCard.DavName);
                                    }
                                    if (wkCard.eTag != "") { itemTaskETAG[id].Add(wkCard.DavName, wkCard.eTag); }
                                }

                                // A second test compares against the ETag saved in the item's
                                // extension file. The mode-2 "not newer" branch refreshes that
                                // ETag, so the item is treated as unchanged on the next run even
                                // if the in-memory cache is empty.
                                if (datalist_DavName_etag.ContainsKey(wkCard.DavName))
                                {
                                    string wketag_now = datalist_DavName_etag[wkCard.DavName];
									if (wketag_now == wkCard.eTag)
									{
                                        contentNotChanged = true;
                                    }
                                }

                                if (contentNotChanged) { wkCard.contentNotChanged = true; }
                            }
                        }

                        try
                        {
                            // Once the network is down, the remaining items go to the catch below.
                            if (bNetworkUp == false) { throw new CardDav.HTTPException("network down"); }
                            // Deletions reported by an incremental listing are never fetched. They
                            // are recorded by card Id to DavName only on batch page 1 or for
                            // is365api URLs, and the sweep matches them by the DavName value.
                            if (tokenChanged && wkCard.deletedItem)
                            {
                                if ((multiFetchSupported && pagenum == 1) || is365api(davurl))
                                {
                                    SUPP_addto_dictionary(ref datalist_deleted, wkCard.Id, wkCard.DavName, 0);
                                }
                                continue;
                            }

                            // Unchanged items are recorded as present so that the full-listing
                            // sweep keeps their local copies. They are neither fetched nor
                            // counted.
                            if (contentNotChanged) 
                            {
                                SUPP_addto_dictionary(ref datalist_remote_davname, wkCard.Id, wkCard.DavName, 0);
                                continue;
                            }

                            // Items marked unchanged on page 1 were never registered for the
                            // batch, so they are skipped on page 2 instead of being reported as
                            // not fetched.
                            if (wkCard.contentNotChanged && pagenum == 2) { continue; }

                            if (opmode == 0) 
                            { 
                                // A fetch failure on an isGoogleAPI URL gets a single retry: only
                                // when GetCTAG reports "google_auth_error:401" and the access
                                // token refresh succeeds, after resetting the username. Any other
                                // failure is rethrown to the item catch below. GetCTAG takes
                                // tmpSyncToken by reference.
                                try { wkdata = davcom.GetVCard(wkCard.DavName); }
                                catch (Exception exx)
                                {
                                    bool refetched = false;
                                    if (isGoogleAPI(davurl))
                                    {
                                        if(davcom.GetCTAG(ref tmpSyncToken) == "google_auth_error:401")
                                        {
                                            if (UTL_refresh_gmail_access_token(id))
                                            {
                                                davcom.username = prefAccount[id];
                                                wkdata = davcom.GetVCard(wkCard.DavName);
                                                refetched = true;
                                            }
                                        }
                                    }
                                    if(refetched == false) { throw new CardDav.HTTPException(exx.Message); }
                                }
                                if (!multiFetchSupported) { recno++; }
                            }
                            else if (opmode == 1 || opmode == 2) 
                            {
                                // Events and tasks use GetVCalendar with the same one-retry rule
                                // on Google authentication errors.
                                try { wkdata = davcom.GetVCalendar(wkCard.DavName); }
                                catch (Exception exx)
                                {
                                    bool refetched = false;
                                    if (isGoogleAPI(davurl))
                                    {
                                        if (davcom.GetCTAG(ref tmpSyncToken) == "google_auth_error:401")
                                        {
                                            if (UTL_refresh_gmail_access_token(id))
                                            {
                                                davcom.username = prefAccount[id];
                                                wkdata = davcom.GetVCalendar(wkCard.DavName);
                                                refetched = true;
                                            }
                                        }
                                    }
                                    if (refetched == false) { throw new CardDav.HTTPException(exx.Message); }
                                }
                                if (!multiFetchSupported) { recno++; }
                            }
                            // On page 1 the GetVCard or GetVCalendar call only registers the item
                            // for the batch fetch. Processing happens on page 2, where items the
                            // batch did not return count as failed fetches.
                            if (multiFetchSupported && pagenum == 2 && wkdata == null) { throw new CardDav.HTTPException("not fetched"); }
                            if (multiFetchSupported && pagenum == 1) { continue; }
                        }
                        catch (Exception)
                        {
                            skipped++;
                            // An item that could not be fetched is kept as present, loses its
                            // cached ETag and clears an advanced token, so the next run fetches it.
                            SUPP_addto_dictionary(ref datalist_remote_davname, wkCard.Id, wkCard.DavName, 0);
                            (opmode == 0 ? itemContactETAG[id] : opmode == 1 ? itemCalendarETAG[id] : itemTaskETAG[id]).Remove(wkCard.DavName);
                            if (tokenChanged) { if (opmode == 0) { prefSyncTokenAdr[id] = ""; } else if (opmode == 1) { prefSyncTokenCal[id] = ""; } else { prefSyncTokenTask[id] = ""; } }
                            continue;
                        }

                        // Contact groups are only collected here and are processed by the group
                        // pass, which runs in mode 2 alone. In other modes no group is created or
                        // updated.
                        if (opmode == 0 && wkdata.ContactItem.ContainsKey("X-ADDRESSBOOKSERVER-KIND"))
                        {
                            if (wkdata.ContactItem["X-ADDRESSBOOKSERVER-KIND"] == "group")
                            {
                                if (!datalist_group.ContainsKey(wkCard.DavName))
                                {
                                    datalist_group.Add(wkCard.DavName, "");
                                }
                                continue;
                            }
                        }

                        // Without a remote UID an item cannot be matched to a local one, so it is
                        // ignored without being counted.
                        if (!wkdata.ContactItem.ContainsKey("UID") || wkdata.ContactItem["UID"].Length == 0) { continue; }

                        string wkemail_from_data = "";
                        if (wkdata.ContactItem.ContainsKey("Email1Address"))
                        {
                            // datalist_uid keeps the first non-empty lower-cased email per UID,
                            // and globalEmailToUid[id] maps that email back to the UID for
                            // contacts.
                            wkemail_from_data = wkdata.ContactItem["Email1Address"].ToLower();
                        }

                        wkUid = wkdata.ContactItem["UID"];
                        if (opmode == 0 && !datalist_uid.ContainsKey(wkUid) && wkemail_from_data != "")
                        {
                            datalist_uid.Add(wkUid, wkemail_from_data);
                        }
                        if (opmode == 0) { SUPP_addto_dictionary(ref globalEmailToUid[id], wkemail_from_data, wkUid, 0); }

                        // A calendar run accepts only VEVENT objects and a task run only VTODO
                        // objects, so other component types in the collection are passed over.
                        if (opmode == 1 && wkdata.vObjectType != "VEVENT") { continue; }
                        if (opmode == 2 && wkdata.vObjectType != "VTODO") { continue; }

                        // Existence is checked against the revision map of the item's type.
                        // Contacts reach the last branch, which uses datalist_rev.
                        if (wkdata.vObjectType == "VTODO" && datalist_task_rev.ContainsKey(wkUid)) { isExisting = true; }
                        else if (wkdata.vObjectType == "VEVENT" && datalist_rev.ContainsKey(wkUid)) { isExisting = true; }
                        else if (datalist_rev.ContainsKey(wkUid)) { isExisting = true; }

                        // This block runs only for the first occurrence of a UID in this run. The
                        // previous ETag is saved in wketag_from_history before ItemETAGhistory is
                        // overwritten. A repeated UID leaves wketag and wkrev empty.
                        if (!datalist_remote_davname.ContainsKey(wkUid))
                        { 
                            if (wkCard.eTag != "")
                            {
                                wketag = wkCard.eTag;
                                if (ItemETAGhistory.ContainsKey(wkUid))
                                {
                                    wketag_from_history = ItemETAGhistory[wkUid];
                                }
                                SUPP_addto_dictionary(ref ItemETAGhistory, wkUid, wketag, 0);
                            }

                            if (wkCard.DavName.Length > 0)
                            {
                                SUPP_addto_dictionary(ref datalist_remote_davname, wkUid, wkCard.DavName, 0);
                            }

                            // The remote revision is taken from REV, then DTSTAMP, then
                            // LAST-MODIFIED, skipping the placeholder 19700101T000000Z. When none
                            // applies, an empty value is stored, and wkrev is later derived from
                            // the card's Modified time.
                            if (wkdata.ContactItem.ContainsKey("REV") && wkdata.ContactItem["REV"] != "19700101T000000Z")
                            { 
                                SUPP_addto_dictionary(ref datalist_remote_rev, wkUid, wkdata.ContactItem["REV"], 0);
                                wkrev = wkdata.ContactItem["REV"]; 
                            }
                            else if (wkdata.ContactItem.ContainsKey("DTSTAMP") && wkdata.ContactItem["DTSTAMP"] != "19700101T000000Z")
                            {
                                SUPP_addto_dictionary(ref datalist_remote_rev, wkUid, wkdata.ContactItem["DTSTAMP"], 0);
                                wkrev = wkdata.ContactItem["DTSTAMP"];
                            }
                            else if (wkdata.ContactItem.ContainsKey("LAST-MODIFIED") && wkdata.ContactItem["LAST-MODIFIED"] != "19700101T000000Z")
                            {
                                SUPP_addto_dictionary(ref datalist_remote_rev, wkUid, wkdata.ContactItem["LAST-MODIFIED"], 0);
                                wkrev = wkdata.ContactItem["LAST-MODIFIED"];
                            }
                            else
                            { SUPP_addto_dictionary(ref datalist_remote_rev, wkUid, "", 0); }
                        }

                        // Mode 0 never touches existing items and only counts them as skipped.
                        if (isExisting && mode == 0)
                        {
                            skipped++;
                            continue;
                        }

                        // Mode 2 applies a remote copy only when it is judged newer or different.
                        // Every outcome that is not applied is raised as an ArgumentException and
                        // ends in the catch below as skipped.
                        if (isExisting && mode == 2)
                        {
                            try
                            {
                                DateTime wkdatex = new DateTime();
                                DateTime localdatex = new DateTime();
                                DateTime wkStampTime = new DateTime();

                                if (wkUid.Length == 0) { throw new ArgumentException("can not sync without uid"); }
                                // Without a usable revision, the card's Modified time in UTC,
                                // formatted like the contact revisions, stands in for it.
                                if (wkrev == "")
                                {
                                    DateTime dt = wkCard.Modified;
                                    dt = dt.ToUniversalTime();
                                    wkrev = dt.ToString("yyyy-MM-ddTHH:mm:ssZ", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                                }

                                bool wkRemoteTimeOk = false;
                                bool wkStampOk = false;
                                // For tasks the remote time is always the card's Modified value.
                                // DTSTAMP is parsed separately into wkStampTime, so that a stamp
                                // equal to the local time can mark the task as unchanged.
                                if (wkdata.vObjectType == "VTODO")
                                {
                                    if (wkdata.ContactItem.ContainsKey("DTSTAMP"))
                                    {
                                        wkStampOk = UTL_convert_rev_to_datetime(wkdata.ContactItem["DTSTAMP"], ref wkStampTime);
                                    }

                                    wkRemoteTimeOk = true;
                                    wkdatex = wkCard.Modified;
                                }
                                else
                                {
                                    wkRemoteTimeOk = UTL_convert_rev_to_datetime(wkrev, ref wkdatex);
                                }

                                bool wkLocalTimeOk = false;
                                if (wkdata.vObjectType == "VTODO")
                                {
                                    wkLocalTimeOk = UTL_convert_rev_to_datetime(datalist_task_rev[wkUid], ref localdatex);
                                }
                                else
                                {
                                    wkLocalTimeOk = UTL_convert_rev_to_datetime(datalist_rev[wkUid], ref localdatex);
                                }

                                // If either time cannot be parsed, the item is skipped rather than
                                // guessed at.
                                if (wkRemoteTimeOk == false || wkLocalTimeOk == false) { throw new ArgumentException("not rev"); }

                                // A PRODID that starts a Mac OS X marker, or an isGMX URL, makes
                                // the item a candidate regardless of the time comparison.
                                bool fIcloud = false;
                                if (wkdata.ContactItem.ContainsKey("PRODID"))
                                {
                                    if (wkdata.ContactItem["PRODID"].Contains("-//Apple Inc.//Mac OS X"))
                                    {
                                        fIcloud = true;
                                    }
                                }

                                if (davcom.isGMX(davurl)) { fIcloud = true; }
                                // Example: if the remote time is equal to the local time, the ETag
                                // is "b" and the history holds "a", the ETags differ, so the item
                                // is applied and overwrited grows by 1. With an ETag and history
                                // both "a" and an earlier remote time, the condition is false and
                                // the else branch runs.
                                if (fIcloud || wkdatex > localdatex || (wketag != "" && wketag != wketag_from_history || (wketag != "" && wketag != wketag_from_history && wkdatex == localdatex)))
                                {
                                    // Even a newer or forced candidate is dropped when its ETag
                                    // matches the history. It is also dropped when the task stamp
                                    // equals the local time, unless isICLOUD matches the task URL.
                                    if (wketag == "" || wketag == wketag_from_history)
                                    {
                                        if ((wketag != "" && wketag == wketag_from_history))
                                        {
                                            throw new ArgumentException("same");
                                        }
                                        if (wkStampOk == true && wkStampTime == localdatex && !isICLOUD(UTL_getcaldav_task_server_url(id)))
                                        {
                                            throw new ArgumentException("same");
                                        }
                                    }

                                    // Contacts are updated in place only when their EntryID is
                                    // known, and tasks are updated through UTL_create_appointment.
                                    // When an in-place event update returns false, the local event
                                    // is deleted and recreated as a new item.
                                    if (opmode == 0)
                                    {
                                        if (datalist_entryid.ContainsKey(wkUid))
                                        {
                                            UTL_create_contact(wkdata, id, datalist_entryid[wkUid], wkCard.DavName, wkCard.eTag, "sync.change");
                                        }
                                    }
                                    else if (opmode == 1 || opmode == 2)
                                    {
                                        if (wkdata.vObjectType == "VTODO")
                                        {
                                            UTL_create_appointment(wkdata, id, datalist_entryid[wkUid], wkCard.DavName, wkCard.eTag, "sync.change");
                                        }
                                        else if (wkdata.vObjectType == "VEVENT")
                                        {
                                            bool ret = UTL_create_appointment(wkdata, id, datalist_entryid[wkUid], wkCard.DavName, wkCard.eTag, "sync.change");
                                            if (ret == false)
                                            {
                                                UTL_delete_appointment(datalist_entryid[wkUid], id, "sync.change");
                                                UTL_create_appointment(wkdata, id, null, wkCard.DavName, wkCard.eTag, "sync.add");
                                            }
                                        }
                                    }
                                    // The overwrite is counted even when a contact had no EntryID
                                    // to update.
                                    overwrited++;

                                }
                                else
                                {
                                    // Here the remote copy is not newer. Its current ETag is
                                    // written into the local extension file, so the extension-file
                                    // test marks the item unchanged on the next run. The throw
                                    // then counts the item as skipped.
                                    Dictionary<string, string> historyWK = new Dictionary<string,string>();
                                    if (datalist_entryid.ContainsKey(wkUid))
                                    {
                                        string wkStrItemId = datalist_entryid[wkUid];
                                        SUPP_load_vobjextension_from_localfile(id, opmode, wkStrItemId, ref historyWK, false);
                                        if (historyWK.Count > 0)
                                        { 
                                            SUPP_addto_dictionary(ref historyWK, "ETAG", wkCard.eTag, 0);
                                            SUPP_dump_vobjextension_to_localfile(id, opmode, wkStrItemId, ref historyWK);
                                        }
                                    }
                                    throw new ArgumentException("remote is older than local");
                                }
                                continue;
                            }
                            catch (Exception)
                            {
                                // This catch covers "same", "not rev", "remote is older than
                                // local" and any failure inside the create or delete calls. Each
                                // of them adds one to skipped.
                                skipped++;
                                continue;
                            }
                        }

                        // Mode 1 replaces every existing item without comparing times or ETags,
                        // and counts the overwrite before the replacement runs.
                        if (isExisting && mode == 1)
                        {
                            if (wkUid.Length > 0)
                            {
                                overwrited++;
                                if (opmode == 0)
                                {
                                    if (datalist_entryid.ContainsKey(wkUid))
                                    {
                                        UTL_create_contact(wkdata, id, datalist_entryid[wkUid], wkCard.DavName, wkCard.eTag, "sync.change");
                                    }
                                }
                                else if (opmode == 1 || opmode == 2)
                                {
                                    // Tasks and events are deleted and recreated with a null
                                    // EntryID, so they get new local items. Contacts are updated
                                    // in place.
                                    if (wkdata.vObjectType == "VTODO")
                                    {
                                        UTL_delete_task(datalist_entryid[wkUid], id);
                                        UTL_create_appointment(wkdata, id, null, wkCard.DavName, wkCard.eTag, "sync.change");
                                    }
                                    else if (wkdata.vObjectType == "VEVENT")
                                    {
                                        UTL_delete_appointment(datalist_entryid[wkUid], id, "sync.change");
                                        UTL_create_appointment(wkdata, id, null, wkCard.DavName, wkCard.eTag, "sync.change");
                                    }
                                }
                                continue;
                            }
                        }
                        else if (!isExisting)
                        {
                            // New items are added in every mode. added is counted before the
                            // create call, whatever that call returns.
                            added++;
                            if (opmode == 0)
                            {
                                UTL_create_contact(wkdata, id, null, wkCard.DavName, wkCard.eTag, "sync.add");
                            }
                            else if (opmode == 1 || opmode == 2)
                            {
                                UTL_create_appointment(wkdata, id, null, wkCard.DavName, wkCard.eTag, "sync.add");
                            }
                            continue;
                        }
                    }

                    // Without batching, a single pass has already fetched and processed
                    // everything.
                    if (!multiFetchSupported)
                    {
                        break;
                    }

                    // After page 1, the registered items are requested in one GetVCardMulti call,
                    // except on isGoogleTaskAPI or isToodledo URLs. TwoStepGetMode 2 makes the
                    // page-2 Get calls return the fetched data.
                    if (multiFetchSupported && pagenum == 1) 
                    {
                        if (!davcom.isGoogleTaskAPI(davurl) && !davcom.isToodledo(davurl)) { davcom.GetVCardMulti(); }
                        davcom.TwoStepGetMode = 2; 
                    }

                    if (multiFetchSupported && pagenum >= 2) { break; }

                    pagenum++;
                }

                // Groups are handled after all contacts have been created, so the UID-to-email map
                // in datalist_uid is complete when members are resolved.
                if (opmode == 0 && mode == 2)
                {
                    foreach (CardDav.Response.CardElement wkCard in wkresult.Cards)
                    {
                        if (datalist_group.ContainsKey(wkCard.DavName))
                        {
                            string wkUid = "";
                            string wkrev = "";
                            string wketag = "";
                            string wketag_from_history = "";
                            bool isExisting = false;
                            CardDav.Card.vCard wkdata = null;

                            try
                            {
                                if (bNetworkUp == false) { throw new CardDav.HTTPException("network down"); }
                                // Each group is fetched on its own. A failure is treated like a
                                // failed contact fetch: the group is kept as present, its ETag is
                                // dropped and the token is cleared.
                                wkdata = davcom.GetVCard(wkCard.DavName);
                            }
                            catch (Exception)
                            {
                                skipped++;
                                SUPP_addto_dictionary(ref datalist_remote_davname, wkCard.Id, wkCard.DavName, 0);
                                itemContactETAG[id].Remove(wkCard.DavName);
                                if (tokenChanged) { prefSyncTokenAdr[id] = ""; }
                                continue;
                            }

                            if (wkdata.ContactItem.ContainsKey("UID"))
                            {
                                wkUid = wkdata.ContactItem["UID"];
                                
                                if (datalist_rev.ContainsKey(wkUid)) { isExisting = true; }

                                // The same first-occurrence bookkeeping runs as for contacts, but
                                // only REV is used as the remote revision, and the history entry
                                // is replaced by remove and add.
                                if (wkUid.Length > 0 && !datalist_remote_davname.ContainsKey(wkUid))
                                {
                                    if (wkCard.eTag != "" && wkCard.eTag.Length > 0)
                                    {
                                        wketag = wkCard.eTag;
                                        if (ItemETAGhistory.ContainsKey(wkUid))
                                        {
                                            wketag_from_history = ItemETAGhistory[wkUid];
                                            ItemETAGhistory.Remove(wkUid);
                                        }
                                        ItemETAGhistory.Add(wkUid, wketag);
                                    }

                                    if (wkCard.DavName.Length > 0)
                                    {
                                        datalist_remote_davname.Add(wkUid, wkCard.DavName);
                                    }

                                    if (wkdata.ContactItem.ContainsKey("REV") && wkdata.ContactItem["REV"] != "19700101T000000Z")
                                    {
                                        datalist_remote_rev.Add(wkUid, wkdata.ContactItem["REV"]);
                                        wkrev = wkdata.ContactItem["REV"];
                                    }
                                    else
                                    {
                                        datalist_remote_rev.Add(wkUid, "");
                                    }
                                }

                                if (isExisting)
                                {
                                    try
                                    {
                                        DateTime wkdatex = new DateTime();
                                        DateTime localdatex = new DateTime();
                                        DateTime wkStampTime = new DateTime();

                                        if (wkUid.Length == 0)
                                        {
                                            throw new ArgumentException("can not sync without uid");
                                        }
                                        if (wkrev == "")
                                        {
                                            DateTime dt = wkCard.Modified;
                                            dt = dt.ToUniversalTime();
                                            wkrev = dt.ToString("yyyy-MM-ddTHH:mm:ssZ", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                                        }
                                        bool wkRemoteTimeOk = false;
                                        bool wkStampOk = false;
                                        // wkStampOk stays false here, so only a matching ETag or
                                        // an older remote time can stop a group update.
                                        wkRemoteTimeOk = UTL_convert_rev_to_datetime(wkrev, ref wkdatex);

                                        bool wkLocalTimeOk = false;
                                        wkLocalTimeOk = UTL_convert_rev_to_datetime(datalist_rev[wkUid], ref localdatex);
                                        if (wkRemoteTimeOk == false || wkLocalTimeOk == false) { throw new ArgumentException("not rev"); }
                                        if (wkdatex > localdatex)
                                        {
                                            if ((wketag != "" && wketag == wketag_from_history))
                                            {
                                                throw new ArgumentException("same");
                                            }
                                            if (wkStampOk == true && wkStampTime == localdatex)
                                            {
                                                throw new ArgumentException("same");
                                            }

                                            // A group is updated by deleting it and recreating it
                                            // under the same EntryID. The member list is resolved
                                            // through datalist_uid.
                                            if (datalist_entryid.ContainsKey(wkUid))
                                            {
                                                UTL_delete_contact_group(datalist_entryid[wkUid], id);
                                                UTL_create_contact_group(wkdata, id, datalist_entryid[wkUid], wkCard.DavName, ref datalist_uid);
                                            }
                                            overwrited++;

                                        }
                                        else
                                        {
                                            throw new ArgumentException("remote is older than local");
                                        }
                                        continue;
                                    }
                                    catch (Exception)
                                    {
                                        skipped++;
                                        continue;
                                    }
                                }
                                else
                                {
                                    // A group with no local match is created as a new Outlook item
                                    // and counted as added.
                                    added++;
                                    UTL_create_contact_group(wkdata, id, null, wkCard.DavName, ref datalist_uid);
                                }
                            }
                        }
                    }
                }

                // Only mode 2 deletes local items. The token path and the full-listing path decide
                // differently which local DAVNAMEs are gone.
                if (mode == 2)
                {
                    // With a new token, only items that the server reported as deleted are
                    // removed. The items are matched by the DAVNAME value recorded in
                    // datalist_deleted.
                    if (tokenChanged && (opmode == 0 || opmode == 1))
                    {
                        foreach (KeyValuePair<string, string> u in datalist_DavName_hash)
                        {
                            if (u.Key.Length > 0 && datalist_deleted.ContainsValue(u.Key))
                            {
                                bool deleteItem = true;
                                Dictionary<string, string> historyWK = new Dictionary<string, string>();
                                if (datalist_davname.ContainsKey(u.Key))
                                {
                                    string wkStrItemId = datalist_davname[u.Key];
                                    // Deletion also requires that the item's extension data loads.
                                    // A pending outgoing add or change (O2C-ADD or O2C-CHG with
                                    // FAIL or NONE) protects the item, so local edits that were
                                    // never uploaded survive.
                                    if (SUPP_load_vobjextension_from_localfile(id, opmode, wkStrItemId, ref historyWK, true))
                                    {
                                        if (historyWK.ContainsKey("X-ECO-ITEM-STATUS"))
                                        {
                                            if (historyWK["X-ECO-ITEM-STATUS"] == "O2C-ADD-FAIL" || historyWK["X-ECO-ITEM-STATUS"] == "O2C-ADD-NONE" ||
                                                historyWK["X-ECO-ITEM-STATUS"] == "O2C-CHG-FAIL" || historyWK["X-ECO-ITEM-STATUS"] == "O2C-CHG-NONE")
                                            {
                                                deleteItem = false;
                                            }
                                        }

                                        if (opmode == 0 && deleteItem != false)
                                        {
                                            UTL_delete_contact(wkStrItemId, id);
                                        }
                                        else if (opmode == 1)
                                        {
                                            // An event in LINKING status loses that status, which
                                            // is saved back to its extension file, and is kept
                                            // this time. If it is still gone on the next run, it
                                            // is deleted.
                                            if (historyWK.ContainsKey("X-ECO-ITEM-STATUS") && historyWK["X-ECO-ITEM-STATUS"] == "LINKING")
                                            {
                                                historyWK.Remove("X-ECO-ITEM-STATUS");
                                                SUPP_dump_vobjextension_to_localfile(id, 1, wkStrItemId, ref historyWK);
                                                deleteItem = false;
                                            }

                                            if (deleteItem == true)
                                            {
                                                UTL_delete_appointment(datalist_davname[u.Key], id, "sync.delete");
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (opmode == 0 || opmode == 1) 
                    { 
                        // After a full listing, every local DAVNAME that was not recorded as
                        // present is deleted. For example, with local DAVNAMEs a and b and only a
                        // recorded, whether as fetched, unchanged or failed, b is removed unless
                        // it is protected.
                        foreach (KeyValuePair<string, string> u in datalist_DavName_hash)
                        {
                            if (u.Key.Length > 0 && !datalist_remote_davname.ContainsValue(u.Key) && datalist_davname.ContainsKey(u.Key))
                            {
                                bool deleteItem = true;
                                string wkStrItemId = datalist_davname[u.Key];
                                Dictionary<string, string> historyWK = new Dictionary<string, string>();
                                if (SUPP_load_vobjextension_from_localfile(id, opmode, wkStrItemId, ref historyWK, true))
                                {
                                    if (historyWK.ContainsKey("X-ECO-ITEM-STATUS"))
                                    {
                                        if (historyWK["X-ECO-ITEM-STATUS"] == "O2C-ADD-FAIL" || historyWK["X-ECO-ITEM-STATUS"] == "O2C-ADD-NONE" ||
                                            historyWK["X-ECO-ITEM-STATUS"] == "O2C-CHG-FAIL" || historyWK["X-ECO-ITEM-STATUS"] == "O2C-CHG-NONE")
                                        {
                                            deleteItem = false;
                                        }
                                    }
                                }

                                if (opmode == 0 && deleteItem != false)
                                {
                                    UTL_delete_contact(wkStrItemId, id);
                                }
                                else if (opmode == 1)
                                {
                                    // LINKING events are handled as in the token path: the status
                                    // is cleared and saved, and the event is spared once.
                                    if (historyWK.ContainsKey("X-ECO-ITEM-STATUS") && historyWK["X-ECO-ITEM-STATUS"] == "LINKING")
                                    {
                                        historyWK.Remove("X-ECO-ITEM-STATUS");
                                        SUPP_dump_vobjextension_to_localfile(id, 1, wkStrItemId, ref historyWK);
                                        deleteItem = false;
                                    }

                                    if (deleteItem == true)
                                    {
                                        UTL_delete_appointment(datalist_davname[u.Key], id, "sync.delete");
                                    }
                                }
                            }
                        }
                    }
                    else if (opmode == 2) 
                    {
                        // Tasks always use this absence test in mode 2, and are removed through
                        // UTL_delete_task with the EntryID looked up by DAVNAME.
                        foreach (KeyValuePair<string, string> u in datalist_DavName_hash)
                        {
                            if (u.Key.Length > 0 && !datalist_remote_davname.ContainsValue(u.Key))
                            {
                                bool deleteItem = true;
                                string wkStrItemId = datalist_davname[u.Key];
                                Dictionary<string, string> historyWK = new Dictionary<string, string>();
                                if (SUPP_load_vobjextension_from_localfile(id, 2, wkStrItemId, ref historyWK, true))
                                {
                                    if (historyWK.ContainsKey("X-ECO-ITEM-STATUS"))
                                    {
                                        if (historyWK["X-ECO-ITEM-STATUS"] == "O2C-ADD-FAIL" || historyWK["X-ECO-ITEM-STATUS"] == "O2C-ADD-NONE" ||
                                            historyWK["X-ECO-ITEM-STATUS"] == "O2C-CHG-FAIL" || historyWK["X-ECO-ITEM-STATUS"] == "O2C-CHG-NONE")
                                        {
                                            deleteItem = false;
                                        }
                                    }
                                }

                                if (deleteItem == true)
                                {
                                    UTL_delete_task(datalist_davname[u.Key], id);
                                }
                            }
                        }
                    }
                }

                // A token is taken from the full listing only when none came from the incremental
                // path. For is365api URLs, a non-empty deltaLink from the listing response becomes
                // the next token.
                if (opmode == 0 && isSyncTokenSupported(davurl) && tmpSyncToken == "")
                {
                    if (is365api(davurl) && wkresult.deltaLink != "")
                    {
                        prefSyncTokenAdr[id] = wkresult.deltaLink;
                    }
                }
                else if (opmode == 1 && isSyncTokenSupported(davurl) && tmpSyncToken == "")
                {
                    // For isGoogleAPI calendars, GetCTAG writes the new token into tmpSyncToken,
                    // and it is stored only when non-empty. Other calendar URLs fall back to the
                    // deltaLink.
                    if (isGoogleAPI(davurl))
                    {
                        davcom.GetCTAG(ref tmpSyncToken);
                        if (tmpSyncToken != "") { prefSyncTokenCal[id] = tmpSyncToken; }
                    }
                    else if (is365api(davurl) && wkresult.deltaLink != "")
                    {
                        prefSyncTokenCal[id] = wkresult.deltaLink;
                    }
                }
                else if (opmode == 2 && isSyncTokenSupported(davurl) && tmpSyncToken == "")
                {
                    if (is365api(davurl) && wkresult.deltaLink != "")
                    {
                        prefSyncTokenTask[id] = wkresult.deltaLink;
                    }
                }
            }
            finally
            {
                // The finally block runs on every exit from the fetch and sweep phase, including
                // an exception that escapes. It releases any COM references still held and lowers
                // bPauseSync.
                if (mydefaultdir != null) { Marshal.ReleaseComObject(mydefaultdir); mydefaultdir = null; }
                if (alldir != null) { Marshal.ReleaseComObject(alldir); alldir = null; }
                bPauseSync = false;
            }
            
            bPauseSync = false;
            // A normal completion returns 1 whatever the counters show. The caller reads added,
            // overwrited and skipped to see what happened.
            return 1; 
        }
    }
}
