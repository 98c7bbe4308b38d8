/*
 * Mutable integer width and height pair; the values are stored as given, with no range checks.
 */
namespace RENMETIX.XNA
{
	public class Size
	{
		private int width, height;

		public int Width
		{
			get
			{
				return width;
			}
			set
			{
				width = value;
			}
		}

		public int Height
		{
			get
			{
				return height;
			}
			set
			{
				height = value;
			}
		}

		public Size(int w, int h)
		{
			Width = w;
			Height = h;
		}
	}
}
