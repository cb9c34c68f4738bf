/*
 * Headless tests of the dose screens, opened through Telas as the host would. The device has three
 * doses and two sensor readings.
 */
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.Input;
using Avalonia.Threading;
using Avalonia.VisualTree;
using Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloFertil.TiposControlador;
using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao;
using Solribex.Maquina.Dispositivos;
using Xunit;

namespace FertilAplicativo.Tests;

public sealed class DoseTests
{
    private static DispositivoFertil Dispositivo() => new()
    {
        Doses = [150, 100, 50],
        Leituras = [new(DosesReais: [149, 99, 49]), new(DosesReais: [151, 101, 51])],
    };

    [AvaloniaFact]
    public void Theoretical_dose_saves_the_products_of_the_controller_type_and_confirms()
    {
        var dispositivo = Dispositivo();
        // Opened with controller type 2, the screen shows fields for the first two doses only.
        var tela = Telas.Abrir("ApresentacaoDoseTeorica", dispositivo, new Navegacao(), new IdentidadeTipoControladorFertil(2));
        Dispatcher.UIThread.RunJobs();
        var modelo = (ModeloApresentacaoDoseTeorica)tela.DataContext!;
        var campos = tela.GetVisualDescendants().OfType<NumericUpDown>().ToList();
        Assert.Equal([150m, 100m], campos.Select(c => c.Value));

        campos[0].Value = 160;
        campos[1].Value = 90;
        // Editing the fields leaves the device untouched until ComandoSalvar, which writes both
        // edited doses and keeps the third.
        Assert.Equal([150f, 100f, 50f], dispositivo.Doses);
        modelo.ComandoSalvar.Execute(null);
        Assert.Equal([160f, 90f, 50f], dispositivo.Doses);
        var popup = Telas.Parte<DialogHost>(tela, "salvarPopUp");
        Assert.True(popup.IsOpen);
        // Lays out the opened popup so its text can be found in the visual tree.
        popup.UpdateLayout();
        Assert.Contains(popup.GetVisualDescendants().OfType<TextBlock>(), t => t.Text == "Sucesso");
    }

    [AvaloniaFact]
    public void Dose_sensors_follow_the_readings_save_and_go_back()
    {
        var dispositivo = Dispositivo();
        var navegacao = new Navegacao();
        var tela = Telas.Abrir("ApresentacaoDoseSensores", dispositivo, navegacao);
        var modelo = (ModeloApresentacaoDoseSensores)tela.DataContext!;
        Assert.Equal([149f, 99f, 49f], modelo.Doses.Select(d => d.Leitura));
        // Avancar moves the device to its next reading, and each row's Leitura follows it.
        dispositivo.Avancar();
        Assert.Equal([151f, 101f, 51f], modelo.Doses.Select(d => d.Leitura));

        modelo.Doses[2].Dose = 55;
        modelo.ComandoSalvar.Execute(null);
        Assert.Equal([150f, 100f, 55f], dispositivo.Doses);
        // Right after opening, saving writes the dose but leaves the popup shut. Once queued UI
        // work has run, saving opens it.
        Assert.False(Telas.Parte<DialogHost>(tela, "salvarPopUp").IsOpen);
        Dispatcher.UIThread.RunJobs();
        modelo.ComandoSalvar.Execute(null);
        Assert.True(Telas.Parte<DialogHost>(tela, "salvarPopUp").IsOpen);

        var voltar = tela.GetVisualDescendants().OfType<Border>().First(b => b.Child is TextBlock { Text: "Voltar" });
        // Tapping the Border around the Voltar text goes back once.
        voltar.RaiseEvent(new TappedEventArgs(InputElement.TappedEvent, null!));
        Assert.Equal(1, navegacao.Voltas);
    }
}
