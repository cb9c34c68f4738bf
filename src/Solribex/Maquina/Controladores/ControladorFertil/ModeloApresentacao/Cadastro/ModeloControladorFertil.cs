using System.ComponentModel;
using Solribex.Maquina.Dispositivos;
using Solribex.Mathematics.Model.TimeDate;

namespace Solribex.Maquina.Controladores.ControladorFertil.ModeloApresentacao.Cadastro;

/// <summary>
/// The fertilizer controller as the screens see it, refreshed from the devices at each reading.
/// A part that changes is replaced whole and announced, so a screen bound to its value sees it.
/// </summary>
public class ModeloControladorFertil : INotifyPropertyChanged
{
    private static readonly (string Nome, Func<ModeloControladorFertil, object> Ler)[] Partes =
    [
        (nameof(Configuracao), m => m.Configuracao), (nameof(DadosNavegacao), m => m.DadosNavegacao),
        (nameof(Indicadores), m => m.Indicadores), (nameof(StatusControlador), m => m.StatusControlador),
        (nameof(Produtos), m => m.Produtos), (nameof(TempoTotal), m => m.TempoTotal), (nameof(AreaAplicada), m => m.AreaAplicada),
    ];

    private readonly DispositivoFertil dispositivo;

    public ModeloControladorFertil(DispositivoFertil dispositivo)
    {
        this.dispositivo = dispositivo;
        Ler();
        dispositivo.Atualizado += () =>
        {
            var antes = Partes.Select(p => p.Ler(this)).ToList();
            Ler();
            foreach (var (parte, valor) in Partes.Zip(antes).Where(p => !Equals(p.First.Ler(this), p.Second)))
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(parte.Nome));
        };
    }

    public event PropertyChangedEventHandler? PropertyChanged;

    public ConfiguracaoFertil Configuracao { get; private set; } = null!;

    public DadosNavegacaoFertil DadosNavegacao { get; private set; } = null!;

    public IndicadoresFertil Indicadores { get; private set; } = null!;

    public StatusControladorFertil StatusControlador { get; private set; } = null!;

    public IReadOnlyList<ProdutoFertil> Produtos { get; private set; } = [];

    public float TempoTotal => Indicadores.TempoTotal;

    public float AreaAplicada => Indicadores.AreaAplicada;

    /// <summary>Sends a product's new target dose to the controller.</summary>
    public void DefinirDose(int produto, float dose) => dispositivo.DefinirDose(produto, dose);

    private void Ler()
    {
        var leitura = dispositivo.Atual;
        Configuracao = new ConfiguracaoFertil(leitura.VelocidadeMaxima);
        DadosNavegacao = new DadosNavegacaoFertil(leitura.Velocidade);
        Indicadores = new IndicadoresFertil(leitura.AreaAplicada, leitura.Rendimento, leitura.TempoTotal, leitura.AreaEstimada);
        StatusControlador = new StatusControladorFertil(dispositivo.AplicacaoAtiva, dispositivo.CorteAtivo,
            [.. dispositivo.Secoes], new TarefaFertil(new SolribexEpochDateTime(leitura.Data)));
        Produtos = [.. dispositivo.Doses.Select((alvo, i) => new ProdutoFertil(alvo, leitura.DosesReais.ElementAtOrDefault(i)))];
    }
}

public sealed record ConfiguracaoFertil(float VelocidadeMaxima);

/// <summary>Speed in km/h.</summary>
public sealed record DadosNavegacaoFertil(float Velocidade);

/// <summary>Applied and estimated area in ha, work rate in ha/h, total time in s.</summary>
public sealed record IndicadoresFertil(float AreaAplicada, float Rendimento, float TempoTotal, float AreaEstimada);

public sealed record TarefaFertil(SolribexEpochDateTime DataInicio);

public sealed record StatusControladorFertil(bool AplicacaoAtiva, bool CorteAtivo, IReadOnlyList<bool> Secoes, TarefaFertil Tarefa);

/// <summary>Target and applied dose of one product, in kg/ha.</summary>
public sealed record ProdutoFertil(float DoseAlvo, float DoseReal);
