/*
 * Builds in code the visual tree of the Fertil1PComGuia template. A Viewbox scales a fixed 1280 by
 * 800 grid with three rows: a lightbar with a top bar laid over it, an indicator band, and a
 * 600-pixel map area. Side panels, the section control, the import pop-up, the progress message
 * and the alarms are stacked over that area. Each element is begun, attached, pushed on the
 * context, given template-priority values and compiled bindings, then popped and ended, so the
 * nesting in the code mirrors the tree. Most bindings start at the templated panel's properties
 * and walk view-model members through the XamlIlHelpers descriptors. A few read named siblings
 * through the name scope.
 */
namespace CompiledAvaloniaXaml {
    using System;
    using global::Avalonia;
    using global::Avalonia.Controls;
    using global::Avalonia.Controls.Primitives;
    using global::Avalonia.Data;
    using global::Avalonia.Data.Converters;
    using global::Avalonia.Data.Core;
    using global::Avalonia.Data.Core.Plugins;
    using global::Avalonia.Layout;
    using global::Avalonia.Markup.Xaml.MarkupExtensions;
    using global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings;
    using global::Avalonia.Media;
    using global::Avalonia.Media.Immutable;
    using Guia = global::Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.Fertil1PComGuia;
    using FertilComponents = global::Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.Components;
    using FertilComponentes = global::Solribex.Maquina.Controladores.ControladorFertil.Apresentacao.Componentes;
    using NavegacaoComponentes = global::Solribex.Maquina.Controladores.ControladorNavegacao.Apresentacao.Componentes;
    using Navegacao = global::Solribex.Maquina.Apresentacao.Avalonia.Componentes.Navegacao;
    using Buttons = global::Solribex.Apresentacao.Avalonia.Buttons;

    public partial class CompiledViewLoader {
        private partial class ViewBuilder {
            public static object BuildView(IServiceProvider serviceProvider) {
                // A new context wraps the caller's provider. Resource lookups and names registered
                // below go through this context.
                var context = CreateContext(serviceProvider);

                // Avalonia properties are read with the styled-property accessor and plain
                // view-model members with the INotifyPropertyChanged accessor, so both kinds of
                // step update when their value changes.
                Func<WeakReference<object>, IPropertyInfo, IPropertyAccessor> avaloniaAccessor = PropertyInfoAccessorFactory.CreateAvaloniaPropertyAccessor;
                Func<WeakReference<object>, IPropertyInfo, IPropertyAccessor> clrAccessor = PropertyInfoAccessorFactory.CreateInpcPropertyAccessor;

                // The usual path root is the templated Fertil1PComGuia control, followed by one of
                // its Avalonia properties.
                global::Avalonia.Data.CompiledBindingPathBuilder FromTemplatedParent(AvaloniaProperty property) =>
                    new global::Avalonia.Data.CompiledBindingPathBuilder().TemplatedParent().Property(property, avaloniaAccessor);

                // Builds a negated path to a property of a named sibling. For example, a
                // MenuDireitaVisible of true yields false. The path holds the name, not the
                // element, so it can refer to elements built further down, as PART_barraDireita
                // is.
                global::Avalonia.Data.CompiledBindingPathBuilder NotFromElement(string elementName, AvaloniaProperty property) =>
                    new global::Avalonia.Data.CompiledBindingPathBuilder().Not().TemplatedParent().ElementName(context.AvaloniaNameScope, elementName).Property(property, avaloniaAccessor);

                // ProvideValue reads the target property from the context. It is set only for this
                // call and cleared afterwards, so a later ProvideValue never sees a stale target.
                global::Avalonia.Data.CompiledBinding Provide(CompiledBindingExtension binding, object targetProperty) {
                    context.ProvideTargetProperty = targetProperty;
                    var provided = binding.ProvideValue(context);
                    context.ProvideTargetProperty = null;
                    return provided;
                }

                // Applies the provided binding straight away, so the target holds a live binding
                // before its EndInit runs.
                void BindTo(AvaloniaObject target, AvaloniaProperty property, CompiledBindingExtension binding) {
                    target.Bind(property, Provide(binding, property));
                }

                // Resolves a StaticResource once, at build time, by walking the parents pushed on
                // the context. The style pushed by PopulateStylesFertil1PComGuia holds
                // PopUpImportarArquivos, so that key is found there. A key that resolves nowhere
                // throws and stops the whole build.
                object ProvideResource(string key, AvaloniaProperty property) {
                    var resource = new StaticResourceExtension(key);
                    context.ProvideTargetProperty = property;
                    var value = resource.ProvideValue(context);
                    context.ProvideTargetProperty = null;
                    return value;
                }

                // BeginInit runs before the child is attached, so its initialization waits until
                // EndChild. Pushing the child makes it the nearest parent for resource lookups
                // made for its own children. Every BeginChild needs exactly one EndChild, in
                // reverse order.
                T BeginChild<T>(Panel parent, T child) where T : Control {
                    child.BeginInit();
                    parent.Children.Add(child);
                    context.PushParent(child);
                    return child;
                }

                // Pops before EndInit, the reverse of BeginChild, so the context's parent stack
                // and the init nesting unwind together.
                void EndChild(StyledElement element) {
                    context.PopParent();
                    element.EndInit();
                }

                // ElementName paths resolve against the scope, so the element is registered there;
                // setting Name alone would not make it findable to them.
                void Register(StyledElement element, string name) {
                    element.Name = name;
                    context.AvaloniaNameScope.Register(name, element);
                }

