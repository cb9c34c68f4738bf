using Avalonia.Controls;
using Solribex.Maquina.Controladores.ControladorFertil.ModeloApresentacao;
using Solribex.Maquina.Controladores.ControladorFertil.ModeloApresentacao.Cadastro;

namespace Solribex.Maquina.Controladores.ControladorFertil.Apresentacao.Componentes;

/// <summary>The work time; expanded, also the applied area and the work rate.</summary>
public class InfoTempoFertil : InfoFertil
{
    private readonly TextBlock detalhes = new();

    public InfoTempoFertil() => Content = detalhes;

    protected override void Mostrar(ModeloControladorFertil modelo)
    {
        var indicadores = modelo.Indicadores;
        Header = $"{StringsFertil.TempoTotal}: {TimeSpan.FromSeconds(indicadores.TempoTotal):hh\\:mm\\:ss}";
        detalhes.Text = $"{StringsFertil.AreaAplicada}: {indicadores.AreaAplicada:F2} ha\n{StringsFertil.Trabalhado}: {indicadores.Rendimento:F2} ha/h";
    }
}
