// Stand-in for Add-in Express (AddinExpress.MSO): the Office ribbon components (tab, group, button,
// check box, drop-down, label, edit box, separator). They hold the properties the add-in sets; the
// host shows them and fires their events through the Perform* methods, as Office does on a click.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AddinExpress.MSO
{
	public delegate void ADXRibbonOnAction_EventHandler(object sender, IRibbonControl control, bool pressed);
	public delegate void ADXRibbonOnActionSelected_EventHandler(object sender, IRibbonControl control, string selectedId, int selectedIndex);
	public delegate void ADXRibbonOnActionChange_EventHandler(object sender, IRibbonControl control, string text);

	/// <summary>The control Office passes to a ribbon callback.</summary>
	public interface IRibbonControl
	{
		string Id { get; }
	}

	[Flags]
	public enum ADXRibbons
	{
		msrNone = 0,
		msrOutlookExplorer = 0x100
	}

	public enum ADXRibbonXControlSize
	{
		Regular = 0,
		Large = 1
	}

	/// <summary>What every ribbon control holds.</summary>
	public abstract class ADXRibbonCustomControl : Component, IRibbonControl
	{
		protected ADXRibbonCustomControl(IContainer container)
		{
			if (container != null)
				container.Add(this);
		}

		public string Id { get; set; }
		public string Caption { get; set; }
		public string ScreenTip { get; set; }
		public bool Visible { get; set; } = true;
		public bool Enabled { get; set; } = true;
		public ADXRibbons Ribbons { get; set; }
		public Color ImageTransparentColor { get; set; }
	}

	public class ADXRibbonTab : ADXRibbonCustomControl
	{
		public ADXRibbonTab(IContainer container) : base(container) { }

		public List<ADXRibbonCustomControl> Controls { get; } = new List<ADXRibbonCustomControl>();
	}

	public class ADXRibbonGroup : ADXRibbonCustomControl
	{
		public ADXRibbonGroup(IContainer container) : base(container) { }

		public List<ADXRibbonCustomControl> Controls { get; } = new List<ADXRibbonCustomControl>();
	}

	public class ADXRibbonButton : ADXRibbonCustomControl
	{
		public ADXRibbonButton(IContainer container) : base(container) { }

		public int Image { get; set; } = -1;
		public ImageList ImageList { get; set; }
		public ADXRibbonXControlSize Size { get; set; }

		public event ADXRibbonOnAction_EventHandler OnClick;

		/// <summary>
		/// OnClick is raised whatever Enabled and Visible hold, while Office does not let the user
		/// click a disabled or hidden ribbon control, so a caller of this stub has to check them
		/// itself.
		/// </summary>
		public void PerformClick()
		{
			ADXEventGuard.Raise("OnClick", () => OnClick?.Invoke(this, this, false));
		}
	}

	public class ADXRibbonCheckBox : ADXRibbonCustomControl
	{
		public ADXRibbonCheckBox(IContainer container) : base(container) { }

		public bool Pressed { get; set; }

		public event ADXRibbonOnAction_EventHandler OnClick;

		/// <summary>A click toggles Pressed and passes the new state, as Office does.</summary>
		public void PerformClick()
		{
			Pressed = !Pressed;
			ADXEventGuard.Raise("OnClick", () => OnClick?.Invoke(this, this, Pressed));
		}
	}

	public class ADXRibbonItem : Component
	{
		public ADXRibbonItem(IContainer container)
		{
			if (container != null)
				container.Add(this);
		}

		public string Id { get; set; }
		public string Caption { get; set; }
		public Color ImageTransparentColor { get; set; }
	}

	public class ADXRibbonDropDown : ADXRibbonCustomControl
	{
		public ADXRibbonDropDown(IContainer container) : base(container) { }

		public List<ADXRibbonItem> Items { get; } = new List<ADXRibbonItem>();

		public int SelectedItemIndex { get; set; } = -1;

		public string SelectedItemId
		{
			get
			{
				return SelectedItemIndex >= 0 && SelectedItemIndex < Items.Count ? Items[SelectedItemIndex].Id : null;
			}
			set
			{
				SelectedItemIndex = Items.FindIndex(i => i.Id == value);
			}
		}

		public event ADXRibbonOnActionSelected_EventHandler OnAction;

		/// <summary>The user picks the item at index.</summary>
		public void PerformAction(int index)
		{
			SelectedItemIndex = index;
			ADXEventGuard.Raise("OnAction", () => OnAction?.Invoke(this, this, SelectedItemId, index));
		}
	}

	public class ADXRibbonLabel : ADXRibbonCustomControl
	{
		public ADXRibbonLabel(IContainer container) : base(container) { }
	}

	public class ADXRibbonSeparator : ADXRibbonCustomControl
	{
		public ADXRibbonSeparator(IContainer container) : base(container) { }
	}

	public class ADXRibbonEditBox : ADXRibbonCustomControl
	{
		public ADXRibbonEditBox(IContainer container) : base(container) { }

		public string Text { get; set; } = "";

		public event ADXRibbonOnActionChange_EventHandler OnChange;

		/// <summary>The user commits text in the box.</summary>
		public void PerformChange(string text)
		{
			Text = text;
			ADXEventGuard.Raise("OnChange", () => OnChange?.Invoke(this, this, text));
		}
	}
}
