/*
 * Builds in code the complete visual tree of the work-map screen and installs it as the view's
 * content, inside a Viewbox that scales a fixed 1280×800 grid. It first registers deferred icon
 * and converter resources and one button style. Local factory functions then build the repeated
 * pieces: popup rows, gradient separators and map buttons. These pieces are composed into a
 * header, a loading overlay, a content grid (product selector, map with an info popup, divider,
 * sensor legend), zoom/center buttons, a back button and an error dialog host. Most widgets bind
 * by property name to the inherited DataContext, and the three combo boxes also forward selection
 * changes to handlers on the view. Resources must be registered before any factory calls
 * FindResource, and the name scope is completed only after the whole tree is built.
 */
using System;
using Avalonia;
using Avalonia.Collections;
using Avalonia.Controls;
using Avalonia.Controls.Documents;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Data.Converters;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Layout;
using Avalonia.Markup.Xaml;
using Avalonia.Media;
using Avalonia.Media.Immutable;
using Avalonia.Styling;
using Avalonia.Threading;
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Apresentacao.Avalonia.Headers;
using Solribex.Apresentacao.Avalonia.Inputs;
using Solribex.Apresentacao.Avalonia.PopUp;
using Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Apresentacao.Mapa3DLight.Avalonia;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloFertil.TiposControlador;
using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao;
using Solribex.Maquina.Controladores.ControladorFertil.ModeloApresentacao;

namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao;

