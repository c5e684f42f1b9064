/*
 * Converts between device-independent units and pixels with pixels = dips × density, truncating
 * toward zero. With density 1.5, 100 px becomes 66 dips and 10 dips become 15 px.
 */
namespace Galrobex.Shell.UI
{
	public class DipsPixelTranslator
	{
		readonly float density;

		public DipsPixelTranslator(float density)
		{
			this.density = density;
		}

		public int ConvertPixelsToDips(float pixelValue)
		{
			return (int)(pixelValue / density);
		}

		public int ConvertDipsToPixels(float dips)
		{
			return (int)(dips * density);
		}

		public int TranslatePixelsToDips(float pixelValue)
		{
			return (int)(pixelValue / density);
		}

		public int TranslateDipsToPixels(float dips)
		{
			return (int)(dips * density);
		}
	}
}
