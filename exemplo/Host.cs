using Avalonia.Controls;
using Microsoft.Extensions.DependencyInjection;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Apresentacao;
using Solribex.Maquina.Dispositivos;

namespace Exemplo;

/// <summary>
/// The host's navigation: resolves a screen from the module's container, gives it its view model
/// over the device stand-in and shows it; Voltar returns to the screen before it.
/// </summary>
public sealed class Host(IServiceProvider telas, DispositivoFertil dispositivo) : INavegacao
{
    private readonly Stack<Control> historico = new();

    public Window? Janela { get; set; }

    public DispositivoFertil Dispositivo => dispositivo;

    public void Abrir(Type tela, object? parametro = null)
    {
        var apresentacao = (IApresentacao)telas.GetRequiredService(tela);
        apresentacao.Parametro = parametro;
        apresentacao.Modelo = ActivatorUtilities.CreateInstance(new Servicos(this, dispositivo), apresentacao.TipoModelo, parametro is null ? [] : [parametro]);
        Mostrar((Control)apresentacao);
    }

    /// <summary>A screen of the module by its class name; any other page is the shell's, which this host names.</summary>
    public void Abrir(string pagina, object? parametro = null)
    {
        if (Telas.FirstOrDefault(t => t.Name == pagina) is { } tela)
        {
            Abrir(tela, parametro);
            return;
        }
        var voltar = new Button { Content = "Voltar" };
        voltar.Click += (_, _) => Voltar();
        Mostrar(new StackPanel { Margin = new Avalonia.Thickness(40), Spacing = 20, Children = { new TextBlock { Text = $"Página do terminal: {pagina}", FontSize = 32 }, voltar } });
    }

    /// <summary>The screens that the module registers.</summary>
    public IEnumerable<Type> Telas { get; init; } = [];

    private void Mostrar(Control tela)
    {
        historico.Push(tela);
        Janela!.Content = tela;
    }

    /// <summary>The result that the last screen closed with.</summary>
    public object? Resultado { get; private set; }

    public void Retornar(object? resultado)
    {
        Resultado = resultado;
        Console.WriteLine($"resultado: {resultado}");
        Voltar();
    }

    public void Voltar()
    {
        historico.Pop();
        if (historico.Count == 0)
        {
            Janela!.Close();
            return;
        }
        Janela!.Content = historico.Peek();
    }

    /// <summary>What the view models are built from.</summary>
    private sealed class Servicos(Host host, DispositivoFertil dispositivo) : IServiceProvider
    {
        public object? GetService(Type tipo) =>
            tipo == typeof(INavegacao) ? host : tipo == typeof(DispositivoFertil) ? dispositivo : null;
    }
}
