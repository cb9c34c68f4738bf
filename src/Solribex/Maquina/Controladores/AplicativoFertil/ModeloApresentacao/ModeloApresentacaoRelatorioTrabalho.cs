using System.Windows.Input;
using Solribex.Maquina.Apresentacao;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloFertil.TiposControlador;
using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao.Base;
using Solribex.Maquina.Controladores.ControladorFertil.ModeloApresentacao.Cadastro;
using Solribex.Maquina.Dispositivos;

namespace Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao;

/// <summary>
/// The work report: the figures of the work done (date, applied area, total time, work rate) and
/// the dose of each product that the controller type doses, as the readings give them.
/// </summary>
public sealed class ModeloApresentacaoRelatorioTrabalho : ModeloBase
{
    private readonly int produtos;

    public ModeloApresentacaoRelatorioTrabalho(DispositivoFertil dispositivo, INavegacao navegacao, IdentidadeTipoControladorFertil? tipo = null)
    {
        ModeloControlador = new ModeloControladorFertil(dispositivo);
        produtos = tipo?.QuantidadeProdutos ?? dispositivo.Doses.Count;
        ModeloControlador.PropertyChanged += (_, e) =>
        {
            if (e.PropertyName == nameof(ModeloControladorFertil.Produtos))
                Notificar(nameof(Produtos));
        };
        ComandoVoltar = new Comando(navegacao.Voltar);
    }

    public ModeloControladorFertil ModeloControlador { get; }

    public IReadOnlyList<ProdutoFertil> Produtos => [.. ModeloControlador.Produtos.Take(produtos)];

    public ICommand ComandoVoltar { get; }
}
