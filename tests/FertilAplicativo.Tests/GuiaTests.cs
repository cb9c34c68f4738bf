/*
 * Headless tests of the guidance screens. They cover the lightbar and line indicator following the
 * device, the lines-import popup, the right menu and map controls hiding one another, and the
 * applied area sent to the map. The device reads its lines, AB 1 and AB 2, from a temporary JSON
 * file and steps through two readings.
 */
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.Input;
using Avalonia.Threading;
using Avalonia.VisualTree;
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp;
using Solribex.Apresentacao.Graficos.Avalonia;
using Solribex.Apresentacao.Mapa3DLight.Avalonia;
using Solribex.Mapa.Mensagens.Mapas.Dados;
using Solribex.Maquina.Apresentacao.Avalonia.Componentes.Navegacao;
using Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.Components;
using Solribex.Maquina.Controladores.ControladorNavegacao.Apresentacao.Componentes;
using Solribex.Maquina.Dispositivos;
using Xunit;

namespace FertilAplicativo.Tests;

public sealed class GuiaTests
{
    private static DispositivoFertil Dispositivo()
    {
        // The same temporary file serves as both the lines file and the work file.
        var linhas = Path.GetTempFileName();
        File.WriteAllText(linhas, """{ "linhas": ["AB 1", "AB 2"] }""");
        return new()
        {
            AplicacaoAtiva = true,
            Secoes = [true, true],
            Doses = [150, 100, 50],
            ArquivoLinhas = linhas,
            ArquivoTrabalho = linhas,
            Leituras = [new(DistanciaGuia: 12, Y: 0), new(DistanciaGuia: -30, Linha: 1, Y: 20)],
        };
    }

    [AvaloniaTheory]
    [InlineData("ApresentacaoConfiguracaoHidraulico1PGuia")]
    [InlineData("ApresentacaoConfiguracaoPosicional2PGuia")]
    [InlineData("ApresentacaoConfiguracaoIsobusGuia")]
    public async Task Guidance_screen_follows_the_line_and_imports_the_lines_file(string nome)
    {
        var dispositivo = Dispositivo();
        var tela = Telas.Abrir(nome, dispositivo, new Navegacao());
        var barra = tela.GetVisualDescendants().OfType<LightbarUI>().Single();
        var indicadores = tela.GetVisualDescendants().OfType<IndicadoresNavegacaoFertil>().Single();
        Assert.Equal(12, barra.Distance);
        // No line name is shown until the lines are imported.
        Assert.Equal("", indicadores.Valor3);

        var popup = Telas.Parte<DialogHost>(tela, "PART_ImportarArquivosPopUp");
        Telas.Parte<MenuNavegacaoFertil>(tela, "PART_botaoSuperior").ComandoImportarShp.Execute(null);
        popup.UpdateLayout();
        var mais = popup.GetVisualDescendants().OfType<VStatusButton>().ToList();
        var botoes = popup.GetVisualDescendants().OfType<VButton>().ToList();
        var carregar = botoes.Single(b => b.VText == "Carregar");
        // Carregar and the first button start disabled and become enabled once a file entry is
        // checked. The first button clears the choice, which disables Carregar again, and checking
        // the second entry enables it once more.
        Assert.False(carregar.IsEnabled);
        Assert.False(botoes[0].IsEnabled);

        mais[0].Command!.Execute(null);
        Assert.True(mais[0].VIsChecked);
        Assert.True(botoes[0].IsEnabled);
        Assert.True(carregar.IsEnabled);
        botoes[0].Command!.Execute(null);
        Assert.False(carregar.IsEnabled);
        mais[1].Command!.Execute(null);
        Assert.True(carregar.IsEnabled);
        botoes.Single(b => b.VText == "Fechar").Command!.Execute(null);
        Assert.False(popup.IsOpen);

        popup.OpenDialogCommand.Execute(null);
        mais[0].Command!.Execute(null);
        carregar.Command!.Execute(null);
        await Telas.Esperar(() => !popup.IsOpen);
        Assert.False(popup.IsOpen);
        Assert.Equal("AB 1", indicadores.Valor3);
        Assert.True(tela.GetVisualDescendants().OfType<MenuDireitaGuia>().Single().MenuDireitaEnabled);

        dispositivo.Avancar();
        Dispatcher.UIThread.RunJobs();
        Assert.Equal(-30, barra.Distance);
        Assert.Equal("AB 2", indicadores.Valor3);
    }

    [AvaloniaFact]
    public void Right_menu_map_control_and_map_hide_one_another()
    {
        var tela = Telas.Abrir("ApresentacaoConfiguracaoPosicional3PGuia", Dispositivo(), new Navegacao());
        var menu = Telas.Parte<MenuDireitaGuia>(tela, "PART_barraDireita");
        var controleMapa = Telas.Parte<ControleMapa>(tela, "PART_cortroleMapa");
        var secoes = Telas.Parte<ControleSecoes>(tela, "PART_controleSecoes");

        // Opening the right menu hides the cut button, and opening the realign menu hides the
        // sections control.
        menu.MenuDireitaVisible = true;
        Assert.False(Telas.Parte<VStatusButton>(tela, "PART_botaoCorte").IsEffectivelyVisible);
        menu.MenuRealinharVisible = true;
        Assert.False(secoes.IsVisible);
        // Expanding the map control closes the realign menu once queued UI work runs, and
        // reopening the realign menu collapses the map control.
        controleMapa.IsExpanded = true;
        Dispatcher.UIThread.RunJobs();
        Assert.False(menu.MenuRealinharVisible);
        menu.MenuRealinharVisible = true;
        Assert.False(controleMapa.IsExpanded);

        // A tap on the map closes the right menu.
        Telas.Parte<Mapa3DLightComponent>(tela, "PART_Mapa3DLightComponent")
            .RaiseEvent(new TappedEventArgs(InputElement.TappedEvent, null!));
        Assert.False(menu.MenuDireitaVisible);
    }

    [AvaloniaFact]
    public void Two_product_guidance_screen_sends_the_applied_area_to_the_map()
    {
        var dispositivo = Dispositivo();
        var tela = Telas.Abrir("ApresentacaoConfiguracaoHidraulico2PGuia", dispositivo, new Navegacao());
        var mapa = Telas.Parte<Mapa3DLightComponent>(tela, "PART_Mapa3DLightComponent");
        dispositivo.Avancar();
        Dispatcher.UIThread.RunJobs();

        // Two-product screens send both the main and the auxiliary applied-area layers. The main
        // layer has one polygon and the points (0, 0) and (0, 20), matching the two readings' Y
        // values.
        Assert.Equal([NomeMapas.MapaAreaAplicada, NomeMapas.MapaAreaAplicadaAreaAplicadaAuxiliar], mapa.Mensagens.Keys.Order());
        var principal = mapa.Mensagens[NomeMapas.MapaAreaAplicada];
        Assert.Equal([new Avalonia.Point(0, 0), new Avalonia.Point(0, 20)], principal.Pontos);
        Assert.Single(principal.Poligonos);
    }
}
