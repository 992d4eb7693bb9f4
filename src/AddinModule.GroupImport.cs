/*
 * Builds an Outlook distribution list from a parsed vCard group and stores it in one of the
 * add-in's contact folders. Members are read from keys AddressBookMember0, AddressBookMember1 and
 * so on until an index is missing, and each member's uid is mapped through uid_to_email to an
 * address that becomes a resolved recipient. The list is then either saved in place while that
 * folder's items-event connection is removed, or moved into the target folder. Either way its
 * entry ID is recorded in ItemEntryIdAddedByProgram and the collected card values are written out
 * by SUPP_dump_vobjextension_to_localfile.
 */
using System;
using System.Collections.Generic;
using AddinExpress.MSO;
using Microsoft.Office.Interop.Outlook;

using System.Windows.Forms;
using System.Windows;

namespace ZalraZo
{
    public partial class AddinModule
    {
   /// <summary>
   /// Returns false when the folder lookup gives null, otherwise true; there is no catch, so COM
   /// exceptions reach the caller after the finally block clears bIgnoreEvent.
   /// </summary>
   public bool UTL_create_contact_group
        (CardDav.Card.vCard vcf, int id, string locate_contact_entryid, string davname, ref Dictionary<string, string> uid_to_email)
    {
       // Holds DAVNAME plus whichever of PRODID, REV and UID the card carries; this dictionary is
       // what gets dumped beside the saved item.
       Dictionary<String, String> card_Dic = new Dictionary<String, String>();

        card_Dic.Add("DAVNAME", davname);

        Microsoft.Office.Interop.Outlook.DistListItem distItem = null;
      Microsoft.Office.Interop.Outlook.DistListItem distItem_saved= null;

      try
      {
         Microsoft.Office.Interop.Outlook._Application Application = CurrentInstance.OutlookApp;
         distItem = Application.CreateItem(Microsoft.Office.Interop.Outlook.OlItemType.olDistributionListItem)
                      as Microsoft.Office.Interop.Outlook.DistListItem;
         if (vcf.ContactItem.ContainsKey("FullName"))
         {
            distItem.DLName = vcf.ContactItem["FullName"];
         }
        if (vcf.ContactItem.ContainsKey("PRODID"))
            {
                if (!card_Dic.ContainsKey("PRODID"))
                {
                    card_Dic.Add("PRODID", vcf.ContactItem["PRODID"]);
                }

            }

            if (vcf.ContactItem.ContainsKey("REV"))
            {
                if (!card_Dic.ContainsKey("REV"))
                {
                    card_Dic.Add("REV", vcf.ContactItem["REV"]);
                }
            }
            if (vcf.ContactItem.ContainsKey("UID"))
            {
                if (!card_Dic.ContainsKey("UID"))
                {
                    card_Dic.Add("UID", vcf.ContactItem["UID"]);
                }
            }
            // The loop has no increment clause, so each branch advances k itself; the first
            // missing index ends it, so with members 0, 1 and 3 only 0 and 1 are read.
            for (int k = 0; ; )
         {
            string key = "AddressBookMember" + k.ToString();
            string email="";
            string uid = "";

            if (!vcf.ContactItem.ContainsKey(key))
            {
               break;
            }
            // A value such as urn:uuid:abc splits into three parts, giving uid abc; urn:uuid:a:b
            // splits into four, so the else branch takes Substring(9) and gets a:b.
            string [] member_info_array = vcf.ContactItem[key].Split(':');

            if (member_info_array.Length == 3)
            {
                uid = member_info_array[2];

                k = k + 1;
                // A uid with no entry in the map is skipped, so that member never appears in the
                // list.
                if (uid_to_email.ContainsKey(uid))
                {
                    email = uid_to_email[uid];

                    Microsoft.Office.Interop.Outlook.Recipient recip =
                            Application.ActiveExplorer().Session.CreateRecipient(email);
                    // The result of Resolve is not checked; the recipient is added either way.
                    recip.Resolve();
                    distItem.AddMember(recip);
                }
            }
            else
            {
                if (vcf.ContactItem[key].StartsWith("urn:uuid:"))
                {
                    uid = vcf.ContactItem[key].Substring(9);
                    if (uid_to_email.ContainsKey(uid))
                    {
                        email = uid_to_email[uid];
                        Microsoft.Office.Interop.Outlook.Recipient recip =
                                Application.ActiveExplorer().Session.CreateRecipient(email);
                        recip.Resolve();
                        distItem.AddMember(recip);

                    }

                }
                
                k++;
            }
         }
            // contactFolderID[id] chooses the folder, and the same id indexes itemsEvents and is
            // passed to the dump.
            MAPIFolder folder = Application.ActiveExplorer().Session.GetFolderFromID(contactFolderID[id], Type.Missing);
            if (folder == null)
            {
                return (false);
            }
                // Avoid firing event handler itemItemsEvents_ItemAdd on current thread
                bIgnoreEvent = true;

                // If we save to the contacts folder in the Outlook UI, not the shadow folder, the item_add event handler will be triggered and no GUID file will be generated
                // Move the address directly to shadow folder.
                // Issue 2113
                if (OutlookContactFolder != null && OutlookContactFolder.FolderPath == folder.FolderPath)
                {
                    // !!IMPORTANT!!
                    // Do not add the contact into Outlook UI, instead we need to directly save it to the contact folder.
                    // Issue 2179 - [New Outlook Add-in] Recurrence handling for double contacts
                    bool bRemovedFolderAssociation = false;
                    // Removing the folder's items-event connection before saving keeps the save
                    // from reaching the ItemAdd handler.
                    if (itemsEvents[id] != null)
                    {
                        bRemovedFolderAssociation = true;
                        itemsEvents[id].RemoveConnection();
                        itemsEvents[id].Dispose();
                        itemsEvents[id] = null;
                    }

                    distItem.Save();

                    if (bRemovedFolderAssociation)
                    {
                        // The folder is fetched again before reconnecting; if that lookup fails,
                        // itemsEvents[id] stays null.
                        folder = Application.ActiveExplorer().Session.GetFolderFromID(contactFolderID[id], Type.Missing);
                        if (folder != null)
                        {
                            itemsEvents[id] = new OutlookItemsEventsClass1(this, id);
                            itemsEvents[id].ConnectTo( folder, true);
                        }
                    }
                    // Issue 2155 - [New Outlook Addin] Generate the GUID file after the locate action
                    if (!ItemEntryIdAddedByProgram.ContainsKey(distItem.EntryID))
                    {
                        // Recording the entry ID marks the item as added by this code; the guard
                        // prevents a duplicate-key exception.
                        ItemEntryIdAddedByProgram.Add(distItem.EntryID, "");
                    }
                    SUPP_dump_vobjextension_to_localfile(id, 0, distItem.EntryID, ref card_Dic);
                }
                else
                {
                    // Otherwise if it's the GALLocate case, the add process will fail.  In that case we need to move to exdav folder.
                    distItem_saved = (DistListItem)distItem.Move(folder);

                    if (!ItemEntryIdAddedByProgram.ContainsKey(distItem_saved.EntryID))
                    {
                        ItemEntryIdAddedByProgram.Add(distItem_saved.EntryID, "");
                    }
                    SUPP_dump_vobjextension_to_localfile(id, 0, distItem_saved.EntryID, ref card_Dic);
                    // In this branch the dump runs first, and the moved copy is saved after it.
                    distItem_saved.Save();
                }
       }
      finally
      {
                // Enable firing event handler itemItemsEvents_ItemAdd on current thread
                bIgnoreEvent = false;
      }
      return (true);
    }

    }
}
