using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using AddinExpress.MSO;

using Microsoft.Office.Interop.Outlook;
using MSOutlook = Microsoft.Office.Interop.Outlook;
using Microsoft.Win32;

namespace ZalraZo
{
    public partial class AddinModule : ADXAddinModule
    {
        /// <summary>
        /// For account slot id, finds or creates the contact, calendar and task folders, optionally
        /// attaches item monitors, records each folder's entry ID and path, and then saves the
        /// slot. Parents are the local .pst folders when they are available, otherwise Outlook's
        /// default folders.
        /// </summary>
        public void CreateDefaultFolders(int id, bool startMonitor, bool displayFolder)
        {
            bool hasexplorers = true;
            bool bShowLocal = true;

            // Return when id is out of range or when none of the three folder preferences is set.
            if (!IsIdRangeOK(id) || (prefCardFolder[id] == "" && prefCalFolder[id] == "" && prefTaskFolder[id] == ""))
                return;

            // A read-only slot never gets monitors.
            if (prefReadonly[id] == "TRUE")
                startMonitor = false;

            _Application oApp = CurrentInstance.OutlookApp;

            NameSpace nameSpace = null;

            MAPIFolder defaultLocalContactFolder = null;

            MAPIFolder defaultLocalEventFolder = null;

            MAPIFolder defaultLocalTaskFolder = null;

            MSOutlook.Store EvoStore = null;

            try
            {
                if (nameSpace == null)
                    nameSpace = oApp.GetNamespace("MAPI");

                string pstPath;
                if (bShowLocal)
                {
                    // Use the first data-file store whose path contains ".pst" in any letter case.
                    // Non-matching stores are released at once, and the match is kept until the
                    // finally block.
                    foreach (MSOutlook.Store store in (System.Collections.IEnumerable)oApp.ActiveExplorer().Session.Stores)
                    {
                        if (store != null)
                        {
                            if (store.IsDataFileStore && store.FilePath != null)
                            {
                                if (store.FilePath.ToLower().Contains(".pst"))
                                {
                                    EvoStore = store;
                                    break;
                                }
                                else
                                    Marshal.ReleaseComObject(store);
                            }
                            else
                                Marshal.ReleaseComObject(store);
                        }
                    }

                    // With no .pst store open, one is added at EvoSettingFile + ".pst" and the
                    // stores are scanned again. If AddStore throws, the message is shown and the
                    // default folders are used instead.
                    if (EvoStore == null)
                    {
                        pstPath = EvoSettingFile + ".pst";
                        try
                        {
                            nameSpace.AddStore(pstPath);

                            foreach (MSOutlook.Store store in (System.Collections.IEnumerable)oApp.ActiveExplorer().Session.Stores)
                            {
                                if (store != null && store.IsDataFileStore && store.FilePath != null && store.FilePath.ToLower().Contains(".pst"))
                                {
                                    EvoStore = store;
                                    break;
                                }
                            }
                        }
                        catch (System.Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }

                        if (EvoStore == null)
                        {
                            bShowLocal = false;
                        }
                        else
                        {
                            // A newly added store gets Contacts, Appointments and Tasks folders,
                            // one of each item type.
                            defaultLocalContactFolder = EvoStore.GetRootFolder().Folders.Add("Contacts", OlDefaultFolders.olFolderContacts);
                            defaultLocalEventFolder = EvoStore.GetRootFolder().Folders.Add("Appointments", OlDefaultFolders.olFolderCalendar);
                            defaultLocalTaskFolder = EvoStore.GetRootFolder().Folders.Add("Tasks", OlDefaultFolders.olFolderTasks);
                        }
                    }
                    else
                    {
                        // A later folder of a type replaces an earlier one until all three types
                        // have been seen. If any type is missing, all three slots fall back to
                        // Outlook's default folders, not just the missing one.
                        foreach (MAPIFolder folder in EvoStore.GetRootFolder().Folders)
                        {
                            if (folder.DefaultItemType == OlItemType.olContactItem)
                                defaultLocalContactFolder = folder;
                            if (folder.DefaultItemType == OlItemType.olAppointmentItem)
                                defaultLocalEventFolder = folder;
                            if (folder.DefaultItemType == OlItemType.olTaskItem)
                                defaultLocalTaskFolder = folder;

                            if (defaultLocalContactFolder != null && defaultLocalEventFolder != null && defaultLocalTaskFolder != null)
                                break;
                        }

                        if (defaultLocalContactFolder == null || defaultLocalEventFolder == null || defaultLocalTaskFolder == null)
                            bShowLocal = false;
                    }
                }

                MAPIFolder cardDavIP;
                MAPIFolder destFolder;
                bool destIP;
                MAPIFolder calEventDavIP;
                CalendarModule cmCalendar;
                bool foundCal;
                MAPIFolder taskDavIP;
                TasksModule tmTasks;
                bool destIPTask;
                // CARDDAV starts here

                if (prefCardFolder[id].StartsWith("\\\\") && contactFolderID[id].Length > 0)
                {
                    // A preference starting with two backslashes is a full folder path. When an
                    // entry ID is also stored, the folder is opened by ID rather than searched for
                    // by name.
                    if (itemsEvents[id] != null)
                    {
                        // Disconnect the previous monitor before connecting a new one, so one slot
                        // never has two handlers on its folder.
                        itemsEvents[id].RemoveConnection();
                        itemsEvents[id].Dispose();
                        itemsEvents[id] = null;
                    }

                    cardDavIP = nameSpace.GetFolderFromID(contactFolderID[id]);
                    if (cardDavIP != null)
                    {
                        if (startMonitor)
                        {
                            itemsEvents[id] = new OutlookItemsEventsClass1(this, id);
                            itemsEvents[id].ConnectTo(cardDavIP, true);
                        }

                        // Removing the key first lets Add replace the path of an entry ID that is
                        // already mapped, so each ID keeps one path.
                        if (folderid_to_fullfolderpath.ContainsKey(cardDavIP.EntryID))
                            folderid_to_fullfolderpath.Remove(cardDavIP.EntryID);
                        folderid_to_fullfolderpath.Add(cardDavIP.EntryID, cardDavIP.FolderPath);
                    }
                }
                else
                {
                    // A name-based preference, or one with no stored entry ID, ends up here. The
                    // old monitor, its stored ID and that ID's map entry are dropped so the name
                    // search below starts fresh. foundFolderCardDAV is cleared only inside this
                    // block.
                    if (itemsEvents[id] != null)
                    {
                        itemsEvents[id].RemoveConnection();
                        itemsEvents[id].Dispose();
                        itemsEvents[id] = null;

                        if (contactFolderID[id] != "")
                        {
                            string Key = contactFolderID[id];
                            if (folderid_to_fullfolderpath.ContainsKey(Key))
                                folderid_to_fullfolderpath.Remove(Key);

                            contactFolderID[id] = "";
                        }

                        foundFolderCardDAV[id] = false;
                    }

                    if (prefEnabled[id] == "TRUE" && prefCardFolder[id].Length > 0)
                    {
                        // The monitor is created before the folder is known and is connected once
                        // a folder is found or created.
                        if (startMonitor)
                            itemsEvents[id] = new OutlookItemsEventsClass1(this, id);

                        destFolder = null;

                        if (destFolder == null)
                        {
                            // The parent is the local store's contacts folder, or Outlook's
                            // default Contacts folder when no usable .pst store was found.
                            if (bShowLocal)
                                destFolder = defaultLocalContactFolder;
                            else
                                destFolder = nameSpace.GetDefaultFolder(OlDefaultFolders.olFolderContacts);
                        }

                        // Only direct subfolders of destFolder are searched, by exact
                        // case-sensitive name. The first match wins.
                        foreach (MAPIFolder folder in destFolder.Folders)
                        {
                            if (folder.Name == prefCardFolder[id])
                            {
                                foundFolderCardDAV[id] = true;
                                contactFolderID[id] = folder.EntryID;
                                if (startMonitor)
                                    itemsEvents[id].ConnectTo(folder, true);

                                if (folderid_to_fullfolderpath.ContainsKey(folder.EntryID))
                                    folderid_to_fullfolderpath.Remove(folder.EntryID);
                                folderid_to_fullfolderpath.Add(folder.EntryID, folder.FolderPath);
                                break;
                            }
                        }

                        if (!foundFolderCardDAV[id])
                        {
                            // The folder is created under the original preferred name. If Outlook
                            // stores it under a different name, prefCardFolder takes that name so
                            // later exact-name lookups find it.
                            MAPIFolder newCardDavFolder = destFolder.Folders.Add(prefCardFolderOriginal[id], System.Reflection.Missing.Value);
                            if (newCardDavFolder.Name != prefCardFolderOriginal[id])
                                prefCardFolder[id] = newCardDavFolder.Name;

                            if (hasexplorers)
                            {
                                // onmc is cached across calls, so the contacts module is looked up
                                // only once. The calendar and task modules are looked up on every
                                // call.
                                if (onmc == null)
                                    onmc = (ContactsModule)oApp.ActiveExplorer().NavigationPane.Modules.GetNavigationModule(OlNavigationModuleType.olModuleContacts);

                                // Only the first navigation group is examined, because the loop
                                // breaks after one group either way. The folder is added there
                                // unless a folder with the same display name is already shown.
                                foreach (NavigationGroup ng in onmc.NavigationGroups)
                                {
                                    destIP = true;

                                    foreach (NavigationFolder nf in ng.NavigationFolders)
                                    {
                                        if (nf.DisplayName == newCardDavFolder.Name)
                                        {
                                            destIP = false;
                                            break;
                                        }
                                    }

                                    if (!destIP)
                                        break;

                                    ng.NavigationFolders.Add(newCardDavFolder);
                                    break;
                                }
                            }

                            contactFolderID[id] = newCardDavFolder.EntryID;
                            if (startMonitor)
                                itemsEvents[id].ConnectTo(newCardDavFolder, true);

                            if (folderid_to_fullfolderpath.ContainsKey(newCardDavFolder.EntryID))
                                folderid_to_fullfolderpath.Remove(newCardDavFolder.EntryID);
                            folderid_to_fullfolderpath.Add(newCardDavFolder.EntryID, newCardDavFolder.FolderPath);
                        }

                        // Release only a folder that came from GetDefaultFolder. When bShowLocal
                        // is true, destFolder is one of the local .pst folders, which the finally
                        // block releases, so releasing it here would release it twice.
                        if (destFolder != null && !bShowLocal)
                        {
                            Marshal.ReleaseComObject(destFolder);
                            destFolder = null;
                        }
                    }
                }
                // Same steps as for contacts, using caldavEvents, calendarFolder1ID and
                // foundFolderCalDAV1Event.
                if (prefCalFolder[id].StartsWith("\\\\") && calendarFolder1ID[id].Length > 0)
                {
                    if (caldavEvents[id] != null)
                    {
                        caldavEvents[id].RemoveConnection();
                        caldavEvents[id].Dispose();
                        caldavEvents[id] = null;
                    }

                    calEventDavIP = nameSpace.GetFolderFromID(calendarFolder1ID[id]);
                    if (calEventDavIP != null)
                    {
                        if (startMonitor)
                        {
                            caldavEvents[id] = new OutlookItemsEventsClass1(this, id);
                            caldavEvents[id].ConnectTo(calEventDavIP, true);
                        }

                        if (folderid_to_fullfolderpath.ContainsKey(calEventDavIP.EntryID))
                            folderid_to_fullfolderpath.Remove(calEventDavIP.EntryID);
                        folderid_to_fullfolderpath.Add(calEventDavIP.EntryID, calEventDavIP.FolderPath);
                    }
                }
                else
                {
                    if (caldavEvents[id] != null)
                    {
                        caldavEvents[id].RemoveConnection();
                        caldavEvents[id].Dispose();
                        caldavEvents[id] = null;

                        if (calendarFolder1ID[id] != "")
                        {
                            string Key = calendarFolder1ID[id];
                            if (folderid_to_fullfolderpath.ContainsKey(Key))
                                folderid_to_fullfolderpath.Remove(Key);
                            calendarFolder1ID[id] = "";
                        }

                        foundFolderCalDAV1Event[id] = false;
                    }

                    if (prefEnabled[id] == "TRUE" && prefCalFolder[id].Length > 0)
                    {
                        if (startMonitor)
                            caldavEvents[id] = new OutlookItemsEventsClass1(this, id);

                        destFolder = null;

                        if (destFolder == null)
                        {
                            if (bShowLocal)
                                destFolder = defaultLocalEventFolder;
                            else
                                destFolder = nameSpace.GetDefaultFolder(OlDefaultFolders.olFolderCalendar);
                        }

                        foreach (MAPIFolder folder in destFolder.Folders)
                        {
                            if (folder.Name == prefCalFolder[id])
                            {
                                foundFolderCalDAV1Event[id] = true;
                                calendarFolder1ID[id] = folder.EntryID;
                                if (startMonitor)
                                    caldavEvents[id].ConnectTo(folder, true);

                                if (folderid_to_fullfolderpath.ContainsKey(folder.EntryID))
                                    folderid_to_fullfolderpath.Remove(folder.EntryID);
                                folderid_to_fullfolderpath.Add(folder.EntryID, folder.FolderPath);
                                break;
                            }
                        }

                        if (!foundFolderCalDAV1Event[id])
                        {
                            MAPIFolder newCalDavFolder = destFolder.Folders.Add(prefCalFolderOriginal[id], System.Reflection.Missing.Value);
                            if (newCalDavFolder.Name != prefCalFolderOriginal[id])
                                prefCalFolder[id] = newCalDavFolder.Name;

                            if (hasexplorers)
                            {
                                // The calendar module is fetched anew on each call; it is not
                                // cached as onmc is.
                                cmCalendar = (CalendarModule)oApp.ActiveExplorer().NavigationPane.Modules.GetNavigationModule(OlNavigationModuleType.olModuleCalendar);

                                foreach (NavigationGroup group in cmCalendar.NavigationGroups)
                                {
                                    foundCal = true;

                                    foreach (NavigationFolder itm in group.NavigationFolders)
                                    {
                                        if (itm.DisplayName == newCalDavFolder.Name)
                                        {
                                            foundCal = false;
                                            break;
                                        }
                                    }

                                    if (!foundCal)
                                        break;

                                    group.NavigationFolders.Add(newCalDavFolder);
                                    break;
                                }
                            }

                            calendarFolder1ID[id] = newCalDavFolder.EntryID;
                            if (startMonitor)
                                caldavEvents[id].ConnectTo(newCalDavFolder, true);

                            if (folderid_to_fullfolderpath.ContainsKey(newCalDavFolder.EntryID))
                                folderid_to_fullfolderpath.Remove(newCalDavFolder.EntryID);
                            folderid_to_fullfolderpath.Add(newCalDavFolder.EntryID, newCalDavFolder.FolderPath);
                        }

                        if (destFolder != null && !bShowLocal)
                        {
                            Marshal.ReleaseComObject(destFolder);
                            destFolder = null;
                        }
                    }
                }

                // Same steps as for contacts, using taskEvents, taskFolder1ID and
                // foundFolderCalDAV1Task.
                if (prefTaskFolder[id].StartsWith("\\\\") && taskFolder1ID[id].Length > 0)
                {
                    if (taskEvents[id] != null)
                    {
                        taskEvents[id].RemoveConnection();
                        taskEvents[id].Dispose();
                        taskEvents[id] = null;
                    }

                    taskDavIP = nameSpace.GetFolderFromID(taskFolder1ID[id]);
                    if (taskDavIP != null)
                    {
                        if (startMonitor)
                        {
                            taskEvents[id] = new OutlookItemsEventsClass1(this, id);
                            taskEvents[id].ConnectTo(taskDavIP, true);
                        }

                        if (folderid_to_fullfolderpath.ContainsKey(taskDavIP.EntryID))
                            folderid_to_fullfolderpath.Remove(taskDavIP.EntryID);
                        folderid_to_fullfolderpath.Add(taskDavIP.EntryID, taskDavIP.FolderPath);
                    }
                }
                else
                {
                    if (taskEvents[id] != null)
                    {
                        taskEvents[id].RemoveConnection();
                        taskEvents[id].Dispose();
                        taskEvents[id] = null;

                        if (taskFolder1ID[id] != "")
                        {
                            string Key = taskFolder1ID[id];
                            if (folderid_to_fullfolderpath.ContainsKey(Key))
                                folderid_to_fullfolderpath.Remove(Key);

                            taskFolder1ID[id] = "";
                        }

                        foundFolderCalDAV1Task[id] = false;
                    }
                    if (prefEnabled[id] == "TRUE" && prefTaskFolder[id].Length > 0)
                    {
                        if (startMonitor)
                            taskEvents[id] = new OutlookItemsEventsClass1(this, id);

                        destFolder = null;

                        if (destFolder == null)
                        {
                            if (bShowLocal)
                                destFolder = defaultLocalTaskFolder;
                            else
                                destFolder = nameSpace.GetDefaultFolder(OlDefaultFolders.olFolderTasks);
                        }

                        foreach (MAPIFolder folder in destFolder.Folders)
                        {
                            if (folder.Name == prefTaskFolder[id])
                            {
                                foundFolderCalDAV1Task[id] = true;
                                taskFolder1ID[id] = folder.EntryID;
                                if (startMonitor)
                                    taskEvents[id].ConnectTo(folder, true);

                                if (folderid_to_fullfolderpath.ContainsKey(folder.EntryID))
                                    folderid_to_fullfolderpath.Remove(folder.EntryID);
                                folderid_to_fullfolderpath.Add(folder.EntryID, folder.FolderPath);
                                break;
                            }
                        }

                        if (!foundFolderCalDAV1Task[id])
                        {
                            MAPIFolder newCalDavFolder = destFolder.Folders.Add(prefTaskFolderOriginal[id], System.Reflection.Missing.Value);
                            if (newCalDavFolder.Name != prefTaskFolderOriginal[id])
                                prefTaskFolder[id] = newCalDavFolder.Name;

                            if (hasexplorers)
                            {
                                tmTasks = (TasksModule)oApp.ActiveExplorer().NavigationPane.Modules.GetNavigationModule(OlNavigationModuleType.olModuleTasks);

                                foreach (NavigationGroup ng in tmTasks.NavigationGroups)
                                {
                                    destIPTask = true;

                                    foreach (NavigationFolder nf in ng.NavigationFolders)
                                    {
                                        if (nf.DisplayName == newCalDavFolder.Name)
                                        {
                                            destIPTask = false;
                                            break;
                                        }
                                    }

                                    if (!destIPTask)
                                        break;

                                    ng.NavigationFolders.Add(newCalDavFolder);
                                    break;
                                }
                            }

                            taskFolder1ID[id] = newCalDavFolder.EntryID;
                            if (startMonitor)
                                taskEvents[id].ConnectTo(newCalDavFolder, true);

                            if (folderid_to_fullfolderpath.ContainsKey(newCalDavFolder.EntryID))
                                folderid_to_fullfolderpath.Remove(newCalDavFolder.EntryID);
                            folderid_to_fullfolderpath.Add(newCalDavFolder.EntryID, newCalDavFolder.FolderPath);
                        }

                        if (destFolder != null && !bShowLocal)
                        {
                            Marshal.ReleaseComObject(destFolder);
                            destFolder = null;
                        }
                    }
                }
                // Reached only when every step above succeeded; an exception skips saving the
                // slot.
                UTL_save_user_file(id);
            }
            catch (System.Exception ex)
            {
                // Any failure is shown to the user with its stack trace, and the method then
                // returns normally.
                MessageBox.Show(ex.Message + "\n" + ex.StackTrace);
            }
            finally
            {
                // The .pst store and its three folders are held for the whole call because
                // destFolder may point at them; they are released only here, on success and on
                // failure alike.
                if (EvoStore != null)
                    Marshal.ReleaseComObject(EvoStore);

                if (defaultLocalContactFolder != null)
                    Marshal.ReleaseComObject(defaultLocalContactFolder);

                if (defaultLocalEventFolder != null)
                    Marshal.ReleaseComObject(defaultLocalEventFolder);

                if (defaultLocalTaskFolder != null)
                    Marshal.ReleaseComObject(defaultLocalTaskFolder);
            }
        }

