/*
 * Builds the whole alarm-list screen in code and connects it to its view model through bindings
 * that name properties by path. PopulateComponent first adds deferred icon and converter resources
 * to the root and registers the styles for alarm rows. It then places a fixed 1280 by 800 panel
 * inside a Viewbox. That panel holds the header, the two filter combo boxes, the table, the paging
 * bar and the back button. Lists and selections feed the combo boxes and the ItemsControl, page
 * numbers feed both the page text and whether the paging buttons are enabled, and each button gets
 * a command. The converter lookup must come after the resources are added, and the name scope is
 * attached and completed last.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Data.Converters;
using Avalonia.Input;
using Avalonia.Layout;
using Avalonia.Markup.Xaml;
using Avalonia.Media;
using Avalonia.Media.Immutable;
using Avalonia.Styling;
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Apresentacao.Avalonia.Headers;
using Solribex.Apresentacao.Avalonia.Inputs;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao;
using Solribex.Maquina.Controladores.ControladorFertil.ModeloApresentacao;

namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao;


public partial class ApresentacaoListaDeAlarmes : UserControl<ModeloApresentacaoListaDeAlarmes, Void, Void>
{
    /// <summary>
    /// Uses the service provider only to pass it into each AlarmListViewBuilder factory, so the
    /// builders decide what the icons, converter, item panel and item templates contain. The method
    /// stores nothing in fields; everything it makes is attached to root as resources, styles,
    /// content or the name scope.
    /// </summary>
    private static void PopulateComponent(System.IServiceProvider serviceProvider, ApresentacaoListaDeAlarmes root)
    {
        // Collects the controls that must be found by name later. Only BarraStatus and ListaSecoe
        // are registered in it; the other controls stay unnamed.
        var nameScope = new NameScope();

        // The cast relies on root.Resources holding a ResourceDictionary, which provides
        // AddDeferred.
        var recursos = (ResourceDictionary)root.Resources;
        // Each key maps to a factory that runs when the resource is first looked up, not now. The
        // four paging keys are read by the paging buttons below through GetResourceObservable.
        recursos.AddDeferred("PrimeiraPag", _ => AlarmListViewBuilder.BuildFirstPageIcon(serviceProvider));
        recursos.AddDeferred("PagAnterior", _ => AlarmListViewBuilder.BuildPreviousPageIcon(serviceProvider));
        recursos.AddDeferred("ProximaPag", _ => AlarmListViewBuilder.BuildNextPageIcon(serviceProvider));
        recursos.AddDeferred("UltimaPag", _ => AlarmListViewBuilder.BuildLastPageIcon(serviceProvider));
        // Resources on root can be found by the resource lookup of every descendant, including
        // controls created later by the item templates.
        recursos.AddDeferred("AscendingIcon", _ => AlarmListViewBuilder.BuildAscendingIcon(serviceProvider));
        recursos.AddDeferred("DescendingIcon", _ => AlarmListViewBuilder.BuildDescendingIcon(serviceProvider));
        // This factory runs while PopulateComponent is still building the tree, because the
        // converter is read back eagerly once the list is built.
        recursos.AddDeferred("AllFieldsValidConverter", _ => AlarmListViewBuilder.BuildAllFieldsValidConverter(serviceProvider));

        // Kept in root.Styles, so this style matches any StackPanel named rowStackPanel anywhere
        // under root, including ones created by item templates after this method returns. A row is
        // 82 high and 1184 wide, the same width as the table. Its four cells of 294.5 fill 1178 of
        // that width.
        root.Styles.Add(new Style(x => x.OfType<StackPanel>().Name("rowStackPanel"))
        {
            Setters =
            {
                new Setter(Layoutable.HeightProperty, 82d),
                new Setter(Layoutable.WidthProperty, 1184d)
            },
            Children =
            {
                new Style(x => x.Nesting().Descendant().OfType<Border>().Name("nomeDoAlarmeBorder"))
                {
                    // Each cell has a transparent fill (alpha 00) and white lines. The first cell
                    // draws 2 on its left and 1 on its right, and the middle cells draw 1 on each
                    // side. Adjacent cells therefore add up to 2-pixel dividers that match the
                    // 2-pixel outer edges. Every cell has 2 at the bottom and none at the top.
                    Setters =
                    {
                        new Setter(Border.BackgroundProperty, new ImmutableSolidColorBrush(0x00FFFFFF)),
                        new Setter(Layoutable.WidthProperty, 294.5),
                        new Setter(Border.BorderBrushProperty, new ImmutableSolidColorBrush(0xFFFFFFFF)),
                        new Setter(Border.BorderThicknessProperty, new Thickness(2, 0, 1, 2))
                    },
                    Children =
                    {
                        new Style(x => x.Nesting().Descendant().OfType<TextBlock>().Name("nomeDoAlarme"))
                        {
                            // The alarm name is set at 22, smaller than the 28 used by the other
                            // three cells; otherwise the four text styles are the same.
                            Setters =
                            {
                                new Setter(TextBlock.ForegroundProperty, new ImmutableSolidColorBrush(0xFFFFFFFF)),
                                new Setter(TextBlock.FontSizeProperty, 22d),
                                new Setter(Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Center),
                                new Setter(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Center),
                                new Setter(TextBlock.FontWeightProperty, FontWeight.Medium)
                            }
                        }
                    }
                },
                new Style(x => x.Nesting().Descendant().OfType<Border>().Name("dataBorder"))
                {
                    Setters =
                    {
                        new Setter(Border.BackgroundProperty, new ImmutableSolidColorBrush(0x00FFFFFF)),
                        new Setter(Layoutable.WidthProperty, 294.5),
                        new Setter(Border.BorderBrushProperty, new ImmutableSolidColorBrush(0xFFFFFFFF)),
                        new Setter(Border.BorderThicknessProperty, new Thickness(1, 0, 1, 2))
                    },
                    Children =
                    {
                        new Style(x => x.Nesting().Descendant().OfType<TextBlock>().Name("data"))
                        {
                            // Nesting().Descendant() makes this rule apply only to a TextBlock
                            // named data inside a Border named dataBorder that is itself inside a
                            // rowStackPanel. A TextBlock named data anywhere else is unaffected.
                            Setters =
                            {
                                new Setter(TextBlock.ForegroundProperty, new ImmutableSolidColorBrush(0xFFFFFFFF)),
                                new Setter(TextBlock.FontSizeProperty, 28d),
                                new Setter(Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Center),
                                new Setter(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Center),
                                new Setter(TextBlock.FontWeightProperty, FontWeight.Medium)
                            }
                        }
                    }
                },
                new Style(x => x.Nesting().Descendant().OfType<Border>().Name("horaBorder"))
                {
                    Setters =
                    {
                        new Setter(Border.BackgroundProperty, new ImmutableSolidColorBrush(0x00FFFFFF)),
                        new Setter(Layoutable.WidthProperty, 294.5),
                        new Setter(Border.BorderBrushProperty, new ImmutableSolidColorBrush(0xFFFFFFFF)),
                        new Setter(Border.BorderThicknessProperty, new Thickness(1, 0, 1, 2))
                    },
                    Children =
                    {
                        new Style(x => x.Nesting().Descendant().OfType<TextBlock>().Name("hora"))
                        {
                            // Selectors match by name, so renaming hora or horaBorder in the row
                            // template drops these setters without any error.
                            Setters =
                            {
                                new Setter(TextBlock.ForegroundProperty, new ImmutableSolidColorBrush(0xFFFFFFFF)),
                                new Setter(TextBlock.FontSizeProperty, 28d),
                                new Setter(Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Center),
                                new Setter(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Center),
                                new Setter(TextBlock.FontWeightProperty, FontWeight.Medium)
                            }
                        }
                    }
                },
                new Style(x => x.Nesting().Descendant().OfType<Border>().Name("prioridadeBorder"))
                {
                    Setters =
                    {
                        new Setter(Border.BackgroundProperty, new ImmutableSolidColorBrush(0x00FFFFFF)),
                        new Setter(Layoutable.WidthProperty, 294.5),
                        new Setter(Border.BorderBrushProperty, new ImmutableSolidColorBrush(0xFFFFFFFF)),
                        new Setter(Border.BorderThicknessProperty, new Thickness(1, 0, 2, 2))
                    },
                    Children =
                    {
                        new Style(x => x.Nesting().Descendant().OfType<ContentControl>().Name("prioridade"))
                        {
                            // Priority is styled as a ContentControl rather than a TextBlock, so
                            // it can host any content. The foreground, size and weight set here
                            // are inherited by text inside that content unless the content
                            // overrides them.
                            Setters =
                            {
                                new Setter(ContentControl.ForegroundProperty, new ImmutableSolidColorBrush(0xFFFFFFFF)),
                                new Setter(ContentControl.FontSizeProperty, 28d),
                                new Setter(Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Center),
                                new Setter(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Center),
                                new Setter(ContentControl.FontWeightProperty, FontWeight.Medium)
                            }
                        }
                    }
                }
            }
        });

        // All layout is in units of this fixed 1280 by 800 canvas. Children of a Panel share its
        // full area and are placed only by alignment and margin, and later children are drawn over
        // earlier ones.
        var painel = new Panel
        {
            Background = new ImmutableSolidColorBrush(0xFF040404),
            Height = 800,
            Width = 1280
        };
        // Viewbox scales the fixed-size panel to whatever space the control receives while keeping
        // its proportions.
        root.Content = new Viewbox { Child = painel };

        // The header is top-aligned and 64 high. The content stack below starts at 88, leaving a
        // 24 gap.
        var barraStatus = new VHeader
        {
            VButtonIconTwoForeground = new ImmutableSolidColorBrush(0xFFFC1D2F),
            VButtonNormalBackground = new ImmutableSolidColorBrush(0x00FFFFFF),
            VButtonPressedBackground = new ImmutableSolidColorBrush(0x00FFFFFF),
            VButtonSolribexHeight = 50,
            VFirstText = StringsFertil.ApresentacaoListaDeAlarmesTitleList,
            VHeaderBackground = new ImmutableSolidColorBrush(0xFF040404),
            VHeaderHeight = 64,
            VIconsPartWidth = 264,
            VIsFirstTextVisible = true,
            VIsSecondTextVisible = true,
            VTextsFontSize = 32,
            VTextsFontWeight = FontWeight.Medium,
            VTextsForeground = new ImmutableSolidColorBrush(0xFF5DE4FF),
            VTextsWidth = 767,
            VerticalAlignment = VerticalAlignment.Top,
            Name = "BarraStatus"
        };
        painel.Children.Add(barraStatus);
        // nameSolribex is not among the keys added above, so it is resolved by the normal lookup
        // up from the header through its ancestors and the application. The observable updates the
        // icon when the resource becomes available or changes, for example after the control is
        // attached.
        barraStatus.Bind(VHeader.VButtonIconTwoProperty, barraStatus.GetResourceObservable("nameSolribex"));
        // Registered under the same name given to the control, so code can find the header once
        // the scope is attached at the end.
        nameScope.Register("BarraStatus", barraStatus);

        // A width of 1184 on the 1280 canvas leaves 96. Because the control keeps default stretch
        // alignment with a fixed width, it is centred, giving 48 on each side.
        var conteudo = new StackPanel
        {
            Margin = new Thickness(0, 88, 0, 0),
            VerticalAlignment = VerticalAlignment.Top,
            Width = 1184
        };
        painel.Children.Add(conteudo);

        // The horizontal row is right-aligned, so both combo boxes sit at the right edge of the
        // 1184 content, with 24 of space below them before the table.
        var filtros = new StackPanel
        {
            HorizontalAlignment = HorizontalAlignment.Right,
            Margin = new Thickness(0, 0, 0, 24),
            Orientation = Orientation.Horizontal
        };
        conteudo.Children.Add(filtros);

        // The 48 margins on both sides of the ordering box keep a gap between it and the type
        // filter on its right.
        var ordenacao = new VComboBox
        {
            CornerRadius = new CornerRadius(8),
            FontSize = 26,
            BorderThickness = new Thickness(3),
            BorderBrush = new ImmutableSolidColorBrush(0xFF43B6DB),
            HorizontalAlignment = HorizontalAlignment.Right,
            HorizontalContentAlignment = HorizontalAlignment.Stretch,
            IconSize = 14,
            Margin = new Thickness(48, 0, 48, 0),
            Padding = new Thickness(0),
            PlaceholderForeground = new ImmutableSolidColorBrush(0xFFFFFFFF),
            VContentFontSize = 26,
            VDescriptionBackground = new ImmutableSolidColorBrush(0xFF040404),
            VDescriptionFontSize = 26,
            VDescriptionFontWeight = FontWeight.Normal,
            VDescriptionForeground = new ImmutableSolidColorBrush(0xFF43B6DB),
            VDropdownOpenBorderBackground = new ImmutableSolidColorBrush(0x00FFFFFF),
            VHeight = 50,
            VIsDescriptionVisible = false,
            VWidth = 217,
            VerticalAlignment = VerticalAlignment.Center,
            VerticalContentAlignment = VerticalAlignment.Stretch
        };
        filtros.Children.Add(ordenacao);
        // Paths resolve against the DataContext at run time. A misspelt path is not caught at
        // compile time; it just leaves the box empty or unselected.
        ordenacao.Bind(ItemsControl.ItemsSourceProperty, new Binding("Ordenacoes"));
        // No Mode is given here, so SelectedItem uses its property's default binding mode. The
        // alarm-type box below states its modes explicitly.
        ordenacao.Bind(ComboBox.SelectedItemProperty, new Binding("OrdenacaoSelecionada"));

        // The template ignores both of its arguments and asks the builder for a fresh control for
        // every item. The generated control sees that item as its DataContext, so the builder's
        // bindings read from the item.
        var tipoDeAlarme = new VComboBox
        {
            CornerRadius = new CornerRadius(8),
            BorderThickness = new Thickness(3),
            BorderBrush = new ImmutableSolidColorBrush(0xFF43B6DB),
            FontSize = 26,
            Foreground = new ImmutableSolidColorBrush(0xFFFAFAFA),
            BackgroundSizing = BackgroundSizing.InnerBorderEdge,
            HorizontalAlignment = HorizontalAlignment.Right,
            IconSize = 14,
            Margin = new Thickness(0),
            PlaceholderForeground = new ImmutableSolidColorBrush(0xFFFAFAFA),
            PlaceholderText = StringsFertil.ApresentacaoListaDeAlarmesComboBoxPlaceholder,
            VContentFontSize = 26,
            VDescriptionBackground = new ImmutableSolidColorBrush(0x00FFFFFF),
            VDescriptionFontSize = 26,
            VDescriptionForeground = new ImmutableSolidColorBrush(0xFFFAFAFA),
            VDropdownOpenBorderBackground = new ImmutableSolidColorBrush(0x00FFFFFF),
            VHeight = 50,
            VIsDescriptionVisible = false,
            VListBorderBackground = new ImmutableSolidColorBrush(0xFF04191F),
            VWidth = 391,
            VerticalAlignment = VerticalAlignment.Center,
            ItemTemplate = new FuncDataTemplate<object>((_, _) => (Control)AlarmListViewBuilder.BuildAlarmTypeItem(serviceProvider))
        };
        filtros.Children.Add(tipoDeAlarme);
        // OneWay makes the list flow from model to view only. TwoWay on the selection writes the
        // user's choice back to TipoDeAlarmeSelecionado. While nothing is selected, the
        // placeholder text is shown.
        tipoDeAlarme.Bind(ItemsControl.ItemsSourceProperty, new Binding("TiposDeAlarme") { Mode = BindingMode.OneWay });
        tipoDeAlarme.Bind(ComboBox.SelectedItemProperty, new Binding("TipoDeAlarmeSelecionado") { Mode = BindingMode.TwoWay });

        // The fixed height of 474 holds the 64-high column header, leaving 410 below it. That is
        // exactly five 82-high rows if the item panel adds no spacing between them.
        var tabela = new StackPanel
        {
            Height = 474,
            Width = 1184
        };
        conteudo.Children.Add(tabela);

        // The column widths 335.25 + 200 + 200 + 292.25 = 1027.5, plus 3 gaps of Spacing 1,
        // give 1030.5, leaving room for the rows' state column. That does not line up with the
        // 294.5-wide row cells.
        var cabecalhoTabela = new StackPanel
        {
            Orientation = Orientation.Horizontal,
            Spacing = 1
        };
        tabela.Children.Add(cabecalhoTabela);

        // Only the outer top corners of the first and last header cells are rounded (8), so the
        // four cells read as one bar with rounded ends.
        cabecalhoTabela.Children.Add(new Border
        {
            Background = new ImmutableSolidColorBrush(0xFF5DE4FF),
            CornerRadius = new CornerRadius(8, 0, 0, 0),
            Height = 64,
            Margin = new Thickness(0),
            Padding = new Thickness(0),
            Width = 335.25,
            Child = new TextBlock
            {
                FontSize = 32,
                FontWeight = FontWeight.SemiBold,
                Foreground = new ImmutableSolidColorBrush(0xFF000000),
                HorizontalAlignment = HorizontalAlignment.Center,
                Text = StringsFertil.ApresentacaoListaDeAlarmesComboBoxDataGridColuna1,
                VerticalAlignment = VerticalAlignment.Center
            }
        });
        cabecalhoTabela.Children.Add(new Border
        {
            Background = new ImmutableSolidColorBrush(0xFF5DE4FF),
            CornerRadius = new CornerRadius(0),
            Height = 64,
            Margin = new Thickness(0),
            Padding = new Thickness(0),
            Width = 200,
            Child = new TextBlock
            {
                FontSize = 32,
                FontWeight = FontWeight.SemiBold,
                Foreground = new ImmutableSolidColorBrush(0xFF000000),
                HorizontalAlignment = HorizontalAlignment.Center,
                Text = StringsFertil.ApresentacaoListaDeAlarmesComboBoxDataGridColuna2,
                VerticalAlignment = VerticalAlignment.Center
            }
        });
        cabecalhoTabela.Children.Add(new Border
        {
            Background = new ImmutableSolidColorBrush(0xFF5DE4FF),
            CornerRadius = new CornerRadius(0),
            Height = 64,
            Margin = new Thickness(0),
            Padding = new Thickness(0),
            Width = 200,
            Child = new TextBlock
            {
                FontSize = 32,
                FontWeight = FontWeight.SemiBold,
                Foreground = new ImmutableSolidColorBrush(0xFF000000),
                HorizontalAlignment = HorizontalAlignment.Center,
                Text = StringsFertil.ApresentacaoListaDeAlarmesComboBoxDataGridColuna3,
                VerticalAlignment = VerticalAlignment.Center
            }
        });
        cabecalhoTabela.Children.Add(new Border
        {
            Background = new ImmutableSolidColorBrush(0xFF5DE4FF),
            CornerRadius = new CornerRadius(0, 8, 0, 0),
            Height = 64,
            Margin = new Thickness(0),
            Padding = new Thickness(0),
            Width = 292.25,
            Child = new TextBlock
            {
                FontSize = 32,
                FontWeight = FontWeight.SemiBold,
                Foreground = new ImmutableSolidColorBrush(0xFF000000),
                HorizontalAlignment = HorizontalAlignment.Center,
                Text = StringsFertil.ApresentacaoListaDeAlarmesComboBoxDataGridColuna4,
                VerticalAlignment = VerticalAlignment.Center
            }
        });

        // The 150 top margin places the message well below the column header when no alarms exist.
        var nenhumAlarme = new TextBlock
        {
            FontSize = 40,
            Foreground = new ImmutableSolidColorBrush(0xFFFFFFFF),
            HorizontalAlignment = HorizontalAlignment.Center,
            Margin = new Thickness(0, 150, 0, 0),
            Text = StringsFertil.NenhumAlarmeGerado,
            VerticalAlignment = VerticalAlignment.Center
        };
        tabela.Children.Add(nenhumAlarme);
        // Shown only while SemAlarmes is true. When it is hidden, the StackPanel gives it no
        // space, so the list sits directly under the column header.
        nenhumAlarme.Bind(Visual.IsVisibleProperty, new Binding("SemAlarmes"));

        // The builder supplies both the panel that arranges the rows and the template used once
        // per alarm. Rows built from that template pick up the rowStackPanel styles above only if
        // they use those names.
        var listaSecoe = new ItemsControl
        {
            Background = new ImmutableSolidColorBrush(0x00FFFFFF),
            HorizontalAlignment = HorizontalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Bottom,
            Name = "ListaSecoe",
            ItemsPanel = new FuncTemplate<Panel>(() => (Panel)AlarmListViewBuilder.BuildAlarmListPanel(serviceProvider)),
            ItemTemplate = new FuncDataTemplate<object>((_, _) => (Control)AlarmListViewBuilder.BuildAlarmListView(serviceProvider))
        };
        tabela.Children.Add(listaSecoe);
        // Replacing the Alarmes collection, or changing it if it raises change notifications,
        // regenerates the rows; SemAlarmes is bound separately, so the model keeps the two
        // consistent.
        listaSecoe.Bind(ItemsControl.ItemsSourceProperty, new Binding("Alarmes"));
        // Registered so code can find the list by name after the scope is attached.
        nameScope.Register("ListaSecoe", listaSecoe);

        // FindResource on root finds the deferred entry added above even before root is in a
        // visual tree, which runs the converter factory now. The cast expects the builder to
        // return an IMultiValueConverter. This one instance is shared by the MultiBindings of all
        // four paging buttons.
        var conversorCamposValidos = (IMultiValueConverter)root.FindResource("AllFieldsValidConverter")!;

        // Added to the canvas rather than to the content stack, so its position does not depend on
        // how many rows are shown. It is bottom-aligned with 52 below it and centred horizontally.
        var paginacao = new StackPanel
        {
            Height = 54,
            HorizontalAlignment = HorizontalAlignment.Center,
            Margin = new Thickness(0, 0, 0, 52),
            Orientation = Orientation.Horizontal,
            VerticalAlignment = VerticalAlignment.Bottom
        };
        painel.Children.Add(paginacao);

        // Along the bar the spacing runs: first, 32, previous, then 32 from the selector's left
        // margin, the selector, 32 from its right margin, next, 32, last. The outer buttons use
        // 26.28-wide icons and the inner ones 17.03.
        var primeiraPagina = new VButton
        {
            Height = 66,
            Margin = new Thickness(0, 0, 32, 0),
            VBorderThickness = new Thickness(2),
            VIconNormalForeground = new ImmutableSolidColorBrush(0xFF5DE4FF),
            VIconOneHeight = 27.24,
            VIconOneWidth = 26.28,
            VIconPressedForeground = new ImmutableSolidColorBrush(0xFF000000),
            VNormalBackground = new ImmutableSolidColorBrush(0xFF000000),
            VNormalBorderBrush = new ImmutableSolidColorBrush(0xFF5DE4FF),
            VPressedBackground = new ImmutableSolidColorBrush(0xFF5DE4FF),
            VPressedBorderBrush = new ImmutableSolidColorBrush(0xFF5DE4FF),
            VerticalAlignment = VerticalAlignment.Center,
            Width = 66
        };
        paginacao.Children.Add(primeiraPagina);
        primeiraPagina.Bind(Button.CommandProperty, new Binding("ComandoPrimeiraPagina"));
        // Normal and pressed states use the same icon key, so the pressed look differs only
        // through the pressed brushes set on the button.
        primeiraPagina.Bind(VButton.VNormalIconOneProperty, primeiraPagina.GetResourceObservable("PrimeiraPag"));
        primeiraPagina.Bind(VButton.VPressedIconOneProperty, primeiraPagina.GetResourceObservable("PrimeiraPag"));
        // IsEnabled is whatever the shared converter returns. The backward buttons pass only
        // PaginaAtual, while the forward buttons also pass TotalDePaginas. A MultiBinding re-runs
        // the converter whenever any of its bound values changes.
        primeiraPagina.Bind(InputElement.IsEnabledProperty, new MultiBinding
        {
            Converter = conversorCamposValidos,
            Bindings = { new Binding("PaginaAtual") }
        });

        var paginaAnterior = new VButton
        {
            Height = 66,
            Margin = new Thickness(0),
            VBorderThickness = new Thickness(2),
            VIconNormalForeground = new ImmutableSolidColorBrush(0xFF5DE4FF),
            VIconOneHeight = 27.24,
            VIconOneWidth = 17.03,
            VIconPressedForeground = new ImmutableSolidColorBrush(0xFF000000),
            VNormalBackground = new ImmutableSolidColorBrush(0xFF000000),
            VNormalBorderBrush = new ImmutableSolidColorBrush(0xFF5DE4FF),
            VPressedBackground = new ImmutableSolidColorBrush(0xFF5DE4FF),
            VPressedBorderBrush = new ImmutableSolidColorBrush(0xFF5DE4FF),
            VerticalAlignment = VerticalAlignment.Center,
            Width = 66
        };
        paginacao.Children.Add(paginaAnterior);
        // Bound to the previous-page command; the icon and enablement follow the same pattern as
        // the first-page button.
        paginaAnterior.Bind(Button.CommandProperty, new Binding("ComandoPaginaAnterior"));
        paginaAnterior.Bind(VButton.VNormalIconOneProperty, paginaAnterior.GetResourceObservable("PagAnterior"));
        paginaAnterior.Bind(VButton.VPressedIconOneProperty, paginaAnterior.GetResourceObservable("PagAnterior"));
        // Same single input as the first-page button, so both backward buttons are always enabled
        // or disabled together.
        paginaAnterior.Bind(InputElement.IsEnabledProperty, new MultiBinding
        {
            Converter = conversorCamposValidos,
            Bindings = { new Binding("PaginaAtual") }
        });

        var seletorPagina = new StackPanel
        {
            Margin = new Thickness(32, 0, 32, 0),
            HorizontalAlignment = HorizontalAlignment.Center,
            Orientation = Orientation.Horizontal
        };
        paginacao.Children.Add(seletorPagina);

        // Reads as: first label, current page, second label, total pages. The 5 margins keep the
        // numbers apart from the words.
        seletorPagina.Children.Add(new TextBlock
        {
            FontSize = 24,
            FontWeight = FontWeight.Medium,
            Foreground = new ImmutableSolidColorBrush(0xFFFFFFFF),
            Margin = new Thickness(0, 0, 5, 0),
            Text = StringsFertil.ApresentacaoListaDeAlarmesSeletorPaginaTitulo1,
            VerticalAlignment = VerticalAlignment.Center
        });

        var paginaAtual = new TextBlock
        {
            FontSize = 24,
            FontWeight = FontWeight.Medium,
            Foreground = new ImmutableSolidColorBrush(0xFFFFFFFF),
            VerticalAlignment = VerticalAlignment.Center
        };
        seletorPagina.Children.Add(paginaAtual);
        // The binding converts PaginaAtual to a string for display, whatever its type.
        paginaAtual.Bind(TextBlock.TextProperty, new Binding("PaginaAtual"));

        seletorPagina.Children.Add(new TextBlock
        {
            FontSize = 24,
            FontWeight = FontWeight.Medium,
            Foreground = new ImmutableSolidColorBrush(0xFFFFFFFF),
            Margin = new Thickness(5, 0, 5, 0),
            Text = StringsFertil.ApresentacaoListaDeAlarmesSeletorPaginaTitulo2,
            VerticalAlignment = VerticalAlignment.Center
        });

        var totalDePaginas = new TextBlock
        {
            FontSize = 24,
            FontWeight = FontWeight.Medium,
            Foreground = new ImmutableSolidColorBrush(0xFFFFFFFF),
            VerticalAlignment = VerticalAlignment.Center
        };
        seletorPagina.Children.Add(totalDePaginas);
        // Also feeds the forward buttons' MultiBindings, so when the total changes, both this text
        // and their enablement are updated.
        totalDePaginas.Bind(TextBlock.TextProperty, new Binding("TotalDePaginas"));

        var proximaPagina = new VButton
        {
            Height = 66,
            Margin = new Thickness(0, 0, 32, 0),
            VBorderThickness = new Thickness(2),
            VIconNormalForeground = new ImmutableSolidColorBrush(0xFF5DE4FF),
            VIconOneHeight = 27.24,
            VIconOneWidth = 17.03,
            VIconPressedForeground = new ImmutableSolidColorBrush(0xFF000000),
            VNormalBackground = new ImmutableSolidColorBrush(0xFF000000),
            VNormalBorderBrush = new ImmutableSolidColorBrush(0xFF5DE4FF),
            VPressedBackground = new ImmutableSolidColorBrush(0xFF5DE4FF),
            VPressedBorderBrush = new ImmutableSolidColorBrush(0xFF5DE4FF),
            VerticalAlignment = VerticalAlignment.Center,
            Width = 66
        };
        paginacao.Children.Add(proximaPagina);
        // Bound to the next-page command; unlike the backward buttons, its enablement depends on
        // both page values.
        proximaPagina.Bind(Button.CommandProperty, new Binding("ComandoProximaPagina"));
        proximaPagina.Bind(VButton.VNormalIconOneProperty, proximaPagina.GetResourceObservable("ProximaPag"));
        proximaPagina.Bind(VButton.VPressedIconOneProperty, proximaPagina.GetResourceObservable("ProximaPag"));
        // Passing both values lets the converter's result change when the current page reaches the
        // total, as well as when either value changes on its own.
        proximaPagina.Bind(InputElement.IsEnabledProperty, new MultiBinding
        {
            Converter = conversorCamposValidos,
            Bindings = { new Binding("PaginaAtual"), new Binding("TotalDePaginas") }
        });

        var ultimaPagina = new VButton
        {
            Height = 66,
            VBorderThickness = new Thickness(2),
            VIconNormalForeground = new ImmutableSolidColorBrush(0xFF5DE4FF),
            VIconOneHeight = 27.24,
            VIconOneWidth = 26.28,
            VIconPressedForeground = new ImmutableSolidColorBrush(0xFF000000),
            VNormalBackground = new ImmutableSolidColorBrush(0xFF000000),
            VNormalBorderBrush = new ImmutableSolidColorBrush(0xFF5DE4FF),
            VPressedBackground = new ImmutableSolidColorBrush(0xFF5DE4FF),
            VPressedBorderBrush = new ImmutableSolidColorBrush(0xFF5DE4FF),
            VerticalAlignment = VerticalAlignment.Center,
            Width = 66
        };
        paginacao.Children.Add(ultimaPagina);
        // Bound to the last-page command, with the same two-value enablement as the next-page
        // button.
        ultimaPagina.Bind(Button.CommandProperty, new Binding("ComandoUltimaPagina"));
        ultimaPagina.Bind(VButton.VNormalIconOneProperty, ultimaPagina.GetResourceObservable("UltimaPag"));
        ultimaPagina.Bind(VButton.VPressedIconOneProperty, ultimaPagina.GetResourceObservable("UltimaPag"));
        ultimaPagina.Bind(InputElement.IsEnabledProperty, new MultiBinding
        {
            Converter = conversorCamposValidos,
            Bindings = { new Binding("PaginaAtual"), new Binding("TotalDePaginas") }
        });

        // Placed directly on the canvas at the bottom-left, 48 from the left and bottom edges. The
        // 48 on the left matches the side inset of the content computed above.
        var voltar = new VButton
        {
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
            Width = 172
        };
        painel.Children.Add(voltar);
        // Unlike the paging buttons, it has no IsEnabled binding, so the command alone decides
        // whether it can run.
        voltar.Bind(Button.CommandProperty, new Binding("ComandoVoltar"));

        // Attaching the scope to root makes the two registered names resolvable from root and its
        // descendants.
        NameScope.SetNameScope(root, nameScope);
        // Complete marks registration as finished, so any further Register call must come before
        // this line.
        nameScope.Complete();
    }
}
