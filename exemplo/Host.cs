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

    public void Abrir(Type tela, object? parametro = null)
    {
        var apresentacao = (IApresentacao)telas.GetRequiredService(tela);
        apresentacao.Parametro = parametro;
        apresentacao.Modelo = ActivatorUtilities.CreateInstance(new Servicos(this, dispositivo), apresentacao.TipoModelo);
        historico.Push((Control)apresentacao);
        Janela!.Content = historico.Peek();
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
