using System;
using System.IO;
using System.Windows.Forms;
using AddinExpress.MSO;

namespace ZalraZo
{
	public partial class AddinModule : ADXAddinModule
	{
		/// <summary>
		/// Keys of the add queues (carddavToBeAdded, caldavToBeAdded, taskToBeAdded). It is static
		/// because OutlookItemsEventsClass1 bumps it through the class name, and one counter serves
		/// every profile and kind.
		/// </summary>
		public static int addCounter = 0;

		/// <summary>
		/// The language codes in the order of the toolbar list barUiLang (and of the
		/// ribbon selector UiLangSelector): ListIndex n is langCodes[n - 1].
		/// </summary>
		string[] langCodes = { "EN_US", "CZ", "ZH_CN", "ZH_TW", "DE", "DK", "ES", "FR", "ID", "IT", "IN", "JP", "KR", "HU", "MY", "NL", "PL", "PT", "RU", "SK", "FI", "TH", "VN", "TR", "AR" };

		/// <summary>
		/// The sync intervals in ms in the order of the interval lists (ribbon ids 5m .. 24h, toolbar
		/// ListIndex 1 .. 7).
		/// </summary>
		int[] intervalValues = { 300000, 900000, 1800000, 3600000, 14400000, 28800000, 86400000 };
		string[] intervalIds = { "5m", "15m", "30m", "1h", "4h", "8h", "24h" };

		object logLock = new object();

		/// <summary>
		/// Appends one line to the log under EcoFolder. Level 2 lines (Google/Microsoft push) go to
		/// push.log, the rest (item events, sync errors) to sync.log. Callers format the line, time
		/// stamp included. Several threads log, so the writes are serialised.
		/// </summary>
		public void UTL_save_log(string text, int level = 0)
		{
			lock (logLock)
			{
				if (level == 2)
					isSavingPushLog = true;
				try
				{
					if (!Directory.Exists(EcoFolder))
						Directory.CreateDirectory(EcoFolder);

					string logfile = EcoFolder + (level == 2 ? "\\push.log" : "\\sync.log");
					File.AppendAllText(logfile, text + "\r\n");
				}
				catch (System.Exception)
				{
					// A log that cannot be written must not stop the sync that is logging.
				}
				finally
				{
					isSavingPushLog = false;
				}
			}
		}

		/// <summary>
		/// Shows a status text in the ribbon label infobar and its toolbar twin infobut. "" clears
		/// both. Called from the sync thread.
		/// </summary>
		public void SUPP_set_infobar(string text)
		{
			infobar.Caption = text;
			infobut.Caption = text;
		}

		/// <summary>
		/// Brings the next sync pass forward so that it starts about ms milliseconds from now. The
		/// sync thread counts sleptTime up to syncInterval, so the remaining time is shortened, never
		/// lengthened. sync_specified_profile is left as the caller set it.
		/// </summary>
		public void UTL_sync_sooner(int ms)
		{
			if (syncInterval - sleptTime > ms)
				sleptTime = syncInterval - ms;
		}

		/// <summary>
		/// Sets the ribbon and toolbar states at once, from bAnyEnabled as it stands (the start-up
		/// code forces it to false when the Security Manager failed) and the two auto-sync flags. The
		/// sync thread keeps them current afterwards.
		/// </summary>
		public void AlterRibbonButtonStates()
		{
			chkAcctSyncContact.Pressed = (prefSyncCard == "TRUE");
			chkAcctSyncCal.Pressed = (prefSyncCal == "TRUE");

			if (bEnableRibbon == false)
				return;

			// As in the sync thread: nothing to sync when no profile is enabled or both kinds are off.
			bool bSyncPossible = bAnyEnabled && !(prefSyncCard == "FALSE" && prefSyncCal == "FALSE");
			btnCardSync.Enabled = bSyncPossible;
			barCardSync.Enabled = bSyncPossible;
			if (!bSyncPossible)
			{
				btnCardSync.Caption = res005;
				barCardSync.Caption = res005;
			}

			chkAcctSyncContact.Enabled = bAnyEnabled;
			chkAcctSyncCal.Enabled = bAnyEnabled;

			// The explore, browse and download buttons stay off while a pass runs; the pass turns
			// them on again at its end.
			bool bActions = bAnyEnabled && !bIsSyncing;
			btnCardExpl.Enabled = bActions;
			btnCardBrow.Enabled = bActions;
			btnCardDown.Enabled = bActions;
			btnCalExpl.Enabled = bActions;
			btnCalBrow.Enabled = bActions;
			btnCalDown.Enabled = bActions;
			barCardExpl.Enabled = bActions;
			barCardBrow.Enabled = bActions;
			barCardDown.Enabled = bActions;
			barCalExpl.Enabled = bActions;
			barCalBrow.Enabled = bActions;
			barCalDown.Enabled = bActions;
		}

