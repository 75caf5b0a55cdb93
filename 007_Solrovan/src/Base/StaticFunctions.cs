/*
 * Chooses white or black foreground text to contrast with a background color.
 */
using System.Drawing;

namespace Solrovan.Base
{
    public class StaticFunctions
    {
        public static Color ForeColorByBackColor(Color backcolor)
        {
            return ForeColorByBackColor(backcolor, 150);
        }

        public static Color ForeColorByBackColor(Color backcolor, byte level)
        {
            // Blue is ignored: (100,100,255) gives White; (200,100,0) gives Black.
            if (backcolor.R < level && backcolor.G < level)
                return Color.White;
            else
                return Color.Black;
        }
    }
}
