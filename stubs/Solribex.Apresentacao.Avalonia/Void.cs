// Stand-in: the maker's unit type, used as a type argument where a screen takes no parameter or
// returns nothing. It lives in namespace Solribex so that it wins over System.Void.
namespace Solribex;

public sealed class Void
{
}
