/*
 * Shows a work map view whose legend, sensor and product combo boxes trigger refresh tasks on the
 * presentation model, and which shows error dialogs the model asks for. The view subscribes to the
 * model's ShowPopupErro event when it is attached to the logical tree and unsubscribes when it is
 * unloaded. Each error is shown as a dialog on the UI thread, and once the dialog closes the
 * model's ComandoVoltar runs.
 */
using System;
using Avalonia;
using Solribex.Apresentacao.Avalonia;
using Solribex.Apresentacao.Avalonia.Inputs;
using Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp;
using Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp.Models;
using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao;
using Solribex.Maquina.Controladores.ControladorFertil.ModeloApresentacao;
using Solribex.Maquina.Controladores.ControladorFertil.Apresentacao;
using Solribex.Apresentacao.Avalonia.Preview;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.LogicalTree;
using Avalonia.Markup.Xaml;
using Avalonia.Media;
using Avalonia.Threading;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloFertil.TiposControlador;
using Solribex.Framework.Infraestrutura;

namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao;

public partial class ApresentacaoMapaTrabalho : UserControl<ModeloApresentacaoMapaTrabalho,
    IdentidadeTipoControladorFertil,
    Void
>
{
    public ApresentacaoMapaTrabalho()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Pairs with OnUnloaded, which removes this same handler so the model stops calling into a
    /// view that is gone.
    /// </summary>
    protected override void OnAttachedToLogicalTree(LogicalTreeAttachmentEventArgs e)
    {
        base.OnAttachedToLogicalTree(e);
        ModeloApresentacao.ShowPopupErro += ShowPopupErro;
    }

    protected override void OnUnloaded(RoutedEventArgs e)
    {
        base.OnUnloaded(e);
        ModeloApresentacao.ShowPopupErro -= ShowPopupErro;
    }

    /// <summary>
    /// Returns early when the sender is not a VComboBox or its selection is not a string, such as a
    /// cleared selection; no value is passed on, so the model must read the new selection itself.
    /// </summary>
    private void SelectingLegenda_OnSelectionChanged(object? sender, SelectionChangedEventArgs e)
    {
        var comboBox = sender as VComboBox;
        if (comboBox is null) return;

        var selectedItem = comboBox.SelectedItem as string;
        if (selectedItem is null) return;

        ModeloApresentacao.TaskAlterarLegenda().NoSync();
    }

    /// <summary>
    /// A sensor change refreshes the sensor and then the legend, because the legend depends on it;
    /// this handler awaits neither task.
    /// </summary>
    private void SelectingSensor_OnSelectionChanged(object? sender, SelectionChangedEventArgs e)
    {
        var comboBox = sender as VComboBox;
        if (comboBox is null) return;

        var selectedItem = comboBox.SelectedItem as string;
        if (selectedItem is null) return;

        ModeloApresentacao.TaskAlterarSensor().NoSync();
        ModeloApresentacao.TaskAlterarLegenda().NoSync();
    }

    private void SelectingProduto_OnSelectionChanged(object? sender, SelectionChangedEventArgs e)
    {
        var comboBox = sender as VComboBox;
        if (comboBox is null) return;

        var selectedItem = comboBox.SelectedItem as string;
        if (selectedItem is null) return;

        // A product change refreshes the sensor and, like a sensor change, the legend.
        ModeloApresentacao.TaskAlterarSensor().NoSync();
        ModeloApresentacao.TaskAlterarLegenda().NoSync();
    }

    /// <summary>
    /// Item1 of the tuple is the dialog title and Item2 its content; Dispatcher.UIThread.Invoke
    /// puts the dialog on the UI thread whichever thread raises the event.
    /// </summary>
    private void ShowPopupErro(object? sender, (string, string) e) => Dispatcher.UIThread.Invoke(async () =>
    {
        await DialogHost.Show(
            dialogType: DialogType.Error,
            message: new PopupConfigParams()
            {
            TitleText = e.Item1,
                ContentTextForeground = Brushes.White,
                TitleTextForeground = Brushes.White,
                ContentText = e.Item2,
                BorderWidth = 500,
                BorderHeight = 300,
                BorderCornerRadius = new CornerRadius(15),
                TitleTextFontSize = 32,
                ContentTextFontSize = 32,
                ButtonHeight = 55,
                ButtonWidth = 130,
                ButtonTextFontSize = 32
            },
            dialogIdentifier: "PopupErro",
            null,
            null
        ).WithSync();
        // Runs only after the awaited dialog task completes, so ComandoVoltar executes once the
        // user has dismissed the error.
        ModeloApresentacao.ComandoVoltar.Execute(null);
    });
}
