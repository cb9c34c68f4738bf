/*
 * Wires a save confirmation popup between this view and its model: the constructor gives the popup
 * a parsed content template, and once the control is loaded the model receives the popup's open
 * command so it can show the dialog itself.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.Templates;
using Avalonia.Media;
using Avalonia.VisualTree;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloFertil.TiposControlador;

namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao
{
    public partial class ApresentacaoDoseTeorica : UserControl<ModeloApresentacaoDoseTeorica, IdentidadeTipoControladorFertil, Void>
    {
        public ApresentacaoDoseTeorica()
        {
            // This creates the named salvarPopUp control, so it must run before the template
            // assignment below.
            InitializeComponent();
            // The confirmation is the dose sensors screen's success panel.
            salvarPopUp.DialogContentTemplate = AvaloniaRuntimeXamlLoader.Parse<DataTemplate>(ApresentacaoDoseSensores.SuccessPanelXaml);
        }

        protected override async void OnLoaded(RoutedEventArgs e)
        {
            base.OnLoaded(e);
            // From here on, the model opens the confirmation by executing ShowPopupSalvar.
            ModeloApresentacao.ShowPopupSalvar = salvarPopUp.OpenDialogCommand;
        }
    }
}
