using System.Windows.Input;
using Avalonia;
using Solribex.Mapa.Mensagens;
using Solribex.Mapa.Mensagens.Mapas.Dados;
using Solribex.Maquina.Apresentacao;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloFertil.TiposControlador;
using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao.Base;
using Solribex.Maquina.Controladores.ControladorFertil.ModeloApresentacao;
using Solribex.Maquina.Dispositivos;
using Color = Solribex.Mathematics.Model.Drawing.Color;

namespace Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao;

/// <summary>A row of the work map's legend: the colour of the values from ValorInicial to ValorFinal.</summary>
public sealed record ItemLegendaMapa(Color Cor, double ValorInicial, double ValorFinal);

/// <summary>
/// The work map: the pass so far, from the readings' positions, drawn in the colour of the chosen
/// sensor's values for the chosen product, with the legend of the chosen kind; zoom and centre;
/// the information of the latest reading (speed, real dose, dose error, RPM); an error when there
/// is no pass to draw; back.
/// </summary>
public sealed class ModeloApresentacaoMapaTrabalho : ModeloBase
{
    private readonly DispositivoFertil dispositivo;
    private IMapa3DLight? mapa;
    private bool popupInformacoesVisivel;
    private string sensorSelecionado;
    private List<double> valores = [];

    public ModeloApresentacaoMapaTrabalho(DispositivoFertil dispositivo, INavegacao navegacao, IdentidadeTipoControladorFertil? tipo = null)
    {
        this.dispositivo = dispositivo;
        Produtos = [.. Enumerable.Range(1, tipo?.QuantidadeProdutos ?? dispositivo.Doses.Count).Select(i => $"{StringsFertil.Produto} {i}")];
        ProdutoSelecionado = Produtos.FirstOrDefault();
        Sensores = [StringsFertil.DoseReal, StringsFertil.ErroDaDoseNormal, StringsFertil.Velocidade, StringsFertil.Rpm];
        SensorSelecionado = Sensores[0];
        Legendas = [StringsFertil.Intervalo, StringsFertil.LegendaDesvioPadrao];
        LegendaSelecionada = Legendas[0];
        ZoomInCommand = new Comando(() => mapa?.Zoom(1.25));
        ZoomOutCommand = new Comando(() => mapa?.Zoom(0.8));
        CentralizarCommand = new Comando(() => mapa?.Centralizar());
        ComandoVoltar = new Comando(navegacao.Voltar);
        dispositivo.Atualizado += () => _ = TaskAlterarSensor();
        _ = Carregar();
    }

    /// <summary>Raised with a title and a text when the map can't be drawn.</summary>
    public event EventHandler<(string, string)>? ShowPopupErro;

    public bool Carregando { get; private set; }

    public string[] Produtos { get; }

    public string? ProdutoSelecionado { get; set; }

    public IReadOnlyList<string> Sensores { get; }

    public string SensorSelecionado
    {
        get => sensorSelecionado;
        set
        {
            sensorSelecionado = value;
            Notificar();
        }
    }

    public IReadOnlyList<string> Legendas { get; }

    public string LegendaSelecionada { get; set; }

    public IReadOnlyList<ItemLegendaMapa> ItensLegenda { get; private set; } = [];

    public bool PopupInformacoesVisivel
    {
        get => popupInformacoesVisivel;
        set
        {
            popupInformacoesVisivel = value;
            Notificar();
        }
    }

    // The latest reading, for the information popup.
    public float Velocidade => dispositivo.Atual.Velocidade;

    public float DoseReal => dispositivo.Atual.DosesReais.ElementAtOrDefault(Produto);

    public float ErroDose => (float)Valor(dispositivo.Atual, StringsFertil.ErroDaDoseNormal);

    public float Rpm => dispositivo.Atual.Rpm;

    public IMapa3DLight? Mapa
    {
        get => mapa;
        set
        {
            mapa = value;
            Desenhar();
        }
    }

    public ICommand ZoomInCommand { get; }

    public ICommand ZoomOutCommand { get; }

    public ICommand CentralizarCommand { get; }

    public ICommand ComandoVoltar { get; }

