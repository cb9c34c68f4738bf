/*
 * Adds two styles to an Avalonia Styles collection. The first sets size, alignment, font, margin,
 * border, corner and brush properties on VButton elements that carry the class "Secao". The second
 * gives every Fertil3PSemGuia control a ControlTemplate whose content is built later by
 * Fertil3PSemGuiaBuilder.BuildView. CreateStylesFertil3PSemGuia creates an empty Styles and passes
 * it to PopulateStylesFertil3PSemGuia, which does the work through a XamlIlContext. That context
 * keeps a parent stack: each nested object is pushed before it is filled and popped in reverse
 * order afterwards, and its name scope is completed at the end.
 */
namespace CompiledAvaloniaXaml
{
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    public partial class CompiledViewLoader
    {
        /// <summary>
        /// Fills a caller-supplied Styles object; CreateStylesFertil3PSemGuia is the entry point that creates a
        /// fresh one.
        /// </summary>
        public static unsafe void PopulateStylesFertil3PSemGuia(global::System.IServiceProvider serviceProvider, global::Avalonia.Styling.Styles styles)
        {
            // The context carries the caller's service provider, an array of extra services
            // holding the namespace provider, and the resource URI that serves as its base URI for
            // relative lookups such as the font family further down.
            XamlIlContext.Context<global::Avalonia.Styling.Styles> ctx =
            new XamlIlContext.Context<global::Avalonia.Styling.Styles>(serviceProvider,
            new object[]
            {
                XmlNamespaceInfoProvider.Singleton,
            }
            , "avares://Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao/Fertil3PSemGuia.axaml");
            // RootObject and IntermediateRoot both point at the caller's collection, so services
            // that ask for the root see that object and not a copy.
            ctx.RootObject = styles;
            ctx.IntermediateRoot = styles;
            // The collection becomes the bottom of the parent stack; the matching PopParent is the
            // last pop, after the second style is added.
            ctx.PushParent(styles);
            // The first style is built inline and never pushed as a parent. Its FontFamily setter
            // reads BaseUri from the context so "Roboto" resolves against this resource, and the
            // (double) casts keep numeric values as boxed doubles to match the layout property
            // types.
            styles.Add(
            new global::Avalonia.Styling.Style()
            {
                // OfType with a null previous selector starts a new chain, and Class then narrows
                // it, so an element needs both the VButton type and the "Secao" class to match.
                Selector = global::Avalonia.Styling.Selectors.Class(global::Avalonia.Styling.Selectors.OfType((global::Avalonia.Styling.Selector)null, typeof(global::Solribex.Apresentacao.Avalonia.Buttons.VButton)), "Secao"),
                Setters =
                {
                    new global::Avalonia.Styling.Setter() {Property = global::Avalonia.Layout.Layoutable.WidthProperty, Value = (double)100},
                    new global::Avalonia.Styling.Setter() {Property = global::Avalonia.Layout.Layoutable.HeightProperty, Value = (double)30},
                    new global::Avalonia.Styling.Setter() {Property = global::Avalonia.Layout.Layoutable.VerticalAlignmentProperty, Value = global::Avalonia.Layout.VerticalAlignment.Bottom},
                    new global::Avalonia.Styling.Setter() {Property = global::Avalonia.Controls.Primitives.TemplatedControl.FontFamilyProperty, Value = new global::Avalonia.Media.FontFamily(((global::Avalonia.Markup.Xaml.IUriContext)ctx).BaseUri, "Roboto")},
                    new global::Avalonia.Styling.Setter() {Property = global::Avalonia.Layout.Layoutable.MarginProperty, Value = new global::Avalonia.Thickness(0d, 0d, 20d, 0d)},
                    new global::Avalonia.Styling.Setter() {Property = global::Solribex.Apresentacao.Avalonia.Buttons.VButton.VBorderThicknessProperty, Value = new global::Avalonia.Thickness(2d, 2d, 2d, 2d)},
                    new global::Avalonia.Styling.Setter() {Property = global::Solribex.Apresentacao.Avalonia.Buttons.VButton.VCornerRadiusProperty, Value = new global::Avalonia.CornerRadius(100d, 100d, 100d, 100d)},
                    new global::Avalonia.Styling.Setter() {Property = global::Solribex.Apresentacao.Avalonia.Buttons.VButton.VNormalBackgroundProperty, Value = new global::Avalonia.Media.Immutable.ImmutableSolidColorBrush(16777215u)},
                    new global::Avalonia.Styling.Setter() {Property = global::Solribex.Apresentacao.Avalonia.Buttons.VButton.VNormalBorderBrushProperty, Value = new global::Avalonia.Media.Immutable.ImmutableSolidColorBrush(4288544255u)},
                    new global::Avalonia.Styling.Setter() {Property = global::Solribex.Apresentacao.Avalonia.Buttons.VButton.VNormalForegroundProperty, Value = new global::Avalonia.Media.Immutable.ImmutableSolidColorBrush(4288544255u)},
                    new global::Avalonia.Styling.Setter() {Property = global::Solribex.Apresentacao.Avalonia.Buttons.VButton.VPressedBackgroundProperty, Value = new global::Avalonia.Media.Immutable.ImmutableSolidColorBrush(4282627803u)},
                    new global::Avalonia.Styling.Setter() {Property = global::Solribex.Apresentacao.Avalonia.Buttons.VButton.VPressedForegroundProperty, Value = new global::Avalonia.Media.Immutable.ImmutableSolidColorBrush(4278190080u)},
                    new global::Avalonia.Styling.Setter() {Property = global::Solribex.Apresentacao.Avalonia.Buttons.VButton.VTextHorizontalAlignmentProperty, Value = global::Avalonia.Layout.HorizontalAlignment.Center},
                    new global::Avalonia.Styling.Setter() {Property = global::Solribex.Apresentacao.Avalonia.Buttons.VButton.VTextVerticalAlignmentProperty, Value = global::Avalonia.Layout.VerticalAlignment.Center},
                    new global::Avalonia.Styling.Setter() {Property = global::Solribex.Apresentacao.Avalonia.Buttons.VButton.VFontSizeProperty, Value = (double)10},
                    new global::Avalonia.Styling.Setter() {Property = global::Solribex.Apresentacao.Avalonia.Buttons.VButton.VFontWeightProperty, Value = (global::Avalonia.Media.FontWeight)30}
                }
            }
            );
            // The second style is built step by step so that style, setter and template are all on
            // the parent stack when the deferred template factory below receives the context.
            global::Avalonia.Styling.Style templateStyle = new global::Avalonia.Styling.Style();
            ctx.PushParent(templateStyle);
            // No class test is chained here, so the style matches every Fertil3PSemGuia instance.
            templateStyle.Selector = global::Avalonia.Styling.Selectors.OfType((global::Avalonia.Styling.Selector)null, typeof(global::Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.Fertil3PSemGuia));
            global::Avalonia.Styling.Setter templateSetter = new global::Avalonia.Styling.Setter();
            ctx.PushParent(templateSetter);
            // Targeting TemplateProperty means that applying this style replaces the control's
            // template with the one built next.
            templateSetter.Property = global::Avalonia.Controls.Primitives.TemplatedControl.TemplateProperty;
            global::Avalonia.Markup.Xaml.Templates.ControlTemplate template = new global::Avalonia.Markup.Xaml.Templates.ControlTemplate();
            // The template is the innermost parent at the moment the factory receives the context.
            ctx.PushParent(template);
            // The template body is not built here: a factory is stored that runs
            // Fertil3PSemGuiaBuilder.BuildView each time the template is applied, so every
            // Fertil3PSemGuia instance gets its own control tree from the same template.
            template.Content = global::Avalonia.Markup.Xaml.XamlIl.Runtime.XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<global::Avalonia.Controls.Control>((nint)(delegate*<global::System.IServiceProvider, object>)(&Fertil3PSemGuiaBuilder.BuildView), ctx);
            // Pops run in reverse order of the pushes: template, setter, style, then the
            // collection. Each object is attached to its owner only after it is popped.
            ctx.PopParent();
            // The setter receives the finished template only after the template has left the
            // stack.
            templateSetter.Value = template;
            ctx.PopParent();
            templateStyle.Setters.Add(templateSetter);
            ctx.PopParent();
            // The template style is added after the VButton style, so it sits at the later index
            // in the collection.
            styles.Add(templateStyle);
            ctx.PopParent();
            // Styles is not normally a StyledElement, so this test usually fails and the name scope
            // is not attached; Complete is still called so the scope is sealed against later
            // registrations.
            if ((object)styles is global::Avalonia.StyledElement styledRoot) global::Avalonia.Controls.NameScope.SetNameScope(styledRoot, ctx.AvaloniaNameScope);
            ctx.AvaloniaNameScope.Complete();
        }

        /// <summary>
        /// Returns a new collection on each call. serviceProvider is passed through unchecked.
        /// </summary>
        public static global::Avalonia.Styling.Styles CreateStylesFertil3PSemGuia(global::System.IServiceProvider serviceProvider)
        {
            global::Avalonia.Styling.Styles styles = new global::Avalonia.Styling.Styles();
            PopulateStylesFertil3PSemGuia(serviceProvider, styles);
            return styles;
        }

        internal partial class XmlNamespaceInfoProvider : global::Avalonia.Markup.Xaml.XamlIl.Runtime.IAvaloniaXamlIlXmlNamespaceInfoProvider
        {
            /// <summary>
            /// Maps each XML namespace string to the list of CLR namespace and assembly pairs it
            /// stands for.
            /// </summary>
            private global::System.Collections.Generic.IReadOnlyDictionary<string, global::System.Collections.Generic.IReadOnlyList<global::Avalonia.Markup.Xaml.XamlIl.Runtime.AvaloniaXamlIlXmlNamespaceInfo>> _xmlNamespaces;
            /// <summary>
            /// The context constructor reads this field. If it is still null at that moment, the
            /// extra-services array holds a null entry.
            /// </summary>
            public static global::Avalonia.Markup.Xaml.XamlIl.Runtime.IAvaloniaXamlIlXmlNamespaceInfoProvider Singleton;
            /// <summary>
            /// Creates a new info object on each call, pairing a CLR namespace with the name of the
            /// assembly that holds it.
            /// </summary>
            private static global::Avalonia.Markup.Xaml.XamlIl.Runtime.AvaloniaXamlIlXmlNamespaceInfo CreateNamespaceInfo(string clrNamespace, string clrAssemblyName) =>
            new global::Avalonia.Markup.Xaml.XamlIl.Runtime.AvaloniaXamlIlXmlNamespaceInfo
            {
                ClrNamespace = clrNamespace,
                ClrAssemblyName = clrAssemblyName
            }
            ;
        }
    }
}
