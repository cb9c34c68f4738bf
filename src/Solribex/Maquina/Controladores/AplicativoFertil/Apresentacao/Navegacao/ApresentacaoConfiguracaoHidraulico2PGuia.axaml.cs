/*
 * Code-behind for the Guia variant of the view, typed with
 * ModeloApresentacaoConfiguracaoHidraulico2PGuia, with its layout declared in the matching .axaml
 * markup.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Avalonia.Styling;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao.Navegacao;

namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.Navegacao;

public partial class ApresentacaoConfiguracaoHidraulico2PGuia : UserControl<ModeloApresentacaoConfiguracaoHidraulico2PGuia, Void, Void>
{
  public ApresentacaoConfiguracaoHidraulico2PGuia()
  {
    // Builds the control tree from the markup, and must run before anything reads elements defined
    // there.
    InitializeComponent();
  }
}
