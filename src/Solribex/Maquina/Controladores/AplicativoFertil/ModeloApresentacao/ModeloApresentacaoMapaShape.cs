/*
 * Reads a shapefile's polygons in the background and gives each polygon the first numeric
 * attribute of its feature as its dose. It sends them to the map either coloured by dose, green to
 * red, or all in the colour of one dose picked with previous/next. The distinct doses, sorted,
 * form the list the picker steps through. Selecionar and Aplicar both redraw, and setting IMapa
 * draws whatever is loaded. Going back returns the chosen dose text in single mode, otherwise the
 * shapefile's file name.
 */
using System.Windows.Input;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO.Esri;
using Solribex.Mapa.Mensagens;
using Solribex.Mapa.Mensagens.Mapas.Dados;
using Solribex.Maquina.Apresentacao;
using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao.Base;
using Solribex.Maquina.Controladores.ControladorFertil.ModeloApresentacao.Cadastro;
using Solribex.Maquina.Dispositivos;
using Color = Solribex.Mathematics.Model.Drawing.Color;
using Point = Avalonia.Point;

namespace Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao;

/// <summary>A product in the shape map's legend: its colour, name, applied and target dose.</summary>
public sealed record ProdutoPersonalizado(string Cor, string Nome, float Aplicado, float Alvo);

/// <summary>
/// The application map of a shapefile: its zones in the colour of their dose (spatial
/// application) or all in the dose chosen with previous/next (single application), the legend of
/// the products, fit to the shape's bounds, and back with the application chosen.
/// </summary>
public sealed class ModeloApresentacaoMapaShape : ModeloBase
{
    /// <summary>
    /// ARGB hex colours for the product legend, reused in turn when there are more than three
    /// products.
    /// </summary>
    private static readonly string[] CoresProdutos = ["#FF5DE4FF", "#FFFFC233", "#FF76FD9E"];

    private readonly string? arquivo;
    private List<ZonaDose> zonas = [];
    private List<float> valores = [];
    private int indice;
    private bool singular;
    private IMapa3DLight? mapa;

    public ModeloApresentacaoMapaShape(DispositivoFertil dispositivo, INavegacao navegacao, ConfiguracaoProdutoDoses[]? produtos = null)
    {
        produtos ??= ConfiguracaoProdutoDoses.DoDispositivo(dispositivo);
        // The first product that names a shapefile wins; otherwise the device's own shapefile path
        // is used.
        arquivo = produtos.Select(p => p.ArquivoShape).FirstOrDefault(a => a is not null) ?? dispositivo.Caminho(dispositivo.ArquivoShape);
        var controlador = new ModeloControladorFertil(dispositivo);
        // Applied and target doses come from the controller by position; a product with no
        // matching controller entry shows 0 for both.
        ProdutosPersonalizados = [.. produtos.Select((p, i) => new ProdutoPersonalizado(CoresProdutos[i % CoresProdutos.Length], p.Produto,
            controlador.Produtos.ElementAtOrDefault(i)?.DoseReal ?? 0, controlador.Produtos.ElementAtOrDefault(i)?.DoseAlvo ?? 0))];
        Anterior = new Comando(() => Selecionar(indice - 1));
        Proximo = new Comando(() => Selecionar(indice + 1));
        ShowAplicacaoSingular = new Comando(() => Aplicar(true));
        ShowAplicacaoEspacial = new Comando(() => Aplicar(false));
        BoundsMap = new Comando(() => mapa?.Centralizar());
        Voltar = new Comando(() => navegacao.Retornar(singular ? ValorAplicacao : Path.GetFileName(arquivo)));
        // Loading is started without being awaited; the map may be set before or after it
        // finishes, and both paths draw.
        _ = Carregar();
    }

    /// <summary>Set while the shapefile is being read.</summary>
    public bool IsVisible { get; private set; }

    /// <summary>The dose chosen with previous/next, in kg/ha.</summary>
    public string ValorAplicacao => valores.Count == 0 ? "-" : $"{Dose:F1}";