                // The Viewbox scales the fixed grid uniformly, up or down, to whatever size the
                // control gets, and keeps the 1280 by 800 aspect ratio.
                var root = new Viewbox();
                context.IntermediateRoot = root;
                root.BeginInit();
                context.PushParent(root);
                // Every fixed value uses Template priority, so a local value set on an instance
                // overrides it.
                root.SetValue(Viewbox.StretchProperty, Stretch.Uniform, BindingPriority.Template);
                root.SetValue(Viewbox.StretchDirectionProperty, StretchDirection.Both, BindingPriority.Template);

                var layout = new Grid();
                layout.BeginInit();
                // A Viewbox takes one Child and is not a Panel, so the grid is set directly
                // instead of through BeginChild.
                root.Child = layout;
                context.PushParent(layout);
                layout.SetValue(Layoutable.HeightProperty, 800d, BindingPriority.Template);
                layout.SetValue(Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Stretch, BindingPriority.Template);
                // The rows are 110, 90 and 600 pixels high, which adds up to the 800-pixel height.
                // A child without Grid.Row lands in row 0, as the lightbar border does.
                layout.RowDefinitions = new RowDefinitions {
                    new RowDefinition(new GridLength(110d, GridUnitType.Pixel)),
                    new RowDefinition(new GridLength(90d, GridUnitType.Pixel)),
                    new RowDefinition(new GridLength(600d, GridUnitType.Pixel)),
                };
                layout.SetValue(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Stretch, BindingPriority.Template);
                layout.SetValue(Layoutable.WidthProperty, 1280d, BindingPriority.Template);

                // Lightbar
                var lightbarBorder = BeginChild(layout, new Border());
                // The lightbar fills the 110-pixel row 0 and is 717 wide, centered within the 1280
                // width.
                lightbarBorder.SetValue(Layoutable.HeightProperty, 110d, BindingPriority.Template);
                lightbarBorder.SetValue(Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Center, BindingPriority.Template);
                lightbarBorder.SetValue(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Top, BindingPriority.Template);
                lightbarBorder.SetValue(Layoutable.WidthProperty, 717d, BindingPriority.Template);
                var lightbar = new global::Solribex.Apresentacao.Graficos.Avalonia.LightbarUI();
                lightbar.BeginInit();
                lightbarBorder.Child = lightbar;
                context.PushParent(lightbar);
                // The distance follows ModeloNavegacao then Guia then Distancia, one way.
                BindTo(lightbar, global::Solribex.Apresentacao.Graficos.Avalonia.LightbarUI.DistanceProperty, new CompiledBindingExtension(FromTemplatedParent(Guia.ModeloNavegacaoProperty)
                    .Property(XamlIlHelpers.GuideInfo(), clrAccessor)
                    .Property(XamlIlHelpers.DistanceInfo(), clrAccessor)
                    .Build()) { Mode = BindingMode.OneWay });
                // No mode is given here, so the target property's default binding mode applies.
                BindTo(lightbar, global::Solribex.Apresentacao.Graficos.Avalonia.LightbarUI.DistanciaEntrePontosBarraDeLuzProperty, new CompiledBindingExtension(FromTemplatedParent(Guia.ModeloNavegacaoProperty)
                    .Property(XamlIlHelpers.GuideSettingsInfo(), clrAccessor)
                    .Property(XamlIlHelpers.LightbarSpacingInfo(), clrAccessor)
                    .Build()));
                // These are CLR properties, assigned directly instead of through SetValue at
                // Template priority.
                lightbar.ExponentialArrowColorCalculation = true;
                lightbar.MinimumDistanceInCm = 1f;
                lightbar.NumberOfDigits = 2;
                lightbar.UseMeter = true;
                EndChild(lightbar);
                EndChild(lightbarBorder);

                // Top bar: menu and speedometer
                var topBar = BeginChild(layout, new Grid());
                // The columns are 110, 1060 and 110 pixels wide, which adds up to the 1280 width.
                topBar.ColumnDefinitions = new ColumnDefinitions {
                    new ColumnDefinition(new GridLength(110d, GridUnitType.Pixel)),
                    new ColumnDefinition(new GridLength(1060d, GridUnitType.Pixel)),
                    new ColumnDefinition(new GridLength(110d, GridUnitType.Pixel)),
                };
                // The top bar also sits in row 0. It is added after the lightbar, so at equal
                // ZIndex it draws over it.
                topBar.SetValue(Grid.RowProperty, 0, BindingPriority.Template);

