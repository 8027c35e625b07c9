namespace Planet.Windows.Forms
{
	using System.Drawing;
	using System.Drawing.Drawing2D;

	/// <summary>
	/// Provides support methods for commonly used GDI+ functions
	/// </summary>
	public static class DrawingHelper
	{
		/// <summary>
		/// Creates a graphics path for a rounded rectangle
		/// </summary>
		public static Region CreateRoundedRectPath(Rectangle rect, int radius)
		{
			// create the graphics path
			GraphicsPath path = new GraphicsPath();

			// the diameter of each corner arc
			int diameter = 2 * radius;

			// add drawing lines and arcs
			path.AddLine(rect.Left + radius, rect.Top, rect.Right - radius, rect.Top);
			// Each corner arc spans a box of side 2 * radius and sweeps 90 degrees, and the lines
			// and arcs join into one figure. With rect (0, 0, 100, 50) and radius 10, the top edge
			// runs from x 10 to 90, and this arc fills x 80 to 100, y 0 to 20. A radius above half
			// the shorter side makes the arcs cross. The caller owns the returned Region.
			path.AddArc(rect.Right - diameter, rect.Top, diameter, diameter, 270, 90);
			path.AddLine(rect.Right, rect.Top + radius, rect.Right, rect.Bottom - radius);
			path.AddArc(rect.Right - diameter, rect.Bottom - diameter, diameter, diameter, 0, 90);
			path.AddLine(rect.Right - radius, rect.Bottom, rect.Left + radius, rect.Bottom);
			path.AddArc(rect.Left, rect.Bottom - diameter, diameter, diameter, 90, 90);
			path.AddLine(rect.Left, rect.Bottom - radius, rect.Left, rect.Top + radius);
			path.AddArc(rect.Left, rect.Top, diameter, diameter, 180, 90);

			// return the region
			return new Region(path);
		}
	}
}
