/*
 * Assembles this module's immutable container by handing the base builder a fixed sequence of
 * registrations after WithAbstractions has processed them. GetRegistrations is an iterator, so its
 * entries are only produced when that sequence is enumerated. Every entry uses CreateTransient,
 * and each presentation type appears exactly once. Adding a presentation means adding one yield
 * line here.
 */
using System.Collections.Generic;
using Solribex.Infraestrutura.Dependency;
using Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.Navegacao;

namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.DependencyInversion;

/// <summary>
/// Registros de ioc para modulo da aplicação
/// </summary>
public sealed class FertilAplicativoApresentacaoContainerRegistration : ImmutableContainerBuilder
{
    /// <summary>
    /// Construtor nav imutavel
    /// preencher todo servicon
    /// </summary> 
    public FertilAplicativoApresentacaoContainerRegistration() : base(GetRegistrations().WithAbstractions())
    {
    }

    /// <summary>
    /// Metodo auxiliar para montagem do registro 
    /// </summary>
    private static IEnumerable<ContainerRegistration> GetRegistrations()
    {
        // Configuration presentations come in pairs, each type followed by its Guia counterpart.
        // There are 18 entries in total, covering Hidraulico and Posicional for 1P, 2P, 3P and
        // Minami, plus Isobus.
        yield return CreateTransient<ApresentacaoConfiguracaoHidraulico1P>();
        yield return CreateTransient<ApresentacaoConfiguracaoHidraulico1PGuia>();
        yield return CreateTransient<ApresentacaoConfiguracaoHidraulico2P>();
        yield return CreateTransient<ApresentacaoConfiguracaoHidraulico2PGuia>();
        yield return CreateTransient<ApresentacaoConfiguracaoHidraulico3P>();
        yield return CreateTransient<ApresentacaoConfiguracaoHidraulico3PGuia>();
        yield return CreateTransient<ApresentacaoConfiguracaoHidraulicoMinami>();
        yield return CreateTransient<ApresentacaoConfiguracaoHidraulicoMinamiGuia>();
        yield return CreateTransient<ApresentacaoConfiguracaoIsobus>();
        yield return CreateTransient<ApresentacaoConfiguracaoIsobusGuia>();
        yield return CreateTransient<ApresentacaoConfiguracaoPosicional1P>();
        yield return CreateTransient<ApresentacaoConfiguracaoPosicional1PGuia>();
        yield return CreateTransient<ApresentacaoConfiguracaoPosicional2P>();
        yield return CreateTransient<ApresentacaoConfiguracaoPosicional2PGuia>();
        yield return CreateTransient<ApresentacaoConfiguracaoPosicional3P>();
        yield return CreateTransient<ApresentacaoConfiguracaoPosicional3PGuia>();
        yield return CreateTransient<ApresentacaoConfiguracaoPosicionalMinami>();
        yield return CreateTransient<ApresentacaoConfiguracaoPosicionalMinamiGuia>();

        // Dose and alarm list presentations, registered the same way as the configuration types.
        yield return CreateTransient<ApresentacaoDoseTeorica>();
        yield return CreateTransient<ApresentacaoDoseSensores>();
        yield return CreateTransient<ApresentacaoListaDeAlarmes>();

        // Map and report presentations close the sequence. The method yields 25 registrations in
        // all, and any new type must be added here to be registered.
        yield return CreateTransient<ApresentacaoMapaDoseTeorica>();
        yield return CreateTransient<ApresentacaoMapaShape>();
        yield return CreateTransient<ApresentacaoMapaTrabalho>();
        yield return CreateTransient<ApresentacaoRelatorioTrabalho>();
    }
}
