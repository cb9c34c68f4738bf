/*
 * Headless tests for the module's work screens, each opened through Telas.Abrir over a two-reading
 * device, with its view model cast to ComandosFertilizacaoBasica. The tests drive buttons, section
 * controls, dose editors, panels and the top menu. They then advance the device to its second
 * reading and check that indicators, section states, doses, alarms, panel visibility and
 * navigation follow it. RunJobs after each change applies queued UI updates before the asserts.
 */
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.LogicalTree;
using Avalonia.Threading;
using Avalonia.VisualTree;
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Maquina.Apresentacao.Avalonia.Componentes.Navegacao;
using Solribex.Maquina.Apresentacao.Avalonia.Paginas;
using Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao;
using Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.Components;
using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao.Base;
using Solribex.Maquina.Controladores.ControladorFertil.Apresentacao.Componentes;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloFertil.TiposControlador;
using Solribex.Maquina.Dispositivos;
using Solribex.Maquina.Mensagens.ModuloControlador.Alarmes.Dados;
using Xunit;

namespace FertilAplicativo.Tests;

public sealed class TrabalhoTests
{
    /// <summary>
    /// Each test builds a fresh device so edits don't leak between tests. Area, yield, time and the
    /// "Nivel baixo" alarm exist only in the second reading, so they appear only after Avancar.
    /// </summary>
    private static DispositivoFertil Dispositivo() => new()
    {
        AplicacaoAtiva = true,
        Secoes = [true, true, true],
        Doses = [150, 100, 50],
        Leituras =
        [
            new(Velocidade: 8, VelocidadeMaxima: 20, DosesReais: [149, 99, 49]),
            new(Velocidade: 9, VelocidadeMaxima: 20, AreaAplicada: 1.25f, Rendimento: 4, TempoTotal: 60, DosesReais: [151, 101, 51],
                Alarmes: [new Alarme("Nivel baixo", "Sensor", PrioridadeAlarme.Alarme, DateTime.UtcNow, true)]),
        ],
    };

    /// <summary>
    /// The cast throws if a screen's view model is not a ComandosFertilizacaoBasica.
    /// </summary>
    private static (Control Tela, ComandosFertilizacaoBasica Modelo) Abrir(string nome, DispositivoFertil dispositivo, Navegacao navegacao)
    {
        var tela = Telas.Abrir(nome, dispositivo, navegacao);
        return (tela, (ComandosFertilizacaoBasica)tela.DataContext!);
    }

    [AvaloniaTheory]
    [InlineData("ApresentacaoConfiguracaoHidraulico1P")]
    [InlineData("ApresentacaoConfiguracaoPosicional2P")]
    [InlineData("ApresentacaoConfiguracaoIsobus")]
    public void Work_screen_follows_the_readings_and_sends_its_commands(string nome)
    {
        var dispositivo = Dispositivo();
        var navegacao = new Navegacao();
        var (tela, modelo) = Abrir(nome, dispositivo, navegacao);
        var indicadores = tela.GetVisualDescendants().OfType<IndicadoresNavegacao>().Single();
        // The first reading has no area, so the indicator starts at 0.
        Assert.Equal($"{0f:F2} ha", indicadores.Valor2);

        var corte = Telas.Parte<VStatusButton>(tela, "PART_botaoCorte");
        // The cut command and the first section's button both reach the device at once. The cut
        // button stays unchecked until the next reading reports the cut.
        corte.Command!.Execute(null);
        var secao = tela.GetVisualDescendants().OfType<ControleSecoes>().Single().GetVisualDescendants().OfType<Button>().First();
        secao.Command!.Execute(secao.CommandParameter);
        Assert.True(dispositivo.CorteAtivo);
        Assert.False(corte.VIsChecked);

        dispositivo.Avancar();
        Dispatcher.UIThread.RunJobs();
        Assert.Equal($"{1.25f:F2} ha", indicadores.Valor2);
        Assert.Equal(9, tela.GetVisualDescendants().OfType<Solribex.Apresentacao.Avalonia.Velocimetros.BarGraphicSpeedometer>().Single().Speed);
        Assert.True(corte.VIsChecked);
        // The first section is off because the section button toggled it earlier.
        Assert.Equal([false, true, true], modelo.ModeloControlador.StatusControlador.Secoes);
        Assert.Contains(modelo.Alarmes, a => a.Descricao == "Nivel baixo");

        var menu = Telas.Parte<MenuNavegacaoFertil>(tela, "PART_botaoSuperior");
        menu.ComandoAlarme.Execute(null);
        menu.ComandoTanque.Execute(null);
        menu.ComandoVoltar.Execute(null);
        // The alarm and tank commands open their pages in the order called, and back counts one
        // return.
        Assert.Equal(["ApresentacaoListaDeAlarmes", "Tanque"], navegacao.Abertas.Select(a => a.Pagina));
        Assert.Equal(1, navegacao.Voltas);
    }

