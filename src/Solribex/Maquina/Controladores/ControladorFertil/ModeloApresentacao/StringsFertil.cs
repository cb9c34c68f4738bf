using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace Solribex.Maquina.Controladores.ControladorFertil.ModeloApresentacao;

/// <summary>The fertilizer controller's texts, kept in StringsFertil.resx.</summary>
public static class StringsFertil
{
    public static ResourceManager ResourceManager { get; } =
        new(typeof(StringsFertil).FullName!, typeof(StringsFertil).Assembly);

    private static string Get([CallerMemberName] string nome = "") =>
        ResourceManager.GetString(nome, CultureInfo.CurrentUICulture) ?? nome;

    public static string ApresentacaoListaDeAlarmesTitleList => Get();
    public static string ApresentacaoListaDeAlarmesComboBoxPlaceholder => Get();
    public static string ApresentacaoListaDeAlarmesComboBoxDataGridColuna1 => Get();
    public static string ApresentacaoListaDeAlarmesComboBoxDataGridColuna2 => Get();
    public static string ApresentacaoListaDeAlarmesComboBoxDataGridColuna3 => Get();
    public static string ApresentacaoListaDeAlarmesComboBoxDataGridColuna4 => Get();
    public static string ApresentacaoListaDeAlarmesSeletorPaginaTitulo1 => Get();
    public static string ApresentacaoListaDeAlarmesSeletorPaginaTitulo2 => Get();
    public static string NenhumAlarmeGerado => Get();
    public static string Voltar => Get();
    public static string ErroPrioridade => Get();
    public static string AlarmePrioridade => Get();
    public static string AlertaPrioridade => Get();
    public static string AvisoPrioridade => Get();
    public static string InformacaoPrioridade => Get();
    public static string ErroDaDoseNormal => Get();
    public static string LegendaDesvioPadrao => Get();
    public static string TodosOsTipos => Get();
    public static string OrdenacaoMaisRecentes => Get();
    public static string OrdenacaoMaisAntigos => Get();
    public static string OrdenacaoPrioridade => Get();
    public static string EstadoAtivo => Get();
    public static string EstadoInativo => Get();
    public static string Data => Get();
    public static string AreaAplicada => Get();
    public static string AreaEstimada => Get();
    public static string Trabalhado => Get();
    public static string TempoTotal => Get();
    public static string Dose => Get();
    public static string Produto => Get();
    public static string DoseAlvo => Get();
    public static string DoseReal => Get();
    public static string Sucesso => Get();
    public static string ConfigAppSalvas => Get();
    public static string TituloDoseTeorica => Get();
    public static string TituloDoseSensores => Get();
    public static string Salvar => Get();
    public static string MapaSemPassada => Get();
    public static string Mapa => Get();
    public static string Carregando => Get();
    public static string Velocidade => Get();
    public static string LegendaSensores => Get();
    public static string Intervalo => Get();
    public static string Ate => Get();
    public static string Rpm => Get();
    public static string Aguarde => Get();
    public static string MapaTaxaVariada => Get();
    public static string InformacaoDose => Get();
    public static string TituloRelatorioTrabalho => Get();
}
