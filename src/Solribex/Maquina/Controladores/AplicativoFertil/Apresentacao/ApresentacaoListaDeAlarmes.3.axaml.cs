using System;
using Solribex.Apresentacao.Avalonia;
using Solribex.Maquina.Cadastro.ModeloAplicacao.Alarmes;
using Solribex.Maquina.Cadastro.ModeloAplicacao.Comuns;
using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao;

namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao;

public partial class ApresentacaoListaDeAlarmes : Solribex.Apresentacao.Avalonia.Preview.UserControl<ModeloApresentacaoListaDeAlarmes,
    Void, Void>
{
}
