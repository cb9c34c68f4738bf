using Solribex.Maquina.Apresentacao;
using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao.Base;
using Solribex.Maquina.Dispositivos;

namespace Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao.Navegacao;

// The work screen of each machine configuration; they differ only in the panel that shows them.

public sealed class ModeloApresentacaoConfiguracaoHidraulico1P(DispositivoFertil dispositivo, INavegacao navegacao)
    : ComandosFertilizacaoBasica(dispositivo, navegacao);

public sealed class ModeloApresentacaoConfiguracaoHidraulico2P(DispositivoFertil dispositivo, INavegacao navegacao)
    : ComandosFertilizacaoBasica(dispositivo, navegacao);

public sealed class ModeloApresentacaoConfiguracaoHidraulico3P(DispositivoFertil dispositivo, INavegacao navegacao)
    : ComandosFertilizacaoBasica(dispositivo, navegacao);

public sealed class ModeloApresentacaoConfiguracaoHidraulicoMinami(DispositivoFertil dispositivo, INavegacao navegacao)
    : ComandosFertilizacaoBasica(dispositivo, navegacao);

public sealed class ModeloApresentacaoConfiguracaoIsobus(DispositivoFertil dispositivo, INavegacao navegacao)
    : ComandosFertilizacaoBasica(dispositivo, navegacao);

public sealed class ModeloApresentacaoConfiguracaoPosicional1P(DispositivoFertil dispositivo, INavegacao navegacao)
    : ComandosFertilizacaoBasica(dispositivo, navegacao);

public sealed class ModeloApresentacaoConfiguracaoPosicional2P(DispositivoFertil dispositivo, INavegacao navegacao)
    : ComandosFertilizacaoBasica(dispositivo, navegacao);

public sealed class ModeloApresentacaoConfiguracaoPosicional3P(DispositivoFertil dispositivo, INavegacao navegacao)
    : ComandosFertilizacaoBasica(dispositivo, navegacao);

public sealed class ModeloApresentacaoConfiguracaoPosicionalMinami(DispositivoFertil dispositivo, INavegacao navegacao)
    : ComandosFertilizacaoBasica(dispositivo, navegacao);
