// The host's part: stands in for Outlook itself, the program that loads the add-in. It makes the
// Outlook stand-in (stubs/Outlook; its default store is a file under the Personal folder), loads
// ZalraZo.AddinModule as Add-in Express would (HostApplication, AddinInitialize,
// AddinStartupComplete, the Outlook Startup event), shows the add-in's ribbon tab as plain Windows
// Forms controls next to a read-only tree of the Outlook folders and their items, and on close
// raises the Outlook Quit event and AddinBeginShutdown.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AddinExpress.MSO;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Host
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			// As Outlook does, an exception an add-in handler leaves unhandled is shown, and the host goes on.
			Application.ThreadException += (sender, e) => MessageBox.Show(e.Exception.Message, "Host");
			Application.Run(new HostForm());
			// Outlook ends its process with the add-in's threads in it.
			Environment.Exit(0);
		}
	}

	class HostForm : Form
	{
		private readonly Outlook.Application outlookApp;
		private readonly ZalraZo.AddinModule module;
		private readonly List<ADXOutlookAppEvents> appEvents;
		private readonly List<Action> ribbonUpdaters = new List<Action>();
		private readonly FlowLayoutPanel ribbonPanel = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true, WrapContents = true };
		private readonly TreeView folderTree = new TreeView { Dock = DockStyle.Fill };
		private readonly Timer timer = new Timer { Interval = 500 };
		private readonly ToolTip toolTip = new ToolTip();
		private string shownTree = "";
		private int ticks;

		public HostForm()
		{
			Text = "Outlook (host stand-in)";
			Width = 1100;
			Height = 700;
			Controls.Add(folderTree);
			Controls.Add(ribbonPanel);

			// The form exists, so this thread has its Windows Forms SynchronizationContext: the module
			// captures it and delivers SendMessage here.
			outlookApp = new Outlook.Application();
			module = new ZalraZo.AddinModule();
			module.HostApplication = outlookApp;
			module.HostMajorVersion = 16;
			appEvents = module.GetContainer().Components.OfType<ADXOutlookAppEvents>().ToList();
			timer.Tick += delegate { UpdateView(); };
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			module.RaiseAddinInitialize();
			module.RaiseAddinStartupComplete();
			foreach (ADXOutlookAppEvents ev in appEvents)
				ev.RaiseStartup();
			foreach (ADXRibbonTab tab in module.GetContainer().Components.OfType<ADXRibbonTab>())
				AddTab(tab);
			UpdateView();
			timer.Start();
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			timer.Stop();
			foreach (ADXOutlookAppEvents ev in appEvents)
				ev.RaiseQuit();
			module.RaiseAddinBeginShutdown();
			base.OnFormClosing(e);
		}

		// ---- the ribbon: one Windows Forms control per ribbon control, re-read on every tick.
		// Each group is a box of fixed cells, three to a column, holding its visible controls. ----

		private const int CellWidth = 230, CellHeight = 26, CellRows = 3;

		private void AddTab(ADXRibbonTab tab)
		{
			Label tabLabel = new Label { AutoSize = true, Font = new System.Drawing.Font(Font, System.Drawing.FontStyle.Bold) };
			ribbonPanel.Controls.Add(tabLabel);
			ribbonUpdaters.Add(() => tabLabel.Text = tab.Caption);
			foreach (ADXRibbonGroup group in tab.Controls.OfType<ADXRibbonGroup>())
			{
				GroupBox box = new GroupBox();
				ribbonPanel.Controls.Add(box);
				List<KeyValuePair<ADXRibbonCustomControl, Control>> cells = new List<KeyValuePair<ADXRibbonCustomControl, Control>>();
				foreach (ADXRibbonCustomControl child in group.Controls.Where(c => !(c is ADXRibbonSeparator)))
					cells.Add(new KeyValuePair<ADXRibbonCustomControl, Control>(child, AddRibbonControl(box, child)));
				string laidOut = null;
				ribbonUpdaters.Add(() =>
				{
					box.Text = group.Caption;
					box.Visible = group.Visible;
					string visible = string.Concat(cells.Select(c => c.Key.Visible ? "1" : "0"));
					if (visible == laidOut)
						return;
					laidOut = visible;
					int n = 0;
					foreach (KeyValuePair<ADXRibbonCustomControl, Control> cell in cells.Where(c => c.Key.Visible))
					{
						cell.Value.SetBounds(8 + n / CellRows * (CellWidth + 6), 20 + n % CellRows * (CellHeight + 4), CellWidth, CellHeight);
						n++;
					}
					box.Size = new System.Drawing.Size(16 + Math.Max(1, (n + CellRows - 1) / CellRows) * (CellWidth + 6), 28 + CellRows * (CellHeight + 4));
				});
			}
		}

		private Control AddRibbonControl(Control parent, ADXRibbonCustomControl rc)
		{
			Control shown;
			Action state = null;
			if (rc is ADXRibbonButton)
			{
				ADXRibbonButton b = (ADXRibbonButton)rc;
				Button button = new Button { AutoEllipsis = true };
				button.Click += delegate { b.PerformClick(); };
				state = () => button.Text = b.Caption;
				shown = button;
			}
			else if (rc is ADXRibbonCheckBox)
			{
				ADXRibbonCheckBox cb = (ADXRibbonCheckBox)rc;
				CheckBox check = new CheckBox { AutoCheck = false, AutoEllipsis = true };
				check.Click += delegate { cb.PerformClick(); check.Checked = cb.Pressed; };
				state = () => { check.Text = cb.Caption; check.Checked = cb.Pressed; };
				shown = check;
			}
			else if (rc is ADXRibbonDropDown)
			{
				ADXRibbonDropDown dd = (ADXRibbonDropDown)rc;
				ComboBox combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
				combo.SelectionChangeCommitted += delegate { dd.PerformAction(combo.SelectedIndex); };
				state = () =>
				{
					if (combo.DroppedDown)
						return;
					string[] captions = dd.Items.Select(i => i.Caption ?? i.Id).ToArray();
					if (!captions.SequenceEqual(combo.Items.Cast<string>()))
					{
						combo.Items.Clear();
						combo.Items.AddRange(captions);
					}
					if (combo.SelectedIndex != dd.SelectedItemIndex && dd.SelectedItemIndex < combo.Items.Count)
						combo.SelectedIndex = dd.SelectedItemIndex;
				};
				shown = WithCaption(combo, rc);
			}
			else if (rc is ADXRibbonEditBox)
			{
				ADXRibbonEditBox eb = (ADXRibbonEditBox)rc;
				TextBox text = new TextBox();
				text.Leave += delegate { if (text.Text != eb.Text) eb.PerformChange(text.Text); };
				text.KeyDown += (s, k) => { if (k.KeyCode == Keys.Enter && text.Text != eb.Text) eb.PerformChange(text.Text); };
				state = () => { if (!text.Focused) text.Text = eb.Text; };
				shown = WithCaption(text, rc);
			}
			else
			{
				// ADXRibbonLabel, and any other control: its caption.
				Label label = new Label { AutoEllipsis = true, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
				state = () => label.Text = rc.Caption;
				shown = label;
			}
			parent.Controls.Add(shown);
			ribbonUpdaters.Add(() =>
			{
				state?.Invoke();
				if (toolTip.GetToolTip(shown) != (rc.ScreenTip ?? ""))
					toolTip.SetToolTip(shown, rc.ScreenTip);
				shown.Visible = rc.Visible;
				shown.Enabled = rc.Enabled;
			});
			return shown;
		}

		// A caption label on the left of a combo or text box, as the ribbon shows them.
		private Control WithCaption(Control control, ADXRibbonCustomControl rc)
		{
			Panel cell = new Panel();
			Label caption = new Label { AutoEllipsis = true, TextAlign = System.Drawing.ContentAlignment.MiddleLeft, Dock = DockStyle.Left, Width = 80 };
			control.Dock = DockStyle.Fill;
			cell.Controls.Add(control);
			cell.Controls.Add(caption);
			ribbonUpdaters.Add(() => caption.Text = rc.Caption);
			return cell;
		}

		private void UpdateView()
		{
			foreach (Action update in ribbonUpdaters)
				update();
			if (ticks++ % 4 == 0)
				UpdateFolderTree();
		}

		// ---- the folders and their items, read only, rebuilt when anything in them changed ----

		private void UpdateFolderTree()
		{
			TreeNode root = new TreeNode();
			try
			{
				foreach (Outlook.Store store in outlookApp.Session.Stores)
					root.Nodes.Add(FolderNode(store.GetRootFolder()));
			}
			catch (InvalidOperationException)
			{
				return; // the add-in changed a collection while it was read: try again on the next tick
			}
			string text = Describe(root);
			if (text == shownTree)
				return;
			shownTree = text;
			folderTree.BeginUpdate();
			folderTree.Nodes.Clear();
			foreach (TreeNode storeNode in root.Nodes.Cast<TreeNode>().ToList())
			{
				root.Nodes.Remove(storeNode);
				folderTree.Nodes.Add(storeNode);
			}
			folderTree.ExpandAll();
			folderTree.EndUpdate();
		}

		private TreeNode FolderNode(Outlook.MAPIFolder folder)
		{
			TreeNode node = new TreeNode(folder.Name);
			foreach (Outlook.MAPIFolder sub in folder.Folders)
				node.Nodes.Add(FolderNode(sub));
			foreach (object item in folder.Items)
				node.Nodes.Add(new TreeNode(ItemText(item)));
			return node;
		}

		private static string ItemText(object item)
		{
			if (item is Outlook.ContactItem)
				return "Contact: " + ((Outlook.ContactItem)item).FullName;
			if (item is Outlook.DistListItem)
				return "Group: " + ((Outlook.DistListItem)item).DLName;
			if (item is Outlook.AppointmentItem)
			{
				Outlook.AppointmentItem a = (Outlook.AppointmentItem)item;
				return "Appointment: " + a.Start.ToString("yyyy-MM-dd HH:mm") + " " + a.Subject;
			}
			if (item is Outlook.TaskItem)
				return "Task: " + ((Outlook.TaskItem)item).Subject;
			return item.GetType().Name;
		}

		private static string Describe(TreeNode node)
		{
			return node.Text + "{" + string.Join(",", node.Nodes.Cast<TreeNode>().Select(Describe)) + "}";
		}
	}
}
