// Stand-in: the controller's alarm message, as the device stand-in reads it from the readings file.
namespace Solribex.Maquina.Mensagens.ModuloControlador.Alarmes.Dados;

public enum PrioridadeAlarme
{
    Erro,
    Alarme,
    Alerta,
    Aviso,
    Informacao,
}

public sealed record Alarme(string Descricao, string Tipo, PrioridadeAlarme Prioridade, DateTime Data, bool Ativo);
