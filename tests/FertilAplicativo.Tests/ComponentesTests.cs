/*
 * Headless tests of two navigation components: the collapsible menu, with its events and
 * command-driven buttons, and the indicator strip, with its column count.
 */
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.Interactivity;
using Avalonia.VisualTree;
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.Components;
using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao.Base;
using Xunit;

namespace FertilAplicativo.Tests;

public sealed class ComponentesTests
{
    [AvaloniaFact]
    public void Menu_raises_Expanded_shows_only_set_commands_and_runs_them()
    {
        var doses = 0;
        var menu = new MenuNavegacaoFertil { ComandoDose = new Comando(() => doses++) };
        var eventos = new List<string>();
        menu.Expanded += (_, _) => eventos.Add("Expanded");
        menu.Unexpanded += (_, _) => eventos.Add("Unexpanded");
        new Window { Content = menu }.Show();

        // Each change of IsExpanded raises its matching event, in the order the changes were made.
        menu.IsExpanded = true;
        menu.IsExpanded = false;
        Assert.Equal(["Expanded", "Unexpanded"], eventos);

        var botoes = menu.GetVisualDescendants().OfType<VButton>().ToList();
        // The menu holds 8 buttons but shows only those whose command is set, here just the dose
        // button. Its command increments the counter.
        Assert.Equal(8, botoes.Count);
        var visivel = Assert.Single(botoes, b => b.IsVisible);
        visivel.Command!.Execute(null);
        Assert.Equal(1, doses);
    }

    [AvaloniaFact]
    public void Indicators_show_a_column_for_each_filled_name()
    {
        var indicadores = new IndicadoresNavegacaoFertil();
        // With no names filled the strip reports 5 columns. Once a name is set it counts only the
        // non-empty ones: 2 here, then 1 after Nome1 is cleared.
        Assert.Equal(5, indicadores.VisibleColumns);
        indicadores.Nome1 = "Data";
        indicadores.Nome3 = "Area";
        Assert.Equal(2, indicadores.VisibleColumns);
        indicadores.Nome1 = "";
        Assert.Equal(1, indicadores.VisibleColumns);

        new Window { Content = indicadores }.Show();
        // Once shown, the grid takes its column count from VisibleColumns.
        Assert.Equal(1, indicadores.GetVisualDescendants().OfType<Avalonia.Controls.Primitives.UniformGrid>().Single().Columns);
    }
}
