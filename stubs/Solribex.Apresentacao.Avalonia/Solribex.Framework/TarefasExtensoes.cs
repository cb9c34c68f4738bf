// Stand-in: the maker's task helpers. NoSync starts a task without waiting for it; WithSync awaits
// it back on the caller's context.
using System.Runtime.CompilerServices;

namespace Solribex.Framework.Infraestrutura;

public static class TarefasExtensoes
{
    public static async void NoSync(this Task tarefa) => await tarefa;

    public static ConfiguredTaskAwaitable WithSync(this Task tarefa) => tarefa.ConfigureAwait(true);
}
