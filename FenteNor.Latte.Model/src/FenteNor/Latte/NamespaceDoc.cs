namespace FenteNor.Latte {
    /// <summary>
    /// A model for Latte
    /// </summary>
    internal class NamespaceDoc {
    }
}
