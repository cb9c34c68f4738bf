using Avalonia;
using Avalonia.Headless;
using Avalonia.Themes.Fluent;
using Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao;

[assembly: AvaloniaTestApplication(typeof(FertilAplicativo.Tests.TestApp))]

// The headless platform starts once, on the first test's thread; tests running side by side race
// to start it, so they run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace FertilAplicativo.Tests;

/// <summary>The host's part, headless: the Fluent theme and the module's styles.</summary>
public sealed class TestApp : Application
{
    public static AppBuilder BuildAvaloniaApp() =>
        AppBuilder.Configure<TestApp>().UseHeadless(new AvaloniaHeadlessPlatformOptions());

    public override void Initialize()
    {
        Styles.Add(new FluentTheme());
        Styles.Add(new StylesAplicativoFertil());
    }
}