                // Every menu command comes from the FertilizacaoBasica object except
                // ComandoImportarShp.
                var menu = BeginChild(topBar, new FertilComponents.MenuNavegacaoFertil());
                BindTo(menu, FertilComponents.MenuNavegacaoFertil.ComandoAlarmeProperty, new CompiledBindingExtension(FromTemplatedParent(Guia.FertilizacaoBasicaProperty)
                    .Property(XamlIlHelpers.AlarmCommandInfo(), clrAccessor)
                    .Build()));
                BindTo(menu, FertilComponents.MenuNavegacaoFertil.ComandoCalibracaoProperty, new CompiledBindingExtension(FromTemplatedParent(Guia.FertilizacaoBasicaProperty)
                    .Property(XamlIlHelpers.CalibrationCommandInfo(), clrAccessor)
                    .Build()));
                BindTo(menu, FertilComponents.MenuNavegacaoFertil.ComandoDoseProperty, new CompiledBindingExtension(FromTemplatedParent(Guia.FertilizacaoBasicaProperty)
                    .Property(XamlIlHelpers.DoseCommandInfo(), clrAccessor)
                    .Build()));
                // The import command is the OpenDialogCommand of the DialogHost named
                // PART_ImportarArquivosPopUp, which is registered near the end of this method.
                BindTo(menu, FertilComponents.MenuNavegacaoFertil.ComandoImportarShpProperty, new CompiledBindingExtension(new global::Avalonia.Data.CompiledBindingPathBuilder()
                    .ElementName(context.AvaloniaNameScope, "PART_ImportarArquivosPopUp")
                    .Property(global::Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp.DialogHost.OpenDialogCommandProperty, avaloniaAccessor)
                    .Build()));
                BindTo(menu, FertilComponents.MenuNavegacaoFertil.ComandoInformacaoGpsProperty, new CompiledBindingExtension(FromTemplatedParent(Guia.FertilizacaoBasicaProperty)
                    .Property(XamlIlHelpers.GpsInfoCommandInfo(), clrAccessor)
                    .Build()));
                BindTo(menu, FertilComponents.MenuNavegacaoFertil.ComandoSimulacaoProperty, new CompiledBindingExtension(FromTemplatedParent(Guia.FertilizacaoBasicaProperty)
                    .Property(XamlIlHelpers.SimulationCommandInfo(), clrAccessor)
                    .Build()));
                BindTo(menu, FertilComponents.MenuNavegacaoFertil.ComandoTanqueProperty, new CompiledBindingExtension(FromTemplatedParent(Guia.FertilizacaoBasicaProperty)
                    .Property(XamlIlHelpers.TankCommandInfo(), clrAccessor)
                    .Build()));
                BindTo(menu, FertilComponents.MenuNavegacaoFertil.ComandoVoltarProperty, new CompiledBindingExtension(FromTemplatedParent(Guia.FertilizacaoBasicaProperty)
                    .Property(XamlIlHelpers.BackCommandInfo(), clrAccessor)
                    .Build()));
                // The menu spans columns 0 and 1, that is 110 + 1060 = 1170 pixels, and ZIndex 1
                // keeps it above anything else in that span.
                menu.SetValue(Grid.ColumnProperty, 0, BindingPriority.Template);
                menu.SetValue(Grid.ColumnSpanProperty, 2, BindingPriority.Template);
                menu.SetValue(Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Left, BindingPriority.Template);
                menu.SetValue(Visual.ZIndexProperty, 1, BindingPriority.Template);
                // The other elements here reach PART_barraDireita, PART_panelStatus,
                // PART_cortroleMapa and PART_ImportarArquivosPopUp by these exact spellings, so
                // renaming one breaks the bindings that use it.
                Register(menu, "PART_botaoSuperior");
                EndChild(menu);

                // The speedometer sits in the right 110-pixel column, as tall as the row.
                var speedometer = BeginChild(topBar, new global::Solribex.Apresentacao.Avalonia.Velocimetros.BarGraphicSpeedometer());
                speedometer.SetValue(Grid.ColumnProperty, 2, BindingPriority.Template);
                speedometer.SetValue(Layoutable.HeightProperty, 110d, BindingPriority.Template);
                speedometer.SetValue(Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Right, BindingPriority.Template);
                // MaxSpeed reads ModeloControlador then Configuracao then VelocidadeMaxima, one
                // way.
                BindTo(speedometer, global::Solribex.Apresentacao.Avalonia.Velocimetros.BarGraphicSpeedometer.MaxSpeedProperty, new CompiledBindingExtension(FromTemplatedParent(Guia.ModeloControladorProperty)
                    .Property(XamlIlHelpers.MaxSpeedOwnerInfo(), clrAccessor)
                    .Property(XamlIlHelpers.MaxSpeedInfo(), clrAccessor)
                    .Build()) { Mode = BindingMode.OneWay });
                speedometer.SetValue(TemplatedControl.PaddingProperty, new Thickness(10d, 10d, 10d, 10d), BindingPriority.Template);
                // Speed reads ModeloControlador then DadosNavegacao then Velocidade, one way.
                BindTo(speedometer, global::Solribex.Apresentacao.Avalonia.Velocimetros.BarGraphicSpeedometer.SpeedProperty, new CompiledBindingExtension(FromTemplatedParent(Guia.ModeloControladorProperty)
                    .Property(XamlIlHelpers.SpeedOwnerInfo(), clrAccessor)
                    .Property(XamlIlHelpers.SpeedInfo(), clrAccessor)
                    .Build()) { Mode = BindingMode.OneWay });
                // The speed is shown with one decimal place.
                speedometer.SetValue(global::Solribex.Apresentacao.Avalonia.Velocimetros.BarGraphicSpeedometer.VDecimalPlacesProperty, 1, BindingPriority.Template);
                EndChild(speedometer);
                EndChild(topBar);

