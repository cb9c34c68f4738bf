using Avalonia.Controls;
using Avalonia.Threading;
using Avalonia.VisualTree;
using Microsoft.Extensions.DependencyInjection;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Apresentacao;
using Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.DependencyInversion;
using Solribex.Maquina.Dispositivos;

namespace FertilAplicativo.Tests;

/// <summary>The host's navigation, as the tests watch it.</summary>
internal sealed class Navegacao : INavegacao
{
    public List<(string Pagina, object? Parametro)> Abertas { get; } = [];

    public int Voltas { get; private set; }

    public void Abrir(string pagina, object? parametro = null) => Abertas.Add((pagina, parametro));

    public object? Resultado { get; private set; }

    public void Voltar() => Voltas++;

    public void Retornar(object? resultado)
    {
        Resultado = resultado;
        Voltar();
    }
}

/// <summary>Opens the module's screens as the host does.</summary>
internal static class Telas
{
    /// <summary>Resolves a registered screen, gives it its view model over the device and shows it.</summary>
    public static Control Abrir(string nome, DispositivoFertil dispositivo, Navegacao navegacao, object? parametro = null)
    {
        var registro = new FertilAplicativoApresentacaoContainerRegistration();
        var tipo = registro.Registrations.Select(r => r.Implementacao).First(t => t.Name == nome);
        var tela = (IApresentacao)registro.BuildServiceProvider().GetRequiredService(tipo);
        tela.Parametro = parametro;
        tela.Modelo = ActivatorUtilities.CreateInstance(new ServiceCollection().AddSingleton(dispositivo).AddSingleton<INavegacao>(navegacao).BuildServiceProvider(),
            tela.TipoModelo, parametro is null ? [] : [parametro]);
        new Window { Width = 1280, Height = 800, Content = tela }.Show();
        return (Control)tela;
    }

    /// <summary>Runs the UI's jobs until the condition holds, for at most a second.</summary>
    public static async Task Esperar(Func<bool> condicao)
    {
        for (var i = 0; i < 100 && !condicao(); i++)
        {
            await Task.Delay(10);
            Dispatcher.UIThread.RunJobs();
        }
    }

    public static T Parte<T>(Control tela, string nome) where T : Control =>
        tela.GetVisualDescendants().OfType<T>().Single(c => c.Name == nome);
}
