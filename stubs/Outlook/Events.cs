// Stand-in for the Outlook object model (Microsoft.Office.Interop.Outlook): the event delegates
// that Items, MAPIFolder and Folders raise. Outlook is the host program; no registry serves it.
namespace Microsoft.Office.Interop.Outlook
{
	public delegate void ItemsEvents_ItemAddEventHandler(object Item);
	public delegate void ItemsEvents_ItemChangeEventHandler(object Item);
	public delegate void ItemsEvents_ItemRemoveEventHandler();
	public delegate void MAPIFolderEvents_12_BeforeItemMoveEventHandler(object Item, MAPIFolder MoveTo, ref bool Cancel);
	public delegate void MAPIFolderEvents_12_BeforeFolderMoveEventHandler(MAPIFolder MoveTo, ref bool Cancel);
	public delegate void FoldersEvents_FolderAddEventHandler(MAPIFolder Folder);
	public delegate void FoldersEvents_FolderChangeEventHandler(MAPIFolder Folder);
	public delegate void FoldersEvents_FolderRemoveEventHandler();
}
