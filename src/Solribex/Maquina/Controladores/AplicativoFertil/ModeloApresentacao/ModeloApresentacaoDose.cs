using System.Windows.Input;
using Solribex.Maquina.Apresentacao;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloFertil.TiposControlador;
using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao.Base;
using Solribex.Maquina.Controladores.ControladorFertil.ModeloApresentacao;
using Solribex.Maquina.Controladores.ControladorFertil.ModeloApresentacao.Cadastro;
using Solribex.Maquina.Dispositivos;

namespace Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao;

/// <summary>One product's target dose as the user edits it, in kg/ha, with its sensor's reading.</summary>
public sealed class DoseProduto(int indice, decimal dose) : ModeloBase
{
    private float leitura;

    public int Indice => indice;

    public string Nome => $"{StringsFertil.Produto} {indice + 1}";

    public decimal Dose { get; set; } = dose;

    public float Leitura
    {
        get => leitura;
        set
        {
            leitura = value;
            Notificar();
        }
    }
}

/// <summary>
/// A dose screen: each product's target dose, which the user changes; saving sends the targets to
/// the controller, where the work screens read them, and shows the confirmation.
/// </summary>
public abstract class ModeloApresentacaoDose : ModeloBase
{
    protected ModeloApresentacaoDose(ModeloControladorFertil controlador, INavegacao navegacao, int produtos)
    {
        Doses = [.. controlador.Produtos.Take(produtos).Select((p, i) => new DoseProduto(i, (decimal)p.DoseAlvo))];
        ComandoSalvar = new Comando(() =>
        {
            foreach (var dose in Doses)
                controlador.DefinirDose(dose.Indice, (float)dose.Dose);
            ShowPopupSalvar?.Execute(null);
        });
        ComandoVoltar = new Comando(navegacao.Voltar);
    }

    public IReadOnlyList<DoseProduto> Doses { get; }

    public ICommand ComandoSalvar { get; }

    public ICommand ComandoVoltar { get; }

    /// <summary>Opens the confirmation; the screen hands it over once loaded.</summary>
    public ICommand? ShowPopupSalvar { get; set; }
}

/// <summary>The theoretical dose: the target of each product that the controller type doses.</summary>
public sealed class ModeloApresentacaoDoseTeorica(DispositivoFertil dispositivo, INavegacao navegacao, IdentidadeTipoControladorFertil? tipo = null)
    : ModeloApresentacaoDose(new ModeloControladorFertil(dispositivo), navegacao, tipo?.QuantidadeProdutos ?? dispositivo.Doses.Count);

/// <summary>The dose sensors of the running controller: each product's sensor reading beside its target.</summary>
public sealed class ModeloApresentacaoDoseSensores : ModeloApresentacaoDose
{
    public ModeloApresentacaoDoseSensores(DispositivoFertil dispositivo, INavegacao navegacao, ModeloControladorFertil? controlador = null)
        : this(controlador ?? new ModeloControladorFertil(dispositivo), navegacao)
    {
    }

    private ModeloApresentacaoDoseSensores(ModeloControladorFertil controlador, INavegacao navegacao)
        : base(controlador, navegacao, controlador.Produtos.Count)
    {
        Ler(controlador);
        controlador.PropertyChanged += (_, _) => Ler(controlador);
    }

    private void Ler(ModeloControladorFertil controlador)
    {
        foreach (var dose in Doses)
            dose.Leitura = controlador.Produtos[dose.Indice].DoseReal;
    }
}
