/*
 * Shows the device's alarms five rows per page: the chosen type filters them, the chosen order
 * sorts them, and each read of Alarmes rebuilds the page from the full list. Changing the order or
 * the type sets PaginaAtual back to 1, and that setter clamps the page and notifies every list
 * property through Atualizar. A separate banner steps through the active alarms, newest first,
 * with its own index kept apart from paging.
 */
using System.Globalization;
using System.Windows.Input;
using Solribex.Maquina.Apresentacao;
using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao.Base;
using Solribex.Maquina.Controladores.ControladorFertil.ModeloApresentacao;
using Solribex.Maquina.Dispositivos;
using Solribex.Maquina.Mensagens.ModuloControlador.Alarmes.Dados;

namespace Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao;

/// <summary>One row of the alarm list, as the screen shows it.</summary>
public sealed record LinhaAlarme(string Descricao, string Data, string Hora, string Prioridade, string Estado);

/// <summary>An order the user can pick for the alarm list.</summary>
public sealed record OrdenacaoAlarmes(string Nome, Func<IEnumerable<Alarme>, IEnumerable<Alarme>> Ordenar)
{
    public override string ToString() => Nome;
}

/// <summary>
/// The alarm list: the controller's alarms, filtered by type, sorted by the chosen order and shown
/// a page at a time.
/// </summary>
public sealed class ModeloApresentacaoListaDeAlarmes : ModeloBase
{
    /// <summary>Rows that fit on one page of the screen.</summary>
    public const int ItensPorPagina = 5;

    private readonly IReadOnlyList<Alarme> todos;
    private OrdenacaoAlarmes ordenacao;
    private string tipo;
    private int pagina = 1;
    /// <summary>
    /// Zero-based position in the active-alarm banner, independent of pagina.
    /// </summary>
    private int ativo;

    public ModeloApresentacaoListaDeAlarmes(DispositivoFertil dispositivo, INavegacao navegacao)
    {
        todos = dispositivo.Alarmes;
        Ordenacoes =
        [
            new(StringsFertil.OrdenacaoMaisRecentes, a => a.OrderByDescending(x => x.Data)),
            new(StringsFertil.OrdenacaoMaisAntigos, a => a.OrderBy(x => x.Data)),
            new(StringsFertil.OrdenacaoPrioridade, a => a.OrderBy(x => x.Prioridade).ThenByDescending(x => x.Data)),
        ];
        ordenacao = Ordenacoes[0];
        // The distinct alarm types in sorted order, preceded by the all-types entry, so index 0
        // means no filter; Filtrados relies on that.
        TiposDeAlarme = todos.Select(a => a.Tipo).Distinct().Order().Prepend(StringsFertil.TodosOsTipos).ToList();
        tipo = TiposDeAlarme[0];
        ComandoPrimeiraPagina = new Comando(() => PaginaAtual = 1);
        // Stepping past either end is harmless, because the PaginaAtual setter clamps to
        // 1..TotalDePaginas.
        ComandoPaginaAnterior = new Comando(() => PaginaAtual--);
        ComandoProximaPagina = new Comando(() => PaginaAtual++);
        ComandoUltimaPagina = new Comando(() => PaginaAtual = TotalDePaginas);
        ComandoVoltar = new Comando(navegacao.Voltar);
        // The banner commands are wrapped in completed tasks to match the Task-typed properties
        // the screen binds to.
        SelecionarAlarmeAnterior = Task.FromResult<ICommand>(new Comando(() => SelecionarAtivo(-1)));
        SelecionarAlarmeSeguinte = Task.FromResult<ICommand>(new Comando(() => SelecionarAtivo(1)));
    }

    public IReadOnlyList<OrdenacaoAlarmes> Ordenacoes { get; }

    public OrdenacaoAlarmes OrdenacaoSelecionada
    {
        get => ordenacao;
        set
        {
            // A null selection falls back to the first order, most recent first, so ordenacao is
            // never null.
            ordenacao = value ?? Ordenacoes[0];
            Notificar();
            // Resetting the page also raises the list notifications, so the new order shows at
            // once.
            PaginaAtual = 1;
        }
    }

    public IReadOnlyList<string> TiposDeAlarme { get; }

    public string TipoDeAlarmeSelecionado
    {
        get => tipo;
        set
        {
            tipo = value ?? TiposDeAlarme[0];
            Notificar();
            PaginaAtual = 1;
        }
    }