public partial class ApresentacaoMapaTrabalho : UserControl<ModeloApresentacaoMapaTrabalho, IdentidadeTipoControladorFertil, Void>
{
    /// <summary>
    /// Static builder that fills the given view in place. The view's members used here (Resources,
    /// Styles, Content and the selection handlers) must already exist when it runs.
    /// </summary>
    private static void BuildViewTree(IServiceProvider serviceProvider, ApresentacaoMapaTrabalho view)
    {
        // The name set here matches the key registered in the scope just below, so name lookups
        // and the element's Name agree.
        view.Name = "Root";
        var nameScope = new NameScope();
        nameScope.Register("Root", view);

        // Resources is cast to the concrete ResourceDictionary to reach AddDeferred. Each factory
        // below runs only when its key is first looked up, not when it is registered.
        var recursos = (ResourceDictionary)view.Resources;
        // These registrations must come before CriarIcone, CriarBotaoMapa and the legend converter
        // lookup, because those call FindResource while the tree is being built.
        recursos.AddDeferred("IconeErro", _ => ResourceBuilder.BuildBlockedIcon(serviceProvider));
        recursos.AddDeferred("IconeCentralizarView", _ => ResourceBuilder.BuildMoveIcon(serviceProvider));
        recursos.AddDeferred("IconeZoomIn", _ => ResourceBuilder.BuildPlusIcon(serviceProvider));
        recursos.AddDeferred("IconeZoomOut", _ => ResourceBuilder.BuildMinusIcon(serviceProvider));
        recursos.AddDeferred("IconeVelocidade", _ => ResourceBuilder.BuildGaugeIcon(serviceProvider));
        recursos.AddDeferred("IconeDoseReal", _ => ResourceBuilder.BuildClipboardIcon(serviceProvider));
        recursos.AddDeferred("IconeRPM", _ => ResourceBuilder.BuildImageIcon(serviceProvider));
        // Converters share the same deferred dictionary as the icons. The unit converter is pulled
        // out later by key and cast to IValueConverter.
        recursos.AddDeferred("ConverterColorToBrush", _ => ResourceBuilder.BuildColorToBrushConverter(serviceProvider));
        recursos.AddDeferred("SensorErroDoseVisibilityConverter", _ => ResourceBuilder.BuildSensorErroDoseVisibilityConverter(serviceProvider));
        recursos.AddDeferred("SensorToUnitConverter", _ => ResourceBuilder.BuildSensorToUnitConverter(serviceProvider));

        // The selector matches only Button instances that carry the "OpcoesMapa" style class;
        // buttons without that class are unaffected.
        view.Styles.Add(new Style(x => x.OfType<Button>().Class("OpcoesMapa"))
        {
            Setters =
            {
                new Setter(TemplatedControl.BackgroundProperty, new ImmutableSolidColorBrush(0xFF5DE4FF)),
                new Setter(Layoutable.WidthProperty, 72d),
                new Setter(Layoutable.HeightProperty, 72d),
                new Setter(TemplatedControl.CornerRadiusProperty, new CornerRadius(8)),
            }
        });

        // Both ends of the gradient use colours with a zero alpha byte and only the 0.5 stop is
        // opaque. A line drawn with this brush is therefore strongest at its middle and fades out
        // toward both ends, whichever direction it runs.
        IBrush CriarGradiente(RelativePoint inicio, RelativePoint fim) => new LinearGradientBrush
        {
            StartPoint = inicio,
            EndPoint = fim,
            GradientStops =
            {
                new GradientStop(Color.FromUInt32(0x00FFFFFF), 0),
                new GradientStop(Color.FromUInt32(0xFF43B6DB), 0.5),
                new GradientStop(Color.FromUInt32(0x00FFFFFF), 1),
            }
        };

        // The resource under the key is cast to Geometry for PathIcon.Data, so a resource of
        // another type would throw here. Calling this also forces the deferred factory for that
        // key to run.
        PathIcon CriarIcone(string chave, int linha) => new PathIcon
        {
            [Grid.RowProperty] = linha,
            Data = (Geometry)view.FindResource(chave)!,
            HorizontalAlignment = HorizontalAlignment.Left,
            Foreground = new ImmutableSolidColorBrush(0xFF9DFDFF),
            Height = 38,
            VerticalAlignment = VerticalAlignment.Center,
            Width = 36,
        };

        // The left margin of 48 clears the 36-wide icon in the same row with a 12-pixel gap. The
        // label then spans 48 to 356 of the 450-wide popup column, leaving 94 pixels for the
        // right-aligned value before the two overlap.
        TextBlock CriarRotulo(int linha) => new TextBlock
        {
            [Grid.RowProperty] = linha,
            Margin = new Thickness(48, 0, 0, 0),
            FontSize = 30,
            FontWeight = FontWeight.Medium,
            HorizontalAlignment = HorizontalAlignment.Left,
            Foreground = new ImmutableSolidColorBrush(0xFFFFFFFF),
            Width = 308,
            VerticalAlignment = VerticalAlignment.Center,
        };

        // The binding path resolves against the inherited DataContext. StringFormat F2 always
        // shows two decimals, for example 7.5 becomes "7.50".
        TextBlock CriarValor(string propriedade, int linha, FontWeight peso) => new TextBlock
        {
            [Grid.RowProperty] = linha,
            HorizontalAlignment = HorizontalAlignment.Right,
            TextAlignment = TextAlignment.Right,
            FontSize = 30,
            FontWeight = peso,
            Foreground = new ImmutableSolidColorBrush(0xFFFFFFFF),
            [!TextBlock.TextProperty] = new Binding(propriedade) { StringFormat = "{0:F2}" },
            VerticalAlignment = VerticalAlignment.Center,
        };

        // Only the bottom edge has thickness, so this draws a 3-pixel horizontal line along the
        // bottom of its row, with the gradient running left to right.
        Border CriarSeparador(int linha) => new Border
        {
            [Grid.RowProperty] = linha,
            BorderThickness = new Thickness(0, 0, 0, 3),
            HorizontalAlignment = HorizontalAlignment.Stretch,
            VerticalAlignment = VerticalAlignment.Bottom,
            BorderBrush = CriarGradiente(new RelativePoint(0, 0, RelativeUnit.Relative), new RelativePoint(1, 0, RelativeUnit.Relative)),
        };

        // Creates the 72×72 round-cornered map control buttons; the command binding and the icon
        // are looked up by the names passed in.
        VButton CriarBotaoMapa(string comando, string icone, double tamanhoIcone)
        {
            // Only the background changes on press, because the icon foreground is black in both
            // the normal and pressed states.
            var botao = new VButton
            {
                [!Button.CommandProperty] = new Binding(comando),
                VNormalBackground = new ImmutableSolidColorBrush(0xFF5DE4FF),
                VPressedBackground = new ImmutableSolidColorBrush(0xFF43B6DB),
                VIconNormalForeground = new ImmutableSolidColorBrush(0xFF000000),
                VIconPressedForeground = new ImmutableSolidColorBrush(0xFF000000),
                VIconOneHorizontalAlignment = HorizontalAlignment.Center,
                VIconOneVerticalAlignment = VerticalAlignment.Center,
                VIconOneHeight = tamanhoIcone,
                VIconOneWidth = tamanhoIcone,
                VCornerRadius = new CornerRadius(8),
                Width = 72,
                Height = 72,
            };
            // The icon resource is set after construction through SetValue. The same key is used
            // for normal and pressed, so the icon does not change when pressed.
            botao.SetValue(VButton.VNormalIconOneProperty, view.FindResource(icone));
            botao.SetValue(VButton.VPressedIconOneProperty, view.FindResource(icone));
            return botao;
        }

        // VHeaderHeight 64 matches the 64-pixel first row of the root grid, and the header is
        // pinned to row 0.
        var cabecalho = new VHeader
        {
            [Grid.RowProperty] = 0,
            VButtonIconTwoForeground = new ImmutableSolidColorBrush(0xFFFC1D2F),
            VButtonNormalBackground = new ImmutableSolidColorBrush(0x00FFFFFF),
            VButtonPressedBackground = new ImmutableSolidColorBrush(0x00FFFFFF),
            VButtonSolribexHeight = 50,
            VFirstText = StringsFertil.Mapa,
            VHeaderBackground = new ImmutableSolidColorBrush(0xFF000000),
            VHeaderHeight = 64,
            VIconsPartWidth = 264,
            VIsFirstTextVisible = true,
            VIsSecondTextVisible = true,
            VTextsFontSize = 32,
            VTextsFontWeight = FontWeight.Medium,
            VTextsForeground = new ImmutableSolidColorBrush(0xFF5DE4FF),
            VTextsWidth = 767,
            VerticalAlignment = VerticalAlignment.Top,
        };
        // This follows the resource through an observable, so the header icon updates if
        // "nameSolribex" is replaced or appears later in an ancestor's resources.
        cabecalho.Bind(VHeader.VButtonIconTwoProperty, cabecalho.GetResourceObservable("nameSolribex"));

        // Multi-part loading message shown inside the overlay. Its inlines are appended below
        // instead of assigning Text.
        var textoCarregando = new TextBlock
        {
            Foreground = new ImmutableSolidColorBrush(0xFFFFFFFF),
            FontSize = 37,
            TextWrapping = TextWrapping.Wrap,
            TextAlignment = TextAlignment.Center,
            HorizontalAlignment = HorizontalAlignment.Center,
        };
        // The null-forgiving operator assumes Inlines is already created for a new TextBlock. The
        // parts build the message as the Aguarde string, ". ", the Carregando string and "...".
        textoCarregando.Inlines!.Add(new Run(StringsFertil.Aguarde));
        textoCarregando.Inlines.Add(". ");
        textoCarregando.Inlines.Add(new Run(StringsFertil.Carregando));
        textoCarregando.Inlines.Add("...");
        // The trailing line break adds an empty line under the text, before the progress bar in
        // the stack panel.
        textoCarregando.Inlines.Add(new LineBreak());

        // Shown only while Carregando is true. ZIndex 998 places it above the content and the map
        // buttons but below the error dialog host at 999.
        var carregando = new Border
        {
            [!Visual.IsVisibleProperty] = new Binding("Carregando"),
            VerticalAlignment = VerticalAlignment.Top,
            Background = new ImmutableSolidColorBrush(0xDD000000),
            Width = 1280,
            Height = 700,
            Margin = new Thickness(0, 100, 0, 100),
            ZIndex = 998,
            Child = new Grid
            {
                Margin = new Thickness(0, -200, 0, -200),
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
                Children =
                {
                    new Border
                    {
                        // The inner grid's negative vertical margins give it 400 pixels more
                        // height to lay out in than the border's 700. Its centred 770-wide card
                        // therefore sizes freely in the middle.
                        Width = 770,
                        CornerRadius = new CornerRadius(10),
                        Child = new StackPanel
                        {
                            Spacing = 12,
                            Children =
                            {
                                textoCarregando,
                                new ProgressBar { Height = 20, IsIndeterminate = true },
                            }
                        }
                    }
                }
            }
        };

        // No Grid.Column is set, so the combo sits in column 0 on top of the map area. The map's
        // top margin of 72 leaves room for the 67-high combo, and ZIndex 1 keeps its dropdown
        // drawn above the map.
        var comboProdutos = new VComboBox
        {
            FontSize = 32,
            [!ItemsControl.ItemsSourceProperty] = new Binding("Produtos") { Mode = BindingMode.OneWay },
            [!SelectingItemsControl.SelectedItemProperty] = new Binding("ProdutoSelecionado") { Mode = BindingMode.TwoWay },
            CornerRadius = new CornerRadius(14),
            OpenedBorderThickness = new Thickness(4),
            VDescriptionFontSize = 30,
            VDescriptionFontWeight = FontWeight.Medium,
            BorderBrush = new ImmutableSolidColorBrush(0xFF43B6DB),
            BorderThickness = new Thickness(4),
            VContentFontSize = 32,
            VHeight = 67,
            VWidth = 395,
            VerticalAlignment = VerticalAlignment.Top,
            HorizontalAlignment = HorizontalAlignment.Left,
            VIsDescriptionVisible = false,
            ZIndex = 1,
        };
        // The handler runs alongside the two-way SelectedItem binding, so the view model property
        // and the view's handler both see the same selection change.
        comboProdutos.SelectionChanged += view.SelectingProduto_OnSelectionChanged;

        // Each label gets the grid row of its popup line: 0 speed, 1 actual dose, 2 dose error, 3
        // RPM. The matching icon, value and separator use the same row numbers.
        var rotuloVelocidade = CriarRotulo(0);
        rotuloVelocidade.Inlines!.Add(new Run(StringsFertil.Velocidade));
        rotuloVelocidade.Inlines.Add(" ");
        rotuloVelocidade.Inlines.Add(new Run("(Km/h)"));

        var rotuloDoseReal = CriarRotulo(1);
        rotuloDoseReal.Text = StringsFertil.DoseReal;

        // Like the speed label, the unit suffix is built as separate inlines after the localized
        // text.
        var rotuloErroDose = CriarRotulo(2);
        rotuloErroDose.Inlines!.Add(new Run(StringsFertil.ErroDaDoseNormal));
        rotuloErroDose.Inlines.Add(" ");
        rotuloErroDose.Inlines.Add(new Run("(%)"));

        var rotuloRpm = CriarRotulo(3);
        rotuloRpm.Text = "RPM";

        // Map column of the content grid. The light-dismissable info popup is shown while
        // PopupInformacoesVisivel is true and is clipped to this area; the map itself fills the
        // content.
        var areaMapa = new PopupArea
        {
            [Grid.ColumnProperty] = 0,
            IsLightDismissEnabled = true,
            [!PopupArea.PopupIsVisibleProperty] = new Binding("PopupInformacoesVisivel"),
            ClipPopup = true,
            Margin = new Thickness(0, 72, 0, 0),
            Width = 660,
            Height = 480,
            Popup = new Viewbox
            {
                Child = new Border
                {
                    Background = new ImmutableSolidColorBrush(0xFF040404),
                    BorderBrush = new ImmutableSolidColorBrush(0xFF5DE4FF),
                    Opacity = 0.5,
                    CornerRadius = new CornerRadius(12),
                    BorderThickness = new Thickness(4),
                    HorizontalAlignment = HorizontalAlignment.Center,
                    VerticalAlignment = VerticalAlignment.Center,
                    Child = new Grid
                    {
                        RowDefinitions = new RowDefinitions("64,64,64,61"),
                        ColumnDefinitions = new ColumnDefinitions("450"),
                        Margin = new Thickness(24, 0, 24, 0),
                        Children =
                        {
                            CriarIcone("IconeVelocidade", 0),
                            rotuloVelocidade,
                            CriarValor("Velocidade", 0, FontWeight.Normal),
                            CriarSeparador(0),
                            CriarIcone("IconeDoseReal", 1),
                            rotuloDoseReal,
                            CriarValor("DoseReal", 1, FontWeight.Normal),
                            CriarSeparador(1),
                            CriarIcone("IconeErro", 2),
                            rotuloErroDose,
                            CriarValor("ErroDose", 2, FontWeight.Medium),
                            CriarSeparador(2),
                            CriarIcone("IconeRPM", 3),
                            rotuloRpm,
                            CriarValor("Rpm", 3, FontWeight.Medium),
                        }
                    }
                }
            },
            Content = new Mapa3DLightComponent
            {
                HorizontalAlignment = HorizontalAlignment.Stretch,
                [!Mapa3DLightComponent.IMapaProperty] = new Binding("Mapa") { Mode = BindingMode.OneWayToSource },
                VerticalAlignment = VerticalAlignment.Stretch,
            },
        };

        // Column 2 sits between the two 32-pixel gap columns. Only the right edge is drawn, giving
        // a 3-pixel vertical line whose gradient runs bottom to top.
        var divisor = new Border
        {
            [Grid.ColumnProperty] = 2,
            BorderThickness = new Thickness(0, 0, 3, 0),
            Margin = new Thickness(0),
            VerticalAlignment = VerticalAlignment.Stretch,
            BorderBrush = CriarGradiente(new RelativePoint(0, 1, RelativeUnit.Relative), new RelativePoint(0, 0, RelativeUnit.Relative)),
        };

        // Sensor selector in the legend column. Like the product combo, it combines a two-way
        // SelectedItem binding with a view-side SelectionChanged handler.
        var comboSensores = new VComboBox
        {
            FontSize = 32,
            [!ItemsControl.ItemsSourceProperty] = new Binding("Sensores") { Mode = BindingMode.OneWay },
            [!SelectingItemsControl.SelectedItemProperty] = new Binding("SensorSelecionado") { Mode = BindingMode.TwoWay },
            CornerRadius = new CornerRadius(14),
            OpenedBorderThickness = new Thickness(4),
            VDescriptionFontSize = 30,
            VDescriptionFontWeight = FontWeight.Medium,
            BorderBrush = new ImmutableSolidColorBrush(0xFF43B6DB),
            BorderThickness = new Thickness(4),
            PlaceholderText = "Escolha o Sensor",
            VContentFontSize = 32,
            VHeight = 67,
            VWidth = 520,
            VerticalAlignment = VerticalAlignment.Top,
            HorizontalAlignment = HorizontalAlignment.Left,
            VIsDescriptionVisible = false,
        };
        // The sensor handler is wired after construction, so it does not run for any selection
        // applied inside the initializer.
        comboSensores.SelectionChanged += view.SelectingSensor_OnSelectionChanged;

        // The item template ignores both its arguments and builds a fresh control from
        // ResourceBuilder for every item. Each item's control must therefore get its data through
        // bindings.
        var comboLegendas = new VComboBox
        {
            FontSize = 32,
            VContentFontSize = 32,
            VHeight = 67,
            VWidth = 520,
            CornerRadius = new CornerRadius(14),
            OpenedBorderThickness = new Thickness(4),
            VDescriptionFontSize = 30,
            VDescriptionFontWeight = FontWeight.Medium,
            BorderBrush = new ImmutableSolidColorBrush(0xFF43B6DB),
            BorderThickness = new Thickness(4),
            [!ItemsControl.ItemsSourceProperty] = new Binding("Legendas") { Mode = BindingMode.OneWay },
            [!SelectingItemsControl.SelectedItemProperty] = new Binding("LegendaSelecionada") { Mode = BindingMode.TwoWay },
            VerticalAlignment = VerticalAlignment.Top,
            HorizontalAlignment = HorizontalAlignment.Left,
            VIsDescriptionVisible = false,
            ItemTemplate = new FuncDataTemplate<object>((_, _) => (Control)ResourceBuilder.BuildTextBlockContent(serviceProvider)),
        };
        // The legend handler is attached like the other two combo handlers; all three handlers
        // live on the view.
        comboLegendas.SelectionChanged += view.SelectingLegenda_OnSelectionChanged;

        // Legend column (column 4 of the content grid), stacked vertically with 16-pixel spacing.
        var painelLegenda = new StackPanel
        {
            [Grid.ColumnProperty] = 4,
            Spacing = 16,
            Children =
            {
                new TextBlock
                {
                    // Section title above the two combos.
                    FontSize = 32,
                    FontWeight = FontWeight.SemiBold,
                    Foreground = new ImmutableSolidColorBrush(0xFF9DFDFF),
                    Text = StringsFertil.LegendaSensores,
                    VerticalAlignment = VerticalAlignment.Top,
                },
                comboSensores,
                comboLegendas,
                new StackPanel
                {
                    Orientation = Orientation.Horizontal,
                    Spacing = 16,
                    Children =
                    {
                        new TextBlock
                        {
                            // Fixed "interval" caption. Its neighbour shows the unit for the
                            // selected sensor.
                            FontSize = 24,
                            FontWeight = FontWeight.Normal,
                            Foreground = new ImmutableSolidColorBrush(0xFFFFFFFF),
                            VerticalAlignment = VerticalAlignment.Center,
                            TextAlignment = TextAlignment.Center,
                            HorizontalAlignment = HorizontalAlignment.Center,
                            Text = StringsFertil.Intervalo,
                        },
                        new TextBlock
                        {
                            FontSize = 26,
                            FontWeight = FontWeight.Normal,
                            Foreground = new ImmutableSolidColorBrush(0xFFFFFFFF),
                            VerticalAlignment = VerticalAlignment.Center,
                            TextAlignment = TextAlignment.Center,
                            HorizontalAlignment = HorizontalAlignment.Center,
                            [!TextBlock.TextProperty] = new Binding("ModeloScopo.SensorSelecionado")
                            {
                                RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor)
                                {
                                    AncestorType = typeof(ApresentacaoMapaTrabalho),
                                    Tree = TreeType.Visual,
                                },
                                Converter = (IValueConverter)view.FindResource("SensorToUnitConverter")!,
                            },
                        },
                    }
                },
                new ScrollViewer
                {
                    VerticalScrollBarVisibility = ScrollBarVisibility.Visible,
                    Height = 388,
                    Content = new ItemsControl
                    {
                        Background = new ImmutableSolidColorBrush(0x00FFFFFF),
                        HorizontalAlignment = HorizontalAlignment.Stretch,
                        [!ItemsControl.ItemsSourceProperty] = new Binding("ItensLegenda"),
                        ItemTemplate = new FuncDataTemplate<object>((_, _) => view.CriarLinhaLegenda()),
                    },
                },
            }
        };

