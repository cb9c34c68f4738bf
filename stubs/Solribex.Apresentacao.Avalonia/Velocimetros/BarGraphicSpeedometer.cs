// Stand-in: the maker's speedometer. Shows the speed as a number over a bar filled up to the
// maximum speed.
using Avalonia;
using Avalonia.Controls.Primitives;
using Avalonia.Media;

namespace Solribex.Apresentacao.Avalonia.Velocimetros;

public class BarGraphicSpeedometer : TemplatedControl
{
    public static readonly StyledProperty<float> MaxSpeedProperty =
        AvaloniaProperty.Register<BarGraphicSpeedometer, float>(nameof(MaxSpeed));

    public static readonly StyledProperty<float> SpeedProperty =
        AvaloniaProperty.Register<BarGraphicSpeedometer, float>(nameof(Speed));

    public static readonly StyledProperty<int> VDecimalPlacesProperty =
        AvaloniaProperty.Register<BarGraphicSpeedometer, int>(nameof(VDecimalPlaces));

    static BarGraphicSpeedometer() =>
        AffectsRender<BarGraphicSpeedometer>(MaxSpeedProperty, SpeedProperty, VDecimalPlacesProperty);

    public float MaxSpeed
    {
        get => GetValue(MaxSpeedProperty);
        set => SetValue(MaxSpeedProperty, value);
    }

    public float Speed
    {
        get => GetValue(SpeedProperty);
        set => SetValue(SpeedProperty, value);
    }

    public int VDecimalPlaces
    {
        get => GetValue(VDecimalPlacesProperty);
        set => SetValue(VDecimalPlacesProperty, value);
    }

    protected override Size MeasureOverride(Size availableSize) => new(100, 90);

    public override void Render(DrawingContext context)
    {
        var area = new Rect(Bounds.Size).Deflate(Padding);
        var fracao = MaxSpeed > 0 ? Math.Clamp(Speed / MaxSpeed, 0, 1) : 0;
        var barra = new Rect(area.X, area.Bottom - 12, area.Width, 12);
        context.FillRectangle(Brushes.DimGray, barra);
        context.FillRectangle(Brushes.DeepSkyBlue, barra.WithWidth(barra.Width * fracao));
        var texto = new FormattedText(Speed.ToString("F" + VDecimalPlaces), System.Globalization.CultureInfo.CurrentCulture,
            FlowDirection.LeftToRight, Typeface.Default, 32, Brushes.White);
        context.DrawText(texto, new Point(area.X, area.Y));
    }
}
