#pragma warning disable 1591
#pragma warning disable 419

namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.Navegacao
{
    using global::Avalonia;
    using global::Avalonia.Controls;
    using global::Avalonia.Controls.Primitives;
    using global::Avalonia.Data;
    using global::Avalonia.Input;
    using global::Avalonia.Interactivity;
    using global::Avalonia.LogicalTree;
    using global::Avalonia.Markup.Xaml;
    using global::Avalonia.Markup.Xaml.MarkupExtensions;
    using global::Avalonia.Media;
    using global::Avalonia.Media.Imaging;
    using global::Avalonia.Platform;
    using global::Avalonia.Styling;
    using global::Solribex.Apresentacao.Avalonia.Preview;
    using global::Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao.Navegacao;
    using global::Solribex.Maquina.Controladores.ControladorFertil.ModeloApresentacao.Cadastro;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Avalonia.Generators.NameGenerator.InitializeComponentCodeGenerator", "12.1.1.0")]
    public partial class ApresentacaoConfiguracaoHidraulico3P : global::Solribex.Apresentacao.Avalonia.Preview.UserControl<global::Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao.Navegacao.ModeloApresentacaoConfiguracaoHidraulico3P, Void, Void>
    {
        public ApresentacaoConfiguracaoHidraulico3P()
        {
            this.InitializeComponent();
        }
    }
}

#pragma warning restore 419
#pragma warning restore 1591
