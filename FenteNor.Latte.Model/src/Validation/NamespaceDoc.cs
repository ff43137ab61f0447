namespace FenteNor.Latte.Model.Validation
{
    /// <summary>
    /// Contains classes validating <see cref="ModelPropertyValue"/>s.
    /// </summary>
    class NamespaceDoc
    {
    }
}