                // Indicators
                var indicadores = BeginChild(layout, new FertilComponents.IndicadoresNavegacaoFertil());
                // Row 1 is the 90-pixel band under the top bar.
                indicadores.SetValue(Grid.RowProperty, 1, BindingPriority.Template);
                indicadores.SetValue(Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Left, BindingPriority.Template);
                // The five labels are fixed strings from the resource classes, set once. Only the
                // values are bound.
                indicadores.SetValue(FertilComponents.IndicadoresNavegacaoFertil.Nome1Property, global::Solribex.Maquina.Controladores.ControladorFertil.ModeloApresentacao.StringsFertil.AreaEstimada, BindingPriority.Template);
                indicadores.SetValue(FertilComponents.IndicadoresNavegacaoFertil.Nome2Property, global::Solribex.Maquina.Controladores.ControladorFertil.ModeloApresentacao.StringsFertil.AreaAplicada, BindingPriority.Template);
                indicadores.SetValue(FertilComponents.IndicadoresNavegacaoFertil.Nome3Property, global::Solribex.Maquina.Controladores.ControladorNavegacao.ModeloApresentacao.StringsNavegacao.Linha, BindingPriority.Template);
                indicadores.SetValue(FertilComponents.IndicadoresNavegacaoFertil.Nome4Property, global::Solribex.Maquina.Controladores.ControladorFertil.ModeloApresentacao.StringsFertil.Trabalhado, BindingPriority.Template);
                indicadores.SetValue(FertilComponents.IndicadoresNavegacaoFertil.Nome5Property, global::Solribex.Maquina.Controladores.ControladorFertil.ModeloApresentacao.StringsFertil.TempoTotal, BindingPriority.Template);
                // Only values 2 and 4 get a unit.
                indicadores.SetValue(FertilComponents.IndicadoresNavegacaoFertil.Unit2Property, @"ha", BindingPriority.Template);
                indicadores.SetValue(FertilComponents.IndicadoresNavegacaoFertil.Unit4Property, @"ha/h", BindingPriority.Template);
                // The F2 format shows two decimals, so 12.3456 is shown as 12.35.
                BindTo(indicadores, FertilComponents.IndicadoresNavegacaoFertil.Valor1Property, new CompiledBindingExtension(FromTemplatedParent(Guia.ModeloControladorProperty)
                    .Property(XamlIlHelpers.WorkStatsInfo(), clrAccessor)
                    .Property(XamlIlHelpers.EstimatedAreaInfo(), clrAccessor)
                    .Build()) { StringFormat = @"{0:F2}", Mode = BindingMode.OneWay });
                BindTo(indicadores, FertilComponents.IndicadoresNavegacaoFertil.Valor2Property, new CompiledBindingExtension(FromTemplatedParent(Guia.ModeloControladorProperty)
                    .Property(XamlIlHelpers.WorkStatsInfo(), clrAccessor)
                    .Property(XamlIlHelpers.AppliedAreaInfo(), clrAccessor)
                    .Build()) { StringFormat = @"{0:F2}", Mode = BindingMode.OneWay });
                // Value 3 is ModeloNavegacao then Linhas then LinhaAtual, shown without a format.
                BindTo(indicadores, FertilComponents.IndicadoresNavegacaoFertil.Valor3Property, new CompiledBindingExtension(FromTemplatedParent(Guia.ModeloNavegacaoProperty)
                    .Property(XamlIlHelpers.LinesInfo(), clrAccessor)
                    .Property(XamlIlHelpers.CurrentLineInfo(), clrAccessor)
                    .Build()) { Mode = BindingMode.OneWay });
                BindTo(indicadores, FertilComponents.IndicadoresNavegacaoFertil.Valor4Property, new CompiledBindingExtension(FromTemplatedParent(Guia.ModeloControladorProperty)
                    .Property(XamlIlHelpers.WorkStatsInfo(), clrAccessor)
                    .Property(XamlIlHelpers.WorkRateInfo(), clrAccessor)
                    .Build()) { StringFormat = @"{0:F2}", Mode = BindingMode.OneWay });
                // The total time goes through SecondToHourToStringConverter instead of a
                // StringFormat.
                BindTo(indicadores, FertilComponents.IndicadoresNavegacaoFertil.Valor5Property, new CompiledBindingExtension(FromTemplatedParent(Guia.ModeloControladorProperty)
                    .Property(XamlIlHelpers.WorkStatsInfo(), clrAccessor)
                    .Property(XamlIlHelpers.TotalTimeInfo(), clrAccessor)
                    .Build()) { Converter = global::Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.Converter.ConvertersFertil.SecondToHourToStringConverter, Mode = BindingMode.OneWay });
                indicadores.SetValue(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Center, BindingPriority.Template);
                indicadores.SetValue(Visual.ZIndexProperty, 1, BindingPriority.Template);
                EndChild(indicadores);

                // Right column: cutoff button and controller status
                var painelDireito = BeginChild(layout, new StackPanel());
                // Row 2 is the 600-pixel area that the map and every overlay below share. ZIndex
                // decides the drawing order: 1 for the side panels, 0 for the right menu, cutoff
                // panel, map controls, pop-up and alarms, and -1 for the map and the section
                // control.
                painelDireito.SetValue(Grid.RowProperty, 2, BindingPriority.Template);
                painelDireito.SetValue(Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Right, BindingPriority.Template);
                // The panel shows only while the right-hand menu is hidden, so the two never hold
                // the right edge together.
                BindTo(painelDireito, Visual.IsVisibleProperty, new CompiledBindingExtension(NotFromElement("PART_barraDireita", NavegacaoComponentes.MenuDireitaGuia.MenuDireitaVisibleProperty).Build()));
                painelDireito.SetValue(Layoutable.MarginProperty, new Thickness(10d, 10d, 10d, 10d), BindingPriority.Template);
                painelDireito.SetValue(StackPanel.SpacingProperty, 20d, BindingPriority.Template);
                painelDireito.SetValue(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Top, BindingPriority.Template);
                painelDireito.SetValue(Visual.ZIndexProperty, 1, BindingPriority.Template);

