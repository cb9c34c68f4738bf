/*
 * Headless and view-model tests for the alarm list screen: container registration, paging of the
 * rendered rows, the active-alarm banner, filtering and sorting, and the empty list. Every
 * expected row and count follows from the index formula in Dispositivo, and the Navegacao fake
 * counts each go-back.
 */
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.Threading;
using Avalonia.VisualTree;
using Microsoft.Extensions.DependencyInjection;
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Apresentacao;
using Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao;
using Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.DependencyInversion;
using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao;
using Solribex.Maquina.Dispositivos;
using Solribex.Maquina.Mensagens.ModuloControlador.Alarmes.Dados;
using Xunit;

namespace FertilAplicativo.Tests;

public sealed class AlarmesTests
{
    /// <summary>
    /// Alarm i is named Ai, is of type GPS when i is a multiple of 3 and Sensor otherwise, has
    /// priority i mod 5, is stamped 08:i UTC and is active when i is even. With 12 alarms the GPS
    /// ones are A0, A3, A6 and A9, and the six even indices are active.
    /// </summary>
    private static DispositivoFertil Dispositivo(int quantidade) => new()
    {
        Alarmes = Enumerable.Range(0, quantidade)
            .Select(i => new Alarme($"A{i}", i % 3 == 0 ? "GPS" : "Sensor", (PrioridadeAlarme)(i % 5),
                new DateTime(2026, 12, 18, 8, i, 0, DateTimeKind.Utc), i % 2 == 0))
            .ToList(),
    };

    [AvaloniaFact]
    public void Registration_resolves_each_registered_screen_and_by_its_view_model()
    {
        var registro = new FertilAplicativoApresentacaoContainerRegistration();
        using var telas = registro.BuildServiceProvider();
        foreach (var r in registro.Registrations)
        {
            // For each registration, the services built for its service type must include one
            // whose runtime type is the registered implementation.
            Assert.Contains(telas.GetServices(r.Servico), s => s!.GetType() == r.Implementacao);
        }
        // The alarm list screen must also resolve by the generic UserControl type closed over its
        // view model.
        Assert.IsType<ApresentacaoListaDeAlarmes>(telas.GetRequiredService<UserControl<ModeloApresentacaoListaDeAlarmes>>());
    }

    [AvaloniaFact]
    public void Alarm_list_screen_shows_a_page_of_rows_and_pages_forward()
    {
        var navegacao = new Navegacao();
        var modelo = new ModeloApresentacaoListaDeAlarmes(Dispositivo(12), navegacao);
        var tela = new ApresentacaoListaDeAlarmes { ModeloApresentacao = modelo };
        var janela = new Window { Content = tela };
        janela.Show();

        var lista = tela.FindControl<ItemsControl>("ListaSecoe")!;
        // With 12 alarms the first page realizes 5 rows, so there are 3 pages. A11 appears because
        // the default order puts the latest timestamp first.
        Assert.Equal(5, lista.GetRealizedContainers().Count());
        var textos = tela.GetVisualDescendants().OfType<TextBlock>().Select(t => t.Text).ToList();
        Assert.Contains("A11", textos);
        var botoes = tela.GetVisualDescendants().OfType<VButton>().ToList();
        // On page 1 the first button is disabled and the fourth is enabled. Running the fourth
        // lands on page 3, which holds only A1 and A0, and the fourth button then disables itself.
        Assert.False(botoes[0].IsEnabled);
        Assert.True(botoes[3].IsEnabled);

        botoes[3].Command!.Execute(null);
        Assert.Equal(3, modelo.PaginaAtual);
        Assert.False(botoes[3].IsEnabled);
        Assert.Equal(2, lista.GetRealizedContainers().Count());

        // The last button goes back through the navigation once.
        botoes.Last().Command!.Execute(null);
        Assert.Equal(1, navegacao.Voltas);
    }

