// Stand-in for Add-in Express (AddinExpress.MSO): the legacy Office command bar of the Outlook
// Explorer (Outlook 2007) and its button and drop-down list. They hold the properties the add-in
// sets and raise Click/Change through PerformClick/PerformChange.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AddinExpress.MSO
{
	public delegate void ADXClick_EventHandler(object sender);
	public delegate void ADXChange_EventHandler(object sender);

	[Flags]
	public enum ADXOlExplorerItemTypes
	{
		olMailItem = 1,
		olAppointmentItem = 2,
		olContactItem = 4,
		olTaskItem = 8
	}

	public enum ADXMsoButtonStyle
	{
		adxMsoButtonAutomatic = 0,
		adxMsoButtonIcon = 1,
		adxMsoButtonCaption = 2,
		adxMsoButtonIconAndCaption = 3
	}

	public class ADXOlExplorerCommandBar : Component
	{
		public ADXOlExplorerCommandBar(IContainer container)
		{
			if (container != null)
				container.Add(this);
		}

		public string CommandBarName { get; set; }
		public string CommandBarTag { get; set; }
		public List<ADXCommandBarControl> Controls { get; } = new List<ADXCommandBarControl>();
		public bool Enabled { get; set; } = true;
		public ADXOlExplorerItemTypes ItemTypes { get; set; }
		public bool Temporary { get; set; }
		public int UpdateCounter { get; set; }
	}

	/// <summary>What every command bar control holds.</summary>
	public abstract class ADXCommandBarControl : Component
	{
		protected ADXCommandBarControl(IContainer container)
		{
			if (container != null)
				container.Add(this);
		}

		public string Caption { get; set; }
		public string ControlTag { get; set; }
		public string TooltipText { get; set; }
		public bool Enabled { get; set; } = true;
		public bool Visible { get; set; } = true;
		public bool Temporary { get; set; }
		public int UpdateCounter { get; set; }
		public int Width { get; set; }
	}

	public class ADXCommandBarButton : ADXCommandBarControl
	{
		public ADXCommandBarButton(IContainer container) : base(container) { }

		public int Image { get; set; } = -1;
		public ImageList ImageList { get; set; }
		public Color ImageTransparentColor { get; set; }
		public ADXMsoButtonStyle Style { get; set; }

		public event ADXClick_EventHandler Click;

		/// <summary>
		/// Click is raised whatever Enabled and Visible hold, while in Office a disabled or hidden
		/// button cannot be clicked, so a caller of this stub has to check them itself.
		/// </summary>
		public void PerformClick()
		{
			ADXEventGuard.Raise("Click", () => Click?.Invoke(this));
		}
	}

	public class ADXCommandBarDropDownList : ADXCommandBarControl
	{
		public ADXCommandBarDropDownList(IContainer container) : base(container) { }

		public string DescriptionText { get; set; }
		public int DropDownWidth { get; set; }
		public List<string> Items { get; } = new List<string>();

		/// <summary>1-based, as in Office; 0 means nothing selected.</summary>
		public int ListIndex { get; set; }

		public event ADXChange_EventHandler Change;

		public void PerformChange(int listIndex)
		{
			ListIndex = listIndex;
			ADXEventGuard.Raise("Change", () => Change?.Invoke(this));
		}
	}
}