                // The cutoff toggle runs ComandoCorte. Its VIsChecked mirrors
                // StatusControlador.CorteAtivo one way.
                var botaoCorte = BeginChild(painelDireito, new Buttons.VStatusButton());
                BindTo(botaoCorte, Button.CommandProperty, new CompiledBindingExtension(FromTemplatedParent(Guia.FertilizacaoBasicaProperty)
                    .Property(XamlIlHelpers.CutCommandInfo(), clrAccessor)
                    .Build()));
                botaoCorte.SetValue(TemplatedControl.CornerRadiusProperty, new CornerRadius(16d, 16d, 16d, 16d), BindingPriority.Template);
                botaoCorte.SetValue(Buttons.VStatusButton.DefaultIconTypeProperty, Buttons.IconType.DownToUp, BindingPriority.Template);
                botaoCorte.SetValue(Layoutable.HeightProperty, 120d, BindingPriority.Template);
                BindTo(botaoCorte, Buttons.VStatusButton.VIsCheckedProperty, new CompiledBindingExtension(FromTemplatedParent(Guia.ModeloControladorProperty)
                    .Property(XamlIlHelpers.ControllerStatusInfo(), clrAccessor)
                    .Property(XamlIlHelpers.CutActiveInfo(), clrAccessor)
                    .Build()) { Mode = BindingMode.OneWay });
                botaoCorte.SetValue(Layoutable.WidthProperty, 120d, BindingPriority.Template);
                Register(botaoCorte, "PART_botaoCorte");
                EndChild(botaoCorte);

                var painelStatus = BeginChild(painelDireito, new Navegacao.InfoControladorStatus());
                // The panel starts hidden at Template priority, so anything that shows it must set
                // IsVisible at a higher priority. Its IsExpanded also drives the right menu's
                // button below.
                painelStatus.SetValue(Visual.IsVisibleProperty, false, BindingPriority.Template);
                BindTo(painelStatus, Navegacao.InfoControladorStatus.StatusControladorProperty, new CompiledBindingExtension(FromTemplatedParent(Guia.ModeloControladorProperty)
                    .Property(XamlIlHelpers.ControllerStatusInfo(), clrAccessor)
                    .Build()));
                Register(painelStatus, "PART_panelStatus");
                EndChild(painelStatus);
                EndChild(painelDireito);

                // Right-hand guidance menu
                var barraDireita = BeginChild(layout, new NavegacaoComponentes.MenuDireitaGuia());
                // The menu's button hides while the status panel is expanded. Realinhar stops
                // being hit-testable while the map is in aerial view. Both values are negations of
                // named siblings' properties.
                BindTo(barraDireita, NavegacaoComponentes.MenuDireitaGuia.BotaoMenuDireitaVisibleProperty, new CompiledBindingExtension(NotFromElement("PART_panelStatus", Navegacao.InfoControladorStatus.IsExpandedProperty).Build()) { Mode = BindingMode.OneWay });
                BindTo(barraDireita, NavegacaoComponentes.MenuDireitaGuia.BotaoRealinharHitTestVisibleProperty, new CompiledBindingExtension(NotFromElement("PART_cortroleMapa", Navegacao.ControleMapa.AerialViewModeProperty).Build()) { Mode = BindingMode.OneWay });
                barraDireita.SetValue(NavegacaoComponentes.MenuDireitaGuia.ButtonMarginProperty, new Thickness(0d, 70d, 10d, 0d), BindingPriority.Template);
                barraDireita.SetValue(Grid.RowProperty, 2, BindingPriority.Template);
                barraDireita.SetValue(Layoutable.HeightProperty, 600d, BindingPriority.Template);
                // The menu is enabled only when there are lines: the path ends at Linhas.Vazio and
                // Not() inverts it, so a Vazio of true disables the menu.
                BindTo(barraDireita, NavegacaoComponentes.MenuDireitaGuia.MenuDireitaEnabledProperty, new CompiledBindingExtension(new global::Avalonia.Data.CompiledBindingPathBuilder()
                    .Not()
                    .TemplatedParent()
                    .Property(Guia.ModeloNavegacaoProperty, avaloniaAccessor)
                    .Property(XamlIlHelpers.LinesInfo(), clrAccessor)
                    .Property(XamlIlHelpers.NoLinesInfo(), clrAccessor)
                    .Build()));
                // The menu gets the whole navigation model and reads the guidance state it needs
                // itself.
                BindTo(barraDireita, NavegacaoComponentes.MenuDireitaGuia.ModeloControladorVeiculoProperty, new CompiledBindingExtension(FromTemplatedParent(Guia.ModeloNavegacaoProperty).Build()));
                barraDireita.SetValue(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Bottom, BindingPriority.Template);
                Register(barraDireita, "PART_barraDireita");
                EndChild(barraDireita);

                // Right boundary cutoff button
                var painelCorteDireito = BeginChild(layout, new Panel());
                painelCorteDireito.SetValue(Grid.RowProperty, 2, BindingPriority.Template);
                painelCorteDireito.SetValue(Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Right, BindingPriority.Template);
                // This uses the same condition as the right column, so the two share the right
                // edge only while the right-hand menu is hidden.
                BindTo(painelCorteDireito, Visual.IsVisibleProperty, new CompiledBindingExtension(NotFromElement("PART_barraDireita", NavegacaoComponentes.MenuDireitaGuia.MenuDireitaVisibleProperty).Build()));
                painelCorteDireito.SetValue(Layoutable.MarginProperty, new Thickness(0d, 0d, 10d, 10d), BindingPriority.Template);
                painelCorteDireito.SetValue(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Bottom, BindingPriority.Template);