        public string GetVersionFromRegistry()
        {
            string foundString = "";
            bool bFullVersionFound = false;
            using (RegistryKey baseKey = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, ""))
            using (RegistryKey ndpKey = baseKey.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\"))
            {
                // Only subkeys starting with a lowercase "v" are treated as version keys.
                foreach (string versionKeyName in ndpKey.GetSubKeyNames())
                {
                    if (versionKeyName.StartsWith("v"))
                    {

                        RegistryKey versionKey = ndpKey.OpenSubKey(versionKeyName);
                        string name = (string)versionKey.GetValue("Version", "");
                        string sp = versionKey.GetValue("SP", "").ToString();
                        string install = versionKey.GetValue("Install", "").ToString();

                        // A key with no Install value is always listed. A key with Install 1 and
                        // an SP is listed with its pack; for example, v3.5 with Version 3.5.30729
                        // and SP 1 adds "\nv3.5  3.5.30729  SP1".
                        if (install == "")
                        {
                            foundString += "\n" + versionKeyName + "  " + name;
                        }
                        else
                        {
                            if (sp != "" && install == "1")
                            {
                                foundString += "\n" + versionKeyName + "  " + name + "  SP" + sp;
                            }
                        }

                        // A key without its own Version is described by its child keys, which are
                        // listed with a two-space indent.
                        if (name == "")
                        {
                            foreach (string subKeyName in versionKey.GetSubKeyNames())
                            {
                                RegistryKey subKey = versionKey.OpenSubKey(subKeyName);
                                name = (string)subKey.GetValue("Version", "");
                                // sp is updated only when the child has a Version, so otherwise it
                                // keeps the value from the parent or from the previous child.
                                if (name != "")
                                    sp = subKey.GetValue("SP", "").ToString();

                                install = subKey.GetValue("Install", "").ToString();
                                if (install == "")
                                {
                                    // A child without an Install value is listed under the
                                    // parent's key name, not its own.
                                    foundString += "\n" + versionKeyName + "  " + name;
                                }
                                else
                                {
                                    if (sp != "" && install == "1")
                                    {
                                        foundString += "\n  " + subKeyName + "  " + name + "  SP" + sp;
                                    }
                                    else if (install == "1")
                                    {
                                        foundString += "\n  " + subKeyName + "  " + name;
                                        // This is the only place that suppresses the warning. It
                                        // needs a child "full" under "v4" with Install 1 and an
                                        // empty sp.
                                        if (subKeyName.ToLower() == "full" && versionKeyName.ToLower() == "v4")
                                            bFullVersionFound = true;
                                    }
                                }
                                subKey.Close();
                            }
                        }
                        versionKey.Close();
                    }
                }
            }

            // The warning appears on every call without a match, and the list is still returned.
            if (!bFullVersionFound)
                MessageBox.Show("Please install Microsoft .NET 4.0 or 4.5 full profile, otherwise FenvoNo for Outlook will not work.");

            return foundString;
        }

