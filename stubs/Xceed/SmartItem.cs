// Stand-in for the Xceed SmartUI core (SmartItem, its Items collection, click event types and the
// base of the SmartUI controls). Own code on plain WinForms: the bars host a ToolStrip that mirrors
// the item tree; the shortcut bar and the checked list box paint themselves.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Xceed.SmartUI
{
	public delegate void SmartItemClickEventHandler(object sender, SmartItemClickEventArgs e);

	public class SmartItemEventArgs : EventArgs
	{
		public SmartItemEventArgs(SmartItem item)
		{
			Item = item;
		}

		public SmartItem Item { get; private set; }
	}

	public class SmartItemClickEventArgs : SmartItemEventArgs
	{
		public SmartItemClickEventArgs(SmartItem item) : base(item)
		{
		}
	}

	/// <summary>One entry of a SmartUI control (menu item, tool, panel, group, shortcut...).</summary>
	public class SmartItem
	{
		private string text;
		private Image image;
		private bool enabled = true;
		private Color foreColor = Color.Empty;
		private Font font;
		private string toolTipText;
		private readonly SmartItemCollection items;

		internal SmartItem parent;
		internal Controls.SmartControl owner;
		internal Rectangle bounds;
		internal ToolStripItem stripItem;

		public SmartItem() : this("")
		{
		}

		public SmartItem(string text)
		{
			this.text = text ?? "";
			items = new SmartItemCollection(this, null);
		}

		public string Name { get; set; }
		public object Tag { get; set; }
		public string AccessibleName { get; set; }

		public string Text
		{
			get { return text; }
			set { text = value ?? ""; OnChanged(); }
		}

		public Image Image
		{
			get { return image; }
			set { image = value; OnChanged(); }
		}

		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; OnChanged(); }
		}

		public Color ForeColor
		{
			get { return foreColor; }
			set { foreColor = value; OnChanged(); }
		}

		public Font Font
		{
			get
			{
				if (font != null) return font;
				Controls.SmartControl c = OwnerControl;
				return c != null ? c.Font : System.Windows.Forms.Control.DefaultFont;
			}
			set { font = value; OnChanged(); }
		}

		public string ToolTipText
		{
			get { return toolTipText; }
			set { toolTipText = value; OnChanged(); }
		}

		public SmartItemCollection Items
		{
			get { return items; }
		}

		/// <summary>Where the item was last laid out, in its control's coordinates.</summary>
		public Rectangle DisplayRectangle
		{
			get { return stripItem != null ? stripItem.Bounds : bounds; }
		}

		/// <summary>Repaints the item at once.</summary>
		public void Refresh()
		{
			OnChanged();
			Controls.SmartControl c = OwnerControl;
			if (c != null && c.IsHandleCreated)
			{
				c.Invalidate(true);
				c.Update();
				if (stripItem != null && stripItem.Owner != null)
					stripItem.Owner.Update();
			}
		}

		public event SmartItemClickEventHandler Click;
		public event EventHandler MouseEnter;
		public event EventHandler MouseLeave;
		public event EventHandler MouseHover;
		public event MouseEventHandler MouseDown;
		public event MouseEventHandler MouseUp;

		internal Controls.SmartControl OwnerControl
		{
			get
			{
				SmartItem i = this;
				while (i.parent != null) i = i.parent;
				return i.owner;
			}
		}

		/// <summary>The kind of child Items.Add(string) creates.</summary>
		internal virtual SmartItem CreateChild(string text)
		{
			return new SmartItem(text);
		}

		/// <summary>What a user's click does: the item's Click, then the control's ItemClick.</summary>
		internal virtual void PerformUserClick()
		{
			if (!enabled) return;
			RaiseClick();
		}

		/// <summary>The check mark of the items that show one (check menu items, check tools, list box rows).</summary>
		internal bool isChecked;
		internal EventHandler checkedChanged;

		/// <summary>Sets the check mark; a change redraws the item, then raises its CheckedChanged.</summary>
		internal void SetChecked(bool value)
		{
			if (isChecked == value) return;
			isChecked = value;
			OnChanged();
			if (checkedChanged != null) checkedChanged(this, EventArgs.Empty);
		}

		/// <summary>A check item's click: toggles the check mark, then raises Click.</summary>
		internal void PerformToggleClick()
		{
			if (!enabled) return;
			SetChecked(!isChecked);
			RaiseClick();
		}

		internal void RaiseClick()
		{
			if (Click != null) Click(this, new SmartItemClickEventArgs(this));
			Controls.SmartControl c = OwnerControl;
			if (c != null) c.RaiseItemClick(this);
		}

		internal void RaiseMouseEnter() { if (MouseEnter != null) MouseEnter(this, EventArgs.Empty); }
		internal void RaiseMouseLeave() { if (MouseLeave != null) MouseLeave(this, EventArgs.Empty); }
		internal void RaiseMouseHover() { if (MouseHover != null) MouseHover(this, EventArgs.Empty); }
		internal void RaiseMouseDown(MouseEventArgs e) { if (MouseDown != null) MouseDown(this, e); }
		internal void RaiseMouseUp(MouseEventArgs e) { if (MouseUp != null) MouseUp(this, e); }

		internal virtual void RaiseOpeningDropDown()
		{
		}

		protected void OnChanged()
		{
			if (stripItem != null) UpdateStripItem(stripItem);
			Controls.SmartControl c = OwnerControl;
			if (c != null) c.OnItemChanged(this);
		}

		internal void OnItemsChanged()
		{
			ToolStripDropDownItem dd = stripItem as ToolStripDropDownItem;
			if (dd != null) StripBuilder.BuildChildren(this, dd);
			Controls.SmartControl c = OwnerControl;
			if (c != null) c.OnItemsChanged();
		}

		internal virtual ToolStripItem CreateStripItem()
		{
			return new ToolStripMenuItem();
		}

		internal virtual void UpdateStripItem(ToolStripItem t)
		{
			t.Text = text;
			t.Image = image;
			t.Enabled = enabled;
			t.AutoToolTip = false;
			t.ToolTipText = toolTipText;
			t.AccessibleName = AccessibleName;
			if (!foreColor.IsEmpty) t.ForeColor = foreColor;
			if (font != null) t.Font = font;
		}
	}

	/// <summary>The children of a SmartItem or of a SmartUI control.</summary>
	public class SmartItemCollection : IEnumerable
	{
		private readonly List<SmartItem> list = new List<SmartItem>();
		private readonly SmartItem ownerItem;
		private readonly Controls.SmartControl ownerControl;

		internal SmartItemCollection(SmartItem ownerItem, Controls.SmartControl ownerControl)
		{
			this.ownerItem = ownerItem;
			this.ownerControl = ownerControl;
		}

		public int Count
		{
			get { return list.Count; }
		}

		public SmartItem this[int index]
		{
			get { return list[index]; }
		}

		/// <summary>Creates the child kind of the owner (a menu item in a menu, a group in the
		/// shortcut bar, a shortcut in a group...) with this text, and adds it.</summary>
		public int Add(string text)
		{
			SmartItem item = ownerItem != null ? ownerItem.CreateChild(text) : ownerControl.CreateChild(text);
			return Add(item);
		}

		public int Add(SmartItem item)
		{
			Attach(item);
			list.Add(item);
			Changed();
			return list.Count - 1;
		}

		public void AddRange(SmartItem[] items)
		{
			foreach (SmartItem item in items)
			{
				Attach(item);
				list.Add(item);
			}
			Changed();
		}

		public void Remove(SmartItem item)
		{
			if (list.Remove(item))
			{
				Detach(item);
				Changed();
			}
		}

		public void Clear()
		{
			foreach (SmartItem item in list) Detach(item);
			list.Clear();
			Changed();
		}

		public bool Contains(SmartItem item)
		{
			return list.Contains(item);
		}

		public int IndexOf(SmartItem item)
		{
			return list.IndexOf(item);
		}

		/// <summary>Enumerates a snapshot, so handlers may change the collection meanwhile.</summary>
		public IEnumerator GetEnumerator()
		{
			return list.ToArray().GetEnumerator();
		}

		private void Attach(SmartItem item)
		{
			item.parent = ownerItem;
			item.owner = ownerControl;
		}

		private static void Detach(SmartItem item)
		{
			item.parent = null;
			item.owner = null;
			item.stripItem = null;
		}

		private void Changed()
		{
			if (ownerItem != null)
				ownerItem.OnItemsChanged();
			else
				ownerControl.OnItemsChanged();
		}
	}

	/// <summary>Mirrors SmartItems into ToolStrip items (menus, tools, status panels).</summary>
	internal static class StripBuilder
	{
		internal static ToolStripItem Build(SmartItem item)
		{
			ToolStripItem t = item.CreateStripItem();
			item.stripItem = t;
			item.UpdateStripItem(t);
			ToolStripSplitButton split = t as ToolStripSplitButton;
			if (split != null)
				split.ButtonClick += delegate { item.PerformUserClick(); };
			else
				t.Click += delegate { item.PerformUserClick(); };
			t.MouseEnter += delegate { item.RaiseMouseEnter(); };
			t.MouseLeave += delegate { item.RaiseMouseLeave(); };
			t.MouseDown += delegate(object s, MouseEventArgs e) { item.RaiseMouseDown(e); };
			t.MouseUp += delegate(object s, MouseEventArgs e) { item.RaiseMouseUp(e); };
			ToolStripDropDownItem dd = t as ToolStripDropDownItem;
			if (dd != null)
			{
				dd.DropDownOpening += delegate { item.RaiseOpeningDropDown(); };
				BuildChildren(item, dd);
			}
			return t;
		}

		internal static void BuildChildren(SmartItem item, ToolStripDropDownItem dd)
		{
			dd.DropDownItems.Clear();
			foreach (SmartItem child in item.Items)
				dd.DropDownItems.Add(Build(child));
		}
	}
}

