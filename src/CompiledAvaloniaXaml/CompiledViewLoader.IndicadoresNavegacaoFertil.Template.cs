/*
 * Builds the visual tree for a control template: a single-row UniformGrid holding five indicator
 * cells, each showing a name, a value and a unit. BuildLayout creates the context and the grid,
 * then calls AddIndicator once per indicator. AddIndicator nests a vertical stack around a
 * horizontal value row, and AddText fills both with styled TextBlocks. Every text comes from a
 * TemplateBinding to the matching property of the templated IndicadoresNavegacaoFertil. Each
 * element is added to its parent inside its own BeginInit/EndInit pair, and children finish before
 * their parents.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Data.Converters;
using Avalonia.Layout;
using Avalonia.Media.Immutable;
using Avalonia.Styling;
using Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.Components;

namespace CompiledAvaloniaXaml
{
    public partial class CompiledViewLoader
    {
        private partial class IndicatorsLayoutBuilder
        {
            public static object BuildLayout(IServiceProvider serviceProvider)
            {
                // The grid is stored as the context's intermediate root before any children are
                // built beneath it.
                XamlIlContext.Context<Styles> context = CreateContext(serviceProvider);
                UniformGrid grid = new UniformGrid();
                context.IntermediateRoot = grid;
                // Initialization of the grid is deferred until EndInit, after all five cells and
                // their bindings exist.
                grid.BeginInit();

                grid.SetValue(Panel.BackgroundProperty, new ImmutableSolidColorBrush(4278453252u), BindingPriority.Template);
                // The column count follows VisibleColumns on the templated control, while the row
                // count stays fixed at 1.
                grid.Bind(UniformGrid.ColumnsProperty, new TemplateBinding(IndicadoresNavegacaoFertil.VisibleColumnsProperty).ProvideValue());
                grid.SetValue(UniformGrid.RowsProperty, 1, BindingPriority.Template);
                // UniformGrid splits this fixed width evenly across the columns, so 5 columns give
                // 1280 / 5 = 256 units each.
                grid.SetValue(Layoutable.WidthProperty, 1280d, BindingPriority.Template);

                // Call order sets cell order: indicator 1 fills the first cell, indicator 5 the
                // last.
                AddIndicator(grid.Children,
                    IndicadoresNavegacaoFertil.Nome1Property,
                    IndicadoresNavegacaoFertil.Valor1Property,
                    IndicadoresNavegacaoFertil.Unit1Property);
                AddIndicator(grid.Children,
                    IndicadoresNavegacaoFertil.Nome2Property,
                    IndicadoresNavegacaoFertil.Valor2Property,
                    IndicadoresNavegacaoFertil.Unit2Property);
                AddIndicator(grid.Children,
                    IndicadoresNavegacaoFertil.Nome3Property,
                    IndicadoresNavegacaoFertil.Valor3Property,
                    IndicadoresNavegacaoFertil.Unit3Property);
                AddIndicator(grid.Children,
                    IndicadoresNavegacaoFertil.Nome4Property,
                    IndicadoresNavegacaoFertil.Valor4Property,
                    IndicadoresNavegacaoFertil.Unit4Property);
                AddIndicator(grid.Children,
                    IndicadoresNavegacaoFertil.Nome5Property,
                    IndicadoresNavegacaoFertil.Valor5Property,
                    IndicadoresNavegacaoFertil.Unit5Property);

                grid.EndInit();
                return grid;
            }

            /// <summary>
            /// Adds one cell: the name sits on top, and the value and unit sit side by side beneath
            /// it.
            /// </summary>
            private static void AddIndicator(
                Avalonia.Controls.Controls children,
                AvaloniaProperty nameProperty,
                AvaloniaProperty valueProperty,
                AvaloniaProperty unitProperty)
            {
                StackPanel panel = new StackPanel();
                panel.BeginInit();
                children.Add(panel);

                // A cell is hidden when its name is null or empty, even if it has a value. For
                // example, an empty Nome3 hides the third cell.
                panel.Bind(Visual.IsVisibleProperty, new TemplateBinding(nameProperty)
                {
                    Converter = StringConverters.IsNotNullOrEmpty
                }.ProvideValue());
                panel.SetValue(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Center, BindingPriority.Template);

                AddText(panel.Children, "indicador", nameProperty);

                StackPanel valuePanel = new StackPanel();
                valuePanel.BeginInit();
                panel.Children.Add(valuePanel);

                valuePanel.SetValue(Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Center, BindingPriority.Template);
                valuePanel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal, BindingPriority.Template);
                // This spacing puts 5 units between the value text and the unit text.
                valuePanel.SetValue(StackPanel.SpacingProperty, 5d, BindingPriority.Template);

                AddText(valuePanel.Children, "indicador-valor", valueProperty);
                // The unit shares the value's style class, so any style matching "indicador-valor"
                // applies to both.
                AddText(valuePanel.Children, "indicador-valor", unitProperty);

                valuePanel.EndInit();
                panel.EndInit();
            }

            /// <summary>
            /// Creates one TextBlock, tags it with a style class and binds its text to the given
            /// property of the templated parent.
            /// </summary>
            private static void AddText(Avalonia.Controls.Controls children, string styleClass, AvaloniaProperty textSource)
            {
                TextBlock text = new TextBlock();
                text.BeginInit();
                children.Add(text);

                text.Classes.Add(styleClass);
                text.Bind(TextBlock.TextProperty, new TemplateBinding(textSource).ProvideValue());

                text.EndInit();
            }
        }
    }
}