        public bool LoadBaseSettingINI()
        {
            var foundIni = false;

            DirectoryInfo baseParentFolder;
            // The base folder must exist before a missing settings file can be created in it.
            if (!Directory.Exists(EcoOriginalBase))
            {
                baseParentFolder = new DirectoryInfo(EcoOriginalBase);
                baseParentFolder.Create();
            }

            var EVOIni = EcoOriginalBase + "\\FolderSettings.ini";
            if (File.Exists(EVOIni))
            {
                FileStream fileStream = File.OpenRead(EVOIni);
                StreamReader streamReader = new StreamReader(fileStream);
                var data = streamReader.ReadToEnd();
                streamReader.Close();
                fileStream.Close();

                if (data.Length > 0)
                {
                    var setting = data.Split('\n');
                    foreach (string s in setting)
                    {
                        // Keys are compared exactly, untrimmed and case-sensitive. Values are
                        // trimmed, which also removes the '\r' left by CRLF line endings. Lines
                        // beginning with '#' match no key and are skipped.
                        var kv = s.Split(new char[] { '=' }, 2);
                        if (kv[0] == "CustomDocumentBase")
                        {
                            // A custom base that does not exist as a directory is ignored, and
                            // EcoDocBase keeps its value.
                            var customDocumentBase = kv[1].Trim();
                            if (Directory.Exists(customDocumentBase))
                                EcoDocBase = customDocumentBase;
                        }
                        else if (kv[0] == "NonPrivateGoogleCalendarVisibility")
                        {
                            var gcalDefPub = kv[1].Trim();
                            if (gcalDefPub == "PUBLIC" || gcalDefPub == "DEFAULT")
                                GoogleCalendarVisibility = gcalDefPub;
                        }
                        else if (kv[0] == "C2oVisibilityOverride")
                        {
                            var c2o = kv[1].Trim();
                            // The accepted values are exactly PUBLIC, PRIVATE or NONE; any other
                            // value leaves C2oVisibility unchanged.
                            if (c2o == "PUBLIC" || c2o == "PRIVATE" || c2o == "NONE")
                                C2oVisibility = c2o;
                        }
                        else if (kv[0] == "HideLogoButtons")
                        {
                        }
                        else if (kv[0] == "Office365CalendarSyncRangeBackward")
                        {
                            int val = 20;
                            var os = kv[1].Trim();
                            // TryParse overwrites the initial value. Only 1 to 7200 is applied;
                            // for example "30" sets 30, while "0" or "9000" leaves the field
                            // unchanged.
                            if(int.TryParse(os, out val) && val > 0 && val <= 7200)
                            {
                                adjustedCalBackwardSyncRange = val;
                            }
                        }
                        else if (kv[0] == "Office365CalendarSyncRangeForward")
                        {
                            int val = 180;
                            var os = kv[1].Trim();
                            if (int.TryParse(os, out val) && val > 0 && val <= 7200)
                            {
                                adjustedCalForwardSyncRange = val;
                            }
                        }
                    }
                    // The result is true even when no key was recognized; it is false only for an
                    // existing but empty file.
                    foundIni = true;
                }
            }
            else
            {
                // A missing file is created with the default template and true is returned.
                // Nothing is applied from it, so the fields keep their current values.
                FileStream fileStream = new FileStream(EVOIni, FileMode.Append, FileAccess.Write);
                StreamWriter streamWriter = new StreamWriter(fileStream);
                streamWriter.WriteLine("CustomDocumentBase=");
                streamWriter.WriteLine("NonPrivateGoogleCalendarVisibility=DEFAULT");
                streamWriter.WriteLine("# DEFAULT or PUBLIC");
                streamWriter.WriteLine("C2oVisibilityOverride=NONE");
                streamWriter.WriteLine("# NONE/PUBLIC/ALL_PUBLIC");
                streamWriter.WriteLine("Office365CalendarSyncRangeBackward=20");
                streamWriter.WriteLine("Office365CalendarSyncRangeForward=180");
                streamWriter.Flush();
                streamWriter.Close();
                fileStream.Close();

                foundIni = true;
            }

            return foundIni;
        }