                // The second status button runs ComandoAplicacao and mirrors AplicacaoAtiva. Its
                // icon runs up to down, the opposite direction to the cutoff button.
                var botaoCorteDireito = BeginChild(painelCorteDireito, new Buttons.VStatusButton());
                BindTo(botaoCorteDireito, Button.CommandProperty, new CompiledBindingExtension(FromTemplatedParent(Guia.FertilizacaoBasicaProperty)
                    .Property(XamlIlHelpers.StatusButtonCommandInfo(), clrAccessor)
                    .Build()));
                botaoCorteDireito.SetValue(TemplatedControl.CornerRadiusProperty, new CornerRadius(16d, 16d, 16d, 16d), BindingPriority.Template);
                botaoCorteDireito.SetValue(Buttons.VStatusButton.DefaultIconTypeProperty, Buttons.IconType.UpToDown, BindingPriority.Template);
                botaoCorteDireito.SetValue(Layoutable.HeightProperty, 120d, BindingPriority.Template);
                BindTo(botaoCorteDireito, Buttons.VStatusButton.VIsCheckedProperty, new CompiledBindingExtension(FromTemplatedParent(Guia.ModeloControladorProperty)
                    .Property(XamlIlHelpers.ControllerStatusInfo(), clrAccessor)
                    .Property(XamlIlHelpers.StatusButtonActiveInfo(), clrAccessor)
                    .Build()) { Mode = BindingMode.OneWay });
                botaoCorteDireito.SetValue(Layoutable.WidthProperty, 120d, BindingPriority.Template);
                EndChild(botaoCorteDireito);
                EndChild(painelCorteDireito);

                // Map
                var gradeMapa = BeginChild(layout, new Grid());
                gradeMapa.SetValue(Grid.RowProperty, 2, BindingPriority.Template);
                // The map grid is 700 high, 100 more than row 2. Because it is top-aligned, it
                // extends past the row's bottom edge.
                gradeMapa.SetValue(Layoutable.HeightProperty, 700d, BindingPriority.Template);
                gradeMapa.SetValue(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Top, BindingPriority.Template);
                gradeMapa.SetValue(Layoutable.WidthProperty, 1280d, BindingPriority.Template);
                // ZIndex -1 puts the map behind every overlay in row 2.
                gradeMapa.SetValue(Visual.ZIndexProperty, -1, BindingPriority.Template);

                var mapa = BeginChild(gradeMapa, new global::Solribex.Apresentacao.Mapa3DLight.Avalonia.Mapa3DLightComponent());
                mapa.SetValue(Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Stretch, BindingPriority.Template);
                // This binding is OneWayToSource: the map component pushes its IMapa into the
                // panel's Mapa property, and ControleMapa then reads it from there.
                BindTo(mapa, global::Solribex.Apresentacao.Mapa3DLight.Avalonia.Mapa3DLightComponent.IMapaProperty, new CompiledBindingExtension(FromTemplatedParent(Guia.MapaProperty).Build()) { Mode = BindingMode.OneWayToSource });
                mapa.SetValue(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Stretch, BindingPriority.Template);
                Register(mapa, "PART_Mapa3DLightComponent");
                EndChild(mapa);
                EndChild(gradeMapa);

                // Left column: time, dose and alarm panels
                var painelEsquerdo = BeginChild(layout, new StackPanel());
                painelEsquerdo.SetValue(Grid.RowProperty, 2, BindingPriority.Template);
                painelEsquerdo.SetValue(Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Left, BindingPriority.Template);
                painelEsquerdo.SetValue(Layoutable.MarginProperty, new Thickness(10d, 10d, 10d, 10d), BindingPriority.Template);
                painelEsquerdo.SetValue(StackPanel.SpacingProperty, 20d, BindingPriority.Template);
                painelEsquerdo.SetValue(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Top, BindingPriority.Template);
                painelEsquerdo.SetValue(Visual.ZIndexProperty, 1, BindingPriority.Template);

                // The time and dose panels receive the whole controller model and pick their own
                // values.
                var painelTempo = BeginChild(painelEsquerdo, new FertilComponentes.InfoTempoFertil());
                painelTempo.SetValue(Visual.IsVisibleProperty, true, BindingPriority.Template);
                BindTo(painelTempo, FertilComponentes.InfoTempoFertil.ModeloControladorProperty, new CompiledBindingExtension(FromTemplatedParent(Guia.ModeloControladorProperty).Build()));
                Register(painelTempo, "PART_panelTempo");
                EndChild(painelTempo);

                var painelDose = BeginChild(painelEsquerdo, new FertilComponentes.InfoDoseFertil1P());
                painelDose.SetValue(Visual.IsVisibleProperty, true, BindingPriority.Template);
                BindTo(painelDose, FertilComponentes.InfoDoseFertil1P.ModeloControladorProperty, new CompiledBindingExtension(FromTemplatedParent(Guia.ModeloControladorProperty).Build()));
                Register(painelDose, "PART_panelDose");
                EndChild(painelDose);

