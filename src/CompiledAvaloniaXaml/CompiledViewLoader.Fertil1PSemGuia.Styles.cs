/*
 * Builds the Fertil1PSemGuia view's styles in code: one for VButton elements carrying the "Secao"
 * class, and one that gives the view its control template. PopulateStylesFertil1PSemGuia appends
 * both styles to a caller-supplied Styles collection. CreateStylesFertil1PSemGuia calls it with a
 * new, empty collection. The service provider is captured so the template content can be built
 * later, when the template is applied.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Layout;
using Avalonia.Markup.Xaml.Templates;
using Avalonia.Markup.Xaml.XamlIl.Runtime;
using Avalonia.Media;
using Avalonia.Media.Immutable;
using Avalonia.Styling;
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao;

namespace CompiledAvaloniaXaml
{
    public partial class CompiledViewLoader
    {
        public static unsafe void PopulateStylesFertil1PSemGuia(IServiceProvider serviceProvider, Styles styles)
        {
            // The URI's only use is as the base for resolving the "Roboto" font family below.
            var baseUri = new Uri("avares://Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao/Fertil1PSemGuia.axaml");

            // The selector requires both the VButton type and the "Secao" class, so VButtons
            // without that class get none of these setters.
            var secaoStyle = new Style(selector => selector.OfType<VButton>().Class("Secao"));
            secaoStyle.Setters.Add(new Setter(Layoutable.WidthProperty, 100d));
            secaoStyle.Setters.Add(new Setter(Layoutable.HeightProperty, 30d));
            secaoStyle.Setters.Add(new Setter(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Bottom));
            secaoStyle.Setters.Add(new Setter(TemplatedControl.FontFamilyProperty, new FontFamily(baseUri, "Roboto")));
            // The margin sits on the right side only, leaving 20 units between neighbouring
            // buttons in a row.
            secaoStyle.Setters.Add(new Setter(Layoutable.MarginProperty, new Thickness(0d, 0d, 20d, 0d)));
            secaoStyle.Setters.Add(new Setter(VButton.VBorderThicknessProperty, new Thickness(2d, 2d, 2d, 2d)));
            secaoStyle.Setters.Add(new Setter(VButton.VCornerRadiusProperty, new CornerRadius(100d, 100d, 100d, 100d)));
            // The brush values are ARGB; a leading 0x00 alpha makes the normal background fully
            // transparent, while border and text share one colour.
            secaoStyle.Setters.Add(new Setter(VButton.VNormalBackgroundProperty, new ImmutableSolidColorBrush(0x00FFFFFFu)));
            secaoStyle.Setters.Add(new Setter(VButton.VNormalBorderBrushProperty, new ImmutableSolidColorBrush(0xFF9DFDFFu)));
            secaoStyle.Setters.Add(new Setter(VButton.VNormalForegroundProperty, new ImmutableSolidColorBrush(0xFF9DFDFFu)));
            // When pressed, the button gets a filled background and black text.
            secaoStyle.Setters.Add(new Setter(VButton.VPressedBackgroundProperty, new ImmutableSolidColorBrush(0xFF43B6DBu)));
            secaoStyle.Setters.Add(new Setter(VButton.VPressedForegroundProperty, new ImmutableSolidColorBrush(0xFF000000u)));
            secaoStyle.Setters.Add(new Setter(VButton.VTextHorizontalAlignmentProperty, HorizontalAlignment.Center));
            secaoStyle.Setters.Add(new Setter(VButton.VTextVerticalAlignmentProperty, VerticalAlignment.Center));
            secaoStyle.Setters.Add(new Setter(VButton.VFontSizeProperty, 10d));
            secaoStyle.Setters.Add(new Setter(VButton.VFontWeightProperty, (FontWeight)30));
            styles.Add(secaoStyle);

            var viewStyle = new Style(selector => selector.OfType<Fertil1PSemGuia>());
            // Content holds a factory rather than built controls; BuildView runs with the captured
            // serviceProvider each time the template is applied.
            var template = new ControlTemplate
            {
                Content = XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<Control>(
                    (nint)(delegate*<IServiceProvider, object>)&TemplateContentClosure.BuildView, serviceProvider)
            };
            viewStyle.Setters.Add(new Setter(TemplatedControl.TemplateProperty, template));
            styles.Add(viewStyle);
        }

        public static Styles CreateStylesFertil1PSemGuia(IServiceProvider serviceProvider)
        {
            var styles = new Styles();
            // The returned collection holds the Secao style first and the view template style
            // second.
            PopulateStylesFertil1PSemGuia(serviceProvider, styles);
            return styles;
        }
    }
}
