/*
 * Shows a ribbon-driven explorer dialog while pausing sync, and attaches item-change listeners to
 * the Outlook folders configured for one id. The button handler stops early with a message when
 * nothing is enabled or the network is down; otherwise it raises bPauseSync for the dialog's
 * lifetime. ResumeMonitoringFolders first fills any missing default contact, calendar and task
 * folders, then connects one listener per configured folder and records each folder's path under
 * its EntryID.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Outlook = Microsoft.Office.Interop.Outlook;
using System.Windows.Forms;
using AddinExpress.MSO;

namespace ZalraZo
{
	public partial class AddinModule
	{
        #region ButtonOpenCaldavExplorer
        /// <summary>
        /// Both guards return before bPauseSync is touched, so a refused click leaves sync running.
        /// </summary>
        private void ButtonOpenCaldavExplorer(Object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
		{
			if (!bAnyEnabled)
			{
				MessageBox.Show(res002);
				return;				
			}
			if (!bNetworkUp)
			{
				MessageBox.Show(res004);
				return;				
			}
				
			bPauseSync = true; // stop the sync while we do this
			
			// ShowDialog blocks until the dialog closes, so the pause covers the whole session
			// before Dispose and the reset below.
			CardDavExplorer explorerForm = new CardDavExplorer(false);
			explorerForm.mode = 2;
			explorerForm.ShowDialog();	
			explorerForm.Dispose();
			
			bPauseSync = false;
		}
        #endregion

        #region ResumeMonitoringFolders
        /// <summary>
        /// Repeated calls are harmless: a listener slot that is already filled is skipped, so only
        /// missing listeners get attached.
        /// </summary>
        public void ResumeMonitoringFolders(int id)
		{
			Outlook._Application app2 = CurrentInstance.OutlookApp;
			
			if (OutlookContactFolder==null)
			{
				OutlookContactFolder = app2.ActiveExplorer().Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderContacts);
				if (OutlookContactFolder == null)
				{
					// The alert does not stop the method; setup of the calendar, task and per-id
					// folders still goes on.
					MessageBox.Show("ALERT, OutlookContactFolder is NULL");
				}
			}
			if (OutlookAppointmentFolder==null) OutlookAppointmentFolder = app2.ActiveExplorer().Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderCalendar);
			if (OutlookTaskFolder==null) OutlookTaskFolder = app2.ActiveExplorer().Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderTasks);

            // check if this is set up...
            if (!IsIdRangeOK(id)  || (prefCardFolder[id] == "" && prefCalFolder[id] == "" && prefTaskFolder[id] == "")
                || (contactFolderID[id] == "" &&  calendarFolder1ID[id] == "" && taskFolder1ID[id] == "")) // if they have no folders for this (location), 
		    {
                // Returns when the id fails IsIdRangeOK or when every preference or every folder
                // ID for it is empty; the range test comes first, so the arrays are never indexed
                // with a bad id.
                return;
            }
            if (prefReadonly[id] == "TRUE")
            {
                return; // if this is read only then bail out, don't monitor changes
            }

            if (itemsEvents[id] == null && contactFolderID[id] != "")
			{
				Outlook.MAPIFolder olFolderContacts = app2.ActiveExplorer().Session.GetFolderFromID(contactFolderID[id], System.Reflection.Missing.Value );
				itemsEvents[id] = new OutlookItemsEventsClass1(this,id);
				// The passed id lets the listener know which configuration it serves.
				itemsEvents[id].ConnectTo(olFolderContacts, true);	
				// add it to our dict
				if (folderid_to_fullfolderpath.ContainsKey(olFolderContacts.EntryID))
				{
					// Removing first lets Add store the current path without meeting a key already
					// present.
					folderid_to_fullfolderpath.Remove(olFolderContacts.EntryID);
				}
				folderid_to_fullfolderpath.Add(olFolderContacts.EntryID,olFolderContacts.FolderPath);
			}

			// Same steps as contacts, for the calendar folder and its caldavEvents slot.
			if (caldavEvents[id] == null && calendarFolder1ID[id] != "")
			{
				Outlook.MAPIFolder olFolderAppointments = app2.ActiveExplorer().Session.GetFolderFromID(calendarFolder1ID[id], System.Reflection.Missing.Value);
				caldavEvents[id] = new OutlookItemsEventsClass1(this,id);
				caldavEvents[id].ConnectTo(olFolderAppointments, true);
				// add it to our dict
				if (folderid_to_fullfolderpath.ContainsKey(olFolderAppointments.EntryID))
				{
					folderid_to_fullfolderpath.Remove(olFolderAppointments.EntryID);
				}
				folderid_to_fullfolderpath.Add(olFolderAppointments.EntryID, olFolderAppointments.FolderPath);
            }
			// Same steps again for the task folder and its taskEvents slot.
			if (taskEvents[id] == null && taskFolder1ID[id] != "")
			{
				Outlook.MAPIFolder olFolderTasks = app2.ActiveExplorer().Session.GetFolderFromID(taskFolder1ID[id], System.Reflection.Missing.Value);
				taskEvents[id] = new OutlookItemsEventsClass1(this,id);
				taskEvents[id].ConnectTo(olFolderTasks, true);			
				// add it to our dict
				if (folderid_to_fullfolderpath.ContainsKey(olFolderTasks.EntryID))
				{
					folderid_to_fullfolderpath.Remove(olFolderTasks.EntryID);
				}
				folderid_to_fullfolderpath.Add(olFolderTasks.EntryID,olFolderTasks.FolderPath);

            }
		}
        #endregion
    }
}
