// Zastępuje backend systemu (stub): punkt wejścia serwera.
// Start: dotnet run --project stubs/server -- --urls http://127.0.0.1:8080
namespace pl.com.lanvilia.merp.stubs.server;

public static class Program
{
    public static void Main(string[] args) => Backend.Create(args).Run();
}
