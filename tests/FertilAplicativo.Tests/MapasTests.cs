/*
 * Headless Avalonia tests for the module's report and map screens. Each test builds a fake
 * DispositivoFertil, product zones or a shapefile, then opens the screen by its registered name
 * through Telas.Abrir with a recording Navegacao. The checks read the visual tree and the view
 * model: shown text, map polygons and colours, legend ranges, zoom, and the result handed back on
 * Voltar. Where the device moves to its next reading or the screen fills in later,
 * Dispatcher.UIThread.RunJobs, Task.Delay or Telas.Esperar lets queued UI work finish before the
 * asserts run.
 */
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.Threading;
using Avalonia.VisualTree;
using Solribex.Apresentacao.Mapa3DLight.Avalonia;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloFertil.TiposControlador;
using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao;
using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao.Base;
using Solribex.Maquina.Dispositivos;
using Xunit;

namespace FertilAplicativo.Tests;

public sealed class MapasTests
{
    [AvaloniaFact]
    public void Report_shows_the_figures_of_the_readings_for_the_controller_type()
    {
        // The device has three target doses and two readings; the screen shows the first reading
        // when it opens, and Avancar moves it to the second.
        var dispositivo = new DispositivoFertil
        {
            Doses = [150, 100, 50],
            Leituras = [new(AreaAplicada: 1.5f, Rendimento: 4, DosesReais: [149, 99, 49]), new(AreaAplicada: 2.25f, DosesReais: [151, 101, 51])],
        };
        // Telas.Abrir hands the controller-type value to the screen and also passes it as the view
        // model's constructor argument.
        var tela = Telas.Abrir("ApresentacaoRelatorioTrabalho", dispositivo, new Navegacao(), new IdentidadeTipoControladorFertil(2));
        // Joins the text of every TextBlock with "|", concatenating the Run texts when a block is
        // built from Inlines, so blocks composed of runs are read as well.
        string Textos() => string.Join("|", tela.GetVisualDescendants().OfType<TextBlock>().Select(t => t.Inlines?.Count > 0 ? string.Concat(t.Inlines.OfType<Avalonia.Controls.Documents.Run>().Select(r => r.Text)) : t.Text));
        // The expected text is formatted with the current culture, as the screen's own text is, so
        // the decimal separator matches on any machine.
        Assert.Contains($"{1.5:F2} ha", Textos());
        Assert.Equal(2, tela.GetVisualDescendants().OfType<ItemsControl>().Single().ItemCount);

        dispositivo.Avancar();
        // Runs pending dispatcher jobs so the screen's response to the new reading is applied
        // before the text is read again.
        Dispatcher.UIThread.RunJobs();
        Assert.Contains($"{2.25:F2} ha", Textos());
        // 151 is the first product's real dose in the second reading, shown with one decimal.
        Assert.Contains($"{151f:F1} kg/ha", Textos());
    }

    [AvaloniaFact]
    public void Prescribed_dose_map_draws_the_zones_with_their_legend_and_zooms()
    {
        // Each zone is a 100 by 100 square starting at x, so the four zones lie side by side and
        // all have the same area.
        ZonaDose Zona(float dose, double x) => new(dose, [new(x, 0), new(x + 100, 0), new(x + 100, 100), new(x, 100)]);
        // Only the first product has zones; the screen is expected to show that product, Ureia.
        ConfiguracaoProdutoDoses[] produtos = [new("Ureia", [Zona(100, 0), Zona(100, 100), Zona(200, 200), Zona(190, 300)]), new("KCl", [])];
        var tela = Telas.Abrir("ApresentacaoMapaDoseTeorica", new DispositivoFertil(), new Navegacao(), produtos);
        var modelo = (ModeloApresentacaoMapaDoseTeorica)tela.DataContext!;

        Assert.Equal("Ureia", modelo.Produto);
        // The four doses fall into two ranges, 100 to 100 and 190 to 200. Each range holds two of
        // the four equal squares, which gives 2 and 50 percent.
        Assert.Equal([("100 - 100", 2.0, 50.0), ("190 - 200", 2.0, 50.0)], modelo.Itens.Select(i => (i.TextoFaixa, i.Valor, i.Porcentagem)));
        // (100 + 100 + 200 + 190) / 4 = 147.5. Weighting by area gives the same figure because the
        // zones are the same size.
        Assert.Equal(147.5f, modelo.Dose);
        var mapa = tela.GetVisualDescendants().OfType<Mapa3DLightComponent>().Single();
        // There is one map message with one polygon per zone. The two 100 zones share a colour,
        // and the 200 zone gets a different one.
        var mensagem = Assert.Single(mapa.Mensagens.Values);
        Assert.Equal(4, mensagem.Poligonos.Count);
        Assert.Equal(mensagem.Cores![0], mensagem.Cores[1]);
        Assert.NotEqual(mensagem.Cores[0], mensagem.Cores[2]);

        // Zooming in raises the scale from 1 to 1.25, and centring the view brings it back to 1.
        modelo.ComandoZoomIn.Execute(null);
        Assert.Equal(1.25, mapa.Escala);
        modelo.ComandoCentralizarView.Execute(null);
        Assert.Equal(1, mapa.Escala);
    }