    [AvaloniaFact]
    public void Active_alarm_banner_steps_through_the_active_alarms()
    {
        var tela = new ApresentacaoListaDeAlarmes { ModeloApresentacao = new ModeloApresentacaoListaDeAlarmes(Dispositivo(12), new Navegacao()) };
        new Window { Content = tela }.Show();
        // Runs queued UI-thread work so the banner is filled before its visible texts are read.
        Dispatcher.UIThread.RunJobs();
        var banner = tela.GetVisualDescendants().OfType<UserControl>().Single(c => c.Name == "UserControlAlarmes");
        string Textos() => string.Join("|", banner.GetVisualDescendants().OfType<TextBlock>().Where(t => t.IsEffectivelyVisible).Select(t => t.Text));
        var acima = tela.GetVisualDescendants().OfType<Button>().Single(b => b.Classes.Contains("up-arrow"));
        var abaixo = tela.GetVisualDescendants().OfType<Button>().Single(b => b.Classes.Contains("down-arrow"));
        // The banner starts at A10, the latest active alarm, shown as 1 of 6. Stepping down goes
        // to A8. Two steps up then stop at the first entry rather than wrapping round to 6.
        Assert.Equal("A10|1|/|  |6", Textos());

        abaixo.Command!.Execute(null);
        Dispatcher.UIThread.RunJobs();
        Assert.Equal("A8|2|/|  |6", Textos());
        acima.Command!.Execute(null);
        acima.Command!.Execute(null);
        Dispatcher.UIThread.RunJobs();
        Assert.Equal("A10|1|/|  |6", Textos());
    }

    [Fact]
    public void Filter_by_type_and_sort_change_the_rows_and_go_back_to_page_one()
    {
        var modelo = new ModeloApresentacaoListaDeAlarmes(Dispositivo(12), new Navegacao());
        Assert.Equal(["Todos", "GPS", "Sensor"], modelo.TiposDeAlarme);
        Assert.Equal("A11", modelo.Alarmes[0].Descricao);

        modelo.PaginaAtual = 2;
        modelo.TipoDeAlarmeSelecionado = "GPS";
        // Choosing a type while on page 2 returns to page 1. Only the four GPS alarms remain, on
        // one page, latest first.
        Assert.Equal(1, modelo.PaginaAtual);
        Assert.Equal(1, modelo.TotalDePaginas);
        Assert.Equal(["A9", "A6", "A3", "A0"], modelo.Alarmes.Select(a => a.Descricao));

        modelo.OrdenacaoSelecionada = modelo.Ordenacoes[1];
        Assert.Equal(["A0", "A3", "A6", "A9"], modelo.Alarmes.Select(a => a.Descricao));

        // The third sort orders by priority value: A0 has 0, A6 has 1, A3 has 3 and A9 has 4.
        // These show as Erro, Alarme, Aviso and Informação, and only the even A0 and A6 are
        // active.
        modelo.OrdenacaoSelecionada = modelo.Ordenacoes[2];
        Assert.Equal(["A0", "A6", "A3", "A9"], modelo.Alarmes.Select(a => a.Descricao));
        Assert.Equal(["Erro", "Alarme", "Aviso", "Informação"], modelo.Alarmes.Select(a => a.Prioridade));
        Assert.Equal(["Ativo", "Ativo", "Inativo", "Inativo"], modelo.Alarmes.Select(a => a.Estado));
    }

    [Fact]
    public void Paging_stays_within_the_pages_and_an_empty_list_says_so()
    {
        // Eleven alarms make pages of 5, 5 and 1. Previous on page 1 and next on the last page
        // both leave the page unchanged.
        var modelo = new ModeloApresentacaoListaDeAlarmes(Dispositivo(11), new Navegacao());
        Assert.Equal(3, modelo.TotalDePaginas);
        modelo.ComandoPaginaAnterior.Execute(null);
        Assert.Equal(1, modelo.PaginaAtual);
        modelo.ComandoUltimaPagina.Execute(null);
        modelo.ComandoProximaPagina.Execute(null);
        Assert.Equal(3, modelo.PaginaAtual);
        Assert.Single(modelo.Alarmes);
        Assert.False(modelo.SemAlarmes);

        // An empty device still reports one page, with SemAlarmes set and no rows.
        var vazio = new ModeloApresentacaoListaDeAlarmes(Dispositivo(0), new Navegacao());
        Assert.True(vazio.SemAlarmes);
        Assert.Empty(vazio.Alarmes);
        Assert.Equal(1, vazio.TotalDePaginas);
    }
}
