/*
 * Wires a user control to its presentation model: once loaded, it gives the model the command that
 * opens the save popup, and taps are routed to the model's back command.
 */
using System.Transactions;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Shapes;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.Templates;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao;
using Solribex.Maquina.Controladores.ControladorFertil.ModeloApresentacao.Cadastro;

namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao;

public partial class ApresentacaoDoseSensores :UserControl<ModeloApresentacaoDoseSensores, ModeloControladorFertil, Void>
{
  public ApresentacaoDoseSensores()
  {
    InitializeComponent();
    // Runs after InitializeComponent, which creates salvarPopUp; the popup's content template is
    // parsed at runtime from the SuccessPanelXaml string.
    salvarPopUp.DialogContentTemplate = AvaloniaRuntimeXamlLoader.Parse<DataTemplate>(SuccessPanelXaml);
  }

 


	protected override async void OnLoaded(RoutedEventArgs e)
	{
		base.OnLoaded(e);
		// This control sets ShowPopupSalvar only here, during load, so before then the model has
		// no popup command from this control.
		ModeloApresentacao.ShowPopupSalvar = salvarPopUp.OpenDialogCommand;
	
	}

 


	private void InputElement_OnTapped(object? sender, TappedEventArgs e)
	{
		// Runs the back command with a null parameter.
		ModeloApresentacao.ComandoVoltar.Execute(null);
	}
}
