// Stand-in for the devices (fertilizer controller and GPS): reads what they would report from a
// JSON readings file that the user names at the start (format in the README), steps through its
// readings and takes the screens' commands, which the next reading reflects.
using System.Text.Json;
using System.Text.Json.Serialization;
using Solribex.Maquina.Mensagens.ModuloControlador.Alarmes.Dados;

namespace Solribex.Maquina.Dispositivos;

public sealed class DispositivoFertil
{
    private static readonly JsonSerializerOptions Opcoes = new(JsonSerializerDefaults.Web)
    {
        Converters = { new JsonStringEnumConverter() },
    };

    public List<Alarme> Alarmes { get; init; } = [];

    public IReadOnlyList<LeituraFertil> Leituras { get; init; } = [new()];

    public bool AplicacaoAtiva { get; set; }

    public bool CorteAtivo { get; set; }

    public List<bool> Secoes { get; init; } = [];

    /// <summary>Target dose of each product, in kg/ha.</summary>
    public List<float> Doses { get; init; } = [];

    /// <summary>Distance that one light of the lightbar stands for, in cm.</summary>
    public float DistanciaEntrePontosBarraDeLuz { get; init; } = 10;

    /// <summary>The prescription: each product's zones, with their dose in kg/ha and corners in m.</summary>
    public IReadOnlyList<PrescricaoProduto> Prescricao { get; init; } = [];

    /// <summary>A shapefile of prescribed zones (a numeric attribute holds each zone's dose), beside the readings file.</summary>
    public string? ArquivoShape { get; init; }

    /// <summary>Working width of the machine, in m.</summary>
    public float LarguraTrabalho { get; init; } = 12;

    /// <summary>The guidance-lines file and the work file offered for import, beside the readings file.</summary>
    public string? ArquivoLinhas { get; init; }

    public string? ArquivoTrabalho { get; init; }

    /// <summary>The folder of the readings file.</summary>
    public string Pasta { get; private set; } = "";

    /// <summary>The reading the devices report now.</summary>
    public LeituraFertil Atual => Leituras[Indice];

    public int Indice { get; private set; }

    /// <summary>Raised after each new reading, commands included.</summary>
    public event Action? Atualizado;

    /// <summary>Moves on to the next reading; the last one stays.</summary>
    public void Avancar()
    {
        if (Indice < Leituras.Count - 1)
        {
            Indice++;
            Alarmes.AddRange(Atual.Alarmes);
        }
        Atualizado?.Invoke();
    }

    public void AlternarAplicacao() => AplicacaoAtiva = !AplicacaoAtiva;

    public void AlternarCorte() => CorteAtivo = !CorteAtivo;

    public void AlternarSecao(int secao) => Secoes[secao] = !Secoes[secao];

    public void DefinirDose(int produto, float dose) => Doses[produto] = dose;

    /// <summary>Reads the file; a missing or malformed file throws with its reason.</summary>
    public static DispositivoFertil Carregar(string caminho)
    {
        var dispositivo = JsonSerializer.Deserialize<DispositivoFertil>(File.ReadAllText(caminho), Opcoes)
            ?? throw new InvalidDataException($"{caminho}: vazio");
        dispositivo.Pasta = Path.GetDirectoryName(Path.GetFullPath(caminho))!;
        return dispositivo;
    }

    /// <summary>Where a file that the readings file names lies.</summary>
    public string? Caminho(string? arquivo) => arquivo is null ? null : Path.Combine(Pasta, arquivo);
}

/// <summary>
/// One reading of the devices: speed in km/h, areas in ha, rate in ha/h, time in s, distance to
/// the guidance line in cm, the index of the line followed, the position (X east, Y north) in m
/// and the spreader's RPM.
/// </summary>
public sealed record LeituraFertil(
    float Velocidade = 0,
    float VelocidadeMaxima = 0,
    float AreaAplicada = 0,
    float Rendimento = 0,
    float TempoTotal = 0,
    DateTime Data = default,
    IReadOnlyList<float>? DosesReais = null,
    IReadOnlyList<Alarme>? Alarmes = null,
    float DistanciaGuia = 0,
    int Linha = 0,
    float AreaEstimada = 0,
    float X = 0,
    float Y = 0,
    float Rpm = 0)
{
    public IReadOnlyList<float> DosesReais { get; init; } = DosesReais ?? [];

    public IReadOnlyList<Alarme> Alarmes { get; init; } = Alarmes ?? [];
}

public sealed record PrescricaoProduto(string Produto, IReadOnlyList<ZonaPrescricao> Zonas);

/// <summary>A zone of a prescription: its dose and its corners as [x, y] pairs.</summary>
public sealed record ZonaPrescricao(float Dose, IReadOnlyList<float[]> Pontos);
