/*====================================
 in this class you can implement handlers for the supported events you can sink
 ======================================*/
using Microsoft.Office.Interop.Outlook;
using AddinExpress.MSO;

namespace ZalraZo {
	/// <summary>
	///   ADX Outlook Folders events sink class: OutlookFoldersEventsClass1.
	/// </summary>
	public class OutlookFoldersEventsClass1 : AddinExpress.MSO.ADXOutlookFoldersEvents {
		#region Add-in Express automatic code
		#region ADX automatic code
		/// <summary>
		/// Add-in Express sink for Outlook folder events; the module is passed to the base class.
		/// </summary>
		public OutlookFoldersEventsClass1(AddinExpress.MSO.ADXAddinModule module) : base(module) { }
		#endregion
		#endregion

		/// <summary>
		/// Folder add, change and remove events are received but cause no action.
		/// </summary>
		public override void FolderAdd(object folder, object sourceFolder) {
		}
		public override void FolderChange(object folder, object sourceFolder) {
		}
		public override void FolderRemove(object sourceFolder) {
		}

	}
}