    /// <summary>
    /// Gives 0 when no doses are loaded, since ElementAtOrDefault returns the default float.
    /// </summary>
    public float Dose => valores.ElementAtOrDefault(indice);

    public Color Cor => ConfiguracaoProdutoDoses.CorDaDose(Dose, valores.DefaultIfEmpty().Min(), valores.DefaultIfEmpty().Max());

    public IEnumerable<ProdutoPersonalizado> ProdutosPersonalizados { get; }

    public IMapa3DLight? IMapa
    {
        get => mapa;
        set
        {
            mapa = value;
            Desenhar();
        }
    }

    public ICommand Anterior { get; }

    public ICommand Proximo { get; }

    public ICommand ShowAplicacaoSingular { get; }

    public ICommand ShowAplicacaoEspacial { get; }

    public ICommand BoundsMap { get; }

    public ICommand Voltar { get; }

    private async Task Carregar()
    {
        // A missing file leaves zonas and valores empty, so nothing is drawn and ValorAplicacao
        // shows "-".
        if (arquivo is null || !File.Exists(arquivo))
            return;
        IsVisible = true;
        Notificar(nameof(IsVisible));
        // Reading runs on the thread pool; the steps after the await replace zonas and valores.
        var formas = await Task.Run(() => Shapefile.ReadAllFeatures(arquivo));
        zonas = [.. formas.SelectMany(f => Poligonos(f.Geometry).Select(p => new ZonaDose(Dose(f.Attributes), p)))];
        // Distinct sorted doses: zones of 80, 120 and 80 give [80, 120], so previous/next step
        // over two values.
        valores = [.. zonas.Select(z => z.Dose).Distinct().Order()];
        IsVisible = false;
        Notificar(nameof(IsVisible));
        // Selecting index 0 notifies the dose properties and redraws with the loaded zones before
        // centring the map.
        Selecionar(0);
        mapa?.Centralizar();

        // Scans the attributes in name order and takes the first value whose type code is an
        // integer, float or decimal type; a feature with none gets dose 0.
        static float Dose(NetTopologySuite.Features.IAttributesTable atributos) =>
            atributos.GetNames().Select(n => atributos[n]).OfType<IConvertible>()
                .Where(v => v.GetTypeCode() is >= TypeCode.SByte and <= TypeCode.Decimal).Select(v => (float?)Convert.ToSingle(v)).FirstOrDefault() ?? 0;
    }

    /// <summary>
    /// Splits multipart geometry into its parts and keeps only polygons; only the exterior ring is
    /// taken, so holes are not drawn.
    /// </summary>
    private static IEnumerable<IReadOnlyList<Point>> Poligonos(Geometry geometria) =>
        Enumerable.Range(0, geometria.NumGeometries).Select(geometria.GetGeometryN).OfType<Polygon>()
            .Select(p => (IReadOnlyList<Point>)[.. p.ExteriorRing.Coordinates.Select(c => new Point(c.X, c.Y))]);

    private void Selecionar(int novo)
    {
        // Clamped to the loaded doses; with none, indice stays 0.
        indice = Math.Clamp(novo, 0, Math.Max(valores.Count - 1, 0));
        Notificar(nameof(ValorAplicacao));
        Notificar(nameof(Dose));
        Notificar(nameof(Cor));
        Desenhar();
    }

    private void Aplicar(bool umaDose)
    {
        singular = umaDose;
        Desenhar();
    }

    private void Desenhar()
    {
        var (minima, maxima) = (valores.DefaultIfEmpty().Min(), valores.DefaultIfEmpty().Max());
        // The single-mode colour is computed once, before the zones are coloured.
        var escolhida = Cor;
        mapa?.ReceberMensagem(MensagemMapa3DLight.GetMensagemMapa(NomeMapas.MapaAreaAplicada, "Shape", [], 0, [],
            [.. zonas.Select(z => z.Pontos)], 1) with
        {
            Cores = [.. zonas.Select(z => singular ? escolhida : ConfiguracaoProdutoDoses.CorDaDose(z.Dose, minima, maxima))],
        });
    }
}
