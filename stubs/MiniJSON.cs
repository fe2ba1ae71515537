// Stand-in for MiniJSON, a small JSON reader that IdiomaManager imports and never calls: only its
// namespace is here.
namespace MiniJSON
{
	public static class Json { }
}