        // Disabled while Carregando is true, because the "!" prefix negates the bound value. The
        // single fixed row of 587 sets the content height, and Auto columns size to their
        // children.
        var conteudo = new Grid
        {
            [!InputElement.IsEnabledProperty] = new Binding("!Carregando"),
            Margin = new Thickness(0, 24, 0, 0),
            ColumnDefinitions = new ColumnDefinitions("Auto,32,Auto,32,Auto"),
            [Grid.RowProperty] = 1,
            HorizontalAlignment = HorizontalAlignment.Center,
            RowDefinitions = new RowDefinitions("587"),
            VerticalAlignment = VerticalAlignment.Stretch,
            Children =
            {
                comboProdutos,
                areaMapa,
                divisor,
                painelLegenda,
            }
        };

        // Also in row 1, so it overlaps the content grid; ZIndex 1 draws it on top. A centred
        // panel with a right margin of 188 lands 94 pixels left of centre.
        var opcoesMapa = new StackPanel
        {
            [Grid.RowProperty] = 1,
            [!InputElement.IsEnabledProperty] = new Binding("!Carregando"),
            HorizontalAlignment = HorizontalAlignment.Center,
            Margin = new Thickness(0, 0, 188, 48),
            Orientation = Orientation.Horizontal,
            Spacing = 24,
            VerticalAlignment = VerticalAlignment.Bottom,
            ZIndex = 1,
            Children =
            {
                CriarBotaoMapa("ZoomOutCommand", "IconeZoomOut", 22),
                CriarBotaoMapa("CentralizarCommand", "IconeCentralizarView", 38),
                CriarBotaoMapa("ZoomInCommand", "IconeZoomIn", 24),
            }
        };

