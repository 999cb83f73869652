using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IXSATO.MenuImages
{
	/// <summary>
	/// Zeichnet Menüpunkte mit OwnerDraw: links das Bild aus ImageList (Index als Text,
	/// null für keines), daneben der Text; "-" ist eine Trennlinie.
	/// </summary>
	public class MenuImage : Component
	{
		/// <summary>
		/// The width reserved left of submenu text for the image. Separator lines also start at
		/// this offset.
		/// </summary>
		private const int BildBreite = 20;
		/// <summary>
		/// Maps each MenuItem to its image index text. A key being present also means the item's
		/// handlers are attached.
		/// </summary>
		private Hashtable bildIndex = new Hashtable();
		private ImageList imageList;

		public MenuImage(IContainer container)
		{
			container.Add(this);
		}

		public ImageList ImageList
		{
			get { return imageList; }
			set { imageList = value; }
		}

		/// <summary>
		/// The events fire only for items whose OwnerDraw is true, which the caller must set.
		/// Handlers are attached once per item; later calls only replace the index.
		/// </summary>
		public void SetMenuImage(MenuItem item, string imageIndex)
		{
			if (!bildIndex.ContainsKey(item))
			{
				item.MeasureItem += new MeasureItemEventHandler(Item_MeasureItem);
				item.DrawItem += new DrawItemEventHandler(Item_DrawItem);
			}
			bildIndex[item] = imageIndex;
		}

		private static bool IstHauptmenü(MenuItem item)
		{
			// Top-level items of a MainMenu get no image column.
			return item.Parent is MainMenu;
		}

		private void Item_MeasureItem(object sender, MeasureItemEventArgs e)
		{
			MenuItem item = (MenuItem)sender;
			if (item.Text == "-")
			{
				e.ItemHeight = 8;
				e.ItemWidth = 10;
				return;
			}
			SizeF groesse = e.Graphics.MeasureString(item.Text, SystemInformation.MenuFont);
			// An item is at least 18 px high, otherwise the text height plus 4.
			e.ItemHeight = Math.Max((int)groesse.Height + 4, 18);
			// A submenu item with 60 px of text becomes 60 + 20 + 16 = 96 px wide; a top-level
			// item becomes 64 px.
			e.ItemWidth = (int)groesse.Width + (IstHauptmenü(item) ? 4 : BildBreite + 16);
		}

		private void Item_DrawItem(object sender, DrawItemEventArgs e)
		{
			MenuItem item = (MenuItem)sender;
			if (!item.Visible)
				return;
			Rectangle r = e.Bounds;
			bool markiert = (e.State & DrawItemState.Selected) != 0;
			e.Graphics.FillRectangle(markiert ? SystemBrushes.Highlight : SystemBrushes.Menu, r);
			if (item.Text == "-")
			{
				int y = r.Top + r.Height / 2;
				e.Graphics.DrawLine(SystemPens.ControlDark, r.Left + BildBreite, y, r.Right, y);
				return;
			}
			int textLinks = r.Left + 2;
			if (!IstHauptmenü(item))
			{
				string index = (string)bildIndex[item];
				// The index text must be numeric or painting throws. An index past the end of the
				// list draws no image, yet the text is still indented.
				if (index != null && imageList != null && Convert.ToInt32(index) < imageList.Images.Count)
					imageList.Draw(e.Graphics, r.Left + 2, r.Top + (r.Height - imageList.ImageSize.Height) / 2, Convert.ToInt32(index));
				textLinks = r.Left + BildBreite + 4;
			}
			Brush schrift = !item.Enabled ? SystemBrushes.GrayText : (markiert ? SystemBrushes.HighlightText : SystemBrushes.MenuText);
			StringFormat format = new StringFormat();
			// Underlines the letter after '&' instead of showing the ampersand.
			format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
			format.LineAlignment = StringAlignment.Center;
			e.Graphics.DrawString(item.Text, SystemInformation.MenuFont, schrift, new RectangleF(textLinks, r.Top, r.Right - textLinks, r.Height), format);
		}
	}
}
