using System.Runtime.Versioning;
using Avalonia;
using Avalonia.Controls.Shapes;
using Avalonia.Input;
using Avalonia.Markup.Xaml;
using Solribex.Apresentacao.Avalonia.Apresentacao.Controles;
using Solribex.Apresentacao.Avalonia.ApresentacaoModelo.Base;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao.Navegacao;
using Solribex.Maquina.Controladores.ControladorFertil.Apresentacao.Cadastro.TelaoUnico;
using Solribex.Maquina.Controladores.ControladorFertil.Componentes.Base;
using Solribex.Maquina.Controladores.ControladorNavegacao.Apresentacao.Trabalho;
using Solribex.Maquina.Mensagens.ModuloControlador.Alarmes.Comandos;

namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.Navegacao;

public partial class ApresentacaoConfiguracaoPosicional3P : UserControl<ModeloApresentacaoConfiguracaoPosicional3P, Void, Void>
{
    public ApresentacaoConfiguracaoPosicional3P()
    {
        InitializeComponent();
    }

    [System.CodeDom.Compiler.GeneratedCode("Avalonia.Generators.NameGenerator.InitializeComponentCodeGenerator", "12.1.1.0")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
            global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
    }
}