		/// <summary>
		/// True for a real profile slot (0 .. MaxProfiles-1). Slot 100 (profileNoForEnable) holds the
		/// global settings, not a profile.
		/// </summary>
		public bool IsIdRangeOK(int id)
		{
			return id >= 0 && id < MaxProfiles;
		}

		#region Synchronize
		private void ButtonSyncContact(object sender, IRibbonControl control, bool pressed)
		{
			barCardSync_Click(sender);
		}

		/// <summary>
		/// Sync now: a full pass (every eligible profile, downloads included) about a second from now.
		/// </summary>
		private void barCardSync_Click(object sender)
		{
			if (!bAnyEnabled) { MessageBox.Show(res002); return; }
			if (!bNetworkUp) { MessageBox.Show(res004); return; }

			sync_specified_profile = -1;
			UTL_sync_sooner(1000);
		}
		#endregion

		#region Download all
		private void ButtonDownloadAllCardDAV(object sender, IRibbonControl control, bool pressed)
		{
			barCardDown_Click(sender);
		}

		/// <summary>
		/// Downloads every contact of every enabled profile that has a CardDAV address book, not while
		/// a sync pass runs. Yes to res1 overwrites local contacts with the same UID, No keeps them.
		/// Local items are never deleted here (modes 0 and 1).
		/// </summary>
		private void barCardDown_Click(object sender)
		{
			SUPP_download_all(res003, res1, res7, res13, 0);
		}

		private void ButtonDownloadAllCalDAV(object sender, IRibbonControl control, bool pressed)
		{
			barCalDown_Click(sender);
		}

		/// <summary>
		/// Downloads every event and task of every enabled profile that has a calendar or task list;
		/// res12 decides on overwriting, as for contacts.
		/// </summary>
		private void barCalDown_Click(object sender)
		{
			SUPP_download_all(res006, res12, res11, res14, 1, 2);
		}

