using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Cydedor.VerticalLabel
{
	/// <summary>
	/// How the text is turned: VERTICAL_ROT90 reads from top to bottom, LeftDown from bottom to top.
	/// </summary>
	public enum DrawMode
	{
		VERTICAL_ROT90,
		LeftDown
	}

	/// <summary>
	/// Label that draws its Text turned vertical.
	/// </summary>
	public class VerticalLabel : Control
	{
		private TextRenderingHint renderingMode = TextRenderingHint.SystemDefault;
		private HorizontalAlignment textAlignment = HorizontalAlignment.Left;
		private DrawMode textDrawMode = DrawMode.VERTICAL_ROT90;
		private bool transparentBackground;

		public VerticalLabel()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
		}

		public TextRenderingHint RenderingMode
		{
			get { return renderingMode; }
			set { renderingMode = value; Invalidate(); }
		}

		/// <summary>
		/// Where the text lies along the label's height: Left at the start of the reading
		/// direction, Right at its end.
		/// </summary>
		public HorizontalAlignment TextAlignment
		{
			get { return textAlignment; }
			set { textAlignment = value; Invalidate(); }
		}

		public DrawMode TextDrawMode
		{
			get { return textDrawMode; }
			set { textDrawMode = value; Invalidate(); }
		}

		public bool TransparentBackground
		{
			get { return transparentBackground; }
			set { transparentBackground = value; Invalidate(); }
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			if (!transparentBackground) base.OnPaintBackground(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.TextRenderingHint = renderingMode;
			SizeF size = g.MeasureString(Text, Font);
			float along = 0;
			if (textAlignment == HorizontalAlignment.Center) along = (Height - size.Width) / 2;
			if (textAlignment == HorizontalAlignment.Right) along = Height - size.Width;
			float across = (Width - size.Height) / 2;
			using (Brush brush = new SolidBrush(ForeColor))
			{
				if (textDrawMode == DrawMode.VERTICAL_ROT90)
				{
					g.TranslateTransform(Width - across, along);
					g.RotateTransform(90);
				}
				else
				{
					g.TranslateTransform(across, Height - along);
					g.RotateTransform(270);
				}
				g.DrawString(Text, Font, brush, 0, 0);
				g.ResetTransform();
			}
		}
	}
}