        public bool LoadProxySettingINI()
        {
            // Once a user name has been loaded, the file is not read again. With an empty user
            // name, the file is reread on every call.
            if (proxyuser != "")
                return true;

            var foundIni = false;

            DirectoryInfo baseParentFolder;
            if (!Directory.Exists(EcoOriginalBase))
            {
                baseParentFolder = new DirectoryInfo(EcoOriginalBase);
                baseParentFolder.Create();
            }

            var EVOIni = EcoOriginalBase + "\\ProxySettings.ini";
            if (File.Exists(EVOIni))
            {
                FileStream fileStream = File.OpenRead(EVOIni);
                StreamReader streamReader = new StreamReader(fileStream);
                var data = streamReader.ReadToEnd();
                streamReader.Close();
                fileStream.Close();

                if (data.Length > 0)
                {
                    var setting = data.Split('\n');
                    foreach (string s in setting)
                    {
                        var kv = s.Split(new char[] { '=' }, 2);
                        if (kv[0] == "Username")
                        {
                            proxyuser = kv[1].Trim();
                        }
                        else if (kv[0] == "Password")
                        {
                            proxypass = kv[1].Trim();
                        }
                    }
                    foundIni = true;
                }
            }
            else
            {
                // A missing file gets a template with empty values, and true is returned.
                FileStream fileStream = new FileStream(EVOIni, FileMode.Append, FileAccess.Write);
                StreamWriter streamWriter = new StreamWriter(fileStream);
                streamWriter.WriteLine("Username=");
                streamWriter.WriteLine("Password=");
                streamWriter.Flush();
                streamWriter.Close();
                fileStream.Close();

                foundIni = true;
            }

            return foundIni;
        }