namespace Xceed.SmartUI.Style
{
	/// <summary>The colours the SmartUI stand-in controls draw with.</summary>
	public static class SmartStyle
	{
		public static readonly Color HeaderLight = Color.FromArgb(250, 250, 252);
		public static readonly Color HeaderDark = Color.FromArgb(206, 210, 222);
		public static readonly Color HotBack = Color.FromArgb(255, 225, 150);
		public static readonly Color PressedBack = Color.FromArgb(255, 180, 100);
		public static readonly Color Frame = Color.FromArgb(120, 120, 130);
	}
}

namespace Xceed.SmartUI.Controls
{
	/// <summary>Base of the SmartUI controls: a WinForms control holding a tree of SmartItems.</summary>
	public class SmartControl : Control, ISupportInitialize
	{
		private readonly SmartItemCollection items;

		public SmartControl()
		{
			items = new SmartItemCollection(null, this);
		}

		public SmartControl(IContainer container) : this()
		{
			if (container != null) container.Add(this);
		}

		public SmartItemCollection Items
		{
			get { return items; }
		}

		public Xceed.SmartUI.UIStyle.UIStyle UIStyle { get; set; }

		/// <summary>Raised after any item of the control is clicked, with that item.</summary>
		public event SmartItemClickEventHandler ItemClick;

		internal void RaiseItemClick(SmartItem item)
		{
			if (ItemClick != null) ItemClick(this, new SmartItemClickEventArgs(item));
		}

		internal virtual SmartItem CreateChild(string text)
		{
			return new SmartItem(text);
		}

		internal virtual void OnItemsChanged()
		{
			PerformLayout();
			Invalidate();
		}

		internal virtual void OnItemChanged(SmartItem item)
		{
			Invalidate();
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}

	/// <summary>A SmartUI bar drawn by a hosted ToolStrip that mirrors the top-level items.</summary>
	public class SmartStripControl : SmartControl
	{
		internal readonly ToolStrip strip;

		internal SmartStripControl(ToolStrip strip)
		{
			this.strip = strip;
			strip.Dock = DockStyle.Fill;
			strip.GripStyle = ToolStripGripStyle.Hidden;
			strip.Renderer = new ToolStripProfessionalRenderer();
			Controls.Add(strip);
		}

		internal override void OnItemsChanged()
		{
			strip.SuspendLayout();
			strip.Items.Clear();
			foreach (SmartItem item in Items)
				strip.Items.Add(StripBuilder.Build(item));
			strip.ResumeLayout(true);
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			strip.Font = Font;
		}
	}
}
