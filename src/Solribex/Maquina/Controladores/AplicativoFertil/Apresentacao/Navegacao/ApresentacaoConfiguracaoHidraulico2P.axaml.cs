/*
 * Code-behind for an Avalonia view whose generic base is typed with
 * ModeloApresentacaoConfiguracaoHidraulico2P, while its layout is declared in the paired .axaml
 * markup.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Avalonia.Styling;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao.Navegacao;

namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.Navegacao;

public partial class ApresentacaoConfiguracaoHidraulico2P : UserControl<ModeloApresentacaoConfiguracaoHidraulico2P, Void, Void>
{
  public ApresentacaoConfiguracaoHidraulico2P()
  {
    // Loads the paired markup into this control, so named elements from it exist only after this
    // call returns.
    InitializeComponent();
  }
}