    [AvaloniaFact]
    public async Task Shape_map_reads_the_shapefile_steps_its_values_and_returns_the_application()
    {
        // Writes three polygon features to a fresh temporary folder, each 10 units wide along x,
        // with NOME Z0 to Z2 and DOSE 150, 100 and 150.
        var arquivo = Path.Combine(Directory.CreateTempSubdirectory().FullName, "zonas.shp");
        var fabrica = new NetTopologySuite.Geometries.GeometryFactory();
        NetTopologySuite.IO.Esri.Shapefile.WriteAllFeatures([.. new[] { 150.0, 100, 150 }.Select((dose, i) => (NetTopologySuite.Features.IFeature)new NetTopologySuite.Features.Feature(
            fabrica.CreatePolygon([new(i * 10, 0), new(i * 10 + 10, 0), new(i * 10 + 10, 10), new(i * 10, 0)]),
            new NetTopologySuite.Features.AttributesTable { { "NOME", $"Z{i}" }, { "DOSE", dose } }))], arquivo);
        var navegacao = new Navegacao();
        // The product has no zones, only the shapefile path. Its target of 120 in the
        // custom-product list comes from the device's dose.
        var tela = Telas.Abrir("ApresentacaoMapaShape", new DispositivoFertil { Doses = [120] }, navegacao, new[] { new ConfiguracaoProdutoDoses("Ureia", [], arquivo) });
        var modelo = (ModeloApresentacaoMapaShape)tela.DataContext!;
        // ValorAplicacao shows "-" until the file is read. Esperar polls for at most a second.
        await Telas.Esperar(() => modelo.ValorAplicacao != "-");
        var mapa = tela.GetVisualDescendants().OfType<Mapa3DLightComponent>().Single();

        // The asserts step through the two distinct doses, 100 then 150. Anterior stays at 100
        // from the start, and two Proximo calls end at 150.
        Assert.Equal($"{100f:F1}", modelo.ValorAplicacao);
        Assert.Equal(("Ureia", 120f), modelo.ProdutosPersonalizados.Select(p => (p.Nome, p.Alvo)).Single());
        Assert.Equal(3, mapa.Mensagens.Values.Single().Poligonos.Count);
        // Two distinct doses give two colours across the three polygons.
        Assert.Equal(2, mapa.Mensagens.Values.Single().Cores!.Distinct().Count());
        modelo.Anterior.Execute(null);
        Assert.Equal($"{100f:F1}", modelo.ValorAplicacao);
        modelo.Proximo.Execute(null);
        modelo.Proximo.Execute(null);
        Assert.Equal($"{150f:F1}", modelo.ValorAplicacao);

        // In single-application mode every polygon has one colour. Voltar then returns the chosen
        // value, while spatial mode returns the file name.
        modelo.ShowAplicacaoSingular.Execute(null);
        Assert.Single(mapa.Mensagens.Values.Single().Cores!.Distinct());
        modelo.Voltar.Execute(null);
        Assert.Equal($"{150f:F1}", navegacao.Resultado);
        modelo.ShowAplicacaoEspacial.Execute(null);
        modelo.Voltar.Execute(null);
        Assert.Equal("zonas.shp", navegacao.Resultado);
    }

