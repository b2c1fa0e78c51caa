/*
 * Owner-draws menu items, each with an icon column to the left of its text. SetMenuIcons records
 * each item's image index and hooks its measure and draw events. Measuring reserves the icon
 * column plus the text and padding. Drawing fills the background, adds the icon if its index lies
 * within the ImageList, then draws the text.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace syviLia.MiscFormComponents
{
	/// <summary>
	/// Measures and draws owner drawn menu items: each with its icon from the ImageList, and its text
	/// </summary>
	public class MenuIcons : System.ComponentModel.Component
	{
		private const int ICONSPACE=22;	// the icon's column, left of the text

		private ImageList imageList;
		private Hashtable imageIndexes=new Hashtable();

		public MenuIcons(System.ComponentModel.IContainer container)
			{
			container.Add(this);
			}

		public ImageList ImageList
			{
			get {return (imageList);}
			set {imageList=value;}
			}

		public void SetMenuIcons(MenuItem item,string imageIndex)
			{
			// int.Parse throws on non-numeric text. Calling again for the same item replaces its
			// index.
			imageIndexes[item]=int.Parse(imageIndex);
			item.MeasureItem+=new MeasureItemEventHandler(menuItem_MeasureItem);
			item.DrawItem+=new DrawItemEventHandler(menuItem_DrawItem);
			}

		private void menuItem_MeasureItem(object sender, MeasureItemEventArgs e)
			{
			SizeF size=e.Graphics.MeasureString(((MenuItem)sender).Text,SystemInformation.MenuFont);
			// For example, text 60.4 pixels wide gives 22 + 60 + 8 = 90.
			e.ItemWidth=ICONSPACE+(int)size.Width+8;
			// The height is at least 20: text 13 pixels high gives max(13,16) + 4 = 20.
			e.ItemHeight=Math.Max((int)size.Height,16)+4;
			}

		private void menuItem_DrawItem(object sender, DrawItemEventArgs e)
			{
			MenuItem item=(MenuItem)sender;
			bool selected=(e.State & DrawItemState.Selected)!=0;
			// Only items passed to SetMenuIcons have this handler, so the table holds their index.
			int imageIndex=(int)imageIndexes[item];

			e.Graphics.FillRectangle(selected?SystemBrushes.Highlight:SystemBrushes.Menu,e.Bounds);
			// The 16-pixel icon is centred vertically: a 20-pixel row gives an offset of 2.
			if (imageList!=null && imageIndex<imageList.Images.Count)
				imageList.Draw(e.Graphics,e.Bounds.Left+2,e.Bounds.Top+(e.Bounds.Height-16)/2,imageIndex);

			// Disabled text is grey even when the item is selected.
			Brush textBrush=!item.Enabled?SystemBrushes.GrayText:(selected?SystemBrushes.HighlightText:SystemBrushes.MenuText);
			StringFormat format=new StringFormat();
			format.LineAlignment=StringAlignment.Center;
			e.Graphics.DrawString(item.Text,SystemInformation.MenuFont,textBrush,
				new RectangleF(e.Bounds.Left+ICONSPACE,e.Bounds.Top,e.Bounds.Width-ICONSPACE,e.Bounds.Height),format);
			}
	}
}
