/*
 * Builds the shared state behind a work screen from one fertilizer device: a controller model over
 * the device, an alarm list seeded from the device and topped up on each update, dose accessors by
 * product index, and commands that either open a page by name or toggle the device's cut,
 * application or sections.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using Solribex.Mapa.Mensagens.Mapas.Dados;
using Solribex.Maquina.Apresentacao;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloFertil.TiposControlador;
using Solribex.Maquina.Controladores.ControladorFertil.ModeloApresentacao.Cadastro;
using Solribex.Maquina.Dispositivos;
using Solribex.Maquina.Mensagens.ModuloControlador.Alarmes.Dados;

namespace Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao.Base;

/// <summary>
/// What every work screen offers: the controller's figures, its alarms, the map, the target dose
/// of each product and the commands of its panel (menu pages, application, cut and sections).
/// </summary>
public abstract class ComandosFertilizacaoBasica : ModeloBase
{
    protected ComandosFertilizacaoBasica(DispositivoFertil dispositivo, INavegacao navegacao, int produtos)
    {
        ModeloControlador = new ModeloControladorFertil(dispositivo);
        Alarmes = new ObservableCollection<Alarme>(dispositivo.Alarmes);
        dispositivo.Atualizado += () =>
        {
            // Only entries past the count already shown are appended, so the device list is taken
            // to grow only at its end: with 3 shown and 5 in the device, items 3 and 4 are added;
            // ToList fixes that slice before Alarmes changes.
            foreach (var alarme in dispositivo.Alarmes.Skip(Alarmes.Count).ToList())
                Alarmes.Add(alarme);
        };
        // The dose page gets the product count passed to this constructor, wrapped as a controller
        // type identity.
        ComandoDose = new Comando(() => navegacao.Abrir("ApresentacaoDoseTeorica", new IdentidadeTipoControladorFertil(produtos)));
        ComandoAlarme = new Comando(() => navegacao.Abrir("ApresentacaoListaDeAlarmes"));
        ComandoTanque = new Comando(() => navegacao.Abrir("Tanque"));
        ComandoCalibracao = new Comando(() => navegacao.Abrir("Calibracao"));
        ComandoSimulacao = new Comando(() => navegacao.Abrir("Simulacao"));
        ComandoInformacaoGps = new Comando(() => navegacao.Abrir("InformacaoGps"));
        ComandoVoltar = new Comando(navegacao.Voltar);
        ComandoCorte = new Comando(dispositivo.AlternarCorte);
        ComandoAplicacao = new Comando(dispositivo.AlternarAplicacao);
        // The command parameter must be a boxed int section index; a null or other type throws at
        // the cast.
        ComandoSecao = new Comando(secao => dispositivo.AlternarSecao((int)secao!));
    }

    public ModeloControladorFertil ModeloControlador { get; }

    public ObservableCollection<Alarme> Alarmes { get; }

    /// <summary>The map that the screen's map component hands on.</summary>
    public IMapa3DLight? Mapa { get; set; }

    /// <summary>
    /// Reading goes through Dose, while writing goes straight to the controller model at the same
    /// zero-based product index.
    /// </summary>
    public float DoseProduto1 { get => Dose(0); set => ModeloControlador.DefinirDose(0, value); }

    public float DoseProduto2 { get => Dose(1); set => ModeloControlador.DefinirDose(1, value); }

    public float DoseProduto3 { get => Dose(2); set => ModeloControlador.DefinirDose(2, value); }

    public ICommand ComandoDose { get; }

    public ICommand ComandoAlarme { get; }

    public ICommand ComandoTanque { get; }

    public ICommand ComandoCalibracao { get; }

    public ICommand ComandoSimulacao { get; }

    public ICommand ComandoInformacaoGps { get; }

    public ICommand ComandoVoltar { get; }

    public ICommand ComandoCorte { get; }

    public ICommand ComandoAplicacao { get; }

    public ICommand ComandoSecao { get; }

    /// <summary>
    /// ElementAtOrDefault yields null past the last product, so on a two-product controller
    /// DoseProduto3 reads 0.
    /// </summary>
    private float Dose(int produto) => ModeloControlador.Produtos.ElementAtOrDefault(produto)?.DoseAlvo ?? 0;
}
