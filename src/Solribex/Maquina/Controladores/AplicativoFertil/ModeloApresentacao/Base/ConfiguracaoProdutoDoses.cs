using Avalonia;
using Solribex.Maquina.Dispositivos;
using Color = Solribex.Mathematics.Model.Drawing.Color;

namespace Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao.Base;

/// <summary>
/// A product's prescribed doses: zones of the field, each with its dose in kg/ha, or the shapefile
/// that holds them.
/// </summary>
public sealed record ConfiguracaoProdutoDoses(string Produto, IReadOnlyList<ZonaDose> Zonas, string? ArquivoShape = null)
{
    /// <summary>The prescription that the readings file holds.</summary>
    public static ConfiguracaoProdutoDoses[] DoDispositivo(DispositivoFertil dispositivo) =>
        [.. dispositivo.Prescricao.Select(p => new ConfiguracaoProdutoDoses(p.Produto,
            [.. p.Zonas.Select(z => new ZonaDose(z.Dose, [.. z.Pontos.Select(c => new Point(c[0], c[1]))]))],
            dispositivo.Caminho(dispositivo.ArquivoShape)))];

    /// <summary>The colour of a dose, from green at the lowest to red at the highest.</summary>
    public static Color CorDaDose(float dose, float minima, float maxima)
    {
        var fracao = maxima > minima ? (dose - minima) / (maxima - minima) : 0;
        return Color.FromArgb(255, (int)(255 * fracao), (int)(200 * (1 - fracao)), 40);
    }
}

/// <summary>A zone of the field, its corners in m.</summary>
public sealed record ZonaDose(float Dose, IReadOnlyList<Point> Pontos)
{
    /// <summary>The zone's area in ha.</summary>
    public double Area => Math.Abs(Pontos.Select((p, i) => p.X * Pontos[(i + 1) % Pontos.Count].Y - Pontos[(i + 1) % Pontos.Count].X * p.Y).Sum()) / 2 / 10000;
}