		/// <summary>
		/// The Download-all handlers' shared part: busyText while a sync pass runs; Yes to question
		/// is mode 1 (overwrite), No mode 0. Every enabled profile downloads each kind (0 contacts,
		/// 1 events, 2 tasks) it has an address for; doneText, or failedText when one failed, gets
		/// the added, overwritten and skipped counts.
		/// </summary>
		private void SUPP_download_all(string busyText, string question, string doneText, string failedText, params int[] kinds)
		{
			if (!bAnyEnabled) { MessageBox.Show(res002); return; }
			if (!bNetworkUp) { MessageBox.Show(res004); return; }
			if (bIsSyncing) { MessageBox.Show(busyText); return; }

			int mode = 0;
			if (MessageBox.Show(question, adxRibbon.Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				mode = 1;

			int added = 0;
			int overwritten = 0;
			int skipped = 0;
			bool bFailed = false;
			for (int i = 0; i < MaxProfiles; i++)
			{
				if (prefEnabled[i] != "TRUE")
					continue;

				foreach (int kind in kinds)
				{
					string url = kind == 0 ? UTL_getdav_server_url(i) : (kind == 1 ? UTL_getcaldav_server_url(i) : UTL_getcaldav_task_server_url(i));
					if (url != "" && UTL_download_vobject(kind, mode, ref added, ref overwritten, ref skipped, i) < 0)
						bFailed = true;
				}
			}

			MessageBox.Show(string.Format(bFailed ? failedText : doneText, added, overwritten, skipped));
		}
		#endregion

		#region Interval
		/// <summary>
		/// Sets the sync interval from the ribbon list (ids 5m .. 24h), keeps the toolbar list in
		/// step and saves it with the global settings.
		/// </summary>
		private void UIselect_sync_interval(object sender, IRibbonControl control, string selectedId, int selectedIndex)
		{
			int index = Array.IndexOf(intervalIds, selectedId);
			if (index < 0)
				return;

			syncInterval_default = intervalValues[index];
			syncInterval = syncInterval_default;
			barInterval.ListIndex = index + 1;
			UTL_save_user_file(profileNoForEnable);
		}

		/// <summary>
		/// The toolbar twin of UIselect_sync_interval; ListIndex is 1-based.
		/// </summary>
		private void changeInterval(object sender)
		{
			int index = barInterval.ListIndex - 1;
			if (index < 0 || index >= intervalValues.Length)
				return;

			syncInterval_default = intervalValues[index];
			syncInterval = syncInterval_default;
			intervalSelector.SelectedItemId = intervalIds[index];
			UTL_save_user_file(profileNoForEnable);
		}
		#endregion

		#region Language
		/// <summary>
		/// The ribbon item ids are the language codes SUPP_change_language takes; the choice is saved.
		/// </summary>
		private void UiLangSelector_OnAction(object sender, IRibbonControl control, string selectedId, int selectedIndex)
		{
			SUPP_change_language(selectedId, true);
			barUiLang.ListIndex = Array.IndexOf(langCodes, LANGID) + 1;
		}

		private void barUiLang_Change(object sender)
		{
			int index = barUiLang.ListIndex - 1;
			if (index < 0 || index >= langCodes.Length)
				return;

			SUPP_change_language(langCodes[index], true);
			UiLangSelector.SelectedItemId = LANGID;
		}
		#endregion

		#region License
		private void OnOpenLicense(object sender, IRibbonControl control, bool pressed)
		{
			barLicense_Click(sender);
		}

		/// <summary>
		/// Opens the activation dialog. Activating or deactivating there re-reads license.dat
		/// (SUPP_REF), which also sets the licence captions.
		/// </summary>
		private void barLicense_Click(object sender)
		{
			License licenseForm = new License();
			licenseForm.ShowDialog();
			licenseForm.Dispose();
		}
		#endregion

		/// <summary>
		/// The hidden DEBUG box (debugbox, never shown). Nothing in the add-in gives its text a
		/// meaning, so a change does nothing.
		/// </summary>
		private void debugopen(object sender, IRibbonControl control, string text)
		{
		}

		#region Shutdown
		private void adxOutlookEvents_Quit(object sender, EventArgs e)
		{
			AddinModule_AddinBeginShutdown(sender, e);
		}

		/// <summary>
		/// Outlook is closing: the sync and push threads stop at their next check of bStopThread,
		/// and the folder listeners are released. Quit and AddinBeginShutdown both come here; only
		/// the first one does the work. The push channels are left registered: their stored ids
		/// and expiry let the next start reuse them.
		/// </summary>
		private void AddinModule_AddinBeginShutdown(object sender, EventArgs e)
		{
			if (destruct_once > 0)
				return;
			destruct_once++;

			bStopThread = true;

			for (int i = 0; i < MaxProfiles; i++)
			{
				if (itemsEvents[i] != null)
				{
					itemsEvents[i].RemoveConnection();
					itemsEvents[i].Dispose();
					itemsEvents[i] = null;
				}
				if (caldavEvents[i] != null)
				{
					caldavEvents[i].RemoveConnection();
					caldavEvents[i].Dispose();
					caldavEvents[i] = null;
				}
				if (taskEvents[i] != null)
				{
					taskEvents[i].RemoveConnection();
					taskEvents[i].Dispose();
					taskEvents[i] = null;
				}
			}
		}
		#endregion

		/// <summary>
		/// Nothing in the add-in depends on an inspector closing; the add-in reacts to the item's
		/// own change events instead.
		/// </summary>
		private void adxOutlookEvents_InspectorClose(object sender, object inspector, string folderName)
		{
		}

		/// <summary>
		/// Reminders are Outlook's own business; nothing in the add-in reacts to one firing.
		/// </summary>
		private void adxOutlookEvents_ReminderFire(object sender, object reminder)
		{
		}

		/// <summary>
		/// Nothing in the add-in reacts to a snoozed reminder.
		/// </summary>
		private void adxOutlookEvents_Snooze(object sender, object reminder)
		{
		}
	}
}
