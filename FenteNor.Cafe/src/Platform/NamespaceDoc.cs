using System.Runtime.CompilerServices;

namespace FenteNor.Cafe.Platform
{
	/// <summary>
	/// A dummy class for documentation purposes only; it allows to have a global namespace description.
	/// </summary>
	internal class NamespaceDoc
	{
	}
}
