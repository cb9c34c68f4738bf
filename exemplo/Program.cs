/*
 * Command-line entry point. It picks the screen class named by the first argument from the
 * module's registrations, loads device readings from the file named by the second, and starts the
 * desktop app on that screen. It exits with 2 on a wrong argument count, 1 on an unknown screen or
 * unreadable file, and 0 after the window closes.
 */
using Avalonia;
using Exemplo;
using Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.DependencyInversion;
using Solribex.Maquina.Dispositivos;

// Usage: exemplo <ScreenClass> <readings-file>
if (args.Length != 2)
{
    Console.Error.WriteLine("uso: exemplo <Tela> <arquivo-de-leituras>");
    return 2;
}

var registro = new FertilAplicativoApresentacaoContainerRegistration();
var tela = registro.Registrations.Select(r => r.Implementacao).FirstOrDefault(t => t.Name == args[0]);
if (tela is null)
{
    Console.Error.WriteLine($"tela desconhecida: {args[0]}");
    return 1;
}

DispositivoFertil dispositivo;
try
{
    dispositivo = DispositivoFertil.Carregar(args[1]);
}
catch (Exception e) when (e is IOException or UnauthorizedAccessException or System.Text.Json.JsonException or InvalidDataException)
{
    Console.Error.WriteLine($"arquivo de leituras ilegivel: {args[1]}: {e.Message}");
    return 1;
}

// Telas comes from the same registrations, so Host.Abrir(string) opens module screens by class
// name and shows a placeholder page for any other name.
var host = new Host(registro.BuildServiceProvider(), dispositivo) { Telas = registro.Registrations.Select(r => r.Implementacao) };
AppBuilder.Configure(() => new App(host, tela)).UsePlatformDetect().StartWithClassicDesktopLifetime([]);
return 0;