        private void AddinModule_AddinStartupComplete(object sender, EventArgs e)
        {

            myPCname = System.Environment.MachineName;

            LoadProxySettingINI();
            SUPP_REF("license.dat");

            strSoundFileNotification = EcoFolder + "\\notification.wav";
            // Notification sound is enabled only if the file exists at startup.
            if (File.Exists(strSoundFileNotification))
            {
                bHasSound = true;
            }

            if (!isLicensed)
                licenseButton.Caption = res30 + string.Format(res25, expd);

            // Called for its warning only; the returned version list is discarded.
            GetVersionFromRegistry();

            string fileName = Process.GetCurrentProcess().MainModule.ModuleName;
        }

        private void UTL_network_status_change(object sender, System.Net.NetworkInformation.NetworkAvailabilityEventArgs e)
        {
            // bNetworkUp mirrors the system's availability event and is checked before the
            // explorer dialog opens.
            if (e.IsAvailable)
                bNetworkUp = true;
            else
                bNetworkUp = false;
        }

        private void barCalExpl_Click(object sender)
        {
            // The explorer opens only when some slot is enabled and the network is up.
            if(!bAnyEnabled)
            {
                MessageBox.Show(res002);
                return;
            }
            if (bNetworkUp == false)
            {
                MessageBox.Show(res004);
                return;
            }

            // Sync stays paused for the whole time the modal dialog is open and resumes after it
            // is disposed.
            bPauseSync = true;
            var cde = new CardDavExplorer(false);
            cde.mode = 2;
            cde.ShowDialog();
            cde.Dispose();
            bPauseSync = false;
        }
    }
}
