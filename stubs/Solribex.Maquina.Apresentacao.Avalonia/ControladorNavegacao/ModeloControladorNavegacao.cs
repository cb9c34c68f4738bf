// Stand-in: the guidance controller's model of the applied area: the track that the readings'
// positions draw and, where application was on, a strip of the working width along it. The command
// hands the map messages built from it to the maps shown.
using Avalonia;
using Solribex.Apresentacao.Mapa3DLight.Avalonia;
using Solribex.Mapa.Mensagens;
using Solribex.Maquina.Dispositivos;

namespace Solribex.Maquina.Controladores.ControladorNavegacao.ModeloApresentacao.Cadastro;

public abstract class ModeloControladorNavegacao
{
    private readonly List<Point> pontos = [];
    private readonly List<IReadOnlyList<Point>> poligonos = [];

    protected ModeloControladorNavegacao(DispositivoFertil dispositivo)
    {
        FertilizacaoBasica = new FertilizacaoBasicaNavegacao(new DadosAreaAplicada(pontos));
        DadosSetoresAreasAplicadas = new DadosSetoresAreasAplicadas(poligonos, poligonos);
        Ler(dispositivo);
        dispositivo.Atualizado += () => Ler(dispositivo);
    }

    public FertilizacaoBasicaNavegacao FertilizacaoBasica { get; }

    public DadosSetoresAreasAplicadas DadosSetoresAreasAplicadas { get; }

    /// <summary>Raised when the applied area has grown.</summary>
    public event Action? AreaAplicadaAlterada;

    private void Ler(DispositivoFertil dispositivo)
    {
        var ponto = new Point(dispositivo.Atual.X, dispositivo.Atual.Y);
        if (pontos.Count > 0 && pontos[^1] == ponto)
            return;
        if (pontos.Count > 0 && dispositivo.AplicacaoAtiva)
            poligonos.Add(Faixa(pontos[^1], ponto, dispositivo.LarguraTrabalho / 2));
        pontos.Add(ponto);
        AreaAplicadaAlterada?.Invoke();
    }

    private static Point[] Faixa(Point de, Point ate, double meiaLargura)
    {
        var direcao = ate - de;
        var tamanho = Math.Max(Math.Sqrt(direcao.X * direcao.X + direcao.Y * direcao.Y), 1e-9);
        var lado = new Point(-direcao.Y / tamanho * meiaLargura, direcao.X / tamanho * meiaLargura);
        return [de + lado, ate + lado, ate - lado, de - lado];
    }
}

public sealed record FertilizacaoBasicaNavegacao(DadosAreaAplicada DadosAreaAplicada);

/// <summary>The track of the applied-area maps; both draw the same area.</summary>
public sealed record DadosAreaAplicada(IReadOnlyList<Point> Pontos)
{
    public string FuncaoMapa => "AreaAplicada";

    public string FuncaoMapaAuxiliar => "AreaAplicadaAuxiliar";

    public IReadOnlyList<float> ArgumentosLinha => [];

    public IReadOnlyList<float> ArgumentosLinhaAuxiliar => [];

    public int IdLinha => 0;

    public int IdLinhaAuxiliar => 1;
}

public sealed record DadosSetoresAreasAplicadas(IReadOnlyList<IReadOnlyList<Point>> Poligonos, IReadOnlyList<IReadOnlyList<Point>> PoligonosAuxiliar);

public sealed class CommandEnviarMapaModeloControladorNavegacao
{
    public static CommandEnviarMapaModeloControladorNavegacao Default { get; } = new();

    public Task ReceberMensagemAsync(MensagemMapa3DLight mensagem)
    {
        foreach (var mapa in Mapa3DLightComponent.Abertos)
            mapa.ReceberMensagem(mensagem);
        return Task.CompletedTask;
    }
}
