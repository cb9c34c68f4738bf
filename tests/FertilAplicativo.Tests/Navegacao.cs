using Solribex.Maquina.Apresentacao;

namespace FertilAplicativo.Tests;

/// <summary>The host's navigation, as the tests watch it.</summary>
internal sealed class Navegacao : INavegacao
{
    public List<(string Pagina, object? Parametro)> Abertas { get; } = [];

    public int Voltas { get; private set; }

    public void Abrir(string pagina, object? parametro = null) => Abertas.Add((pagina, parametro));

    public void Voltar() => Voltas++;
}
