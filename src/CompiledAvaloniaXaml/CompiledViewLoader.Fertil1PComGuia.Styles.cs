/*
 * Builds in code the styles for Fertil1PComGuia. One style gives each VButton with the "Secao"
 * class a fixed size, bottom alignment, right margin, font, and a rounded border with normal and
 * pressed colours. A second style, which matches the Fertil1PComGuia type, adds a deferred popup
 * resource and a control template. CreateStylesFertil1PComGuia fills a new Styles through
 * PopulateStylesFertil1PComGuia, which can also fill a collection the caller already has. The
 * service provider passed in is captured for later use by both the popup builder and the view
 * builder.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Layout;
using Avalonia.Markup.Xaml.Templates;
using Avalonia.Media;
using Avalonia.Media.Immutable;
using Avalonia.Styling;
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao;

namespace CompiledAvaloniaXaml
{
    public partial class CompiledViewLoader
    {
        /// <summary>
        /// Adds two styles to root, the Secao button style first and the Fertil1PComGuia style
        /// second.
        /// </summary>
        public static void PopulateStylesFertil1PComGuia(IServiceProvider serviceProvider, Styles root)
        {
            // The "Roboto" family name is resolved relative to this base URI.
            Uri baseUri = new Uri("avares://Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao/Fertil1PComGuia.axaml");

            Style secaoStyle = new Style();
            // Only VButtons that carry the "Secao" class match, and other VButtons keep their own
            // values.
            secaoStyle.Selector = Selectors.Class(Selectors.OfType(null, typeof(VButton)), "Secao");
            secaoStyle.Add(new Setter(Layoutable.WidthProperty, 100D));
            secaoStyle.Add(new Setter(Layoutable.HeightProperty, 30D));
            secaoStyle.Add(new Setter(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Bottom));
            secaoStyle.Add(new Setter(TemplatedControl.FontFamilyProperty, new FontFamily(baseUri, "Roboto")));
            secaoStyle.Add(new Setter(Layoutable.MarginProperty, new Thickness(0D, 0D, 20D, 0D)));
            secaoStyle.Add(new Setter(VButton.VBorderThicknessProperty, new Thickness(2D, 2D, 2D, 2D)));
            secaoStyle.Add(new Setter(VButton.VCornerRadiusProperty, new CornerRadius(100D, 100D, 100D, 100D)));
            secaoStyle.Add(new Setter(VButton.VNormalBackgroundProperty, new ImmutableSolidColorBrush(16777215u)));
            secaoStyle.Add(new Setter(VButton.VNormalBorderBrushProperty, new ImmutableSolidColorBrush(4288544255u)));
            secaoStyle.Add(new Setter(VButton.VNormalForegroundProperty, new ImmutableSolidColorBrush(4288544255u)));
            secaoStyle.Add(new Setter(VButton.VPressedBackgroundProperty, new ImmutableSolidColorBrush(4282627803u)));
            secaoStyle.Add(new Setter(VButton.VPressedForegroundProperty, new ImmutableSolidColorBrush(4278190080u)));
            secaoStyle.Add(new Setter(VButton.VTextHorizontalAlignmentProperty, HorizontalAlignment.Center));
            secaoStyle.Add(new Setter(VButton.VTextVerticalAlignmentProperty, VerticalAlignment.Center));
            secaoStyle.Add(new Setter(VButton.VFontSizeProperty, 10D));
            secaoStyle.Add(new Setter(VButton.VFontWeightProperty, FontWeight.Normal));
            root.Add(secaoStyle);

            Style fertilStyle = new Style();
            // Matches the Fertil1PComGuia type, and the popup template is built only when that
            // resource is first looked up.
            fertilStyle.Selector = Selectors.OfType(null, typeof(Fertil1PComGuia));
            ((ResourceDictionary)fertilStyle.Resources).AddDeferred("PopUpImportarArquivos", _ => ViewBuilder.BuildImportPopupTemplate(serviceProvider));
            ControlTemplate controlTemplate = new ControlTemplate();
            // This factory runs each time the template is applied, so each instance gets its own
            // view tree.
            controlTemplate.Content = (Func<IServiceProvider, object>)(_ =>
            {
                // Each instance registers its named parts in its own scope, and finds this
                // style's resources first.
                var nameScope = new NameScope();
                var context = CreateContext(serviceProvider, nameScope);
                // Pushed before BuildView so that resource lookups made while the view is built
                // can reach this style.
                context.PushParent(fertilStyle);
                Control view = (Control)ViewBuilder.BuildView(context);
                // The name scope is returned with the view, which lets the view's named parts be
                // found from the templated control.
                return new TemplateResult<Control>(view, nameScope);
            });
            fertilStyle.Add(new Setter(TemplatedControl.TemplateProperty, controlTemplate));
            root.Add(fertilStyle);
        }

        /// <summary>
        /// Returns a new collection that holds only the two styles added above.
        /// </summary>
        public static Styles CreateStylesFertil1PComGuia(IServiceProvider serviceProvider)
        {
            Styles rootAsStyles = new Styles();
            PopulateStylesFertil1PComGuia(serviceProvider, rootAsStyles);
            return rootAsStyles;
        }
    }
}
