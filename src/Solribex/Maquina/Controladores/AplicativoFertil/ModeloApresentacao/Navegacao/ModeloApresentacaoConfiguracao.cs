using Solribex.Maquina.Apresentacao;
using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao.Base;
using Solribex.Maquina.Controladores.ControladorNavegacao.ModeloApresentacao.Controladores;
using Solribex.Maquina.Dispositivos;

namespace Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao.Navegacao;

// The work screen of each machine configuration: they differ in the panel that shows them and in
// the number of products that the controller doses.

public sealed class ModeloApresentacaoConfiguracaoHidraulico1P(DispositivoFertil dispositivo, INavegacao navegacao)
    : ComandosFertilizacaoBasica(dispositivo, navegacao, 1);

public sealed class ModeloApresentacaoConfiguracaoHidraulico2P(DispositivoFertil dispositivo, INavegacao navegacao)
    : ComandosFertilizacaoBasica(dispositivo, navegacao, 2);

public sealed class ModeloApresentacaoConfiguracaoHidraulico3P(DispositivoFertil dispositivo, INavegacao navegacao)
    : ComandosFertilizacaoBasica(dispositivo, navegacao, 3);

public sealed class ModeloApresentacaoConfiguracaoHidraulicoMinami(DispositivoFertil dispositivo, INavegacao navegacao)
    : ComandosFertilizacaoBasica(dispositivo, navegacao, 1);

public sealed class ModeloApresentacaoConfiguracaoIsobus(DispositivoFertil dispositivo, INavegacao navegacao)
    : ComandosFertilizacaoBasica(dispositivo, navegacao, 3);

public sealed class ModeloApresentacaoConfiguracaoPosicional1P(DispositivoFertil dispositivo, INavegacao navegacao)
    : ComandosFertilizacaoBasica(dispositivo, navegacao, 1);

public sealed class ModeloApresentacaoConfiguracaoPosicional2P(DispositivoFertil dispositivo, INavegacao navegacao)
    : ComandosFertilizacaoBasica(dispositivo, navegacao, 2);

public sealed class ModeloApresentacaoConfiguracaoPosicional3P(DispositivoFertil dispositivo, INavegacao navegacao)
    : ComandosFertilizacaoBasica(dispositivo, navegacao, 3);

public sealed class ModeloApresentacaoConfiguracaoPosicionalMinami(DispositivoFertil dispositivo, INavegacao navegacao)
    : ComandosFertilizacaoBasica(dispositivo, navegacao, 1);

/// <summary>A work screen that follows guidance lines: the guidance controller beside the fertilizer one.</summary>
public abstract class ModeloApresentacaoConfiguracaoGuia(DispositivoFertil dispositivo, INavegacao navegacao, int produtos)
    : ComandosFertilizacaoBasica(dispositivo, navegacao, produtos)
{
    public ControladorVeiculoGuia ModeloNavegacao { get; } = new(dispositivo);
}

public sealed class ModeloApresentacaoConfiguracaoHidraulico1PGuia(DispositivoFertil dispositivo, INavegacao navegacao)
    : ModeloApresentacaoConfiguracaoGuia(dispositivo, navegacao, 1);

public sealed class ModeloApresentacaoConfiguracaoHidraulico2PGuia(DispositivoFertil dispositivo, INavegacao navegacao)
    : ModeloApresentacaoConfiguracaoGuia(dispositivo, navegacao, 2);

public sealed class ModeloApresentacaoConfiguracaoHidraulico3PGuia(DispositivoFertil dispositivo, INavegacao navegacao)
    : ModeloApresentacaoConfiguracaoGuia(dispositivo, navegacao, 3);

public sealed class ModeloApresentacaoConfiguracaoHidraulicoMinamiGuia(DispositivoFertil dispositivo, INavegacao navegacao)
    : ModeloApresentacaoConfiguracaoGuia(dispositivo, navegacao, 1);

public sealed class ModeloApresentacaoConfiguracaoIsobusGuia(DispositivoFertil dispositivo, INavegacao navegacao)
    : ModeloApresentacaoConfiguracaoGuia(dispositivo, navegacao, 3);

public sealed class ModeloApresentacaoConfiguracaoPosicional1PGuia(DispositivoFertil dispositivo, INavegacao navegacao)
    : ModeloApresentacaoConfiguracaoGuia(dispositivo, navegacao, 1);

public sealed class ModeloApresentacaoConfiguracaoPosicional2PGuia(DispositivoFertil dispositivo, INavegacao navegacao)
    : ModeloApresentacaoConfiguracaoGuia(dispositivo, navegacao, 2);

public sealed class ModeloApresentacaoConfiguracaoPosicional3PGuia(DispositivoFertil dispositivo, INavegacao navegacao)
    : ModeloApresentacaoConfiguracaoGuia(dispositivo, navegacao, 3);

public sealed class ModeloApresentacaoConfiguracaoPosicionalMinamiGuia(DispositivoFertil dispositivo, INavegacao navegacao)
    : ModeloApresentacaoConfiguracaoGuia(dispositivo, navegacao, 1);
