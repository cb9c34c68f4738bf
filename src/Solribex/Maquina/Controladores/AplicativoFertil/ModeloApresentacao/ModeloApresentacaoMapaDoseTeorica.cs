using System.Windows.Input;
using Solribex.Mapa.Mensagens;
using Solribex.Mapa.Mensagens.Mapas.Dados;
using Solribex.Maquina.Apresentacao;
using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao.Base;
using Solribex.Maquina.Dispositivos;
using Color = Solribex.Mathematics.Model.Drawing.Color;

namespace Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao;

/// <summary>One row of a dose map's legend: a range of doses, its area in ha and share in %.</summary>
public sealed record ItemLegenda(string CorTexto, string TextoFaixa, double Valor, double Porcentagem);

/// <summary>
/// The prescribed-dose map of a product: its zones drawn in the colour of their dose, the legend
/// of the dose ranges with their area and share, the mean dose, zoom and centre, back.
/// </summary>
public sealed class ModeloApresentacaoMapaDoseTeorica : ModeloBase
{
    /// <summary>Dose ranges of the legend.</summary>
    public const int Faixas = 5;

    private readonly ConfiguracaoProdutoDoses produto;
    private readonly IReadOnlyList<Color> coresZonas;
    private IMapa3DLight? mapa;

    public ModeloApresentacaoMapaDoseTeorica(DispositivoFertil dispositivo, INavegacao navegacao, ConfiguracaoProdutoDoses[]? produtos = null)
    {
        produto = (produtos ?? ConfiguracaoProdutoDoses.DoDispositivo(dispositivo)).FirstOrDefault() ?? new ConfiguracaoProdutoDoses("", []);
        var doses = produto.Zonas.Select(z => z.Dose).DefaultIfEmpty().ToList();
        var (minima, maxima) = (doses.Min(), doses.Max());
        var largura = Math.Max((maxima - minima) / Faixas, float.Epsilon);
        var area = Math.Max(produto.Zonas.Sum(z => z.Area), double.Epsilon);
        Itens = [.. produto.Zonas
            .GroupBy(z => Math.Min((int)((z.Dose - minima) / largura), Faixas - 1))
            .OrderBy(g => g.Key)
            .Select(g =>
            {
                var cor = ConfiguracaoProdutoDoses.CorDaDose(minima + (g.Key + 0.5f) * largura, minima, maxima);
                return new ItemLegenda($"#{cor.Alpha:X2}{cor.Red:X2}{cor.Green:X2}{cor.Blue:X2}",
                    $"{g.Min(z => z.Dose):F0} - {g.Max(z => z.Dose):F0}", g.Sum(z => z.Area), 100 * g.Sum(z => z.Area) / area);
            })];
        Dose = produto.Zonas.Count == 0 ? 0 : (float)(produto.Zonas.Sum(z => z.Dose * z.Area) / area);
        Cor = ConfiguracaoProdutoDoses.CorDaDose(Dose, minima, maxima);
        coresZonas = [.. produto.Zonas.Select(z => ConfiguracaoProdutoDoses.CorDaDose(z.Dose, minima, maxima))];
        ComandoZoomIn = new Comando(() => mapa?.Zoom(1.25));
        ComandoZoomOut = new Comando(() => mapa?.Zoom(0.8));
        ComandoCentralizarView = new Comando(() => mapa?.Centralizar());
        ComandoVoltar = new Comando(navegacao.Voltar);
    }

    public string Produto => produto.Produto;

    public IReadOnlyList<ItemLegenda> Itens { get; }

    /// <summary>The mean prescribed dose over the field, and its colour.</summary>
    public float Dose { get; }

    public Color Cor { get; }

    /// <summary>Set while the map is being drawn.</summary>
    public bool BordaBloqueioExibida { get; private set; }

    /// <summary>The map the screen hands on; the zones are drawn on it.</summary>
    public IMapa3DLight? InterfaceMapa3D
    {
        get => mapa;
        set
        {
            mapa = value;
            BordaBloqueioExibida = true;
            Notificar(nameof(BordaBloqueioExibida));
            mapa?.ReceberMensagem(MensagemMapa3DLight.GetMensagemMapa(NomeMapas.MapaAreaAplicada, "DoseTeorica", [], 0, [],
                [.. produto.Zonas.Select(z => z.Pontos)], 1) with { Cores = coresZonas });
            BordaBloqueioExibida = false;
            Notificar(nameof(BordaBloqueioExibida));
        }
    }

    public ICommand ComandoZoomIn { get; }

    public ICommand ComandoZoomOut { get; }

    public ICommand ComandoCentralizarView { get; }

    public ICommand ComandoVoltar { get; }
}