                var painelAlarme = BeginChild(painelEsquerdo, new Buttons.VButton());
                // The alarm button runs the panel's Atualizar command. It starts hidden through
                // its template value.
                BindTo(painelAlarme, Button.CommandProperty, new CompiledBindingExtension(FromTemplatedParent(Guia.AtualizarProperty).Build()));
                painelAlarme.SetValue(Layoutable.HeightProperty, 120d, BindingPriority.Template);
                painelAlarme.SetValue(Visual.IsVisibleProperty, false, BindingPriority.Template);
                painelAlarme.SetValue(Buttons.VButton.VBorderThicknessProperty, new Thickness(2d, 2d, 2d, 2d), BindingPriority.Template);
                painelAlarme.SetValue(Buttons.VButton.VCornerRadiusProperty, new CornerRadius(16d, 16d, 16d, 16d), BindingPriority.Template);
                painelAlarme.SetValue(Buttons.VButton.VFontSizeProperty, 32d, BindingPriority.Template);
                painelAlarme.SetValue(Buttons.VButton.VFontWeightProperty, FontWeight.SemiBold, BindingPriority.Template);
                painelAlarme.SetValue(Buttons.VButton.VIconNormalForegroundProperty, new ImmutableSolidColorBrush(4282627803U), BindingPriority.Template);
                // These icon sizes are CLR properties, assigned directly.
                painelAlarme.VIconOneHeight = 54d;
                painelAlarme.VIconOneWidth = 72d;
                painelAlarme.SetValue(Buttons.VButton.VIconPressedForegroundProperty, new ImmutableSolidColorBrush(4278190080U), BindingPriority.Template);
                painelAlarme.SetValue(Buttons.VButton.VNormalBackgroundProperty, new ImmutableSolidColorBrush(4278190080U), BindingPriority.Template);
                painelAlarme.SetValue(Buttons.VButton.VNormalBorderBrushProperty, new ImmutableSolidColorBrush(4288544255U), BindingPriority.Template);
                painelAlarme.SetValue(Buttons.VButton.VNormalForegroundProperty, new ImmutableSolidColorBrush(4288544255U), BindingPriority.Template);
                // The bell icon is a StaticResource resolved once, at build time, for each of the
                // normal and pressed icons.
                painelAlarme.SetValue(Buttons.VButton.VNormalIconOneProperty, ProvideResource("sino", Buttons.VButton.VNormalIconOneProperty), BindingPriority.Template);
                painelAlarme.SetValue(Buttons.VButton.VPressedBackgroundProperty, new ImmutableSolidColorBrush(4282627803U), BindingPriority.Template);
                painelAlarme.SetValue(Buttons.VButton.VPressedForegroundProperty, new ImmutableSolidColorBrush(4278190080U), BindingPriority.Template);
                painelAlarme.SetValue(Buttons.VButton.VPressedIconOneProperty, ProvideResource("sino", Buttons.VButton.VPressedIconOneProperty), BindingPriority.Template);
                painelAlarme.SetValue(Buttons.VButton.VTextHorizontalAlignmentProperty, HorizontalAlignment.Center, BindingPriority.Template);
                painelAlarme.SetValue(Buttons.VButton.VTextVerticalAlignmentProperty, VerticalAlignment.Center, BindingPriority.Template);
                painelAlarme.SetValue(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Bottom, BindingPriority.Template);
                painelAlarme.SetValue(Layoutable.WidthProperty, 120d, BindingPriority.Template);
                Register(painelAlarme, "PART_panelAlarme");
                EndChild(painelAlarme);
                EndChild(painelEsquerdo);

                // Map controls
                var controleMapa = BeginChild(layout, new Navegacao.ControleMapa());
                controleMapa.SetValue(Grid.RowProperty, 2, BindingPriority.Template);
                // ControleMapa reads the Mapa that the map component wrote back to the panel.
                BindTo(controleMapa, Navegacao.ControleMapa.IMapaProperty, new CompiledBindingExtension(FromTemplatedParent(Guia.MapaProperty).Build()));
                controleMapa.SetValue(Layoutable.MarginProperty, new Thickness(10d, 0d, 0d, 10d), BindingPriority.Template);
                controleMapa.SetValue(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Bottom, BindingPriority.Template);
                // The sibling bindings reference this name with this exact spelling.
                Register(controleMapa, "PART_cortroleMapa");
                EndChild(controleMapa);

