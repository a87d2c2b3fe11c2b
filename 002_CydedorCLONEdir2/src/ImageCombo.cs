using System.Drawing;
using System.Windows.Forms;

namespace Cydedor.CLONEdir2
{
	/// <summary>
	/// Owner-drawn ComboBox that draws each item's image from ImageList before its text.
	/// </summary>
	public class ImageCombo : ComboBox
	{
		private ImageList imageList;

		public ImageCombo()
		{
			DrawMode = DrawMode.OwnerDrawFixed;
		}

		public ImageList ImageList
		{
			get { return imageList; }
			set { imageList = value; }
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			if (e.Index < 0) return;
			ImageComboItem item = Items[e.Index] as ImageComboItem;
			string text = Items[e.Index].ToString();
			int left = e.Bounds.Left;
			Color foreColor = e.ForeColor;
			if (item != null)
			{
				if (imageList != null && item.ImageIndex >= 0 && item.ImageIndex < imageList.Images.Count)
				{
					imageList.Draw(e.Graphics, left, e.Bounds.Top, item.ImageIndex);
					left += imageList.ImageSize.Width + 2;
				}
				if ((e.State & DrawItemState.Selected) == 0) foreColor = item.ForeColor;
			}
			using (Font font = new Font(e.Font, item != null && item.Mark ? FontStyle.Bold : FontStyle.Regular))
			{
				TextRenderer.DrawText(e.Graphics, text, font, new Point(left, e.Bounds.Top), foreColor);
			}
			e.DrawFocusRectangle();
		}
	}

	/// <summary>
	/// An ImageCombo entry: its text, the index of its image, a bold mark, its colour and a Tag.
	/// </summary>
	public class ImageComboItem
	{
		public string Text;
		public int ImageIndex;
		public bool Mark;
		public Color ForeColor;
		public object Tag;

		public ImageComboItem(string text, int imageIndex, bool mark, Color foreColor, object tag)
		{
			Text = text;
			ImageIndex = imageIndex;
			Mark = mark;
			ForeColor = foreColor;
			Tag = tag;
		}

		public override string ToString()
		{
			return Text;
		}
	}
}
