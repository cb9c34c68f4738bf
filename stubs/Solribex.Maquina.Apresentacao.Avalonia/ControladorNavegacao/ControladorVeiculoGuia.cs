// Stand-in: the guidance controller (another module) as the work screens see it. It reads the
// distance to the line and the current line from the devices' readings, and imports the guidance
// lines of a lines file, and keeps the applied area (ModeloControladorNavegacao): + picks the lines file and the work file that the readings file names,
// the trash takes them away, and loading makes the file's lines the lines that the guidance follows.
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Windows.Input;
using Solribex.Maquina.Controladores.ControladorNavegacao.ModeloApresentacao.Cadastro;
using Solribex.Maquina.Dispositivos;

namespace Solribex.Maquina.Controladores.ControladorNavegacao.ModeloApresentacao.Controladores;

public sealed class ControladorVeiculoGuia : ModeloControladorNavegacao, INotifyPropertyChanged
{
    private readonly DispositivoFertil dispositivo;
    private List<string> linhas = [];
    private bool importando;
    private string? arquivoLinhas;
    private string? arquivoTrabalho;

    public ControladorVeiculoGuia(DispositivoFertil dispositivo)
        : base(dispositivo)
    {
        this.dispositivo = dispositivo;
        Configuracao = new ConfiguracaoGuia(dispositivo.DistanciaEntrePontosBarraDeLuz);
        BotaoMaisCommand = new Comando(() => ArquivoLinhas = dispositivo.Caminho(dispositivo.ArquivoLinhas));
        BotaoMenosCommand = new Comando(() => ArquivoLinhas = null);
        BotaoMais2Command = new Comando(() => ArquivoTrabalho = dispositivo.Caminho(dispositivo.ArquivoTrabalho));
        BotaoMenos2Command = new Comando(() => ArquivoTrabalho = null);
        NavegacaoFertilCommand = new Comando(async () => await Carregar());
        dispositivo.Atualizado += () => Notificar(nameof(Guia), nameof(Linhas));
    }

    public event PropertyChangedEventHandler? PropertyChanged;

    public DadosGuia Guia => new(dispositivo.Atual.DistanciaGuia);

    public ConfiguracaoGuia Configuracao { get; }

    public LinhasGuia Linhas => new(linhas.Count == 0 ? "" : linhas[dispositivo.Atual.Linha % linhas.Count], linhas.Count == 0);

    public bool ImportandoLinhas
    {
        get => importando;
        private set
        {
            importando = value;
            Notificar();
        }
    }

    /// <summary>Closes the import popup; the screen hands it over.</summary>
    public ICommand? ComandoCloseImportarPopup { get; set; }

    public string DialogStrings => Path.GetFileName(arquivoLinhas) ?? "";

    public bool DialogIsChecked => arquivoLinhas is not null;

    public string NomeArquivo => Path.GetFileName(arquivoTrabalho) ?? "";

    public bool NameIsChecked => arquivoTrabalho is not null;

    public ICommand BotaoMaisCommand { get; }

    public ICommand BotaoMenosCommand { get; }

    public ICommand BotaoMais2Command { get; }

    public ICommand BotaoMenos2Command { get; }

    /// <summary>Loads the chosen files.</summary>
    public ICommand NavegacaoFertilCommand { get; }

    private string? ArquivoLinhas
    {
        set
        {
            arquivoLinhas = value;
            Notificar(nameof(DialogStrings), nameof(DialogIsChecked));
        }
    }

    private string? ArquivoTrabalho
    {
        set
        {
            arquivoTrabalho = value;
            Notificar(nameof(NomeArquivo), nameof(NameIsChecked));
        }
    }

    private async Task Carregar()
    {
        if (arquivoLinhas is null)
            return;
        ImportandoLinhas = true;
        await using (var arquivo = File.OpenRead(arquivoLinhas))
            linhas = (await JsonSerializer.DeserializeAsync<ArquivoLinhasGuia>(arquivo, JsonSerializerOptions.Web))!.Linhas;
        ImportandoLinhas = false;
        Notificar(nameof(Linhas));
        ComandoCloseImportarPopup?.Execute(null);
    }

    private void Notificar([CallerMemberName] string nome = "") => Notificar([nome]);

    private void Notificar(params string[] nomes)
    {
        foreach (var nome in nomes)
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nome));
    }

    private sealed record ArquivoLinhasGuia(List<string> Linhas);

    private sealed class Comando(Action executar) : ICommand
    {
        public event EventHandler? CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object? parameter) => true;

        public void Execute(object? parameter) => executar();
    }
}

/// <summary>Distance to the line, in cm.</summary>
public sealed record DadosGuia(float Distancia);

public sealed record ConfiguracaoGuia(float DistanciaEntrePontosBarraDeLuz);

/// <summary>The line followed now; Vazio when no lines are loaded.</summary>
public sealed record LinhasGuia(string LinhaAtual, bool Vazio);