                // Section control
                var controleSecoes = BeginChild(layout, new Navegacao.ControleSecoes());
                controleSecoes.SetValue(TemplatedControl.BackgroundProperty, new ImmutableSolidColorBrush(16777215U), BindingPriority.Template);
                // The section control starts with CalcularEnable off and a fixed background.
                controleSecoes.SetValue(Navegacao.ControleSecoes.CalcularEnableProperty, false, BindingPriority.Template);
                BindTo(controleSecoes, Navegacao.ControleSecoes.CommandProperty, new CompiledBindingExtension(FromTemplatedParent(Guia.FertilizacaoBasicaProperty)
                    .Property(XamlIlHelpers.SectionsCommandInfo(), clrAccessor)
                    .Build()));
                controleSecoes.SetValue(Grid.RowProperty, 2, BindingPriority.Template);
                controleSecoes.SetValue(Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Center, BindingPriority.Template);
                controleSecoes.SetValue(Layoutable.MarginProperty, new Thickness(0d, 0d, 0d, 10d), BindingPriority.Template);
                // The source is the literal string "7" with no path, so the property receives that
                // string through the binding instead of a value from the view model.
                BindTo(controleSecoes, Navegacao.ControleSecoes.QuantidadeVisivelProperty, new CompiledBindingExtension { Source = "7" });
                // The sections come from ModeloControlador then StatusControlador then Secoes.
                BindTo(controleSecoes, Navegacao.ControleSecoes.SecoesProperty, new CompiledBindingExtension(FromTemplatedParent(Guia.ModeloControladorProperty)
                    .Property(XamlIlHelpers.ControllerStatusInfo(), clrAccessor)
                    .Property(XamlIlHelpers.SectionsInfo(), clrAccessor)
                    .Build()));
                controleSecoes.SetValue(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Bottom, BindingPriority.Template);
                controleSecoes.SetValue(Visual.ZIndexProperty, -1, BindingPriority.Template);
                Register(controleSecoes, "PART_controleSecoes");
                // Visibility combines two negated sibling values with And. The control shows only
                // when the map controls are not expanded and the realign menu is not visible. For
                // example, IsExpanded false and MenuRealinharVisible true give true and false, so
                // it stays hidden.
                var visibilidadeSecoes = new MultiBinding();
                // The MultiBinding is the parent while its parts are provided, and it is popped
                // before being bound, so the parent stack stays balanced.
                context.PushParent(visibilidadeSecoes);
                visibilidadeSecoes.Converter = BoolConverters.And;
                // MultiBindingPartTarget supplies IsVisible as the target property that each part
                // is provided for.
                visibilidadeSecoes.Bindings.Add(Provide(new CompiledBindingExtension(NotFromElement("PART_cortroleMapa", Navegacao.ControleMapa.IsExpandedProperty).Build()), XamlIlHelpers.MultiBindingPartTarget()));
                visibilidadeSecoes.Bindings.Add(Provide(new CompiledBindingExtension(NotFromElement("PART_barraDireita", NavegacaoComponentes.MenuDireitaGuia.MenuRealinharVisibleProperty).Build()), XamlIlHelpers.MultiBindingPartTarget()));
                context.PopParent();
                controleSecoes.Bind(Visual.IsVisibleProperty, visibilidadeSecoes);
                EndChild(controleSecoes);

                // File import pop-up
                var importarArquivos = BeginChild(layout, new global::Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp.DialogHost());
                // The pop-up content is the PopUpImportarArquivos template from the enclosing
                // style's resources, so this tree resolves only when built with that style pushed
                // on the context.
                importarArquivos.SetValue(global::Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp.DialogHost.DialogContentTemplateProperty, ProvideResource("PopUpImportarArquivos", global::Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp.DialogHost.DialogContentTemplateProperty), BindingPriority.Template);
                // The pop-up spans rows 1 and 2 and is centered over the indicators and the map.
                importarArquivos.SetValue(Grid.RowProperty, 1, BindingPriority.Template);
                importarArquivos.SetValue(Grid.RowSpanProperty, 2, BindingPriority.Template);
                importarArquivos.SetValue(Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Center, BindingPriority.Template);
                importarArquivos.SetValue(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Center, BindingPriority.Template);
                Register(importarArquivos, "PART_ImportarArquivosPopUp");
                EndChild(importarArquivos);

                // Import progress message
                var mensagemImportacao = BeginChild(layout, new TextBlock());
                mensagemImportacao.SetValue(TextBlock.FontSizeProperty, 32d, BindingPriority.Template);
                mensagemImportacao.SetValue(TextBlock.ForegroundProperty, new ImmutableSolidColorBrush(4294967295U), BindingPriority.Template);
                mensagemImportacao.SetValue(Grid.RowProperty, 1, BindingPriority.Template);
                mensagemImportacao.SetValue(Grid.RowSpanProperty, 2, BindingPriority.Template);
                mensagemImportacao.SetValue(Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Center, BindingPriority.Template);
                // The message shows while ImportandoLinhas is true. Its text is fixed.
                BindTo(mensagemImportacao, Visual.IsVisibleProperty, new CompiledBindingExtension(FromTemplatedParent(Guia.ModeloNavegacaoProperty)
                    .Property(XamlIlHelpers.ImportingLinesInfo(), clrAccessor)
                    .Build()));
                mensagemImportacao.SetValue(TextBlock.TextProperty, @"Importando linhas...", BindingPriority.Template);
                mensagemImportacao.SetValue(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Center, BindingPriority.Template);
                EndChild(mensagemImportacao);

                // Alarms
                var alarmes = BeginChild(layout, new Navegacao.AlarmeNavegacao());
                BindTo(alarmes, Navegacao.AlarmeNavegacao.AlarmesProperty, new CompiledBindingExtension(FromTemplatedParent(Guia.AlarmesProperty).Build()));
                // The alarms span all three rows. The grid defines no columns, so the span of 4
                // covers its single column. The alarms are added last, so they draw above the
                // other ZIndex 0 elements.
                alarmes.SetValue(Grid.ColumnSpanProperty, 4, BindingPriority.Template);
                alarmes.SetValue(Grid.RowProperty, 0, BindingPriority.Template);
                alarmes.SetValue(Grid.RowSpanProperty, 3, BindingPriority.Template);
                alarmes.SetValue(Navegacao.AlarmeNavegacao.MaxItemsProperty, 2, BindingPriority.Template);
                alarmes.SetValue(Navegacao.AlarmeNavegacao.TraducoesProperty, global::Solribex.Maquina.Controladores.ControladorFertil.ModeloApresentacao.StringsFertil.ResourceManager, BindingPriority.Template);
                EndChild(alarmes);

                // Unwinds in reverse order: the grid is popped and ended before the Viewbox, which
                // matches the pushes at the start.
                context.PopParent();
                layout.EndInit();
                context.PopParent();
                root.EndInit();
                // The Viewbox is returned alone. The style's template wraps it with the instance's
                // name scope in a TemplateResult.
                return root;
            }
        }
    }
}
