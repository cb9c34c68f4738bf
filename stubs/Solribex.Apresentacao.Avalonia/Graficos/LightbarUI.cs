// Stand-in: the maker's lightbar. A row of lights: the one lit shows how far, in light steps of
// DistanciaEntrePontosBarraDeLuz, the vehicle is off the line, with the distance written below.
using Avalonia;
using Avalonia.Controls;
using Avalonia.Media;

namespace Solribex.Apresentacao.Graficos.Avalonia;

public class LightbarUI : Control
{
    private const int Luzes = 21;

    public static readonly StyledProperty<float> DistanceProperty =
        AvaloniaProperty.Register<LightbarUI, float>(nameof(Distance));

    public static readonly StyledProperty<float> DistanciaEntrePontosBarraDeLuzProperty =
        AvaloniaProperty.Register<LightbarUI, float>(nameof(DistanciaEntrePontosBarraDeLuz), 10);

    static LightbarUI() => AffectsRender<LightbarUI>(DistanceProperty, DistanciaEntrePontosBarraDeLuzProperty);

    /// <summary>Distance to the line, in cm; negative to the left.</summary>
    public float Distance { get => GetValue(DistanceProperty); set => SetValue(DistanceProperty, value); }

    /// <summary>Distance that one light stands for, in cm.</summary>
    public float DistanciaEntrePontosBarraDeLuz { get => GetValue(DistanciaEntrePontosBarraDeLuzProperty); set => SetValue(DistanciaEntrePontosBarraDeLuzProperty, value); }

    public bool ExponentialArrowColorCalculation { get; set; }

    public float MinimumDistanceInCm { get; set; }

    public int NumberOfDigits { get; set; }

    public bool UseMeter { get; set; }

    public override void Render(DrawingContext context)
    {
        var passo = DistanciaEntrePontosBarraDeLuz > 0 ? DistanciaEntrePontosBarraDeLuz : 10;
        var acesa = Luzes / 2 + (int)Math.Clamp(Math.Round(Distance / passo), -(Luzes / 2), Luzes / 2);
        var largura = Bounds.Width / Luzes;
        for (var i = 0; i < Luzes; i++)
        {
            var cor = i == acesa ? (i == Luzes / 2 ? Brushes.LimeGreen : Brushes.Orange) : Brushes.DimGray;
            context.DrawEllipse(cor, null, new Point(largura * (i + 0.5), 15), 10, 10);
        }
        var valor = UseMeter ? $"{Distance / 100:F2} m" : $"{Distance.ToString("F" + NumberOfDigits)} cm";
        var texto = new FormattedText(valor, System.Globalization.CultureInfo.CurrentCulture, FlowDirection.LeftToRight, Typeface.Default, 24, Brushes.White);
        context.DrawText(texto, new Point((Bounds.Width - texto.Width) / 2, 32));
    }
}