    [AvaloniaFact]
    public void Dose_edits_reach_the_device_and_the_next_reading()
    {
        var dispositivo = Dispositivo();
        var navegacao = new Navegacao();
        var (tela, modelo) = Abrir("ApresentacaoConfiguracaoHidraulico3P", dispositivo, navegacao);
        var alvos = Telas.Parte<InfoDoseFertil3P>(tela, "PART_panelDose").GetLogicalDescendants().OfType<NumericUpDown>().ToList();
        // The three dose editors show the device's targets as decimals.
        Assert.Equal([150m, 100m, 50m], alvos.Select(a => a.Value));

        // An edit through the control and one through the view-model property both reach the
        // device. After Avancar, both the model and the control show the new values.
        alvos[1].Value = 120;
        modelo.DoseProduto3 = 60;
        Assert.Equal([150f, 120f, 60f], dispositivo.Doses);
        dispositivo.Avancar();
        Assert.Equal(120, modelo.DoseProduto2);
        Assert.Equal(60m, alvos[2].Value);

        modelo.ComandoDose.Execute(null);
        // This screen passes controller type 3 to the theoretical-dose page.
        Assert.Equal(("ApresentacaoDoseTeorica", (object?)new IdentidadeTipoControladorFertil(3)), navegacao.Abertas.Single());
    }

    [AvaloniaFact]
    public void Panels_hide_what_they_cover_and_show_once_their_figures_are_above_zero()
    {
        var dispositivo = Dispositivo();
        var (tela, _) = Abrir("ApresentacaoConfiguracaoPosicional3P", dispositivo, new Navegacao());
        var tempo = Telas.Parte<InfoTempoFertil>(tela, "PART_panelTempo");
        var dose = Telas.Parte<InfoDoseFertil3P>(tela, "PART_panelDose");
        Assert.Single(Telas.Parte<Panel>(tela, "PART_alarmeModalPopupPage").Children.OfType<AlarmeModalPopupPage>());
        Assert.Single(Telas.Parte<Panel>(tela, "PART_alertMessagePopupPage").Children.OfType<AlertMessagePopupPage>());

        // Expanding the time panel hides the dose panel and the alarm button, and collapsing it
        // brings them back.
        tempo.IsExpanded = true;
        Dispatcher.UIThread.RunJobs();
        Assert.False(dose.IsVisible);
        Assert.False(Telas.Parte<VButton>(tela, "PART_panelAlarme").IsVisible);
        tempo.IsExpanded = false;
        Dispatcher.UIThread.RunJobs();
        Assert.True(dose.IsVisible);

        // Expanding the status panel hides the cut button, and expanding the map control hides the
        // section controls.
        Telas.Parte<InfoControladorStatus>(tela, "PART_panelStatus").IsExpanded = true;
        Dispatcher.UIThread.RunJobs();
        Assert.False(Telas.Parte<VStatusButton>(tela, "PART_botaoCorte").IsVisible);
        Telas.Parte<ControleMapa>(tela, "PART_cortroleMapa").IsExpanded = true;
        Dispatcher.UIThread.RunJobs();
        Assert.False(Telas.Parte<ControleSecoes>(tela, "PART_controleSecoes").IsVisible);

        // Both panels are hidden by hand. The next reading, with time and area above zero, makes
        // them visible again.
        dose.IsVisible = tempo.IsVisible = false;
        dispositivo.Avancar();
        Assert.True(tempo.IsVisible);
        Assert.True(dose.IsVisible);
    }

    [AvaloniaFact]
    public async Task Menu_closes_itself_ten_seconds_after_it_opens()
    {
        var (tela, _) = Abrir("ApresentacaoConfiguracaoHidraulico2P", Dispositivo(), new Navegacao());
        var menu = Telas.Parte<MenuNavegacaoFertil>(tela, "PART_botaoSuperior");
        menu.IsExpanded = true;
        // Checks that the menu is still open at 9 seconds and closed by 10.5, so this test takes
        // more than ten seconds of real time.
        await Task.Delay(TimeSpan.FromSeconds(9));
        Dispatcher.UIThread.RunJobs();
        Assert.True(menu.IsExpanded);
        await Task.Delay(TimeSpan.FromSeconds(1.5));
        Dispatcher.UIThread.RunJobs();
        Assert.False(menu.IsExpanded);
    }
}
