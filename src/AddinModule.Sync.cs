/*
 * Runs the add-in's background synchronisation loop. A thread ticks once a second, keeps the
 * ribbon and command-bar controls in step with whether any profile is enabled, counts down to the
 * next sync interval, and then pushes queued Outlook changes to each profile's CardDAV, CalDAV and
 * task servers before it downloads remote changes. The per-profile add, change and delete queues
 * are filled outside this method. This loop drains them, keeps the ETag, CTAG and UID-to-entry-id
 * dictionaries current, and writes item status, ETag, DAVNAME and UID into the local extension
 * files. For each data kind, uploads run first, and then a CTAG comparison decides whether
 * UTL_download_vobject is called. Flags such as bStopThread, bPauseSync, bNetworkUp,
 * bImmediateResync and sync_specified_profile steer the loop, and an exception that escapes it
 * restarts the procedure on a new thread.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Outlook = Microsoft.Office.Interop.Outlook;
using AddinExpress.MSO;
using CardDav;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ZalraZo
{
    public partial class AddinModule
    {
		/// <summary>
		/// Thread body for the sync thread. Its single object parameter matches
		/// ParameterizedThreadStart, which is why the catch block at the end can pass this method
		/// straight to a new Thread. The argument is not read.
		/// </summary>
		private void UTL_sync_procedure (object user)
		{
			// This outer try covers the whole do/while loop. Exceptions that the inner handlers do
			// not catch end the loop and reach the restart logic in the catch block at the bottom.
			try
			{
				// Length of one tick in milliseconds. The same value is added to sleptTime on each
				// counting tick, so the countdown and the interval check are measured in these
				// units.
				int sleepTime = 1000;
				
				do 
				{
					// Sleeping at the top of every iteration means even a `continue` or a skipped
					// tick waits one second before the next check, so the loop never spins.
					System.Threading.Thread.Sleep(sleepTime);

					// Checked right after waking so that a stop request takes effect within about
					// one tick, before any UI or network work starts.
					if (bStopThread) 
						return;
					
					// While sync is paused or the network is down, the whole body is skipped.
					// sleptTime does not advance, so the countdown freezes rather than running out
					// in the background.
					if ((bPauseSync == false) && (bNetworkUp == true)) 
					{
						// Recomputed on every tick. bAnyEnabled becomes true and
						// anyEnabledProfileID takes the lowest index whose prefEnabled value is
						// exactly "TRUE". For example, with values "FALSE", "", "TRUE" the result
						// is index 2, and the empty string does not count here.
						bAnyEnabled = false;
						for (int k=0;k<MaxProfiles;k++) 
						{
							if (prefEnabled[k] == "TRUE") 
							{
								anyEnabledProfileID = k;
								bAnyEnabled = true;
								break;
							}
						}
						
						// When at least one profile is enabled, the sync button and bar are
						// switched on if they are off. The Enabled reads before each write keep
						// the control from being touched on every tick.
						if (bAnyEnabled == true) 
						{
							
							if (bEnableRibbon == true) 
							{
								if (btnCardSync.Enabled == false) 
									btnCardSync.Enabled = true;

								if (barCardSync.Enabled == false)
									barCardSync.Enabled = true;
							}
						} 
						else 
						{
							// With no enabled profile, the sync controls are disabled and their
							// caption is reset to res005. This removes any countdown suffix left
							// from earlier ticks.
							if (bEnableRibbon == true) 
							{
								if (btnCardSync.Enabled == true) 
								{
									btnCardSync.Enabled = false;
									btnCardSync.Caption = res005;
								}

								if (barCardSync.Enabled == true) 
								{
									barCardSync.Enabled = false;
									barCardSync.Caption = res005;
								}
							}
							
							// Inside the do/while, `continue` jumps to the `while (bStopThread ==
							// false)` test. The tick ends without counting time, so nothing
							// further runs until a profile becomes enabled.
							continue;
						}
						
						if (bAnyEnabled == true) 
						{
							// Re-enables the account checkboxes and the explore and download
							// buttons for contacts and calendars, again only writing when the
							// current state differs.
							if (bEnableRibbon == true) 
							{
								if (chkAcctSyncContact.Enabled == false)
									chkAcctSyncContact.Enabled = true;
								
								if (chkAcctSyncCal.Enabled == false)
									chkAcctSyncCal.Enabled = true;
								
								if (btnCardExpl.Enabled == false)
									btnCardExpl.Enabled = true;

								if (btnCardDown.Enabled == false)
									btnCardDown.Enabled = true;
								
								if (btnCalExpl.Enabled == false)
									btnCalExpl.Enabled = true;

								if (btnCalDown.Enabled == false)
									btnCalDown.Enabled = true;
							}
						} 
						else 
						{
							if (bEnableRibbon == true) 
							{
								if (chkAcctSyncContact.Enabled == true)
									chkAcctSyncContact.Enabled = false;
								
								if (chkAcctSyncCal.Enabled == true)
									chkAcctSyncCal.Enabled = false;
								
								if (btnCardExpl.Enabled == true)
									btnCardExpl.Enabled = false;

								if (btnCardDown.Enabled == true)
									btnCardDown.Enabled = false;
								
								if (btnCalExpl.Enabled == true) 
									btnCalExpl.Enabled = false;

								if (btnCalDown.Enabled == true) 
									btnCalDown.Enabled = false;
							}
						}
						
						// Sync is off when both global switches prefSyncCard and prefSyncCal are
						// exactly "FALSE". In that case the sync controls are disabled and, as in
						// the paused case, sleptTime is not advanced. The caption on btnCardSync
						// is reset even when bEnableRibbon is false.
						if ((prefSyncCard == "FALSE" && prefSyncCal == "FALSE") || (bAnyEnabled == false)) 
						{
							if (bEnableRibbon == true) 
							{
								btnCardSync.Enabled = false;
								barCardSync.Enabled = false;
							}
							btnCardSync.Caption = res005;
						} 
						else 
						{
							// A second stop check just before time is counted, since the UI
							// updates above may have taken part of the tick.
							if (bStopThread) 
								return;							
							
							// sleptTime is a shared field that builds up across ticks. It is reset
							// to zero only when a sync pass starts.
							sleptTime += sleepTime;
							
							// Countdown display. With syncInterval 60000 and sleptTime 15000,
							// timeleft is (60000-15000)/1000 = 45, and the captions read res005
							// followed by " (45)". Integer division truncates, so 45500 remaining
							// would also show 45.
							if (sleptTime < syncInterval) 
							{
								int timeleft = (syncInterval - sleptTime) / 1000;
								// lastCountDown is kept in a field so the captions are rewritten
								// only when the whole-second value changes, not on every tick.
								if (lastCountDown != timeleft) 
								{
									lastCountDown = timeleft;

									// On a machine whose myPCname equals this literal, the
									// countdown captions are left unchanged; the rest of the tick
									// behaves the same.
									if (myPCname != "DEVHOST1") 
									{
										btnCardSync.Caption = res005 + " (" + timeleft.ToString() + ")";
										barCardSync.Caption = res005 + " (" + timeleft.ToString() + ")";
									}
								}
							}
							

							// The test is strictly greater, so a pass starts on the first tick
							// after sleptTime exceeds the interval. With syncInterval 3000 and
							// 1000 ms ticks, the pass starts on the fourth counting tick (4000 >
							// 3000). On the tick where sleptTime equals the interval, neither the
							// countdown nor the sync runs.
							if (sleptTime > syncInterval) 
							{
								// sync_specified_profile is read into a local and cleared before
								// the pass, so a value set while this pass is running applies to
								// the next pass. Any value above -1 affects every profile in this
								// pass, not only the profile with that index.
								int recently_synced_profile = sync_specified_profile;
								sync_specified_profile = -1;

								bIsSyncing = true;

								// gsynccounter drives how often each provider is polled: first
								// pass, then every 20th pass for URLs matched by isGoogleAPI, and
								// every 10th for the is365api and isLIVEapi clauses.
								// gsyncloopcount equal to 1 marks the first pass for the webhook
								// start-up at the end.
								gsynccounter++;
								gsyncloopcount++;
								// A preparatory pass over all profiles, run before any data is
								// sent. It makes sure each qualifying profile has its folders set
								// up or its monitoring resumed. An exception for one profile is
								// caught so the remaining profiles are still handled.
								for (int i=0;i < MaxProfiles;i++) 
								{
									try 
									{
										// A profile qualifies in two ways. The first is a webcal
										// URL in prefServer, prefCalURL or prefTaskURL with
										// prefEnabled exactly "TRUE". The second is a non-empty
										// account and password, at least one non-empty server URL,
										// and prefEnabled anything other than "FALSE". An empty
										// prefEnabled therefore qualifies a credentialed profile
										// but not a webcal-only one.
										if (
											((prefServer[i].StartsWith("webcal") || prefCalURL[i].StartsWith("webcal") || prefTaskURL[i].StartsWith("webcal")) && 
										     (prefEnabled[i] == "TRUE"))
										    ||
										    ((prefAccount[i] != "") && (prefPassword[i] != "") &&
										     ((prefServer[i].Length > 0) || (prefAdrURL[i].Length > 0) || (prefCalURL[i].Length > 0) || (prefTaskURL[i].Length > 0)) && 
										     (prefEnabled[i] != "FALSE"))
										    ) 										
										{										
											// If any of the contact, calendar or task folder ids
											// is still empty, CreateDefaultFolders is called for
											// the profile. Otherwise, on the first pass or when an
											// event holder is null for a folder that has an id,
											// ResumeMonitoringFolders is called instead.
											if ((contactFolderID[i] == "") || (calendarFolder1ID[i] == "") || (taskFolder1ID[i] == "")) 										
											{											
												CreateDefaultFolders(i,true,false);
											}
											else if (firstSync || (itemsEvents[i] == null && contactFolderID[i] != "") || (caldavEvents[i] == null && calendarFolder1ID[i] != "") || (taskEvents[i] == null && taskFolder1ID[i] != ""))
											{
												ResumeMonitoringFolders(i);
											}
										}									
									}
									catch (Exception ex)
									{
										if (ex.Message == "") 
										{
										}
									}
								}
								
								// firstSync is cleared only after the preparatory loop, so every
								// profile sees it as true during the first pass.
								if (firstSync) 
									firstSync = false;

								// The countdown suffix is dropped from both captions once a pass
								// starts.
								btnCardSync.Caption = res005;
								barCardSync.Caption = res005;
								
								// While the pass runs, the explore, browse and download buttons on
								// both ribbon and bar are disabled. They are enabled again after
								// all profiles have been processed.
								if (bEnableRibbon == true) 
								{
									btnCardExpl.Enabled = false;
									btnCardBrow.Enabled = false;
									btnCardDown.Enabled = false;
									btnCalExpl.Enabled = false;
									btnCalBrow.Enabled = false;
									btnCalDown.Enabled = false;
									barCardExpl.Enabled = false;
									barCardBrow.Enabled = false;
									barCardDown.Enabled = false;
									barCalExpl.Enabled = false;
									barCalBrow.Enabled = false;
									barCalDown.Enabled = false;
								}
								
								// Reset before the per-profile work, and ticks do not count during
								// a pass. So the next interval is measured from the end of this
								// pass, however long the pass takes.
								sleptTime = 0;

								// Main per-profile pass. It uses the same qualifying test as the
								// preparatory loop, then handles contacts, calendar and tasks in
								// that order.
								for (int i=0;i < MaxProfiles;i++) 
								{
									// bError is set only by the catch block below and decides
									// whether the completion message res23 is shown in the finally
									// block.
									bool bError = false;
									// 1-based profile number that the outer catch uses in the
									// error text if the thread fails while this profile is being
									// processed.
									last_syncing_id = i+1;
									
									if (
										(
											((prefServer[i].StartsWith("webcal")) || (prefCalURL[i].StartsWith("webcal")) || (prefTaskURL[i].StartsWith("webcal"))) && 
											(prefEnabled[i] == "TRUE"))  
									    ||
										(
											(prefAccount[i] != "") && (prefPassword[i] != "") &&
											(
												(prefServer[i].Length > 0) 
											    || 
												(prefAdrURL[i].Length > 0) 
											    || 
												(prefCalURL[i].Length > 0) 
											    || 
												(prefTaskURL[i].Length > 0)
											) 
											&& 
											(prefEnabled[i] != "FALSE")
										)
									    )
									{
										try 
										{
												// These counters are passed by reference to
												// UTL_download_vobject. The calendar and task
												// sections reset them to zero before their own
												// downloads, so they are not totals across the three
												// kinds.
												int numAdded = 0;
												int numModified = 0;
												int numDeleted = 0;
												
												// ############ CARDDAV ##################																
												if ((recently_synced_profile <= -1) ||
												    (carddavToBeAdded[i].Count > 0) ||
												    (carddavToBeChanged[i].Count > 0) ||
												    (carddavToBeDeleted[i].Count > 0)
												   )
												{
													// prefSyncCard is a single global switch, not an
													// array, so turning contact sync off skips contacts
													// for every profile, even those with queued changes.
													if (prefSyncCard == "TRUE") 
													{
														// n limits the retry loop below. The loop breaks
														// once n > 5 is seen after a pass, so it runs at
														// most seven times (n = 0 through 6) before giving
														// up on leftover queue entries until the next
														// interval.
														int n = 0;
														// bNothingWasSynced decides whether the download is
														// skipped. bAnythingUpdated records that at least
														// one queued entry was acted on. bContactSyncSkipped
														// stops both the download and the "nothing changed"
														// message.
														bool bNothingWasSynced = false;
														bool bAnythingUpdated = false;
														bool bContactSyncSkipped = false;
														
														while(true) 
														{
															if (bNetworkUp == false)
															{
																bContactSyncSkipped = true;
																break;
															}
															// An empty address from UTL_getdav_server_url skips
															// contacts for this profile and leaves the queues
															// untouched.
															string carddavUrl = UTL_getdav_server_url(i);
															if (carddavUrl == "")
															{
																bContactSyncSkipped = true;
																break;
															}
															string getctagAnswer = "";
															// A new client is built on each retry, using the
															// current prefAccount and prefPassword values.
															CardDav.Client client = new CardDav.Client(carddavUrl,prefAccount[i],prefPassword[i]);
															// Any URL that isGoogleAPI does not match always
															// passes the first clause and gets a CTAG request.
															// For a Google URL the request is made only when
															// something is queued, or when gsynccounter is 1 or
															// a multiple of 20. For example, pass 40 asks and
															// pass 41 does not.
															if (
																!isGoogleAPI(carddavUrl) || carddavToBeAdded[i].Count > 0 || carddavToBeChanged[i].Count > 0 || carddavToBeDeleted[i].Count > 0
																||
																(
																	(isGoogleAPI(carddavUrl) && (gsynccounter == 1 || (gsynccounter % 20 == 0))) ||
																	(is365api(carddavUrl) && (gsynccounter == 1 || (gsynccounter % 10 == 0))) ||
																	(isLIVEapi(carddavUrl) && (gsynccounter == 1 || (gsynccounter % 10 == 0)))
																)																
															)
															{
																SUPP_set_infobar(string.Format(res22,carddavUrl));
																System.Threading.Thread.Sleep(threadmsgdelay);
																// GetCTAG also fills tmpSyncToken by reference. That
																// token is shared by every profile and data kind in
																// this loop.
																getctagAnswer = client.GetCTAG(ref tmpSyncToken);
																// GetCTAG reports an expired login through this
																// literal answer. It is checked here for all
																// providers, and a refresh is attempted by provider
																// before the upload steps use the same client.
																if (getctagAnswer == "google_auth_error:401") 
																{
																	SUPP_set_infobar(res37);
																	System.Threading.Thread.Sleep(threadmsgdelay);
																	
																	// A successful refresh only sets client.username
																	// again from prefAccount[i]. A failed Outlook or 365
																	// refresh is not reported to the user in this
																	// branch, and the steps below continue with the same
																	// client.
																	if (isLIVEapi(carddavUrl)) 
																	{
																		if (UTL_refresh_outlook_access_token(i) == true) 
																			client.username = prefAccount[i];
																	}
																	else if (is365api(carddavUrl))
																	{
																		if (UTL_refresh_365_access_token(i) == true)
																			client.username = prefAccount[i];
																	}	
																	else 
																	{
																		// If the gmail token refresh fails, the user is
																		// asked a Yes/No question. The dialog title is
																		// repName when HideLogoButtons is set, and the fixed
																		// product title otherwise.
																		if (UTL_refresh_gmail_access_token(i) == false) 
																		{                                      					
																			DialogResult messageResult;																		
																			if (HideLogoButtons)	
																				messageResult = MessageBox.Show(res38,repName,MessageBoxButtons.YesNo, MessageBoxIcon.Question);
																			else
																				messageResult = MessageBox.Show(res38,"ZALREVIA Collaborator for Outlook",MessageBoxButtons.YesNo, MessageBoxIcon.Question);
																			
																			// Yes opens the Account dialog modally on this sync
																			// thread, which blocks the sync until it closes. No
																			// disables the profile and saves it with
																			// UTL_save_user_file, so later passes no longer
																			// qualify it unless prefEnabled is changed back.
																			if (messageResult == DialogResult.Yes) 
																			{
																				Account formAccount = new Account();
																				formAccount.ShowDialog();
																			} 
																			else 
																			{
																				prefEnabled[i] = "FALSE";
																				UTL_save_user_file(i);
																			}
																		} 
																		else 
																			client.username = prefAccount[i];
																	}
																}
															}
															
															// Uploads happen only when prefReadonly is exactly
															// "FALSE". For a read-only profile with queued items
															// the queues never empty, so the while loop keeps
															// running until the n > 5 limit each pass.
															if (prefReadonly[i] == "FALSE")
															{
																// ADD NEW
																if (carddavToBeAdded[i].Count > 0) 
																{																									
																	// itemNo is used only for the progress text
																	// "k/total" in the info bar. The total is read live
																	// from the queue count.
																	int itemNo = 0;
																	SUPP_set_infobar(string.Format(res20,"contact",(i+1).ToString()));
																	System.Threading.Thread.Sleep(threadmsgdelay);
																	
																	// Queue size before the loop, used by the finally
																	// rule below to decide whether the successful keys
																	// are removed.
																	int maxadds = carddavToBeAdded[i].Count;
																	
																	// Successful keys are collected here and removed
																	// only after the foreach ends, so the queue is not
																	// changed while it is being enumerated.
																	List<int> deleteIdList = new List<int>();
																	try 
																	{																														
																		foreach (KeyValuePair<int, string> entry in carddavToBeAdded[i])
																		{
																			// A network drop ends the add pass. Entries not yet
																			// reached stay queued, and the keys already
																			// confirmed are still removed in finally.
																			if (bNetworkUp == false)
																				break;
																			
																			itemNo++;
																			string value = entry.Value;
																			
																			CardDav.Card.vCard entry_vc = new CardDav.Card.vCard();
																			// The queued value is the raw vCard text; it is
																			// parsed so that its PRODID and UID properties can
																			// be checked and the card can be sent.
																			entry_vc.ParseFromString(value);
																			
																			SUPP_set_infobar(string.Format(res20,"contact",(i+1).ToString()) + " " + itemNo.ToString() + "/" + carddavToBeAdded[i].Count);
																																							
																			// Entries without both PRODID and UID are neither
																			// sent nor counted as updated.
																			if ((entry_vc.ContactItem.ContainsKey("PRODID")) && (entry_vc.ContactItem.ContainsKey("UID"))) 
																			{
																				Boolean bSyncError = false;
																				String reply_add = "";
																				// The UID is read before sending because it is the
																				// key into cardUIDtoENTRYID, which links the card to
																				// its Outlook entry id and so to its extension file.
																				String reqUID = entry_vc.ContactItem["UID"];
																				try 
																				{																																						
																					// reply_add is the server-side name returned by Add.
																					// An empty reply means the add did not succeed, and
																					// the entry stays queued.
																					reply_add = client.Add(entry_vc);
																				}
																				catch (Exception ex) 
																				{
																					if (ex.Message == "") 
																					{
																					}
																					bSyncError = true;
																					
																					// When Add throws, the Outlook item's extension file
																					// is marked X-ECO-ITEM-STATUS = O2C-ADD-FAIL,
																					// replacing any earlier status, so the failure is
																					// recorded on the item. reply_add stays empty, so
																					// the entry is kept for retry.
																					if (cardUIDtoENTRYID[i].ContainsKey(reqUID) == true) 
																					{
																						String outlookCardEntryId = cardUIDtoENTRYID[i][reqUID];
																						Dictionary<String,String> vobjextensions_add_failed = new Dictionary<String, String>();																											
																						if (SUPP_load_vobjextension_from_localfile(i, 0, outlookCardEntryId, ref vobjextensions_add_failed,true) == true) 
																						{
																							if (vobjextensions_add_failed.ContainsKey("X-ECO-ITEM-STATUS"))  
																								vobjextensions_add_failed.Remove("X-ECO-ITEM-STATUS");
																							vobjextensions_add_failed.Add("X-ECO-ITEM-STATUS", "O2C-ADD-FAIL");
																							SUPP_dump_vobjextension_to_localfile(i, 0, outlookCardEntryId, ref vobjextensions_add_failed);
																						}
																					}								
																				}
																				
																				// When Add returned without throwing, any earlier
																				// failure status is removed from the item's
																				// extension file. The file is rewritten only if that
																				// key was present.
																				if (bSyncError == false && cardUIDtoENTRYID[i].ContainsKey(reqUID) == true)
																				{
																					String outlookCardEntryId = cardUIDtoENTRYID[i][reqUID];
																					Dictionary<String,String> vobjextensions_add = new Dictionary<String, String>();																											
																					if (SUPP_load_vobjextension_from_localfile(i, 0, outlookCardEntryId, ref vobjextensions_add,true) == true) 
																					{
																						if (vobjextensions_add.ContainsKey("X-ECO-ITEM-STATUS"))  
																						{
																							vobjextensions_add.Remove("X-ECO-ITEM-STATUS");
																							SUPP_dump_vobjextension_to_localfile(i, 0, outlookCardEntryId, ref vobjextensions_add);
																						}
																					}	
																				}
																				
																				// A non-empty reply counts as success. The key is
																				// queued for removal before the ETag and rename work
																				// that follows, so an exception there still lets
																				// finally drop the entry.
																				if (reply_add != "") 
																				{
																					deleteIdList.Add(entry.Key);
																					
																					string tmp_etag = "";
																					
																					// The resource name is the reply plus ".vcf", except
																					// for URLs matched by isGoogleAPI or is365api, where
																					// the reply is used as-is. For example, reply "abc"
																					// becomes "abc.vcf" on a generic server and stays
																					// "abc" on those two.
																					string tmp_dav_filename = reply_add + ".vcf";
																					if (isGoogleAPI(carddavUrl) || is365api(carddavUrl)) 
																						tmp_dav_filename = reply_add;
																					
																					// Any cached ETag under that name is dropped first,
																					// so the cache holds no stale value if no new ETag
																					// can be obtained.
																					if (itemContactETAG[i].ContainsKey(tmp_dav_filename) == true) 
																						itemContactETAG[i].Remove(tmp_dav_filename);
																					
																					// The ETag comes from the add response when the
																					// client captured one in addResultEtag, otherwise
																					// from a separate GetRemoteETag request. An empty
																					// result leaves the item without a cached ETag.
																					if (client.addResultEtag != "") 
																						tmp_etag = client.addResultEtag;
																					else 
																						tmp_etag = client.GetRemoteETag(tmp_dav_filename);
			
																					if (tmp_etag != "") 
																					{
																						SUPP_addto_dictionary(ref itemContactETAG[i],tmp_dav_filename,tmp_etag,0);
																														
																						// SET NEW ETAG to Item
																						if (cardUIDtoENTRYID[i].ContainsKey(reqUID) == true) 																							
																						{																		
																							String outlookCardEntryId = cardUIDtoENTRYID[i][reqUID];																										
																							Dictionary<String,String> vobjextensions_add = new Dictionary<String, String>();																											
																							if (SUPP_load_vobjextension_from_localfile(i, 0, outlookCardEntryId, ref vobjextensions_add,true) == true) 
																							{
																								SUPP_addto_dictionary(ref vobjextensions_add, "ETAG", tmp_etag, 0);
																								
																								// When the server chose a different name than the
																								// UID, DAVNAME is recorded. For Google and 365 URLs
																								// the server name also becomes the item's UID, and
																								// the local ".vcf.outlook" file is renamed to match.
																								// File.Move throws if the target already exists,
																								// which ends the add pass through the outer catch.
																								if ((reply_add != reqUID) && (reply_add != ""))
																								{
																									SUPP_addto_dictionary(ref vobjextensions_add, "DAVNAME", tmp_dav_filename, 0);
																									
																									if ((isGoogleAPI(carddavUrl) || is365api(carddavUrl)))
																									{
																										SUPP_addto_dictionary(ref vobjextensions_add,"UID",reply_add,0);
																										
																										string old_local_extfile = this.localVcardFolder[i] + "\\" + reqUID + ".vcf.outlook";
																										if (File.Exists(old_local_extfile)) 
																										{
																											string new_local_extfile = this.localVcardFolder[i] + "\\" + reply_add + ".vcf.outlook";
																											File.Move(old_local_extfile,new_local_extfile);																									
																										}
																									}
																									
																									// The UID-to-entry-id map is rekeyed under the
																									// server name so that later lookups by server UID
																									// find the same Outlook item.
																									cardUIDtoENTRYID[i].Remove(reqUID);
																									cardUIDtoENTRYID[i].Add(reply_add,outlookCardEntryId);
																									
																								}
																								else if (isMI(carddavUrl)) 
																								{
																									if (reply_add != "")
																									{
																										if (vobjextensions_add.ContainsKey("UID")) 
																											vobjextensions_add.Remove("UID");
																									
																										string mi_uid = tmp_etag.Replace("\"","").Trim();
																										vobjextensions_add.Add("UID",mi_uid);
																										// Lists the collection and matches each card's ETag,
																										// cleaned the same way, against the derived UID, so
																										// that the server's DavName for the new card can be
																										// stored. If nothing matches, DAVNAME is left as it
																										// was.
																										CardDav.Response.CardDavResponse resp = client.Get("");
																			
																										foreach(CardDav.Response.CardElement c in resp.Cards) 
																										{							
																											string davname = c.eTag.Replace("\"","").Trim();
																											if (davname == mi_uid) 
																											{
																												if (vobjextensions_add.ContainsKey("DAVNAME"))
																													vobjextensions_add.Remove("DAVNAME");
																												vobjextensions_add.Add("DAVNAME",c.DavName);
																												break;
																											}
																										}
																									
																										// The map is rekeyed to the derived UID and the old
																										// extension file under the original UID is deleted,
																										// not renamed. The updated data is written at the
																										// end of this branch by the dump call below.
																										cardUIDtoENTRYID[i].Remove(reqUID);
																										cardUIDtoENTRYID[i].Add(mi_uid,outlookCardEntryId);
																										
																										FileInfo old_local_extfile = new FileInfo(this.localVcardFolder[i] + "\\" + reqUID + ".vcf.outlook");
																										if (old_local_extfile.Exists)																													
																											old_local_extfile.Delete();	
																									}
																								}
										
																								// One write saves the ETag and any DAVNAME or UID
																								// changes made in the branches above.
																								SUPP_dump_vobjextension_to_localfile(i, 0, outlookCardEntryId, ref vobjextensions_add);
																							}
																						}
																					}
																				}

																				System.Threading.Thread.Sleep(100);
																				// Set for every entry that had PRODID and UID,
																				// whether or not the server accepted it. The CTAG
																				// comparison below is then skipped and a download
																				// follows.
																				bAnythingUpdated = true;
																			}																																																										
																		}
																	}
																	catch (Exception ex) 
																	{
																		if (ex.Message == "") 
																		{
																		}
																	}
																	finally 
																	{
																		// Finally rule: unless the queue shrank during the
																		// loop, the keys that succeeded are removed; failed
																		// or skipped entries stay queued for the next pass.
																		if (maxadds <= carddavToBeAdded[i].Count) 
																		{
																			foreach(int delid in deleteIdList) 																									
																				carddavToBeAdded[i].Remove(delid);															
																		}
																	}
																}
																
																// PUT CHANGES
																if (carddavToBeChanged[i].Count > 0) 
																{
																	// Change pass for contacts. It uses the same
																	// deferred removal and finally rule as the add pass,
																	// with string keys.
																	SUPP_set_infobar(string.Format(res19,"contact",(i+1).ToString()));
																	System.Threading.Thread.Sleep(threadmsgdelay);
																	int itemNo = 0;
																	int maxadds = carddavToBeChanged[i].Count;
																	
																	List<string> deleteIdList = new List<String>();
																	try 
																	{																	
																		foreach (KeyValuePair<string, CardDav.Card.vCard> entry in carddavToBeChanged[i])
																		{
																			bool bSyncError = false;
																			bool bUpdated = false;
																			
																			if (bNetworkUp == false)
																				break;
																			
																			itemNo++;
																			SUPP_set_infobar(string.Format(res19,"contact",(i+1).ToString()) + " " + itemNo.ToString() + "/" + carddavToBeChanged[i].Count);
	
																			try 
																			{
																				String key_orig = entry.Key;
																				// Keys may carry a percent-encoded colon. The
																				// decoded form is used in requests, while the raw
																				// key stays the dictionary key; for example, "a%3Ab"
																				// is sent as "a:b".
																				if (entry.Key.Contains("%3A")) 
																					key_orig = entry.Key.Replace("%3A",":");
																				
																				string tmp_entry_etag = "";																														
																				if (itemContactETAG[i].ContainsKey(entry.Key)) 
																					tmp_entry_etag = itemContactETAG[i][entry.Key];
																				// The ETag precondition is dropped when the
																				// profile's calendar URL is matched by isGoogleAPI
																				// or isYahooAPI. This test reads prefCalURL even
																				// though this is the contact pass.
																				if (isGoogleAPI(prefCalURL[i]) || isYahooAPI(prefCalURL[i])) 
																					tmp_entry_etag = "";
																				
																				// Update fallback ladder. First try with the cached
																				// ETag, then with no ETag (only if one was used),
																				// then with a freshly read remote ETag if it is
																				// non-empty and differs. If all fail, an exception
																				// marks the entry as failed.
																				bUpdated = client.Update(entry.Value, key_orig, tmp_entry_etag);
																				if (bUpdated == false) 
																				{
																					if (tmp_entry_etag != "") 
																						bUpdated = client.Update(entry.Value, key_orig, "");
																					
																					if (bUpdated == false) 
																					{
																						string newETAG = client.GetRemoteETag(key_orig);
																						if (newETAG != tmp_entry_etag && newETAG != "") 
																							bUpdated = client.Update(entry.Value, key_orig, newETAG);
																						if (bUpdated == false) 
																							throw new Exception("error updating contact");
																					}
																				}
																			}
																			catch (Exception ex) 
																			{
																				if (ex.Message == "") 
																				{
																				}
																				bSyncError = true;
																			}											
																				
																			// The status update runs whether or not the upload
																			// succeeded, so that a failure is marked
																			// O2C-CHG-FAIL and a success clears any earlier
																			// status. It needs a UID that is present in
																			// cardUIDtoENTRYID.
																			string entryUID_forLocalCheck = "";
																			if (entry.Value.ContactItem.ContainsKey("UID")) 
																				entryUID_forLocalCheck = entry.Value.ContactItem["UID"];
																			if ((entryUID_forLocalCheck != "") && (cardUIDtoENTRYID[i].ContainsKey(entryUID_forLocalCheck) == true)) 
																			{
																				String outlookCardEntryId = cardUIDtoENTRYID[i][entryUID_forLocalCheck];
																				Dictionary<String,String> vobjextensions_chg = new Dictionary<String, String>();																											
																				if (SUPP_load_vobjextension_from_localfile(i, 0, outlookCardEntryId, ref vobjextensions_chg,true) == true) 
																				{
																					if (bSyncError == true) 
																						SUPP_addto_dictionary(ref vobjextensions_chg, "X-ECO-ITEM-STATUS", "O2C-CHG-FAIL", 0);
																					else if (vobjextensions_chg.ContainsKey("X-ECO-ITEM-STATUS"))  
																						vobjextensions_chg.Remove("X-ECO-ITEM-STATUS");
																					SUPP_dump_vobjextension_to_localfile(i, 0, outlookCardEntryId, ref vobjextensions_chg);
																				}
																			}

																			System.Threading.Thread.Sleep(50);
																			// Counts as activity even for a failed update, so
																			// the CTAG shortcut does not suppress the download
																			// for this profile.
																			bAnythingUpdated = true;
																			
																			// Only successful updates are queued for removal;
																			// failed ones stay in carddavToBeChanged and are
																			// retried on the next loop pass or interval.
																			if (bUpdated == true) 
																			{
																				deleteIdList.Add(entry.Key);
																				
																				string new_entry_etag = "";
																				
																				// The ETag is requested with the decoded key and
																				// cached under the raw key, which later lookups use.
																				String key_orig = entry.Key;
																				if (itemContactETAG[i].ContainsKey(entry.Key) == true) 
																					itemContactETAG[i].Remove(entry.Key);
																				
																				if (entry.Key.Contains("%3A")) 
																					key_orig = entry.Key.Replace("%3A",":");
																				
																				if (client.addResultEtag != "") 
																					new_entry_etag = client.addResultEtag;
																				else 
																					new_entry_etag = client.GetRemoteETag(key_orig);
																				
																				if (new_entry_etag != "") 
																				{																					
																					// The new ETag is cached under the raw key and also
																					// written into the item's extension file, so later
																					// updates send the current precondition.
																					SUPP_addto_dictionary(ref itemContactETAG[i],entry.Key,new_entry_etag,0);
					
																					if ((entryUID_forLocalCheck != "") && (cardUIDtoENTRYID[i].ContainsKey(entryUID_forLocalCheck) == true))
																					{
																						String outlookCardEntryId = cardUIDtoENTRYID[i][entryUID_forLocalCheck];
																						Dictionary<String,String> vobjextensions = new Dictionary<String, String>();																											
																						if (SUPP_load_vobjextension_from_localfile(i, 0, outlookCardEntryId, ref vobjextensions,true) == true) 
																						{
																							SUPP_addto_dictionary(ref vobjextensions, "ETAG", new_entry_etag, 0);
																							SUPP_dump_vobjextension_to_localfile(i, 0, outlookCardEntryId, ref vobjextensions);
																						}
																					}
																				}																			
																			}

																			System.Threading.Thread.Sleep(100);
																		}
																	}
																	catch (Exception ex) 
																	{
																		if (ex.Message == "") 
																		{
																		}
																	}
																	finally 
																	{
																		// Same rule as the add pass: if the change queue
																		// shrank during the loop, none of the successful
																		// keys are removed.
																		if (maxadds <= carddavToBeChanged[i].Count) 
																		{
																			foreach(string delid in deleteIdList) 																									
																				carddavToBeChanged[i].Remove(delid);															
																		}
																	}
																}
																
																// DELETE
																if (carddavToBeDeleted[i].Count > 0) 
																{
																	// Delete pass for contacts. Keys are remote resource
																	// names.
																	SUPP_set_infobar(string.Format(res21,"contact",(i+1).ToString()));
																	System.Threading.Thread.Sleep(threadmsgdelay);
																	int itemNo = 0;
																	int maxadds = carddavToBeDeleted[i].Count;
																	List<string> deleteIdList = new List<String>();
																	try 
																	{
																		foreach (KeyValuePair<String, String> entry in carddavToBeDeleted[i])																			
																		{
																			// While offline, delete entries are skipped and stay
																			// queued.
																			if (bNetworkUp == true) 
																			{
																				String key_orig = entry.Key;												
																				// Empty keys are never sent and never removed, so
																				// they stay in the queue.
																				if (key_orig.Length > 0) 
																				{
																					itemNo++;
																					SUPP_set_infobar(string.Format(res21,"contact",(i+1).ToString()) + " " + itemNo.ToString() + "/" + carddavToBeDeleted[i].Count);
																					// Only a confirmed delete is recorded as done. The
																					// ETag cache entry is dropped under the same key,
																					// and a failed delete stays queued.
																					if (client.Delete(key_orig) == true) 
																					{
																						deleteIdList.Add(entry.Key);
																						if (itemContactETAG[i].ContainsKey(key_orig) == true) 
																							itemContactETAG[i].Remove(key_orig);
																					}
																					
																					System.Threading.Thread.Sleep(100);																							
																				}
																				// Set for every entry seen while online, including
																				// empty keys and failed deletes.
																				bAnythingUpdated = true;
																			}
																		}
																	}
																	catch (Exception ex) 
																	{
																		if (ex.Message == "") 
																		{
																		}
																	}
																	finally 
																	{
																		if (maxadds <= carddavToBeDeleted[i].Count) 
																		{
																			foreach(string delid in deleteIdList) 																									
																				carddavToBeDeleted[i].Remove(delid);															
																		}
																	}
																}															
															}
															
															// For Google URLs with nothing done and empty
															// queues, outside the every-20th-pass cadence,
															// contact sync for the profile ends here. No
															// download and no "nothing changed" message follow.
															if (isGoogleAPI(carddavUrl) && bAnythingUpdated == false && 
															    carddavToBeAdded[i].Count <= 0 && carddavToBeChanged[i].Count <= 0 && carddavToBeDeleted[i].Count <= 0 && 
															    (gsynccounter != 1 && (gsynccounter % 20 != 0))) 
															{
																bContactSyncSkipped = true;
																break;
															}
															
															SUPP_set_infobar(res36);

															// After uploads the CTAG is not compared, so
															// bNothingWasSynced stays false. For URLs matched by
															// is365api no CTAG is kept, so the download always
															// runs.
															if (bAnythingUpdated == true) 
															{
																bNothingWasSynced = false;
															}
															else if (!is365api(carddavUrl)) 
															{
																// The first CTAG seen for a URL is only stored. On
																// later passes, an unchanged non-empty CTAG marks
																// the collection as unchanged. The stored value is
																// always replaced, even by an empty answer.
																if (carddavCtag[i].ContainsKey(carddavUrl) == false) 
																{
																	// The earlier answer is reused unless it was empty
																	// or the 401 marker, in which case the CTAG is
																	// requested again with the possibly refreshed
																	// client.
																	if ((getctagAnswer == "") || (getctagAnswer == "google_auth_error:401")) 
																		getctagAnswer = client.GetCTAG(ref tmpSyncToken);
																	if (getctagAnswer != "")
																		carddavCtag[i].Add(carddavUrl, getctagAnswer);
																}
																else 
																{
																	string old_ctag = carddavCtag[i][carddavUrl];
																	if ((getctagAnswer == "") || (getctagAnswer == "google_auth_error:401")) 
																		getctagAnswer = client.GetCTAG(ref tmpSyncToken);
																	if (old_ctag == getctagAnswer && getctagAnswer != "") 																	
																		bNothingWasSynced = true;																
																	carddavCtag[i].Remove(carddavUrl);
																	carddavCtag[i].Add(carddavUrl, getctagAnswer);	
																}
															}
															
															// A pass triggered for a specific profile pushes
															// queued changes but never downloads, unless
															// enforceOverwriteSync is set for the profile.
															if (recently_synced_profile > -1) 
																bNothingWasSynced = true;
															
															System.Threading.Thread.Sleep(200);
															
															// The loop ends once every contact queue is empty,
															// or after the seventh try. Otherwise it repeats the
															// CTAG and upload steps for leftovers.
															if (n > 5 || (carddavToBeAdded[i].Count <= 0 && carddavToBeChanged[i].Count <= 0 && carddavToBeDeleted[i].Count <= 0)) 															
																break;
															
															n++;
														}
														
														// Download step. The first argument 0 is used for
														// contacts throughout this method (1 calendar, 2
														// tasks). The second argument is 1 when
														// enforceOverwriteSync is set and 2 otherwise.
														if (bContactSyncSkipped == false && (bNothingWasSynced == false || enforceOverwriteSync[i] == true)) 
														{
															SUPP_set_infobar(res003 + "@Profile" + (i+1).ToString());		
															System.Threading.Thread.Sleep(threadmsgdelay);										
															try 
															{
																// isSyncingContacts is raised only for the duration
																// of the contact download and lowered on both the
																// normal and the exception path.
																isSyncingContacts = true;												
																if (enforceOverwriteSync[i] == true) 
																	UTL_download_vobject(0, 1, ref numAdded, ref numModified, ref numDeleted,i);										
																else
																	UTL_download_vobject(0, 2, ref numAdded, ref numModified, ref numDeleted,i);										
																isSyncingContacts = false;
															}											
															catch (Exception ex)
															{
																if (ex.Message == "") 
																{
																}
																isSyncingContacts = false;
															}
														} 
														else if (bContactSyncSkipped == false) 
														{
															// Shown when contact sync ran but found nothing to
															// download.
															SUPP_set_infobar(res007 + "@Profile" + (i+1).ToString());		
															System.Threading.Thread.Sleep(threadmsgdelay);
														}
													}
												}										


											// ############ CALDAV ##################		
											{
												// A push notification counts for a profile only when
												// its index is gmailprofileno. That forces the
												// calendar block to run even when the queues are
												// empty and a specific profile was requested.
												bool bPushNotificationTriggeredThisProfileCaldav = false;
												if (bPushNotificationTriggeredCaldav == true && i == gmailprofileno) 
													bPushNotificationTriggeredThisProfileCaldav = true;
												
												if ((recently_synced_profile <= -1) ||
												    (caldavToBeAdded[i].Count > 0) ||
												    (caldavToBeChanged[i].Count > 0) ||
												    (caldavToBeDeleted[i].Count > 0) || 
												    (bPushNotificationTriggeredThisProfileCaldav == true)
												   )
												{
													if (prefSyncCal == "TRUE") 
													{
														// While the push profile has queued calendar
														// uploads, bIgnoringGooglePushNotificationCaldav is
														// raised. It is held through a 5-second sleep after
														// the block and then cleared.
														if (i == gmailprofileno) 
														{
															if (caldavToBeAdded[i].Count > 0 || caldavToBeChanged[i].Count > 0 || caldavToBeDeleted[i].Count > 0) 																
																bIgnoringGooglePushNotificationCaldav = true;														
														}
														
														// Same seven-try limit as the contact loop, using
														// retrycounter.
														int retrycounter = 0;
														bool bAnythingUpdated = false;
														bool bNothingWasSynced = false;
														bool bCalendarSyncSkipped = false;
														// The counters are reset so that the calendar
														// download gets fresh values from zero.
														numAdded = 0;
														numModified = 0;
														numDeleted = 0;
														while(true) 
														{
															if (bNetworkUp == false)
															{
																bCalendarSyncSkipped = true;
																break;
															}
															string ctag_caldav = "";
															// Info-bar pauses are left out during a
															// push-triggered run, which shortens the time before
															// the download starts.
															if (bPushNotificationTriggeredCaldav == false) 
																System.Threading.Thread.Sleep(threadmsgdelay);									
															string davUrl = UTL_getcaldav_server_url(i);
															if (davUrl == "")
															{
																bCalendarSyncSkipped = true;
																break;
															}
		
															SUPP_set_infobar(string.Format(res22,davUrl));
															if (bPushNotificationTriggeredCaldav == false) 
																System.Threading.Thread.Sleep(threadmsgdelay);
															
															CardDav.Client client = new CardDav.Client(davUrl,prefAccount[i],prefPassword[i]);
															// clientMode 1 is set on every calendar and task
															// client built in this method.
															client.clientMode = 1;
															try {
																// The calendar CTAG is requested only when something
																// is queued or isGoogleAPI matches the URL.
																// Otherwise ctag_caldav stays empty and is fetched
																// later, if needed, in the comparison step.
																if (caldavToBeAdded[i].Count > 0 || caldavToBeChanged[i].Count > 0 || caldavToBeDeleted[i].Count > 0 || isGoogleAPI(davUrl)) 
																{
																	ctag_caldav = client.GetCTAG(ref tmpSyncToken);
																	if (ctag_caldav == "google_auth_error:401") 
																	{
																		SUPP_set_infobar(res37);
																		System.Threading.Thread.Sleep(threadmsgdelay);
																		// Because each branch combines the URL check with
																		// the refresh result, a failed Outlook or 365
																		// refresh falls through to the gmail refresh. If
																		// that also fails, the user gets the same Yes/No
																		// dialog as in the contact section.
																		if (isLIVEapi(davUrl) && UTL_refresh_outlook_access_token(i) == true) 
																			client.username = prefAccount[i];
																		else if (is365api(davUrl) && UTL_refresh_365_access_token(i) == true)
																			client.username = prefAccount[i];
																		else if (UTL_refresh_gmail_access_token(i) == false) 
																		{
																			DialogResult messageResult;
																			
																			if (HideLogoButtons)	
																				messageResult = MessageBox.Show(res38,repName,MessageBoxButtons.YesNo, MessageBoxIcon.Question);
																			else
																				messageResult = MessageBox.Show(res38,"ZALREVIA Collaborator for Outlook",MessageBoxButtons.YesNo, MessageBoxIcon.Question);
																			
																			if (messageResult == DialogResult.Yes) 
																			{
																				Account formAccount = new Account();
																				formAccount.ShowDialog();
																			} 
																			else 
																			{
																				prefEnabled[i] = "FALSE";
																				UTL_save_user_file(i);
																			}
																		} 
																		else 
																			client.username = prefAccount[i];
																	}
																}
															}
															catch (Exception ex) 
															{
																if (ex.Message == "") 
																{
																}
															}
															
															if (prefReadonly[i] == "FALSE")
															{	
																// ADD NEW
																if (caldavToBeAdded[i].Count > 0) 
																{																									
																	SUPP_set_infobar(string.Format(res20,"calendar",(i+1).ToString()));
																	System.Threading.Thread.Sleep(threadmsgdelay);
																	
																	// Calendar add pass. It mirrors the contact add:
																	// deferred removal, a finally rule against a
																	// shrinking queue, and O2C-ADD-FAIL marking on an
																	// exception.
																	int maxadds = caldavToBeAdded[i].Count;
																	
																	List<int> deleteIdList = new List<int>();
																	try 
																	{																														
																		foreach (KeyValuePair<int, string> entry in caldavToBeAdded[i])
																		{
																			if (bNetworkUp == false)
																				break;
																			
																			string value = entry.Value;

																			CardDav.Card.vCard card_vc = new CardDav.Card.vCard();
																			// Queued calendar values are iCalendar text, so they
																			// are parsed with ParseIcsFromString, and PRODID and
																			// UID must both be present.
																			card_vc.ParseIcsFromString(value);
																			
																			if ((card_vc.ContactItem.ContainsKey("PRODID")) && (card_vc.ContactItem.ContainsKey("UID"))) 
																			{
																				Boolean bSyncError = false;
																				String reply_add = "";
																				String reqUID = card_vc.ContactItem["UID"];
																				try 
																				{																																						
																					reply_add = client.Add(card_vc);
																				}
																				catch (Exception ex) 
																				{
																					if (ex.Message == "") 
																					{
																					}
																					bSyncError = true;
																					
																					if (caleUIDtoENTRYID[i].ContainsKey(reqUID) == true) 
																					{
																						String outlookCardEntryId = caleUIDtoENTRYID[i][reqUID];
																						Dictionary<String,String> vobjextensions_add_failed = new Dictionary<String, String>();																											
																						if (SUPP_load_vobjextension_from_localfile(i, 1, outlookCardEntryId, ref vobjextensions_add_failed,true) == true) 
																						{
																							SUPP_addto_dictionary(ref vobjextensions_add_failed, "X-ECO-ITEM-STATUS", "O2C-ADD-FAIL", 0);
																							SUPP_dump_vobjextension_to_localfile(i, 1, outlookCardEntryId, ref vobjextensions_add_failed);
																						}
																					}								
																				}
																				
																				if (bSyncError == false && caleUIDtoENTRYID[i].ContainsKey(reqUID) == true)
																				{
																					String outlookCardEntryId = caleUIDtoENTRYID[i][reqUID];
																					Dictionary<String,String> vobjextensions_add = new Dictionary<String, String>();

																					if (SUPP_load_vobjextension_from_localfile(i, 1, outlookCardEntryId, ref vobjextensions_add,true) == true) 
																					{
																						if (vobjextensions_add.ContainsKey("X-ECO-ITEM-STATUS"))  
																							vobjextensions_add.Remove("X-ECO-ITEM-STATUS");
																						
																						SUPP_dump_vobjextension_to_localfile(i, 1, outlookCardEntryId, ref vobjextensions_add);
																					}
																				}

																				System.Threading.Thread.Sleep(100);
																				// Set before the reply is checked, so even a failed
																				// add prevents the CTAG shortcut and leads to a
																				// download.
																				bAnythingUpdated = true;

																				if (reply_add != "") 
																				{
																					deleteIdList.Add(entry.Key);
																					
																					string tmp_etag = "";
																					
																					// Events are stored as reply + ".ics", except for
																					// 365 URLs where the reply is used as-is.
																					string tmp_dav_filename = reply_add + ".ics";
																					if (is365api(davUrl)) 
																						tmp_dav_filename = reply_add;
																					
																					if (itemCalendarETAG[i].ContainsKey(tmp_dav_filename) == true) 
																						itemCalendarETAG[i].Remove(tmp_dav_filename);
																					
																					if (client.addResultEtag != "") 
																						tmp_etag = client.addResultEtag;
																					else 
																						tmp_etag = client.GetRemoteETag(tmp_dav_filename);
				
																					if (tmp_etag != "") 
																					{
																						// A plain Add is safe here because any cached entry
																						// under this name was removed just above.
																						itemCalendarETAG[i].Add(tmp_dav_filename,tmp_etag);	
																														
																						// SET NEW ETAG to Item
																						if (caleUIDtoENTRYID[i].ContainsKey(reqUID) == true) 
																						{																		
																							String outlookCardEntryId = caleUIDtoENTRYID[i][reqUID];
																							Dictionary<String,String> vobjextensions_add = new Dictionary<String, String>();																											
																							if (SUPP_load_vobjextension_from_localfile(i, 1, outlookCardEntryId, ref vobjextensions_add,true) == true) 
																							{
																								SUPP_addto_dictionary(ref vobjextensions_add, "ETAG", tmp_etag, 0);
																								
																								// When the server name differs from the UID, DAVNAME
																								// is recorded, 365 also takes the server name as
																								// UID, and the local ".ics.outlook" file is renamed
																								// for every server type. The entry-id map is then
																								// rekeyed under the server name.
																								if ((reply_add != reqUID) && (reply_add != ""))
																								{
																									SUPP_addto_dictionary(ref vobjextensions_add, "DAVNAME", tmp_dav_filename, 0);
																									if (is365api(davUrl)) 
																										SUPP_addto_dictionary(ref vobjextensions_add, "UID", reply_add, 0);
		
																									string old_local_extfile = this.localVeventFolder[i] + "\\" + reqUID + ".ics.outlook";
																									if (File.Exists(old_local_extfile)) 
																									{
																										string new_local_extfile = this.localVeventFolder[i] + "\\" + reply_add + ".ics.outlook";
																										File.Move(old_local_extfile,new_local_extfile);																									
																									}
			
																									caleUIDtoENTRYID[i].Remove(reqUID);
																									SUPP_addto_dictionary(ref caleUIDtoENTRYID[i],reply_add,outlookCardEntryId,noNullEmptyValue);
																								}
	
																								SUPP_dump_vobjextension_to_localfile(i, 1, outlookCardEntryId, ref vobjextensions_add);
																							}
																						}
																					}
																				}
																			}																																																										
																		}
																	}
																	catch (Exception ex) 
																	{
																		if (ex.Message == "") 
																		{
																		}
																	}
																	finally 
																	{
																		if (maxadds <= caldavToBeAdded[i].Count) 
																		{
																			foreach(int delid in deleteIdList) 																									
																				caldavToBeAdded[i].Remove(delid);															
																		}
																	}
																}
																
																// PUT CHANGES
																if (caldavToBeChanged[i].Count > 0) 
																{
																	SUPP_set_infobar(string.Format(res19,"calendar",(i+1).ToString()));
																	System.Threading.Thread.Sleep(threadmsgdelay);
																	// Calendar change pass. Entries that are also queued
																	// for deletion are not uploaded and are removed from
																	// the change queue.
																	int maxadds = caldavToBeChanged[i].Count;
																	
																	List<string> deleteIdList = new List<String>();
																	try 
																	{																	
																		foreach (KeyValuePair<string, CardDav.Card.vCard> entry in caldavToBeChanged[i])
																		{
																			Boolean bContinuePossible = true;
																			// Every entry in the delete queue is compared with
																			// this key. A match marks the change as done without
																			// sending it, leaving the deletion to the delete
																			// pass below.
																			foreach (KeyValuePair<String, String> entryC in caldavToBeDeleted[i]) 
																			{
																				if (entryC.Key == entry.Key) 
																				{
																					deleteIdList.Add(entry.Key);
																					bContinuePossible = false;
																				}
																			}
			
																			if (bNetworkUp == true && bContinuePossible == true) 
																			{
																				// Set before the upload is tried, so any online
																				// change entry, even one that fails, prevents the
																				// CTAG shortcut.
																				bAnythingUpdated = true;
																				
																				bool bUpdated = false;
																				string entry_etag_correct = "";
																				String entryUID_forLocalCheck = "";
																				string newUID = "";
																				String key_orig = entry.Key;

																				if (itemCalendarETAG[i].ContainsKey(entry.Key)) 
																					entry_etag_correct = itemCalendarETAG[i][entry.Key];

																				if (isGoogleAPI(prefCalURL[i]) || isYahooAPI(prefCalURL[i])) 
																					entry_etag_correct = "";

																				if (entry.Value.ContactItem.ContainsKey("UID")) 
																					entryUID_forLocalCheck = entry.Value.ContactItem["UID"];

																				try 
																				{
																					// The first attempt uses the cached ETag, or none
																					// for URLs matched by isGoogleAPI or isYahooAPI on
																					// prefCalURL.
																					bUpdated = client.Update(entry.Value, entry.Key, entry_etag_correct);
																					
																					if (bUpdated == false) 
																					{
																						// For isLIVEapi and is365api URLs there is no retry.
																						// A failed first update goes straight to the failure
																						// handling below.
																						if (isLIVEapi(davUrl) || is365api(davUrl))
																						{
																							throw new Exception("update AppointmentItem failed");
																						}
																						
																						if (entry_etag_correct != "") 																					
																							bUpdated = client.Update(entry.Value, entry.Key, "");
																						
																						if (bUpdated == false) 
																						{
																							string newETAG = client.GetRemoteETag(entry.Key);																					
																							// If the remote ETag still equals the cached one,
																							// both updates were refused for a reason other than
																							// a stale tag. Google URLs always have an empty
																							// cached tag here, so this branch is taken whenever
																							// GetRemoteETag also returns empty.
																							if (newETAG == entry_etag_correct && entryUID_forLocalCheck != "") 
																							{
																								if (isGoogleAPI(prefCalURL[i])) 
																								{
																									// Google recovery: the remote event is deleted, and
																									// a new uppercase GUID replaces the old UID both in
																									// the raw source text and in the parsed properties.
																									// The event is then added again as a new item.
																									client.Delete(entry.Key);
																									System.Threading.Thread.Sleep(100);
																									newUID = System.Guid.NewGuid().ToString().ToUpper();
																							
																									entry.Value.vCardSource = entry.Value.vCardSource.Replace(entryUID_forLocalCheck,newUID);
																									SUPP_addto_dictionary(ref entry.Value.ContactItem,"UID",newUID,0);
																									string add_result = client.Add(entry.Value);
																									if (add_result != "") 
																									{
																										// Clearing key_orig makes the ETag refresh below be
																										// skipped, since the old key no longer names the
																										// recreated event.
																										key_orig = "";
																										bUpdated = true;
																									}
																								}
																								else 
																									throw new Exception("CalDAV update error #1");
																							} 
																							else if (client.Update(entry.Value, entry.Key, newETAG) == false) 
																							{
																								throw new Exception("CalDAV update error #2");
																							}
																						}
																					}
																				}
																				catch (Exception ex) 
																				{
																					if (ex.Message == "") 
																					{
																					}
																					// On failure, the item's extension file is marked
																					// O2C-CHG-FAIL, replacing any earlier status. The
																					// entry is not added to deleteIdList, so it is
																					// retried later.
																					if (caleUIDtoENTRYID[i].ContainsKey(entryUID_forLocalCheck) == true) 
																					{
																						String outlookCardEntryId = caleUIDtoENTRYID[i][entryUID_forLocalCheck];
																						Dictionary<String,String> vobjextensions_del = new Dictionary<String, String>();																											
																						if (SUPP_load_vobjextension_from_localfile(i, 1, outlookCardEntryId, ref vobjextensions_del,true) == true) 
																						{
																							if (vobjextensions_del.ContainsKey("X-ECO-ITEM-STATUS"))  
																								vobjextensions_del.Remove("X-ECO-ITEM-STATUS");
																							vobjextensions_del.Add("X-ECO-ITEM-STATUS", "O2C-CHG-FAIL");
																							SUPP_dump_vobjextension_to_localfile(i, 1, outlookCardEntryId, ref vobjextensions_del);
																						}
																					}
																				}
																				
																				if (bUpdated == true) 
																				{
																					// The entry id stays empty when the UID has no
																					// mapping. It is used below both for the UID
																					// rekeying and for the ETag write.
																					String outlookCardEntryId = "";
																					if (caleUIDtoENTRYID[i].ContainsKey(entryUID_forLocalCheck) == true) 
																					{
																						outlookCardEntryId = caleUIDtoENTRYID[i][entryUID_forLocalCheck];																									
																						Dictionary<String,String> vobjextensions_del = new Dictionary<String, String>();																											
																						if (SUPP_load_vobjextension_from_localfile(i, 1, outlookCardEntryId, ref vobjextensions_del,true) == true) 
																						{
																							if (vobjextensions_del.ContainsKey("X-ECO-ITEM-STATUS"))  
																								vobjextensions_del.Remove("X-ECO-ITEM-STATUS");

																							// After a Google recreation, the extension file
																							// takes the new UID and a "DAVENAME" key of newUID +
																							// ".ics", and the entry-id map is rekeyed to the new
																							// UID.
																							if (newUID != "" && newUID != entryUID_forLocalCheck) 
																							{
																								SUPP_addto_dictionary(ref vobjextensions_del, "UID", newUID, 0);
																								SUPP_addto_dictionary(ref vobjextensions_del, "DAVENAME", newUID + ".ics", 0);
																							}
																							
																							SUPP_dump_vobjextension_to_localfile(i, 1, outlookCardEntryId, ref vobjextensions_del);
																						}
																					}																								
																																						
																					if (newUID != "" && newUID != entryUID_forLocalCheck && outlookCardEntryId != "") 
																					{
																						if (caleUIDtoENTRYID[i].ContainsKey(entryUID_forLocalCheck)) 																							
																							caleUIDtoENTRYID[i].Remove(entryUID_forLocalCheck);
																						
																						SUPP_addto_dictionary(ref caleUIDtoENTRYID[i],newUID,outlookCardEntryId,0);
																					}											
																				
																					deleteIdList.Add(entry.Key);

																					if (itemCalendarETAG[i].ContainsKey(entry.Key)) 
																						itemCalendarETAG[i].Remove(entry.Key);
																					
																					// For a normal update, the new ETag is cached under
																					// the same key and written to the item's extension
																					// file. In the recreated case, key_orig is empty and
																					// both steps are skipped.
																					if (key_orig != "") 
																					{
																						string new_entry_etag = "";
																						if (client.addResultEtag != "")
																							new_entry_etag = client.addResultEtag;
																						else 
																							new_entry_etag = client.GetRemoteETag(key_orig);
			
																						if (new_entry_etag != "") 
																						{
																							itemCalendarETAG[i].Add(key_orig,new_entry_etag);	
																						
																							Dictionary<String,String> vobjextensions_etag = new Dictionary<String, String>();																											
																							if (SUPP_load_vobjextension_from_localfile(i, 1, outlookCardEntryId, ref vobjextensions_etag,true) == true) 
																							{
																								SUPP_addto_dictionary(ref vobjextensions_etag, "ETAG", new_entry_etag, 0);
																								SUPP_dump_vobjextension_to_localfile(i, 1, outlookCardEntryId, ref vobjextensions_etag);
																							}
																						}
																					}				
																				}
																				
																				System.Threading.Thread.Sleep(100);
																			}																																																						
																		}
																	}
																	catch (Exception ex) 
																	{
																		if (ex.Message == "") 
																		{
																		}
																	}
																	finally 
																	{
																		if (maxadds <= caldavToBeChanged[i].Count) 
																		{
																			foreach(string delid in deleteIdList) 																									
																				caldavToBeChanged[i].Remove(delid);															
																		}
																	}
																}
																
																// DELETE
																if (caldavToBeDeleted[i].Count > 0) 
																{
																	// Calendar delete pass. Only confirmed deletes are
																	// removed from the queue and from the ETag cache.
																	SUPP_set_infobar(string.Format(res21,"calendar",(i+1).ToString()));
																	System.Threading.Thread.Sleep(threadmsgdelay);
																	int maxadds = caldavToBeDeleted[i].Count;
																	List<string> deleteIdList = new List<String>();
																	try 
																	{
																		foreach (KeyValuePair<String, String> entry in caldavToBeDeleted[i])																			
																		{
																			if (bNetworkUp == true) 
																			{
																				// Set for every entry while online, before the
																				// delete is tried.
																				bAnythingUpdated = true;
																				String key_orig = entry.Key;												
																				if (key_orig.Length > 0) 
																				{
																					// Only deletes the server confirmed are recorded as
																					// done and dropped from the ETag cache.
																					if (client.Delete(key_orig) == false) continue;
																					deleteIdList.Add(entry.Key);
																					if (itemCalendarETAG[i].ContainsKey(key_orig) == true) 																						
																						itemCalendarETAG[i].Remove(key_orig);
																					
																					System.Threading.Thread.Sleep(100);																							
																				}
																			}
																		}
																	}
																	catch (Exception ex) 
																	{
																		if (ex.Message == "") 
																		{
																		}
																	}
																	finally 
																	{
																		if (maxadds <= caldavToBeDeleted[i].Count) 
																		{
																			foreach(string delid in deleteIdList) 																									
																				caldavToBeDeleted[i].Remove(delid);															
																		}
																	}
																}
															}															
														
															// Reset on each retry. Only the CTAG comparison
															// below, or a specific-profile request without a
															// push trigger, can set it again.
															bNothingWasSynced = false;
															if (bAnythingUpdated == false) 
															{
																// No CTAG is kept for 365 calendar URLs, so after an
																// idle pass the download always runs.
																if (is365api(davUrl)) 													
																{
																	bNothingWasSynced = false;
																}
																else if (caldavCtag[i].ContainsKey(davUrl) == false) 														
																{														
																	// Same comparison as for contacts. The first CTAG is
																	// stored, an unchanged non-empty CTAG means no
																	// download, and the stored value is replaced on
																	// every later pass.
																	if ((ctag_caldav == "") || (ctag_caldav == "google_auth_error:401")) 															
																		ctag_caldav = client.GetCTAG(ref tmpSyncToken);															
																	if (ctag_caldav != "") 															
																		caldavCtag[i].Add(davUrl, ctag_caldav);														
																}														
																else 														
																{														
																	string old_ctag = caldavCtag[i][davUrl];														
																	if ((ctag_caldav == "") || (ctag_caldav == "google_auth_error:401")) 															
																		ctag_caldav = client.GetCTAG(ref tmpSyncToken);														
																	if (old_ctag == ctag_caldav && ctag_caldav != "") 															
																		bNothingWasSynced = true;															
																	caldavCtag[i].Remove(davUrl);														
																	caldavCtag[i].Add(davUrl, ctag_caldav);												
																}
															}
															// A specific-profile request suppresses the
															// download, except when a push notification
															// triggered this run.
															if (recently_synced_profile > -1 && bPushNotificationTriggeredCaldav == false) 
																bNothingWasSynced = true;
															
															if ((retrycounter > 5) || (caldavToBeAdded[i].Count <= 0 && caldavToBeChanged[i].Count <= 0 && caldavToBeDeleted[i].Count <= 0)) 															
																break;
															
															retrycounter++;
														}
														if (bCalendarSyncSkipped == false && (bNothingWasSynced == false || enforceOverwriteSync[i] == true)) 														
														{
															if (prefServer[i].StartsWith("webcal")) 
															{
																string infotext = res006 + "@Profile" + (i+1).ToString();
																SUPP_set_infobar(infotext.Replace("CalDAV","webcal://"));
															}
															else 
																SUPP_set_infobar(res006 + "@Profile" + (i+1).ToString());

															if (bPushNotificationTriggeredCaldav == false) 
																System.Threading.Thread.Sleep(threadmsgdelay);

															if (enforceOverwriteSync[i] == true) 																
																UTL_download_vobject(1, 1, ref numAdded, ref numModified, ref numDeleted,i);		
															else
																UTL_download_vobject(1, 2, ref numAdded, ref numModified, ref numDeleted,i);																
														}
														else if (bCalendarSyncSkipped == false) 
														{
															SUPP_set_infobar(res008 + "@Profile" + (i+1).ToString());
															System.Threading.Thread.Sleep(threadmsgdelay);
														}												
													}
												}											
												
												// The push flag is cleared only after the push
												// profile has been processed, so profiles with lower
												// indexes also see it as set during this pass.
												if (bPushNotificationTriggeredCaldav == true && i == gmailprofileno) 																	
													bPushNotificationTriggeredCaldav = false;
												
												if (bIgnoringGooglePushNotificationCaldav == true) 
												{
													System.Threading.Thread.Sleep(5000);
													bIgnoringGooglePushNotificationCaldav = false;
												}
											}

	
											// ############ TASK/TOTO ##################						
											{
												// Tasks are governed by the calendar switch
												// prefSyncCal; there is no separate task switch in
												// this method.
												if ((recently_synced_profile <= -1) ||
												    (taskToBeAdded[i].Count > 0) ||
												    (taskToBeChanged[i].Count > 0) ||
												    (taskToBeDeleted[i].Count > 0)
												   )
												{
													if (prefSyncCal == "TRUE") 
													{
														int retryc = 0;
														bool bAnyItemWasSynced = false;
														bool bNothingWasSynced = false;
														bool bTaskSyncSkipped = false;
														string sctag_task = "";
														System.Threading.Thread.Sleep(threadmsgdelay);

														numAdded = 0;
														numModified = 0;
														numDeleted = 0;
														
														// With no task URL, `continue` moves to the next
														// profile. Because it leaves the try block, the
														// finally below still resets enforceOverwriteSync
														// and shows the completion message.
														string davtaskurl = UTL_getcaldav_task_server_url(i);
														if (davtaskurl == "")
															continue;
														
														while(true) 
														{
															if (bNetworkUp == false)
															{
																bTaskSyncSkipped = true;
																break;
															}
															
															SUPP_set_infobar(string.Format(res22,davtaskurl));
															System.Threading.Thread.Sleep(threadmsgdelay);
															
															CardDav.Client client = new CardDav.Client(davtaskurl,prefAccount[i],prefPassword[i]);
															client.clientMode = 1;
															
															if (prefReadonly[i] == "FALSE")
															{
																// Token checks for tasks run only on the first try,
																// only for URLs matched by isGoogleTaskAPI or
																// isToodledo, only when something is queued, and
																// only when the profile is not read-only.
																if (retryc == 0) 
																{
																	if (isGoogleTaskAPI(davtaskurl) || isToodledo(davtaskurl)) 
																	{
																		if (taskToBeAdded[i].Count > 0 || taskToBeChanged[i].Count > 0 || taskToBeDeleted[i].Count > 0) 
																		{
																			sctag_task = client.GetCTAG(ref tmpSyncToken);
																			if (sctag_task == "google_auth_error:401") 
																			{
																				if (isToodledo(davtaskurl) && UTL_refresh_toodledo_access_token(i) == true) 																										
																					client.username = prefAccount[i];
																				else if (isGoogleTaskAPI(davtaskurl) && UTL_refresh_gmail_access_token(i) == true) 
																					client.username = prefAccount[i];
																			}
																		}
																	}
																}
																
																// ADD NEW
																if (taskToBeAdded[i].Count > 0) 
																{
																	SUPP_set_infobar(string.Format(res20,"task",(i+1).ToString()));
																	System.Threading.Thread.Sleep(threadmsgdelay);
																	
																	// Task add pass. It mirrors the other add passes,
																	// except that the UID is read after the attempt and
																	// the failure status is written in the same block as
																	// the success cleanup.
																	int maxadds = taskToBeAdded[i].Count;
																	
																	List<int> deleteIdList = new List<int>();
																	try 
																	{																														
																		foreach (KeyValuePair<int, string> entry in taskToBeAdded[i])
																		{
																			if (bNetworkUp == false)
																				break;

																			// Set as soon as an entry is reached online, even
																			// before it is parsed, so any queued task add
																			// prevents the CTAG shortcut.
																			bAnyItemWasSynced = true;
																			
																			string value = entry.Value;

																			CardDav.Card.vCard task_vc = new CardDav.Card.vCard();
																			task_vc.ParseIcsFromString(value);
																			
																			if ((task_vc.ContactItem.ContainsKey("PRODID")) && (task_vc.ContactItem.ContainsKey("UID"))) 
																			{
																				Boolean bSyncError = false;
																				String reply_add = "";
																				String svrUID = "";
																				String outlookCardEntryId = "";
																				
																				try 
																				{																																						
																					reply_add = client.Add(task_vc);
																				}
																				catch (Exception ex) 
																				{
																					if (ex.Message == "") 
																					{
																					}
																					bSyncError = true;
																				}
																				
																				svrUID = task_vc.ContactItem["UID"];
																				
																				if (taskUIDtoENTRYID[i].ContainsKey(svrUID) == true) 
																					outlookCardEntryId = taskUIDtoENTRYID[i][svrUID];
																				
																				if (outlookCardEntryId != "") 
																				{
																					Dictionary<String,String> vobjextensions_add = new Dictionary<String, String>();																											
																					if (SUPP_load_vobjextension_from_localfile(i, 2, outlookCardEntryId, ref vobjextensions_add,true) == true) 
																					{
																						if (bSyncError == true) 
																						{
																							SUPP_addto_dictionary(ref vobjextensions_add, "X-ECO-ITEM-STATUS", "O2C-ADD-FAIL", 0);
																							SUPP_dump_vobjextension_to_localfile(i, 2, outlookCardEntryId, ref vobjextensions_add);
																						}
																						else 
																						{
																							if (vobjextensions_add.ContainsKey("X-ECO-ITEM-STATUS"))  
																								vobjextensions_add.Remove("X-ECO-ITEM-STATUS");
																							SUPP_dump_vobjextension_to_localfile(i, 2, outlookCardEntryId, ref vobjextensions_add);
																						}
																					}
																				}
																				
																				System.Threading.Thread.Sleep(100);
																				
																				if (reply_add != "") 
																				{	
																					// For Google task URLs the entry-id map is rekeyed
																					// under the server reply. This happens even when no
																					// entry id was found, in which case an empty id is
																					// stored.
																					if (client.isGoogleTaskAPI(davtaskurl))
																					{	
																						if (taskUIDtoENTRYID[i].ContainsKey(svrUID) == true) 
																							taskUIDtoENTRYID[i].Remove(svrUID);
																						taskUIDtoENTRYID[i].Add(reply_add,outlookCardEntryId);
																					}
																					
																					deleteIdList.Add(entry.Key);
																					
																					string tmp_etag = "";																					
																					
																					// Tasks are stored as reply + ".ics", except when
																					// prefTaskURL is matched by isGoogleTaskAPI or
																					// is365api.
																					string tmp_dav_filename = reply_add + ".ics"; 
																					if (isGoogleTaskAPI(prefTaskURL[i]) || is365api(prefTaskURL[i])) 
																						tmp_dav_filename = reply_add;
																					
																					if (itemTaskETAG[i].ContainsKey(tmp_dav_filename) == true) 
																						itemTaskETAG[i].Remove(tmp_dav_filename);
																					
																					if (client.addResultEtag != "") 
																						tmp_etag = client.addResultEtag;
																					else 
																						tmp_etag = client.GetRemoteETag(tmp_dav_filename);
																					
																					if (tmp_etag != "") 
																					{
																						itemTaskETAG[i].Add(tmp_dav_filename,tmp_etag);	
																						
																						if (outlookCardEntryId != "") 
																						{
																							Dictionary<String,String> vobjextensions_add = new Dictionary<String, String>();																											
																							if (SUPP_load_vobjextension_from_localfile(i, 2, outlookCardEntryId, ref vobjextensions_add,true) == true) 
																							{
																								SUPP_addto_dictionary(ref vobjextensions_add, "ETAG", tmp_etag, 0);
																								// For Google task and 365 task URLs, both UID and
																								// DAVNAME take the server reply, and the old
																								// ".ics.outlook" file under the original UID is
																								// deleted.
																								if (client.isGoogleTaskAPI(davtaskurl) || is365api(prefTaskURL[i])) 
																								{
																									SUPP_addto_dictionary(ref vobjextensions_add, "UID", reply_add, 0);
																									SUPP_addto_dictionary(ref vobjextensions_add, "DAVNAME", reply_add, 0);
																									FileInfo old_local_extfile = new FileInfo(this.localVtodoFolder[i] + "\\" + svrUID + ".ics.outlook");
																									if (old_local_extfile.Exists) 																									
																										old_local_extfile.Delete();																									
																								}
																								
																								SUPP_dump_vobjextension_to_localfile(i, 2, outlookCardEntryId, ref vobjextensions_add);
																							}
																						}
																					}
																				}
																			}																																																										
																		}
																	}
																	catch (Exception ex) 
																	{
																		if (ex.Message == "") 
																		{
																		}
																	}
																	finally 
																	{
																		if (maxadds <= taskToBeAdded[i].Count) 
																		{
																			foreach(int delid in deleteIdList) 																									
																				taskToBeAdded[i].Remove(delid);															
																		}
																	}
																}
																
																// PUT CHANGES
																if (taskToBeChanged[i].Count > 0) 
																{
																	SUPP_set_infobar(string.Format(res19,"task",(i+1).ToString()));
																	System.Threading.Thread.Sleep(threadmsgdelay);
																	
																	// Task change pass. Changes already queued for
																	// deletion are dropped unsent, as in the calendar
																	// pass.
																	int maxadds = taskToBeChanged[i].Count;
																	
																	List<string> deleteIdList = new List<String>();
																	try 
																	{																	
																		foreach (KeyValuePair<string, CardDav.Card.vCard> entry in taskToBeChanged[i])																		
																		{
																			Boolean bUpdated = false;
																			String entry_etag_correct = "", entryUID_forLocalCheck = "";
																			Boolean bContinuePossible = true;
																			
																			foreach (KeyValuePair<String, String> entryC in taskToBeDeleted[i]) 
																			{
																				String keyC = entryC.Key;
																				if (entryC.Key == entry.Key) 
																				{
																					deleteIdList.Add(entry.Key);
																					bContinuePossible = false;
																				}
																			}
																			
																			if (bNetworkUp == true && bContinuePossible == true) 
																			{
																				bAnyItemWasSynced = true;

																				if (itemTaskETAG[i].ContainsKey(entry.Key)) 
																					entry_etag_correct = itemTaskETAG[i][entry.Key];
																				
																				// The ETag precondition is dropped for Yahoo
																				// calendar URLs and for Google task URLs.
																				if (isYahooAPI(prefCalURL[i]) || isGoogleTaskAPI(prefTaskURL[i])) 
																					entry_etag_correct = "";
																				
																				if (entry.Value.ContactItem.ContainsKey("UID")) 
																					entryUID_forLocalCheck = entry.Value.ContactItem["UID"];
																				
																				// Same retry ladder as the other change passes. The
																				// last step runs whenever the remote ETag differs
																				// from the cached one, even if it is empty. Nothing
																				// is thrown on failure, so a failed task is not
																				// marked and simply stays queued.
																				bUpdated = client.Update(entry.Value, entry.Key, entry_etag_correct);
																				if (bUpdated == false) 
																				{
																					if (entry_etag_correct != "") 
																						bUpdated = client.Update(entry.Value, entry.Key, "");

																					if (bUpdated == false) 
																					{
																						string newETAG = client.GetRemoteETag(entry.Key);
																						if (newETAG != entry_etag_correct) 
																							bUpdated = client.Update(entry.Value, entry.Key, newETAG);
																					}
																				}
																				
																				// On success the new ETag is cached and written to
																				// the item, and any failure status is cleared from
																				// its extension file.
																				if (bUpdated == true) 
																				{
																					deleteIdList.Add(entry.Key);
																					
																					string new_entry_etag = "";
																					
																					if (itemTaskETAG[i].ContainsKey(entry.Key)) 
																						itemTaskETAG[i].Remove(entry.Key);
																					
																					if (client.addResultEtag != "") 
																						new_entry_etag = client.addResultEtag;
																					else 
																						new_entry_etag = client.GetRemoteETag(entry.Key);

																					if (new_entry_etag != "") 
																					{
																						itemTaskETAG[i].Add(entry.Key,new_entry_etag);	
																	
																						if (taskUIDtoENTRYID[i].ContainsKey(entryUID_forLocalCheck) == true) 
																						{
																							String outlookCardEntryId = taskUIDtoENTRYID[i][entryUID_forLocalCheck];
																							Dictionary<String,String> vobjextensions = new Dictionary<String, String>();																											
																							if (SUPP_load_vobjextension_from_localfile(i, 2, outlookCardEntryId, ref vobjextensions,true) == true) 
																							{
																								SUPP_addto_dictionary(ref vobjextensions, "ETAG", new_entry_etag, 0);
																								if (vobjextensions.ContainsKey("X-ECO-ITEM-STATUS"))  
																									vobjextensions.Remove("X-ECO-ITEM-STATUS");
																								SUPP_dump_vobjextension_to_localfile(i, 2, outlookCardEntryId, ref vobjextensions);
																							}
																						}
																					}																			
																				}
																			}																																																								
																		}
																	}
																	catch (Exception ex) 
																	{
																		if (ex.Message == "") 
																		{
																		}
																	}
																	finally 
																	{
																		if (maxadds <= taskToBeChanged[i].Count) 
																		{
																			foreach(string delid in deleteIdList) 																									
																				taskToBeChanged[i].Remove(delid);															
																		}
																	}
																}
																
																// DELETE
																if (taskToBeDeleted[i].Count > 0) 
																{
																	// Task delete pass. Failed deletes stay queued and
																	// keep their cached ETag.
																	SUPP_set_infobar(string.Format(res21,"task",(i+1).ToString()));
																	System.Threading.Thread.Sleep(threadmsgdelay);
																	int maxadds = taskToBeDeleted[i].Count;
																	List<string> deleteIdList = new List<String>();
																	try 
																	{
																		foreach (KeyValuePair<String, String> entry in taskToBeDeleted[i])																			
																		{
																			if (bNetworkUp == true) 
																			{
																				bAnyItemWasSynced = true;
																				
																				String key_orig = entry.Key;
																				if (key_orig.Length > 0) 
																				{
																					if (client.Delete(key_orig) == false) continue;
																					deleteIdList.Add(entry.Key);
																					if (itemTaskETAG[i].ContainsKey(key_orig) == true) 
																						itemTaskETAG[i].Remove(key_orig);
																					
																					System.Threading.Thread.Sleep(100);																							
																				}
																			}
																		}
																	}
																	catch (Exception ex) 
																	{
																		if (ex.Message == "") 
																		{
																		}
																	}
																	finally 
																	{
																		if (maxadds <= taskToBeDeleted[i].Count) 
																		{
																			foreach(string delid in deleteIdList) 																									
																				taskToBeDeleted[i].Remove(delid);															
																		}
																	}
																}
															}
															
															// Unlike contacts and calendars, the task CTAG is
															// always requested fresh here after an idle pass,
															// with its own token refresh on a 401 answer.
															bNothingWasSynced = false;
															if (bAnyItemWasSynced == false) 
															{
																string ctag_task = client.GetCTAG(ref tmpSyncToken);			
																if (ctag_task == "google_auth_error:401") 
																{
																	if (isToodledo(davtaskurl) && UTL_refresh_toodledo_access_token(i) == true) 			                                                                                                                                    
																		client.username = prefAccount[i];
																	else if (isGoogleTaskAPI(davtaskurl) && UTL_refresh_gmail_access_token(i) == true) 
																		client.username = prefAccount[i];
																}
																
																// The first CTAG is stored only if non-empty. When
																// none is stored yet, bNothingWasSynced stays false
																// and the download runs.
																if (taskCtag[i].ContainsKey(davtaskurl) == false) 
																{																			
																	if (ctag_task != "")																			
																		taskCtag[i].Add(davtaskurl, ctag_task);																		
																} 
																else 
																{																			
																	string old_ctag = taskCtag[i][davtaskurl];																		
																	if (old_ctag == ctag_task && ctag_task != "") 																			
																		bNothingWasSynced = true;																		
																	taskCtag[i].Remove(davtaskurl);																		
																	taskCtag[i].Add(davtaskurl, ctag_task);																	
																}
															}
																														
															if (recently_synced_profile > -1) 
																bNothingWasSynced = true;

															System.Threading.Thread.Sleep(300);
															
															// Ends after the queues empty or the seventh try, as
															// with the other kinds.
															if ((retryc > 5) || (taskToBeAdded[i].Count <= 0 && taskToBeChanged[i].Count <= 0 && taskToBeDeleted[i].Count <= 0)) 																
																break;
															
															retryc++;
														}
														// Task download uses kind 2. Mode 1 is used when
														// enforceOverwriteSync is set for the profile,
														// otherwise mode 2.
														if (bTaskSyncSkipped == false && (bNothingWasSynced == false || enforceOverwriteSync[i] == true)) 														
														{
															SUPP_set_infobar(res006 + "@Profile" + (i+1).ToString());
															
															if (enforceOverwriteSync[i] == true) 
																UTL_download_vobject(2, 1, ref numAdded, ref numModified, ref numDeleted,i);		
															else
																UTL_download_vobject(2, 2, ref numAdded, ref numModified, ref numDeleted,i);																
														}
														else if (bTaskSyncSkipped == false) 
														{
															SUPP_set_infobar(res009 + "@Profile" + (i+1).ToString());		
															System.Threading.Thread.Sleep(threadmsgdelay);
														}
													}
												}			
											}
										}
										catch (Exception ex) 
										{
											// Any exception not caught by an inner handler stops
											// the remaining sections for this profile only. The
											// next profile is still processed.
											bError = true;
											SUPP_set_infobar("Exception: " + ex.Message);
										}
										finally 
										{
											// enforceOverwriteSync applies to a single pass. It is
											// cleared here on every exit path, including the
											// `continue` for a missing task URL.
											if (enforceOverwriteSync[i] == true) 
											{
												enforceOverwriteSync[i] = false;
											}
											
											if (bError == false)
												SUPP_set_infobar(res23);
											// Keeps the last message visible for threadmsgdelay
											// before the info bar is cleared for the next profile.
											System.Threading.Thread.Sleep(threadmsgdelay);
											SUPP_set_infobar("");
										}
									}
								}

								
								// An immediate-resync request shortens the next interval to 3000
								// ms, so the next pass starts about four ticks later. Otherwise
								// syncInterval_default applies and one extra second is waited.
								if (bImmediateResync == true)
								{
									bImmediateResync = false;
									syncInterval = 3000;
								}
								else															
								{									
									syncInterval = syncInterval_default;
									System.Threading.Thread.Sleep(1000);
								}
								
								// These collections are emptied after every pass, so entries
								// recorded during one pass do not carry over into the next.
								ItemEntryIdAddedByProgram.Clear();
								ItemEntryIdChangedByProgram.Clear();
								ItemEntryIdDeletedByProgram.Clear();
								ItemUIDAddedByProgram.Clear();
								
								if (bEnableRibbon == true) 
								{
									// Re-enables the controls disabled at the start of the pass,
									// again only when the ribbon is in use.
									btnCardExpl.Enabled = true;
									btnCardBrow.Enabled = true;
									btnCardDown.Enabled = true;
									btnCalExpl.Enabled = true;
									btnCalBrow.Enabled = true;
									btnCalDown.Enabled = true;
									barCardExpl.Enabled = true;
									barCardBrow.Enabled = true;
									barCardDown.Enabled = true;
									barCalExpl.Enabled = true;
									barCalBrow.Enabled = true;
									barCalDown.Enabled = true;
								}

								// Cleared only after all profiles and the UI reset, so bIsSyncing
								// covers the whole pass.
								bIsSyncing = false;
								
								// The Google webhook is started on the first pass, and again on
								// any pass where both the resource id and the channel id of the
								// gmail profile are still empty.
								if (gsyncloopcount == 1 || (pushNotifyResourceId[gmailprofileno] == "" && pushNotifyChannelId[gmailprofileno] == ""))
									UTL_start_google_push_notification_webhook(null);	
								// The Microsoft Graph subscription (slot 13) likewise, until it has an id.
								if (gsyncloopcount == 1 || pushNotifyChannelId[microsoftprofileno] == "")
									UTL_start_microsoft_push_notification_webhook(null);
								
								// If the Google channel is registered but the push thread exists
								// and has stopped, a restart is flagged. It is flagged only when
								// it is not already pending.
								if ((pushNotifyResourceId[gmailprofileno] != "" && pushNotifyChannelId[gmailprofileno] != "") &&  
								    (bPushThreadNeedToBeRestarted == false) && 
								    (pushthread != null) && 
								    (pushthread.ThreadState == System.Threading.ThreadState.Stopped))
									bPushThreadNeedToBeRestarted = true;	

								// UTL_start_pushthread is called on every pass for which the flag
								// is set.
								if (bPushThreadNeedToBeRestarted)
									UTL_start_pushthread();								
							}
						}
					}
				} while (bStopThread == false);

				// Reached only when the loop ends because bStopThread became true.
				bIsSyncing = false;
				
			}
			catch (Exception ex) 
			{
				// During shutdown, an exception is dropped without a message or restart.
				if (bStopThread)
					return;
				
				// The error text includes the 1-based number of the profile that was being
				// processed, taken from last_syncing_id.
				SUPP_set_infobar(String.Format(res18,last_syncing_id.ToString(),ex.Message));
				
				// Waits 10 seconds before clearing bIsSyncing and restarting, so a fault that
				// repeats at once does not restart the thread in a tight loop.
				System.Threading.Thread.Sleep(10000);
				bIsSyncing = false;
				
				if (bStopThread == false) 
				{
					// A new thread runs this same method and replaces the reference in syncthread.
					// Shared fields such as sleptTime, the queues and gsynccounter keep their
					// values, while the local tick length starts again at 1000.
					syncthread = new System.Threading.Thread(UTL_sync_procedure);
					syncthread.Start();
				}
			}
		}
    }
}
