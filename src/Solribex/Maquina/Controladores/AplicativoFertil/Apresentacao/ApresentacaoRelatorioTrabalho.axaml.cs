/*
 * Avalonia view for the work report, typed by its presentation model, its Fertil controller
 * identity and a Panel root.
 */
using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloFertil.TiposControlador;

namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao;
public partial class ApresentacaoRelatorioTrabalho : UserControl<ModeloApresentacaoRelatorioTrabalho, IdentidadeTipoControladorFertil, Avalonia.Controls.Panel>
{
    public ApresentacaoRelatorioTrabalho()
    {
        // Loads the paired XAML markup so its controls exist before the control is shown.
        InitializeComponent(loadXaml: true);
    }
}