        // Back button in the bottom-left corner of row 1, 48 pixels in from the left and bottom
        // edges, bound to ComandoVoltar.
        var botaoVoltar = new VButton
        {
            [!Button.CommandProperty] = new Binding("ComandoVoltar"),
            FontFamily = new FontFamily("Roboto"),
            [Grid.RowProperty] = 1,
            Height = 70,
            HorizontalAlignment = HorizontalAlignment.Left,
            Margin = new Thickness(48, 0, 0, 48),
            VBorderThickness = new Thickness(2),
            VCornerRadius = new CornerRadius(100),
            VFontSize = 32,
            VFontWeight = FontWeight.SemiBold,
            VNormalBackground = new ImmutableSolidColorBrush(0x00FFFFFF),
            VNormalBorderBrush = new ImmutableSolidColorBrush(0xFF9DFDFF),
            VNormalForeground = new ImmutableSolidColorBrush(0xFF9DFDFF),
            VPressedBackground = new ImmutableSolidColorBrush(0xFF43B6DB),
            VPressedForeground = new ImmutableSolidColorBrush(0xFF000000),
            VText = StringsFertil.Voltar,
            VTextHorizontalAlignment = HorizontalAlignment.Center,
            VTextVerticalAlignment = VerticalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Bottom,
            Width = 172,
        };

        // Dialogs are addressed through the Identifier "PopupErro". The host spans both rows and
        // has the highest ZIndex (999), so an open dialog covers the header, the loading overlay
        // and the content.
        var popupErro = new DialogHost
        {
            [Grid.RowSpanProperty] = 2,
            HorizontalAlignment = HorizontalAlignment.Center,
            Identifier = "PopupErro",
            VerticalAlignment = VerticalAlignment.Center,
            ZIndex = 999,
        };

        // The Viewbox scales the fixed 1280×800 grid to whatever space the view receives. The rows
        // 64 and 736 add up to the 800 height.
        view.Content = new Viewbox
        {
            Child = new Grid
            {
                Background = new ImmutableSolidColorBrush(0xFF040404),
                Height = 800,
                RowDefinitions = new RowDefinitions("64,736"),
                Width = 1280,
                Children =
                {
                    cabecalho,
                    carregando,
                    conteudo,
                    opcoesMapa,
                    botaoVoltar,
                    popupErro,
                }
            }
        };

        // The scope is attached to the view only after the whole tree exists.
        NameScope.SetNameScope(view, nameScope);
        // Completing the scope finishes it, after which it accepts no further name registrations.
        nameScope.Complete();
    }
}
