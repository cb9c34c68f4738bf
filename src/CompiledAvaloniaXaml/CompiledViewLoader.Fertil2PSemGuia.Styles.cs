/*
 * Builds the styles for the Fertil2PSemGuia view. The first style targets VButton controls that
 * carry the class "Secao". The second targets the view itself and supplies its control template.
 * CreateStylesFertil2PSemGuia makes an empty Styles and fills it through
 * PopulateStylesFertil2PSemGuia, while callers that already hold a collection can call the
 * populate method directly.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Layout;
using Avalonia.Media;
using Avalonia.Media.Immutable;
using Avalonia.Styling;
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao;

namespace CompiledAvaloniaXaml
{
    public partial class CompiledViewLoader
    {
        public static void PopulateStylesFertil2PSemGuia(IServiceProvider serviceProvider, Styles styles)
        {
            // The base URI is used only to resolve the Roboto font family against this assembly's
            // resources.
            Uri baseUri = new Uri("avares://Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao/Fertil2PSemGuia.axaml");

            // Only VButton instances carrying the "Secao" class match; other VButtons keep their
            // own look.
            Style secaoStyle = new Style(selector => selector.OfType<VButton>().Class("Secao"));
            secaoStyle.Setters.Add(new Setter(Layoutable.WidthProperty, 100d));
            secaoStyle.Setters.Add(new Setter(Layoutable.HeightProperty, 30d));
            secaoStyle.Setters.Add(new Setter(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Bottom));
            secaoStyle.Setters.Add(new Setter(TemplatedControl.FontFamilyProperty, new FontFamily(baseUri, "Roboto")));
            // Only the right margin is set, which spaces adjacent section buttons 20 units apart.
            secaoStyle.Setters.Add(new Setter(Layoutable.MarginProperty, new Thickness(0d, 0d, 20d, 0d)));
            secaoStyle.Setters.Add(new Setter(VButton.VBorderThicknessProperty, new Thickness(2d, 2d, 2d, 2d)));
            secaoStyle.Setters.Add(new Setter(VButton.VCornerRadiusProperty, new CornerRadius(100d, 100d, 100d, 100d)));
            // The brushes come in pairs for the normal and pressed states, so changing one state
            // leaves the other untouched.
            secaoStyle.Setters.Add(new Setter(VButton.VNormalBackgroundProperty, new ImmutableSolidColorBrush(16777215u)));
            secaoStyle.Setters.Add(new Setter(VButton.VNormalBorderBrushProperty, new ImmutableSolidColorBrush(4288544255u)));
            secaoStyle.Setters.Add(new Setter(VButton.VNormalForegroundProperty, new ImmutableSolidColorBrush(4288544255u)));
            secaoStyle.Setters.Add(new Setter(VButton.VPressedBackgroundProperty, new ImmutableSolidColorBrush(4282627803u)));
            secaoStyle.Setters.Add(new Setter(VButton.VPressedForegroundProperty, new ImmutableSolidColorBrush(4278190080u)));
            secaoStyle.Setters.Add(new Setter(VButton.VTextHorizontalAlignmentProperty, HorizontalAlignment.Center));
            secaoStyle.Setters.Add(new Setter(VButton.VTextVerticalAlignmentProperty, VerticalAlignment.Center));
            secaoStyle.Setters.Add(new Setter(VButton.VFontSizeProperty, 10d));
            secaoStyle.Setters.Add(new Setter(VButton.VFontWeightProperty, (FontWeight)30));
            styles.Add(secaoStyle);

            Style viewStyle = new Style(selector => selector.OfType<Fertil2PSemGuia>());
            // The lambda ignores the templated parent and runs on each template application, so
            // every application builds a fresh control tree whose named elements register in the
            // given name scope.
            viewStyle.Setters.Add(new Setter(TemplatedControl.TemplateProperty,
                new FuncControlTemplate((templatedParent, nameScope) => (Control)ControlTemplateBuilder.BuildTemplate(CreateContext(serviceProvider, nameScope)))));
            styles.Add(viewStyle);
        }

        /// <summary>
        /// Each call returns a new collection, so callers never share style instances.
        /// </summary>
        public static Styles CreateStylesFertil2PSemGuia(IServiceProvider serviceProvider)
        {
            Styles styles = new Styles();
            PopulateStylesFertil2PSemGuia(serviceProvider, styles);
            return styles;
        }
    }
}
