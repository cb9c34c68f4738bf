// Stand-in: the maker's argument and state checks.
namespace Solribex.Validation;

public static class Verify
{
    public static void Operation(bool condition, string nome, string mensagem)
    {
        if (!condition)
        {
            throw new InvalidOperationException($"{nome}: {mensagem}");
        }
    }
}

public static class Requires
{
    public static T NotNull<T>(T value) where T : class =>
        value ?? throw new ArgumentNullException(nameof(value));
}
