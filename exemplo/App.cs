/*
 * Shows one screen of the module in a desktop window. Initialize sets the dark Fluent theme and
 * the module's styles. Once the framework is ready, the window is created and handed to the host,
 * the requested screen opens in it, and the device advances every second.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Styling;
using Avalonia.Threading;
using Avalonia.Themes.Fluent;
using Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao;

namespace Exemplo;

/// <summary>The host's application: the Fluent theme, the module's styles and one window.</summary>
public sealed class App(Host host, Type tela) : Application
{
    public override void Initialize()
    {
        RequestedThemeVariant = ThemeVariant.Dark;
        Styles.Add(new FluentTheme());
        Styles.Add(new StylesAplicativoFertil());
    }

    public override void OnFrameworkInitializationCompleted()
    {
        var janela = new Window { Width = 1280, Height = 800, Title = tela.Name };
        // The host needs the window before Abrir, because Host.Mostrar writes each opened screen
        // into Janela.Content.
        host.Janela = janela;
        host.Abrir(tela);
        // The devices report a new reading every second.
        DispatcherTimer.Run(() => { host.Dispositivo.Avancar(); return true; }, TimeSpan.FromSeconds(1));
        ((IClassicDesktopStyleApplicationLifetime)ApplicationLifetime!).MainWindow = janela;
        base.OnFrameworkInitializationCompleted();
    }
}
