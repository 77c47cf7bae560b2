// Stand-in for the Krypton toolkit (ComponentFactory.Krypton.Toolkit), which no package registry here serves.
// Written from SmartBatch's own callers only: each control is the Windows Forms control it stands for and
// does that control's work; palette and border settings are kept as values and draw nothing.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Dynamic;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
	public enum PaletteMode { Custom }

	[System.Flags]
	public enum PaletteDrawBorders { Top = 1, Bottom = 2, Left = 4, Right = 8 }

	[System.Flags]
	public enum PaletteBackStyle { CustomText = 1, PanelAlternate = 2 }

	/// <summary>A group of settings: keeps each value set on it, and hands out a nested group for any other name read.</summary>
	public class PaletteSection : DynamicObject
	{
		private readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public override bool TryGetMember(GetMemberBinder binder, out object result)
		{
			if (!values.TryGetValue(binder.Name, out result))
				values[binder.Name] = result = new PaletteSection();
			return true;
		}

		public override bool TrySetMember(SetMemberBinder binder, object value)
		{
			values[binder.Name] = value;
			return true;
		}
	}

	public class KryptonPalette : Component
	{
		public KryptonPalette(IContainer container)
		{
			container.Add(this);
		}

		public dynamic Common { get; } = new PaletteSection();
		public dynamic DragDrop { get; } = new PaletteSection();
		public dynamic GridStyles { get; } = new PaletteSection();
		public dynamic Ribbon { get; } = new PaletteSection();
	}

	public class ImageStates
	{
		public Image ImageCheckedNormal { get; set; }
		public Image ImageCheckedPressed { get; set; }
		public Image ImageCheckedTracking { get; set; }
	}

	/// <summary>The content of a button or label: Text and Image are the control's own.</summary>
	public class ButtonValues
	{
		private readonly Control owner;

		public ButtonValues(Control owner)
		{
			this.owner = owner;
		}

		public string Text { get { return owner.Text; } set { owner.Text = value; } }
		public string ExtraText { get; set; }
		public ImageStates ImageStates { get; } = new ImageStates();

		public Image Image
		{
			get { return owner is ButtonBase ? ((ButtonBase)owner).Image : ((Label)owner).Image; }
			set { if (owner is ButtonBase) ((ButtonBase)owner).Image = value; else ((Label)owner).Image = value; }
		}
	}

	public class KryptonForm : Form
	{
	}

	public class KryptonButton : Button
	{
		public KryptonButton()
		{
			Values = new ButtonValues(this);
		}

		public ButtonValues Values { get; }
	}

	public class KryptonLabel : Label
	{
		public KryptonLabel()
		{
			Values = new ButtonValues(this);
		}

		public ButtonValues Values { get; }
	}

	public class KryptonTextBox : TextBox
	{
		public KryptonPalette Palette { get; set; }
		public PaletteMode PaletteMode { get; set; }
		public dynamic StateCommon { get; } = new PaletteSection();
	}

	public class KryptonComboBox : ComboBox
	{
		public dynamic StateCommon { get; } = new PaletteSection();
	}

	public class KryptonListBox : ListBox
	{
		public dynamic StateCommon { get; } = new PaletteSection();
	}
}
