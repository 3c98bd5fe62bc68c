/*
 * Supplies the 'Element' prefix string that the selection node constructors pass to their bases.
 */
namespace GenerativeDesign.Dynamo.Nodes.Revit
{
    /// <summary>
    /// Constant definitions.
    /// </summary>
    public static class Constants
    {
        public static string SelectionPrefix { get; } = "Element";
    }
}
