// Stand-in: the registry's identity of a fertilizer controller type; the dose screens read how
// many products it doses.
namespace Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloFertil.TiposControlador;

public sealed record IdentidadeTipoControladorFertil(int QuantidadeProdutos);
