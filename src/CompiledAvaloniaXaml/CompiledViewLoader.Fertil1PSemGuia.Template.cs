/*
 * Builds the visual tree of a template for Fertil1PSemGuia in code: a fixed 1280x800 grid inside a
 * Viewbox, with a header, work indicators, a map, side panels, section controls and an alarm list.
 * BuildView creates each control and sets its layout. It binds each control through
 * FromTemplatedParent to a property of the templated parent, mostly ModeloControlador for
 * displayed data and FertilizacaoBasica for commands. Controls named PART_ are registered in the
 * name scope from the service provider, so the owning control can look them up by name.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Data.Core;
using Avalonia.Layout;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings;
using Avalonia.Media;
using Avalonia.Media.Imaging;
using Avalonia.Media.Immutable;
using Avalonia.Platform;
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Apresentacao.Avalonia.Velocimetros;
using Solribex.Apresentacao.Mapa3DLight.Avalonia;
using Solribex.Maquina.Apresentacao.Avalonia.Componentes.Navegacao;
using Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao;
using Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.Components;
using Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.Converter;
using Solribex.Maquina.Controladores.ControladorFertil.Apresentacao.Componentes;
using Solribex.Maquina.Controladores.ControladorFertil.ModeloApresentacao;
#nullable disable
namespace CompiledAvaloniaXaml
{
    public partial class CompiledViewLoader
    {
        private partial class TemplateContentClosure
        {
            /// <summary>
            /// Returns the Viewbox that wraps the whole layout. The provider is used twice: to find
            /// the name scope and to resolve the "sino" static resource.
            /// </summary>
            public static object BuildView(IServiceProvider provider)
            {
                // When the provider is null or gives no INameScope, this is null. The Register
                // calls are then skipped, but the controls are still built and bound.
                var nameScope = provider?.GetService(typeof(INameScope)) as INameScope;

                // Uniform stretch in both directions scales the fixed-size grid to fit the host
                // while keeping its aspect ratio. For example, a 1920x1200 host gives a scale of
                // 1.5, and a 640x400 host gives 0.5.
                var viewbox = new Viewbox
                {
                    Stretch = Stretch.Uniform,
                    StretchDirection = StretchDirection.Both
                };

                // The row heights 110 + 70 + 620 add up to the 800 height, so the three rows fill
                // the grid exactly.
                var root = new Grid
                {
                    Width = 1280,
                    Height = 800,
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    VerticalAlignment = VerticalAlignment.Stretch,
                    Background = new ImmutableSolidColorBrush(0xFF040404),
                    RowDefinitions = new RowDefinitions("110,70,620")
                };
                // The grid is the Viewbox's only child, so every control below is scaled together.
                viewbox.Child = root;

                // Top bar: menu, logo and speed gauge
                var header = new Grid
                {
                    ColumnDefinitions = new ColumnDefinitions("110,1060,110")
                };
                // The header takes row 0 because it has no Grid.SetRow call. Its columns 110 +
                // 1060 + 110 add up to the 1280 width.
                root.Children.Add(header);

                // ZIndex 1 draws the menu above the logo, which shares part of the space the menu
                // spans.
                var menu = new MenuNavegacaoFertil
                {
                    HorizontalAlignment = HorizontalAlignment.Left,
                    ZIndex = 1
                };
                Grid.SetColumn(menu, 0);
                // Spanning columns 0 and 1 gives the menu up to 1170 pixels of width. Left
                // alignment keeps it at the left edge.
                Grid.SetColumnSpan(menu, 2);
                // Each menu command reads the FertilizacaoBasica property of the templated parent,
                // then one named command on that object. The six bindings differ only in that last
                // step.
                menu.Bind(MenuNavegacaoFertil.ComandoDoseProperty, FromTemplatedParent(BindingMode.Default, Fertil1PSemGuia.FertilizacaoBasicaProperty, XamlIlHelpers.DoseCommandInfo()));
                menu.Bind(MenuNavegacaoFertil.ComandoAlarmeProperty, FromTemplatedParent(BindingMode.Default, Fertil1PSemGuia.FertilizacaoBasicaProperty, XamlIlHelpers.AlarmCommandInfo()));
                menu.Bind(MenuNavegacaoFertil.ComandoTanqueProperty, FromTemplatedParent(BindingMode.Default, Fertil1PSemGuia.FertilizacaoBasicaProperty, XamlIlHelpers.TankCommandInfo()));
                menu.Bind(MenuNavegacaoFertil.ComandoCalibracaoProperty, FromTemplatedParent(BindingMode.Default, Fertil1PSemGuia.FertilizacaoBasicaProperty, XamlIlHelpers.CalibrationCommandInfo()));
                menu.Bind(MenuNavegacaoFertil.ComandoSimulacaoProperty, FromTemplatedParent(BindingMode.Default, Fertil1PSemGuia.FertilizacaoBasicaProperty, XamlIlHelpers.SimulationCommandInfo()));
                menu.Bind(MenuNavegacaoFertil.ComandoVoltarProperty, FromTemplatedParent(BindingMode.Default, Fertil1PSemGuia.FertilizacaoBasicaProperty, XamlIlHelpers.BackCommandInfo()));
                menu.Name = "PART_botaoSuperior";
                // The Name property is set on the line above instead of in the initializer, but
                // the control is still registered under the same key.
                nameScope?.Register("PART_botaoSuperior", menu);
                header.Children.Add(menu);

                var logo = new Image
                {
                    Width = 500,
                    HorizontalAlignment = HorizontalAlignment.Center,
                    Source = new Bitmap(AssetLoader.Open(new Uri("avares://Solribex.Maquina.Apresentacao.Avalonia/Assets/solribexLogo.png")))
                };
                Grid.SetColumn(logo, 1);
                header.Children.Add(logo);

                var speedometer = new BarGraphicSpeedometer
                {
                    Height = 110,
                    HorizontalAlignment = HorizontalAlignment.Right,
                    Padding = new Thickness(10, 10, 10, 10),
                    VDecimalPlaces = 1
                };
                Grid.SetColumn(speedometer, 2);
                // The maximum and current speed are both read one way from ModeloControlador
                // through different owner objects. Changes in the model update the gauge, and the
                // gauge never writes back.
                speedometer.Bind(BarGraphicSpeedometer.MaxSpeedProperty, FromTemplatedParent(BindingMode.OneWay, Fertil1PSemGuia.ModeloControladorProperty, XamlIlHelpers.MaxSpeedOwnerInfo(), XamlIlHelpers.MaxSpeedInfo()));
                speedometer.Bind(BarGraphicSpeedometer.SpeedProperty, FromTemplatedParent(BindingMode.OneWay, Fertil1PSemGuia.ModeloControladorProperty, XamlIlHelpers.SpeedOwnerInfo(), XamlIlHelpers.ValueInfo()));
                header.Children.Add(speedometer);

                // Work indicators
                var indicadores = new IndicadoresNavegacao
                {
                    HorizontalAlignment = HorizontalAlignment.Left,
                    VerticalAlignment = VerticalAlignment.Top,
                    ZIndex = 1,
                    Margin = new Thickness(10, 0, 10, 0)
                };
                Grid.SetRow(indicadores, 1);
                // Each of the four indicator slots pairs a fixed label, set at local priority from
                // StringsFertil, with a one-way bound value. The Nome and Valor properties with
                // the same number belong together.
                indicadores.SetValue(IndicadoresNavegacao.Nome1Property, StringsFertil.Data, BindingPriority.LocalValue);
                // The path is ModeloControlador, then controller status, then task, then start
                // date. It is three steps below the parent property.
                var dataBinding = FromTemplatedParent(BindingMode.OneWay, Fertil1PSemGuia.ModeloControladorProperty, XamlIlHelpers.ControllerStatusInfo(), XamlIlHelpers.TaskInfo(), XamlIlHelpers.StartDateInfo());
                // The task's start date is passed through the converter, so the indicator gets
                // display text rather than the model's date type.
                dataBinding.Converter = ConvertersFertil.DataConverter;
                indicadores.Bind(IndicadoresNavegacao.Valor1Property, dataBinding);
                indicadores.SetValue(IndicadoresNavegacao.Nome2Property, StringsFertil.AreaAplicada, BindingPriority.LocalValue);
                var areaBinding = FromTemplatedParent(BindingMode.OneWay, Fertil1PSemGuia.ModeloControladorProperty, XamlIlHelpers.WorkStatsInfo(), XamlIlHelpers.AppliedAreaInfo());
                // F2 rounds to two decimals and the unit is added after the number. For example,
                // 12.345 shows as "12.35 ha", with the decimal separator set by the current
                // culture.
                areaBinding.StringFormat = "{0:F2} ha";
                indicadores.Bind(IndicadoresNavegacao.Valor2Property, areaBinding);
                indicadores.SetValue(IndicadoresNavegacao.Nome3Property, StringsFertil.Trabalhado, BindingPriority.LocalValue);
                var rendimentoBinding = FromTemplatedParent(BindingMode.OneWay, Fertil1PSemGuia.ModeloControladorProperty, XamlIlHelpers.WorkStatsInfo(), XamlIlHelpers.WorkRateInfo());
                // Same format as the area, but with the unit per hour. For example, 3.5 shows as
                // "3.50 ha/h".
                rendimentoBinding.StringFormat = "{0:F2} ha/h";
                indicadores.Bind(IndicadoresNavegacao.Valor3Property, rendimentoBinding);
                indicadores.SetValue(IndicadoresNavegacao.Nome4Property, StringsFertil.TempoTotal, BindingPriority.LocalValue);
                var tempoBinding = FromTemplatedParent(BindingMode.OneWay, Fertil1PSemGuia.ModeloControladorProperty, XamlIlHelpers.TimeOwnerInfo(), XamlIlHelpers.ValueInfo());
                // The total time is in seconds and the converter formats it as hours.
                tempoBinding.Converter = ConvertersFertil.SecondToHourToStringConverter;
                indicadores.Bind(IndicadoresNavegacao.Valor4Property, tempoBinding);
                // Row 1 is the 70-pixel strip under the header. Top alignment keeps the indicators
                // at its top edge.
                root.Children.Add(indicadores);

                // Right column: cut button and controller status
                var painelDireito = new StackPanel
                {
                    VerticalAlignment = VerticalAlignment.Top,
                    HorizontalAlignment = HorizontalAlignment.Right,
                    Spacing = 20,
                    Margin = new Thickness(10, 10, 10, 10),
                    ZIndex = 1
                };
                // This panel and the ones added later all sit in row 2, the 620-pixel body. Their
                // alignment and ZIndex decide how they stack over the map.
                Grid.SetRow(painelDireito, 2);
                root.Children.Add(painelDireito);

                var botaoCorte = new VStatusButton
                {
                    Name = "PART_botaoCorte",
                    Width = 120,
                    Height = 120,
                    CornerRadius = new CornerRadius(16, 16, 16, 16),
                    DefaultIconType = IconType.Vermelho
                };
                nameScope?.Register("PART_botaoCorte", botaoCorte);
                // The command comes from FertilizacaoBasica. The checked state comes one way from
                // the controller status, so pressing the button does not change the shown state by
                // itself.
                botaoCorte.Bind(Button.CommandProperty, FromTemplatedParent(BindingMode.Default, Fertil1PSemGuia.FertilizacaoBasicaProperty, XamlIlHelpers.CutCommandInfo()));
                botaoCorte.Bind(VStatusButton.VIsCheckedProperty, FromTemplatedParent(BindingMode.OneWay, Fertil1PSemGuia.ModeloControladorProperty, XamlIlHelpers.ControllerStatusInfo(), XamlIlHelpers.CutActiveInfo()));
                painelDireito.Children.Add(botaoCorte);

                // Starts hidden. Its registered PART_ name lets the owning control find it and
                // change its visibility.
                var panelStatus = new InfoControladorStatus
                {
                    Name = "PART_panelStatus",
                    IsVisible = false
                };
                nameScope?.Register("PART_panelStatus", panelStatus);
                // The whole controller status object is passed to the panel, not a single value
                // from it.
                panelStatus.Bind(InfoControladorStatus.StatusControladorProperty, FromTemplatedParent(BindingMode.Default, Fertil1PSemGuia.ModeloControladorProperty, XamlIlHelpers.ControllerStatusInfo()));
                painelDireito.Children.Add(panelStatus);

                // Bottom right status button
                var painelInferior = new Panel
                {
                    Margin = new Thickness(0, 0, 10, 10),
                    VerticalAlignment = VerticalAlignment.Bottom,
                    HorizontalAlignment = HorizontalAlignment.Right
                };
                Grid.SetRow(painelInferior, 2);
                root.Children.Add(painelInferior);

                // Unlike the cut button, this button gets no name and is not registered, so it can
                // only be reached through the tree.
                var botaoStatus = new VStatusButton
                {
                    Width = 120,
                    Height = 120
                };
                botaoStatus.Bind(Button.CommandProperty, FromTemplatedParent(BindingMode.Default, Fertil1PSemGuia.FertilizacaoBasicaProperty, XamlIlHelpers.StatusButtonCommandInfo()));
                botaoStatus.CornerRadius = new CornerRadius(16, 16, 16, 16);
                // default(IconType) is the enum's zero value.
                botaoStatus.DefaultIconType = default(IconType);
                botaoStatus.Bind(VStatusButton.VIsCheckedProperty, FromTemplatedParent(BindingMode.OneWay, Fertil1PSemGuia.ModeloControladorProperty, XamlIlHelpers.ControllerStatusInfo(), XamlIlHelpers.StatusButtonActiveInfo()));
                painelInferior.Children.Add(botaoStatus);

                // Map
                var gradeMapa = new Grid
                {
                    Height = 700,
                    VerticalAlignment = VerticalAlignment.Top,
                    Width = 1280,
                    ZIndex = -1
                };
                Grid.SetRow(gradeMapa, 2);
                root.Children.Add(gradeMapa);

                var mapa = new Mapa3DLightComponent
                {
                    HorizontalAlignment = HorizontalAlignment.Stretch
                };
                // OneWayToSource sends the map component's IMapa value up into the parent's Mapa
                // property. ControleMapa later reads Mapa back, so the map instance reaches the
                // map controls through the templated parent.
                mapa.Bind(Mapa3DLightComponent.IMapaProperty, FromTemplatedParent(BindingMode.OneWayToSource, Fertil1PSemGuia.MapaProperty));
                // Together with the horizontal stretch, the map fills the grid cell it is in.
                mapa.VerticalAlignment = VerticalAlignment.Stretch;
                gradeMapa.Children.Add(mapa);

                // Left column: time, dose and alarm panels
                var painelEsquerdo = new StackPanel
                {
                    VerticalAlignment = VerticalAlignment.Top,
                    HorizontalAlignment = HorizontalAlignment.Left,
                    Margin = new Thickness(10, 10, 10, 10),
                    Spacing = 20,
                    ZIndex = 1
                };
                Grid.SetRow(painelEsquerdo, 2);
                root.Children.Add(painelEsquerdo);

                // The time and dose panels start visible and receive the whole ModeloControlador
                // object, not a path into it.
                var panelTempo = new InfoTempoFertil
                {
                    Name = "PART_panelTempo",
                    IsVisible = true
                };
                nameScope?.Register("PART_panelTempo", panelTempo);
                panelTempo.Bind(InfoTempoFertil.ModeloControladorProperty, FromTemplatedParent(BindingMode.Default, Fertil1PSemGuia.ModeloControladorProperty));
                painelEsquerdo.Children.Add(panelTempo);

                var panelDose = new InfoDoseFertil1P
                {
                    Name = "PART_panelDose",
                    IsVisible = true
                };
                nameScope?.Register("PART_panelDose", panelDose);
                panelDose.Bind(InfoDoseFertil1P.ModeloControladorProperty, FromTemplatedParent(BindingMode.Default, Fertil1PSemGuia.ModeloControladorProperty));
                painelEsquerdo.Children.Add(panelDose);

                // The alarm button starts hidden. It is placed after the time and dose panels in
                // the left stack, with 20 pixels of spacing between them.
                var panelAlarme = new VButton
                {
                    IsVisible = false,
                    Name = "PART_panelAlarme"
                };
                nameScope?.Register("PART_panelAlarme", panelAlarme);
                // The command is the parent's Atualizar property itself, with no further path.
                // AlarmeNavegacao binds to the same property further down.
                panelAlarme.Bind(Button.CommandProperty, FromTemplatedParent(BindingMode.Default, Fertil1PSemGuia.AtualizarProperty));
                // The "sino" resource is looked up through the provider when the tree is built.
                // The normal and pressed states use the same icon, and only their colors differ.
                panelAlarme.SetValue(VButton.VNormalIconOneProperty, new StaticResourceExtension("sino").ProvideValue(provider), BindingPriority.LocalValue);
                panelAlarme.SetValue(VButton.VPressedIconOneProperty, new StaticResourceExtension("sino").ProvideValue(provider), BindingPriority.LocalValue);
                panelAlarme.VIconOneHeight = 54;
                panelAlarme.VIconOneWidth = 72;
                panelAlarme.VIconPressedForeground = new ImmutableSolidColorBrush(0xFF000000);
                panelAlarme.VIconNormalForeground = new ImmutableSolidColorBrush(0xFF43B6DB);
                panelAlarme.Height = 120;
                panelAlarme.Width = 120;
                panelAlarme.VBorderThickness = new Thickness(2, 2, 2, 2);
                panelAlarme.VCornerRadius = new CornerRadius(16, 16, 16, 16);
                panelAlarme.VFontSize = 32;
                panelAlarme.VFontWeight = FontWeight.SemiBold;
                panelAlarme.VNormalBackground = new ImmutableSolidColorBrush(0xFF000000);
                panelAlarme.VNormalBorderBrush = new ImmutableSolidColorBrush(0xFF9DFDFF);
                panelAlarme.VNormalForeground = new ImmutableSolidColorBrush(0xFF9DFDFF);
                panelAlarme.VPressedBackground = new ImmutableSolidColorBrush(0xFF43B6DB);
                panelAlarme.VPressedForeground = new ImmutableSolidColorBrush(0xFF000000);
                panelAlarme.VTextHorizontalAlignment = HorizontalAlignment.Center;
                panelAlarme.VTextVerticalAlignment = VerticalAlignment.Center;
                panelAlarme.VerticalAlignment = VerticalAlignment.Bottom;
                painelEsquerdo.Children.Add(panelAlarme);

                // Map controls
                var controleMapa = new ControleMapa
                {
                    Name = "PART_cortroleMapa",
                    Margin = new Thickness(10, 0, 0, 10),
                    VerticalAlignment = VerticalAlignment.Bottom
                };
                nameScope?.Register("PART_cortroleMapa", controleMapa);
                Grid.SetRow(controleMapa, 2);
                // Reads the Mapa property that the map component filled through its OneWayToSource
                // binding.
                controleMapa.Bind(ControleMapa.IMapaProperty, FromTemplatedParent(BindingMode.Default, Fertil1PSemGuia.MapaProperty));
                root.Children.Add(controleMapa);

                // Section controls
                var controleSecoes = new ControleSecoes
                {
                    Name = "PART_controleSecoes",
                    ZIndex = -1
                };
                nameScope?.Register("PART_controleSecoes", controleSecoes);
                Grid.SetRow(controleSecoes, 2);
                // The sections list comes from the controller status. The command that acts on
                // them comes from FertilizacaoBasica.
                controleSecoes.Bind(ControleSecoes.SecoesProperty, FromTemplatedParent(BindingMode.Default, Fertil1PSemGuia.ModeloControladorProperty, XamlIlHelpers.ControllerStatusInfo(), XamlIlHelpers.SectionsInfo()));
                controleSecoes.Bind(ControleSecoes.CommandProperty, FromTemplatedParent(BindingMode.Default, Fertil1PSemGuia.FertilizacaoBasicaProperty, XamlIlHelpers.SectionsCommandInfo()));
                // The visible count comes from a binding whose source is the string "7", not from
                // a directly set value. The binding system converts it to the property's type.
                controleSecoes.Bind(ControleSecoes.QuantidadeVisivelProperty, new CompiledBinding { Source = "7" });
                controleSecoes.Margin = new Thickness(0, 0, 0, 10);
                controleSecoes.SetValue(ControleSecoes.CalcularEnableProperty, false, BindingPriority.LocalValue);
                // The alpha byte of this color is zero, so the brush is fully transparent and
                // whatever is behind the bar shows through.
                controleSecoes.Background = new ImmutableSolidColorBrush(0x00FFFFFF);
                controleSecoes.HorizontalAlignment = HorizontalAlignment.Center;
                controleSecoes.VerticalAlignment = VerticalAlignment.Bottom;
                root.Children.Add(controleSecoes);

                // Alarm list
                var alarmes = new AlarmeNavegacao();
                Grid.SetRowSpan(alarmes, 4);
                Grid.SetColumnSpan(alarmes, 4);
                // At most 4 alarms are shown at once. Translations come from the StringsFertil
                // resource manager.
                alarmes.SetValue(AlarmeNavegacao.MaxItemsProperty, 4, BindingPriority.LocalValue);
                alarmes.SetValue(AlarmeNavegacao.TraducoesProperty, StringsFertil.ResourceManager, BindingPriority.LocalValue);
                alarmes.Bind(AlarmeNavegacao.AtualizarProperty, FromTemplatedParent(BindingMode.Default, Fertil1PSemGuia.AtualizarProperty));
                // The alarm list reads the parent's Alarmes property and shares the Atualizar
                // property with the bell button.
                alarmes.Bind(AlarmeNavegacao.AlarmesProperty, FromTemplatedParent(BindingMode.Default, Fertil1PSemGuia.AlarmesProperty));
                root.Children.Add(alarmes);

                // The Viewbox is returned instead of the grid, so the caller places the scaling
                // wrapper as the template's root.
                return viewbox;
            }

            /// <summary>
            /// Builds a compiled binding whose path starts at the templated parent and first reads
            /// templatedParentProperty as an Avalonia property. Each entry of path is then read as
            /// a plain property of the object before it. With an empty path, the binding targets
            /// the parent property itself, as the Mapa and Atualizar bindings do. For example,
            /// (OneWay, ModeloControladorProperty, SpeedOwnerInfo(), ValueInfo()) reads
            /// TemplatedParent, then ModeloControlador, then the speed owner, then its value.
            /// </summary>
            private static CompiledBinding FromTemplatedParent(BindingMode mode, AvaloniaProperty templatedParentProperty, params IPropertyInfo[] path)
            {
                var builder = new CompiledBindingPathBuilder()
                    .TemplatedParent()
                    .Property(templatedParentProperty, PropertyInfoAccessorFactory.CreateAvaloniaPropertyAccessor);
                foreach (var step in path)
                {
                    // Steps after the first are model properties, so they are read through
                    // INotifyPropertyChanged. A change at any level of the chain then updates the
                    // target.
                    builder = builder.Property(step, PropertyInfoAccessorFactory.CreateInpcPropertyAccessor);
                }
                // The path is built once per call. Mode is set on each binding, and
                // BindingMode.Default leaves the direction to the target property's own default.
                return new CompiledBinding(builder.Build()) { Mode = mode };
            }
        }
    }
}
