using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Themes.Fluent;
using Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao;

namespace Exemplo;

/// <summary>The host's application: the Fluent theme, the module's styles and one window.</summary>
public sealed class App(Host host, Type tela) : Application
{
    public override void Initialize()
    {
        Styles.Add(new FluentTheme());
        Styles.Add(new StylesAplicativoFertil());
    }

    public override void OnFrameworkInitializationCompleted()
    {
        var janela = new Window { Width = 1280, Height = 800, Title = tela.Name };
        host.Janela = janela;
        host.Abrir(tela);
        ((IClassicDesktopStyleApplicationLifetime)ApplicationLifetime!).MainWindow = janela;
        base.OnFrameworkInitializationCompleted();
    }
}
