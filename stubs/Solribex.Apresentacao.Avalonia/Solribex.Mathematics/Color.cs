// Stand-in: the maker's colour value type.
namespace Solribex.Mathematics.Model.Drawing;

public readonly record struct Color(byte Alpha, byte Red, byte Green, byte Blue)
{
    public static Color FromArgb(int alpha, int red, int green, int blue) =>
        new((byte)alpha, (byte)red, (byte)green, (byte)blue);
}
