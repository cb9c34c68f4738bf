using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Styling;
using Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.Components;

namespace CompiledAvaloniaXaml
{
    public partial class CompiledViewLoader
    {
        /// <summary>The service context the builders use for their root and name scope.</summary>
        private static XamlIlContext.Context<Styles> CreateContext(IServiceProvider serviceProvider) =>
            new(serviceProvider, [], "avares://Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao/");

        /// <summary>Gives IndicadoresNavegacaoFertil the template that BuildLayout builds.</summary>
        public static void PopulateStylesIndicadores(Styles styles) =>
            styles.Add(new Style(x => x.OfType<IndicadoresNavegacaoFertil>())
            {
                Setters =
                {
                    new Setter(TemplatedControl.TemplateProperty,
                        new FuncControlTemplate((_, _) => (Control)IndicatorsLayoutBuilder.BuildLayout(null!))),
                },
            });
    }
}