    private int Produto => Math.Max(0, Array.IndexOf(Produtos, ProdutoSelecionado));

    private IEnumerable<LeituraFertil> Passada => dispositivo.Leituras.Take(dispositivo.Indice + 1);

    /// <summary>Takes the values of the chosen sensor and product along the pass, and redraws.</summary>
    public Task TaskAlterarSensor()
    {
        valores = [.. Passada.Select(l => Valor(l, SensorSelecionado))];
        foreach (var nome in new[] { nameof(Velocidade), nameof(DoseReal), nameof(ErroDose), nameof(Rpm) })
            Notificar(nome);
        return TaskAlterarLegenda();
    }

    /// <summary>Splits the values into the rows of the chosen kind of legend, and redraws.</summary>
    public Task TaskAlterarLegenda()
    {
        var (minimo, maximo) = (valores.DefaultIfEmpty().Min(), valores.DefaultIfEmpty().Max());
        double[] limites;
        if (LegendaSelecionada == StringsFertil.LegendaDesvioPadrao)
        {
            var media = valores.DefaultIfEmpty().Average();
            var desvio = Math.Sqrt(valores.DefaultIfEmpty().Average(v => (v - media) * (v - media)));
            limites = [minimo, .. new[] { media - desvio, media, media + desvio }.Where(l => l > minimo && l < maximo), maximo];
        }
        else
        {
            limites = [.. Enumerable.Range(0, 6).Select(i => minimo + (maximo - minimo) * i / 5)];
        }
        ItensLegenda = [.. limites.Zip(limites.Skip(1)).Select((faixa, i) =>
            new ItemLegendaMapa(ConfiguracaoProdutoDoses.CorDaDose(i, 0, limites.Length - 2), faixa.First, faixa.Second))];
        Notificar(nameof(ItensLegenda));
        Desenhar();
        return Task.CompletedTask;
    }

    private double Valor(LeituraFertil leitura, string sensor)
    {
        var real = leitura.DosesReais.ElementAtOrDefault(Produto);
        var alvo = dispositivo.Doses.ElementAtOrDefault(Produto);
        return sensor == StringsFertil.Velocidade ? leitura.Velocidade
            : sensor == StringsFertil.Rpm ? leitura.Rpm
            : sensor == StringsFertil.ErroDaDoseNormal ? (alvo == 0 ? 0 : 100 * (real - alvo) / alvo)
            : real;
    }

    private async Task Carregar()
    {
        Carregando = true;
        Notificar(nameof(Carregando));
        await Task.Yield();
        await TaskAlterarSensor();
        Carregando = false;
        Notificar(nameof(Carregando));
        if (dispositivo.Leituras.Select(l => (l.X, l.Y)).Distinct().Count() < 2)
            ShowPopupErro?.Invoke(this, (StringsFertil.Mapa, StringsFertil.MapaSemPassada));
    }

    /// <summary>Each step of the pass is a strip of the working width, in the colour of its value's legend row.</summary>
    private void Desenhar()
    {
        var pontos = Passada.Select(l => new Point(l.X, l.Y)).ToList();
        var faixas = pontos.Zip(pontos.Skip(1), (de, ate) => Faixa(de, ate, dispositivo.LarguraTrabalho / 2)).ToList();
        mapa?.ReceberMensagem(MensagemMapa3DLight.GetMensagemMapa(NomeMapas.MapaAreaAplicada, SensorSelecionado, [], 0, pontos, faixas, 2) with
        {
            Cores = [.. valores.Skip(1).Select(v => (ItensLegenda.FirstOrDefault(i => v <= i.ValorFinal) ?? ItensLegenda.LastOrDefault())?.Cor ?? default)],
        });
    }

    private static IReadOnlyList<Point> Faixa(Point de, Point ate, double meiaLargura)
    {
        var direcao = ate - de;
        var tamanho = Math.Max(Math.Sqrt(direcao.X * direcao.X + direcao.Y * direcao.Y), 1e-9);
        var lado = new Point(-direcao.Y / tamanho * meiaLargura, direcao.X / tamanho * meiaLargura);
        return [de + lado, ate + lado, ate - lado, de - lado];
    }
}