    [AvaloniaFact]
    public async Task Work_map_follows_the_pass_and_the_chosen_product_sensor_and_legend()
    {
        // Five readings run along x = 0 at y = 0, 10 … 40. Speed goes from 8 to 12, product 1's
        // real dose from 100 to 120 in steps of 5, and product 2's from 40 to 44.
        var dispositivo = new DispositivoFertil
        {
            Doses = [100, 50],
            Leituras = [.. Enumerable.Range(0, 5).Select(i => new LeituraFertil(Velocidade: 8 + i, DosesReais: [100 + 5 * i, 40 + i], X: 0, Y: 10 * i))],
        };
        // Four advances reach the fifth reading, so the pass covers all five points and draws four
        // polygons, one between each pair of consecutive points.
        foreach (var _ in Enumerable.Range(0, 4))
            dispositivo.Avancar();
        var tela = Telas.Abrir("ApresentacaoMapaTrabalho", dispositivo, new Navegacao(), new IdentidadeTipoControladorFertil(2));
        var modelo = (ModeloApresentacaoMapaTrabalho)tela.DataContext!;
        // A short delay followed by RunJobs lets the screen's first load reach the map and the
        // legend.
        await Task.Delay(50);
        Dispatcher.UIThread.RunJobs();
        var mapa = tela.GetVisualDescendants().OfType<Mapa3DLightComponent>().Single();
        (double, double) Faixa() => (modelo.ItensLegenda[0].ValorInicial, modelo.ItensLegenda[^1].ValorFinal);

        Assert.Equal(["Produto 1", "Produto 2"], modelo.Produtos);
        Assert.Equal(5, modelo.ItensLegenda.Count);
        // With product 1 selected, the legend spans its real doses, 100 to 120.
        Assert.Equal((100, 120), Faixa());
        Assert.Equal(4, mapa.Mensagens.Values.Single().Poligonos.Count);
        Assert.Equal(modelo.ItensLegenda[1].Cor, mapa.Mensagens.Values.Single().Cores![0]);

        var combos = tela.GetVisualDescendants().OfType<Solribex.Apresentacao.Avalonia.Inputs.VComboBox>().ToList();
        // The combo boxes come in this order: product, sensor, legend.
        combos[0].SelectedItem = "Produto 2";
        Assert.Equal((40, 44), Faixa());
        combos[1].SelectedItem = modelo.Sensores.Single(s => s == Solribex.Maquina.Controladores.ControladorFertil.ModeloApresentacao.StringsFertil.ErroDaDoseNormal);
        // The error is taken against product 2's target of 50: (40 − 50) / 50 = −20% and (44 − 50)
        // / 50 = −12%.
        Assert.Equal((-20, -12), Faixa());
        Assert.Contains(tela.GetVisualDescendants().OfType<TextBlock>(), t => t.Text == "(%)");
        // Another legend style may change the number of items, but the range stays the same.
        combos[2].SelectedItem = modelo.Legendas[1];
        Assert.InRange(modelo.ItensLegenda.Count, 2, 4);
        Assert.Equal((-20, -12), Faixa());
    }

    [AvaloniaFact]
    public async Task Work_map_without_positions_shows_an_error_and_goes_back_when_closed()
    {
        var navegacao = new Navegacao();
        // A device with no readings has no positions, so the screen opens an error dialog.
        var tela = Telas.Abrir("ApresentacaoMapaTrabalho", new DispositivoFertil { Doses = [100] }, navegacao);
        var popup = tela.GetVisualDescendants().OfType<Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp.DialogHost>().Single();
        await Telas.Esperar(() => popup.IsOpen);
        Assert.True(popup.IsOpen);
        popup.CloseDialogCommand.Execute(null);
        // Closing the dialog is handled through the dispatcher; after it runs, the screen should
        // call Voltar exactly once.
        await Task.Delay(10);
        Dispatcher.UIThread.RunJobs();
        Assert.Equal(1, navegacao.Voltas);
    }
}