    private IEnumerable<Alarme> Filtrados =>
        tipo == TiposDeAlarme[0] ? todos : todos.Where(a => a.Tipo == tipo);

    /// <summary>
    /// Ceiling division with a floor of one page: 0 alarms give 1 page, 5 give 1, 6 give 2.
    /// </summary>
    public int TotalDePaginas => Math.Max(1, (Filtrados.Count() + ItensPorPagina - 1) / ItensPorPagina);

    public int PaginaAtual
    {
        get => pagina;
        set
        {
            // The clamp uses the filtered count at the moment of the set; with 12 alarms there are
            // 3 pages, so setting 7 stores 3.
            pagina = Math.Clamp(value, 1, TotalDePaginas);
            Atualizar();
        }
    }

    /// <summary>
    /// Sorts the whole filtered set, then skips (pagina - 1) * 5 rows; page 2 shows sorted items 6
    /// to 10.
    /// </summary>
    public IReadOnlyList<LinhaAlarme> Alarmes => ordenacao.Ordenar(Filtrados)
        .Skip((pagina - 1) * ItensPorPagina)
        .Take(ItensPorPagina)
        .Select(Linha)
        .ToList();

    public bool SemAlarmes => !Filtrados.Any();

    public ICommand ComandoPrimeiraPagina { get; }

    public ICommand ComandoPaginaAnterior { get; }

    public ICommand ComandoProximaPagina { get; }

    public ICommand ComandoUltimaPagina { get; }

    public ICommand ComandoVoltar { get; }

    // The active-alarm banner: one active alarm at a time, newest first, stepped with up and down.
    private List<Alarme> Ativos => [.. todos.Where(a => a.Ativo).OrderByDescending(a => a.Data)];

    public Task<bool> AlarmeAtivo => Task.FromResult(Ativos.Count > 0);

    /// <summary>
    /// ativo is not reset when the active list shrinks; ElementAtOrDefault then gives null, and the
    /// description is empty.
    /// </summary>
    public Task<string> DescricaoAlarmeAtivo => Task.FromResult(Ativos.ElementAtOrDefault(ativo)?.Descricao ?? "");

    /// <summary>
    /// One-based position for display, capped at the count, so it reads 0 when no alarm is active.
    /// </summary>
    public Task<int> IndiceAlarme => Task.FromResult(Math.Min(ativo + 1, Ativos.Count));

    public Task<int> QuantidadeAlarmesAtivos => Task.FromResult(Ativos.Count);

    public Task<ICommand> SelecionarAlarmeAnterior { get; }

    public Task<ICommand> SelecionarAlarmeSeguinte { get; }

    private void SelecionarAtivo(int passo)
    {
        // Clamps to the last active alarm; with none, the upper bound is 0, so ativo stays 0.
        ativo = Math.Clamp(ativo + passo, 0, Math.Max(Ativos.Count - 1, 0));
        Notificar(nameof(DescricaoAlarmeAtivo));
        Notificar(nameof(IndiceAlarme));
    }

    private void Atualizar()
    {
        // All four are raised because a change of page, order or type can alter each of them.
        Notificar(nameof(PaginaAtual));
        Notificar(nameof(TotalDePaginas));
        Notificar(nameof(Alarmes));
        Notificar(nameof(SemAlarmes));
    }

    private static LinhaAlarme Linha(Alarme a)
    {
        // Alarm times are turned into local time first; the invariant culture keeps the dd/MM/yyyy
        // and HH:mm:ss layout fixed.
        var data = a.Data.ToLocalTime();
        return new(a.Descricao,
            data.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture),
            data.ToString("HH:mm:ss", CultureInfo.InvariantCulture),
            Prioridade(a.Prioridade),
            a.Ativo ? StringsFertil.EstadoAtivo : StringsFertil.EstadoInativo);
    }

    /// <summary>The priority's text, which the screen also uses to colour the badge.</summary>
    public static string Prioridade(PrioridadeAlarme prioridade) => prioridade switch
    {
        PrioridadeAlarme.Erro => StringsFertil.ErroPrioridade,
        PrioridadeAlarme.Alarme => StringsFertil.AlarmePrioridade,
        PrioridadeAlarme.Alerta => StringsFertil.AlertaPrioridade,
        PrioridadeAlarme.Aviso => StringsFertil.AvisoPrioridade,
        _ => StringsFertil.InformacaoPrioridade,
    };
}
