using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.Threading;
using Avalonia.VisualTree;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloFertil.TiposControlador;
using Solribex.Maquina.Dispositivos;
using Xunit;

namespace FertilAplicativo.Tests;

public sealed class MapasTests
{
    [AvaloniaFact]
    public void Report_shows_the_figures_of_the_readings_for_the_controller_type()
    {
        var dispositivo = new DispositivoFertil
        {
            Doses = [150, 100, 50],
            Leituras = [new(AreaAplicada: 1.5f, Rendimento: 4, DosesReais: [149, 99, 49]), new(AreaAplicada: 2.25f, DosesReais: [151, 101, 51])],
        };
        var tela = Telas.Abrir("ApresentacaoRelatorioTrabalho", dispositivo, new Navegacao(), new IdentidadeTipoControladorFertil(2));
        string Textos() => string.Join("|", tela.GetVisualDescendants().OfType<TextBlock>().Select(t => t.Inlines?.Count > 0 ? string.Concat(t.Inlines.OfType<Avalonia.Controls.Documents.Run>().Select(r => r.Text)) : t.Text));
        Assert.Contains($"{1.5:F2} ha", Textos());
        Assert.Equal(2, tela.GetVisualDescendants().OfType<ItemsControl>().Single().ItemCount);

        dispositivo.Avancar();
        Dispatcher.UIThread.RunJobs();
        Assert.Contains($"{2.25:F2} ha", Textos());
        Assert.Contains($"{151f:F1} kg/ha", Textos());
    }
}
