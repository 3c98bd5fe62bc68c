namespace GenerativeDesign
{
    using Autodesk.DesignScript.Runtime;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.DB.Architecture;
    using Autodesk.Revit.UI;
    using Autodesk.Revit.UI.Selection;
    using CoreNodeModels;
    using global::Dynamo.Logging;
    using RevitServices.Persistence;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;

    /// <summary>
    /// Selection for element picker, helping with its complex collection behavior, on demand selection.
    /// </summary>
    [IsVisibleInDynamoLibrary(false)]
    internal class RevitElementSelectionHelper<T> : LogSourceBase, IModelSelectionHelper<T>
        where T : Element
    {
        /// <summary>
        /// One shared instance per element type T, used by every ElementAltSelection of that type.
        /// </summary>
        public static RevitElementSelectionHelper<T> Instance { get; } = new RevitElementSelectionHelper<T>();

        /// <summary>
        /// This function opens revit selection window based on selection type. It doesn't support ports selections.
        /// </summary>
        public IEnumerable<T> RequestSelectionOfType(string selectionMessage, SelectionType selectionType, SelectionObjectType objectType)
        {
            // Any selection type other than One or Many yields null rather than opening a pick.
            return selectionType switch
            {
                SelectionType.One => RequestElementSelection(selectionMessage, this.AsLogger()),
                SelectionType.Many => RequestMultipleElementsSelection(selectionMessage, this.AsLogger()),
                _ => null,
            };
        }

        /// <summary>
        /// This function handles the element selection, opening revit UI for filtered element selection.
        /// </summary>
        private static IEnumerable<T> RequestElementSelection(string selectionMessage, ILogger logger)
        {
            UIDocument uiDoc = DocumentManager.Instance.CurrentUIDocument;

            // Stays null if no reference comes back, and the result then holds a single null
            // entry.
            Element elem = null;
            // Clear selection before selection.
            uiDoc.Selection.SetElementIds(new Collection<ElementId>());

            logger.Log(selectionMessage);
            // The filter restricts the pick to elements of type T.
            Reference reference = uiDoc.Selection.PickObject(ObjectType.Element, new AltElementSelectionFilter<T>(), selectionMessage);
            if (reference != null)
                elem = DocumentManager.Instance.CurrentDBDocument.GetElement(reference);

            // Always a one-item sequence; a null element casts to T without error.
            return new Element[] { elem }.Cast<T>();
        }

        /// <summary>
        /// This function handles the multiple element selection, opening revit UI for filtered element selection.
        /// </summary>
        private static IEnumerable<T> RequestMultipleElementsSelection(string selectionMessage, ILogger logger)
        {
            UIDocument uiDoc = DocumentManager.Instance.CurrentUIDocument;

            // Clear selection before selection.
            uiDoc.Selection.SetElementIds(new Collection<ElementId>());

            logger.Log(selectionMessage);
            // The filter restricts the pick to elements of type T.
            IList<Reference> refs = uiDoc.Selection.PickObjects(ObjectType.Element, new AltElementSelectionFilter<T>(), selectionMessage);

            // if the refs is null or empty (happens if the user cancel the selection)
            // returns null so we can get the value of the node from 'data'
            if (refs == null || !refs.Any())
            {
                // Null, not an empty list, signals that nothing new was picked.
                return null;
            }

            List<T> elems = new List<T>();

            foreach (Reference reference in refs)
            {
                Element elem = DocumentManager.Instance.CurrentDBDocument.GetElement(reference);
                // The filter admitted only T, so this cast holds for each picked element.
                elems.Add((T)elem);
            }

            // Return element(s);
            return elems;
        }
    }

    /// <summary>
    /// Selection filter for selected element type.
    /// </summary>
    [IsVisibleInDynamoLibrary(false)]
    internal class AltElementSelectionFilter<T> : ISelectionFilter
    {
        #region ISelectionFilter Implementation
        /// <summary>
        /// Filtering the selection to keep only desired elements.
        /// </summary>
        /// <returns>
        /// Returns true to allow the user to pick the given Element, false to refuse.
        /// </returns>
        public bool AllowElement(Element elem)
        {
            // Only elements of type T or a subtype can be picked.
            return (elem is T);
        }

        /// <summary>
        /// This does not do anything because selecting faces and edges is disabled.
        /// </summary>
        /// <returns>
        /// Always false because Face and Edge selection is disabled.
        /// </returns>
        public bool AllowReference(Reference reference, XYZ position)
        {
            // Refusing every reference limits picking to whole elements.
            return false;
        }

        #endregion
    }
}
